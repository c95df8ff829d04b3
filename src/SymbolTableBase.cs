using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// The tables and queries of the symbol table; DeclarationSymbolTable adds the registration and
/// rewrite passes.
/// </summary>
internal abstract class SymbolTableBase
{
	/// <summary>
	/// The variables (locals, parameters, loop and catch variables) known in the open scopes.
	/// </summary>
	protected List<_g2412> AllowedParents { get; } = new List<_g2412>();

	/// <summary>
	/// The namespaces and types known by simple name.
	/// </summary>
	protected Dictionary<string, List<_g2412>> AllowedParentsByName { get; } = new Dictionary<string, List<_g2412>>();

	/// <summary>
	/// The namespaces and types known, keyed by the namespace (or "namespace.Outer") they are in.
	/// </summary>
	protected Dictionary<string, List<_g2412>> AllowedParentsByNamespace { get; } = new Dictionary<string, List<_g2412>>();

	/// <summary>
	/// The member declarations, keyed by the namespace (or "namespace.Type") they are in.
	/// </summary>
	protected Dictionary<string, List<DeclarationUC>> DeclarationsByType { get; } = new Dictionary<string, List<DeclarationUC>>();

	/// <summary>
	/// The member declarations other than locals, keyed by name.
	/// </summary>
	protected Dictionary<string, List<DeclarationUC>> DeclarationsByName { get; } = new Dictionary<string, List<DeclarationUC>>();

	/// <summary>
	/// Symbol information of the type being converted, or null outside a type (readable
	/// CurrentTypeInfo).
	/// </summary>
	public _g2407 _g1593 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// Empties all the tables.
	/// </summary>
	protected void ResetTables() { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the name is already registered as a variable in an open scope.
	/// </summary>
	protected bool IsKnownName(string name) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Replaces the imported simple names on the line, using a map filled from the import lines.
	/// </summary>
	public void _g1117(ref string line, Dictionary<string, string> importMap) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites the symbol uses on the line that follow the "new T(...)" rewrite of _g1120.
	/// </summary>
	public void _g1119(ref string line, bool isDeclaration) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites "new T(...)" for known types, adding the outer-instance argument for inner
	/// classes.
	/// </summary>
	public void _g1120(ref string line, bool isDeclaration) { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the import should name the containing package instead of the member.
	/// </summary>
	public bool _g1123(string qualifiedImport) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Looks up the symbol information of a name, or null when it is unknown (readable
	/// FindSymbol).
	/// </summary>
	public _g2407 _g1594(string name, int level = 0) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Looks up the symbol information of a qualified name, or null when it is unknown (readable
	/// FindQualifiedSymbol).
	/// </summary>
	public _g2407 _g1595(string name, int level = 0) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records the number of type parameters and the base-type descriptors of a top-level class.
	/// </summary>
	public void _g1602(string qualifiedClassName, int typeParameterCount, HashSet<_g593> baseTypes) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Gives the outer or base type descriptor of the type typeKey in the package, or null.
	/// </summary>
	public _g593 _g1607(string packageName, string typeKey) { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the name is a known enum type.
	/// </summary>
	public bool _g1608(string typeName) { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the method being converted must be renamed; gives the new name.
	/// </summary>
	public bool _g1628(out string newName) { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the method being converted must be renamed; gives the new name and its kind.
	/// </summary>
	public bool _g1628(out string newName, out _g2364 kind) { throw new System.NotImplementedException(); }

	/// <summary>
	/// The number of methods with this name in the type being converted (overload count).
	/// </summary>
	public int Copyright_LorriVik_g1631(string methodName) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Drops the variables registered at block depth depth or deeper, when their scope closes.
	/// </summary>
	public void _g647(int depth) { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the member is to be renamed; gives the new name and its kind.
	/// </summary>
	public bool TryGetMember(string name, out string newName, out _g2364 kind) { throw new System.NotImplementedException(); }
} //End of class SymbolTableBase
