using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Symbol information kept for one type.
/// </summary>
internal sealed class SymbolInfo
{
	/// <summary>
	/// Creates the information of the type with the given key ("pkg.Outer.Inner").
	/// </summary>
	public SymbolInfo(string key)
	{
		Key = key;
		Name = key.Substring(key.LastIndexOf('.') + 1);
	}

	/// <summary>
	/// The package and nesting path of the type.
	/// </summary>
	public string Key { get; }

	/// <summary>
	/// The simple name of the type.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// The Python module of a top-level type: its file's path under the target folder, dotted
	/// ("com.zoo.Dog"); null when unknown.
	/// </summary>
	public string Module { get; set; }

	/// <summary>
	/// The enclosing type, or null for a top-level type.
	/// </summary>
	public SymbolInfo Outer { get; set; }

	/// <summary>
	/// Class, interface or enum.
	/// </summary>
	public TypeDeclarationKind Kind { get; set; }

	/// <summary>
	/// True for a static nested type.
	/// </summary>
	public bool IsStatic { get; set; }

	/// <summary>
	/// The number of type parameters.
	/// </summary>
	public int TypeParameterCount { get; set; }

	/// <summary>
	/// The outer or base type descriptors recorded for the type.
	/// </summary>
	public HashSet<BaseTypeDescriptor> BaseTypes { get; } = new HashSet<BaseTypeDescriptor>();

	/// <summary>
	/// The names of the extended class and the implemented interfaces, as written.
	/// </summary>
	public List<string> BaseTypeNames { get; } = new List<string>();

	/// <summary>
	/// The types nested in this one, by simple name.
	/// </summary>
	public Dictionary<string, SymbolInfo> NestedTypes { get; } = new Dictionary<string, SymbolInfo>();

	/// <summary>
	/// The methods, constructors and field declarations made in the type.
	/// </summary>
	public List<DeclarationUC> Declarations { get; } = new List<DeclarationUC>();

	/// <summary>
	/// The static fields of the type.
	/// </summary>
	public HashSet<string> StaticMembers { get; } = new HashSet<string>();

	/// <summary>
	/// The path of the type inside its file ("Outer.Inner"), the name Python reaches it by.
	/// </summary>
	public string Path => Outer == null ? Name : Outer.Path + "." + Name;

	/// <summary>
	/// The number of constructors of the type: the written ones, or 1 for a generated one.
	/// </summary>
	public int ConstructorCount
	{
		get
		{
			int written = Declarations.FindAll(declaration => declaration.IsConstructor && !declaration.IsImplicit).Count;
			return written > 0 ? written : HasConstructor ? 1 : 0;
		}
	}

	/// <summary>
	/// True once the type has a constructor, written or generated.
	/// </summary>
	public bool HasConstructor { get; private set; }

	/// <summary>
	/// True when the type is an inner (non-static nested) class whose constructors take the outer
	/// instance.
	/// </summary>
	public bool IsInnerClass { get; set; }

	/// <summary>
	/// True for a complex enum: an enum with a constructor, fields or methods, which Python's Enum
	/// cannot express (read by DeclarationSymbolTable.IsNamedType); it may also be set.
	/// </summary>
	public bool IsNamedType
	{
		get => isComplexEnum || Kind == TypeDeclarationKind.EnumType && (Declarations.Count > 0 || StaticMembers.Count > 0 || DeclarationSymbolTable.Instance.FieldsOf(this).Count > 0);
		set => isComplexEnum = value;
	}

	private bool isComplexEnum;

	/// <summary>
	/// Marks that the type has a constructor; without a written one,
	/// it counts as the one generated constructor.
	/// </summary>
	public void MarkHasConstructor()
	{
		HasConstructor = true;
	}

	/// <summary>
	/// Records a member declared in this type.
	/// </summary>
	public void AddDeclaration(DeclarationUC declaration)
	{
		Declarations.Add(declaration);
	}

	/// <summary>
	/// Records a child symbol of this symbol: only nested types are kept, under NestedTypes, so
	/// a namespace child adds nothing.
	/// </summary>
	public void AddChild(string name, bool isType, CodeOrigin origin, bool isPrivate)
	{
	}

	/// <summary>
	/// Records a static field of this type.
	/// </summary>
	public void AddStaticMember(string name, bool isArray, CodeOrigin origin, bool isPrivate)
	{
		StaticMembers.Add(name);
	}
} //End of class SymbolInfo
