// ReSharper disable once CheckNamespace
/// <summary>
/// The kind of the type declaration being converted (the value of _g2347._g2348._g1400).
/// </summary>
internal enum _g342
{
	/// <summary>
	/// A class declaration.
	/// </summary>
	ClassType,
	/// <summary>
	/// An interface declaration.
	/// </summary>
	InterfaceType,
	/// <summary>
	/// An enum declaration.
	/// </summary>
	EnumType
}
