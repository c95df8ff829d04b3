// ReSharper disable once CheckNamespace
/// <summary>
/// The kind recorded for a renamed member or type in the symbol table. None means nothing is recorded.
/// </summary>
internal enum TypeKind
{
	/// <summary>
	/// No kind: the name is left as it is.
	/// </summary>
	None
}
