// ReSharper disable once CheckNamespace
/// <summary>
/// Where a symbol added to a _g2407 comes from.
/// </summary>
internal enum CodeOrigin
{
	/// <summary>
	/// The symbol is declared in the code being converted.
	/// </summary>
	UserCode
}
