// ReSharper disable once CheckNamespace
/// <summary>
/// Where a symbol added to a SymbolInfo comes from.
/// </summary>
internal enum CodeOrigin
{
	/// <summary>
	/// The symbol is declared in the code being converted.
	/// </summary>
	UserCode
}
