// ReSharper disable once CheckNamespace
/// <summary>
/// A variable or type that is known in a scope and whose uses may be rewritten (readable
/// AllowedParentUC).
/// </summary>
internal sealed class _g2412
{
	/// <summary>
	/// Stores the entry. Only the arguments mapped to the members below are kept.
	/// </summary>
	public _g2412(string name, bool isType, string outerName, string containingNamespace, bool isNested, _g2364 kind, string convertedName, int position, bool preserveCase, bool isSourceType, string leadingText, string trailingText, string scopeName)
	{
		Copyright_LorriVik_g576 = name;
		ContainingNamespace = containingNamespace;
		ConvertedName = convertedName;
		Position = position;
	}

	/// <summary>
	/// The name of the variable or type as written in the source (readable Name).
	/// </summary>
	public string Copyright_LorriVik_g576 { get; }

	/// <summary>
	/// The block depth the entry was registered at; -1 means it was never placed.
	/// </summary>
	public int Position { get; set; }

	/// <summary>
	/// The namespace the entry was declared in.
	/// </summary>
	public string ContainingNamespace { get; }

	/// <summary>
	/// The name that uses of the entry are rewritten to ("" when it is not renamed).
	/// </summary>
	public string ConvertedName { get; }

	/// <summary>
	/// Rewrites unqualified uses of the entry in a line of the current namespace.
	/// </summary>
	public void ReplaceInCurrentNamespace(ref string text, string scopeName, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites uses of the entry in a line, seen from the outer namespace namespaceUnit at the
	/// given 1-based level.
	/// </summary>
	public void ReplaceInNamespace(ref string text, string scopeName, string namespaceUnit, int namespaceLevel, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites uses of the entry as a local (referenced) name in a line.
	/// </summary>
	public void Replace(ref string text, string scopeName, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites a qualified use of the entry that ends at maxLength; on success maxLength is moved
	/// past the rewritten text and true is returned.
	/// </summary>
	public bool ReplaceQualified(ref string text, string scopeName, ref int maxLength, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }
} //End of class _g2412
