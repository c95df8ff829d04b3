// ReSharper disable once CheckNamespace
/// <summary>
/// Symbol information kept for one type or namespace (readable SymbolInfo / ClassInfo).
/// </summary>
internal sealed class _g2407
{
	/// <summary>
	/// The number of constructors declared in the type.
	/// </summary>
	public int _g2409 { get; set; }

	/// <summary>
	/// True once the type has a constructor, written or generated (readable HasConstructor).
	/// </summary>
	public bool _g1457 { get; set; }

	/// <summary>
	/// True when the type is an inner (non-static nested) class whose constructors take the outer
	/// instance (readable IsInnerClass).
	/// </summary>
	public bool _g1452 { get; set; }

	/// <summary>
	/// True when the symbol is a named type (read by DeclarationSymbolTable.IsNamedType).
	/// </summary>
	public bool IsNamedType { get; set; }

	/// <summary>
	/// Marks that the type has a constructor (readable MarkHasConstructor).
	/// </summary>
	public void Copyright_LorriVik_g2411()
	{
		_g1457 = true;
	}

	/// <summary>
	/// Records a member declared in this type.
	/// </summary>
	public void AddDeclaration(DeclarationUC declaration) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records a child symbol (a nested namespace or type) of this symbol.
	/// </summary>
	public void AddChild(string name, bool isType, CodeOrigin origin, bool isPrivate) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records a static member of this type.
	/// </summary>
	public void AddStaticMember(string name, bool isArray, CodeOrigin origin, bool isPrivate) { throw new System.NotImplementedException(); }
} //End of class _g2407
