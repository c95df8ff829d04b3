// ReSharper disable once CheckNamespace
/// <summary>
/// The kind of the type declaration being converted (the value of ConversionContext.Instance.CurrentTypeKind).
/// </summary>
internal enum TypeDeclarationKind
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
