using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// The conversion context shared by the passes: the current package, the stack of types being
/// converted, the current method and pending per-line state.
/// </summary>
internal sealed class ConversionContext
{
	/// <summary>
	/// One type declaration being converted.
	/// </summary>
	private sealed class TypeFrame
	{
		public string Name = "";
		public List<string> TypeParameters = new List<string>();
		public TypeDeclarationKind Kind;
	}

	/// <summary>
	/// The types being converted, outermost first.
	/// </summary>
	private readonly List<TypeFrame> types = new List<TypeFrame>();

	private string methodHeader = "";

	private string pendingIncrement = "";

	/// <summary>
	/// The single shared instance.
	/// </summary>
	public static ConversionContext Instance { get; } = new ConversionContext();

	/// <summary>
	/// Creates the context with no package.
	/// </summary>
	private ConversionContext()
	{
		CurrentNamespace = "";
	}

	/// <summary>
	/// The current package (namespace); "" when the file has no package statement.
	/// </summary>
	public string CurrentNamespace { get; private set; }

	/// <summary>
	/// The outer packages whose members are visible without an import: none in Java.
	/// </summary>
	public IEnumerable<string> NamespaceLevels => System.Array.Empty<string>();

	/// <summary>
	/// The text put before the outer-instance parameter type in a generated constructor
	/// parameter list: nothing in Java.
	/// </summary>
	public string ParameterModifierPrefix => "";

	/// <summary>
	/// The key of the current type as used by the symbol table lookups: its nesting path
	/// ("Outer.Inner"), without the package; "" outside any type.
	/// </summary>
	public string CurrentTypePath
	{
		get
		{
			string path = "";
			foreach (TypeFrame type in types)
				path += (path.Length > 0 ? "." : "") + type.Name;
			return path;
		}
	}

	/// <summary>
	/// The depth of the type stack (1 for a top-level type).
	/// </summary>
	public int TypeDepth => types.Count;

	/// <summary>
	/// The kind of the current type (ClassType outside any type).
	/// </summary>
	public TypeDeclarationKind CurrentTypeKind => types.Count > 0 ? types[types.Count - 1].Kind : TypeDeclarationKind.ClassType;

	/// <summary>
	/// When greater than 0, generated lines are outdented by one indent unit: Java has no
	/// namespace block that indents the types, so it is 0.
	/// </summary>
	public int NamespaceBlockDepth => 0;

	/// <summary>
	/// The name of the enclosing (outer) type, the type of the outer-instance field or parameter; ""
	/// for a top-level type.
	/// </summary>
	public string EnclosingTypeName => types.Count > 1 ? types[types.Count - 2].Name : "";

	/// <summary>
	/// The type-argument text of the enclosing type ("&lt;T, U&gt;"), written after EnclosingTypeName.
	/// </summary>
	public string EnclosingTypeArguments => types.Count > 1 && types[types.Count - 2].TypeParameters.Count > 0 ? "<" + string.Join(", ", types[types.Count - 2].TypeParameters) + ">" : "";

	/// <summary>
	/// The operand of an increment or decrement split out of an earlier expression that is still
	/// to be applied; "" when there is none. Reading it takes it, so it is applied once.
	/// </summary>
	public string PendingIncrement
	{
		get
		{
			string operand = pendingIncrement;
			pendingIncrement = "";
			return operand;
		}
		set => pendingIncrement = value;
	}

	/// <summary>
	/// True when a free-standing block in the current type is a static initializer, converted with
	/// JavaConstructs.ConvertStaticInitializer instead of JavaConstructs.ExtractInstanceInitializer: never, since the "static" line before such a block is
	/// made a method header first (JavaConstructs.ConvertStaticInitializerHeader), which takes the block as its body.
	/// </summary>
	public bool IsStaticInitializerBlock => false;

	/// <summary>
	/// True when the current type is an inner (non-static nested) class, whose constructors take
	/// the outer instance.
	/// </summary>
	public bool InInnerClass
	{
		get
		{
			SymbolInfo info = DeclarationSymbolTable.Instance.CurrentTypeInfo;
			return info != null && info.IsInnerClass;
		}
	}

	/// <summary>
	/// True between the start of a method (EnterMethod) and its end (EndMethod).
	/// </summary>
	internal bool InMethod => methodHeader.Length > 0;

	/// <summary>
	/// The name of the current method ("" outside a method).
	/// </summary>
	internal string MethodName
	{
		get
		{
			int openParenthesis = methodHeader.IndexOf('(');
			return openParenthesis > 0 ? Identifiers.IdentifierEndingAt(methodHeader, openParenthesis - 1) : "";
		}
	}

	/// <summary>
	/// True in a constructor of the current type.
	/// </summary>
	internal bool InConstructor => InMethod && MethodName == CurrentTypeName();

	/// <summary>
	/// Records the package named by the package statement.
	/// </summary>
	public void SetNamespace(string packageName)
	{
		CurrentNamespace = packageName;
	}

	/// <summary>
	/// The simple name of the current type; "" outside any type.
	/// </summary>
	public string CurrentTypeName()
	{
		return types.Count > 0 ? types[types.Count - 1].Name : "";
	}

	/// <summary>
	/// Leaves the current type when its class or interface body closes.
	/// </summary>
	public void LeaveType()
	{
		if (types.Count > 0)
			types.RemoveAt(types.Count - 1);
	}

	/// <summary>
	/// Records the header of the method being entered; the variables of the method before are
	/// forgotten (its parameters have block depth 0, which no closing brace drops).
	/// </summary>
	public void EnterMethod(string methodHeader)
	{
		this.methodHeader = methodHeader;
		DeclarationSymbolTable.Instance.DropVariablesFromDepth(0);
	}

	/// <summary>
	/// Clears the per-method state when a method ends: the method and its variables.
	/// </summary>
	public void EndMethod()
	{
		methodHeader = "";
		DeclarationSymbolTable.Instance.DropVariablesFromDepth(0);
	}

	/// <summary>
	/// Resets the context for a new file (the caller passes false for a whole file).
	/// </summary>
	public void ResetForFile(bool isFragment, string fileName)
	{
		CurrentNamespace = "";
		types.Clear();
		methodHeader = "";
		pendingIncrement = "";
		DeclarationSymbolTable.Instance.DropVariablesFromDepth(0);
	}

	/// <summary>
	/// Records the base type of the current type: its name and its type-argument text.
	/// </summary>
	public void RecordBaseType(string baseTypeName, string baseTypeArguments)
	{
		SymbolInfo info = DeclarationSymbolTable.Instance.CurrentTypeInfo;
		if (info != null && baseTypeName.Length > 0 && !info.BaseTypeNames.Contains(baseTypeName))
			info.BaseTypeNames.Insert(0, baseTypeName);
	}

	/// <summary>
	/// Records the combined base-type names of the current type (its implemented interfaces).
	/// </summary>
	public void RecordBaseTypeNames(List<string> baseTypeNames)
	{
		SymbolInfo info = DeclarationSymbolTable.Instance.CurrentTypeInfo;
		if (info == null || baseTypeNames == null)
			return;
		foreach (string baseTypeName in baseTypeNames)
		{
			if (!info.BaseTypeNames.Contains(baseTypeName))
				info.BaseTypeNames.Add(baseTypeName);
		}
	}

	/// <summary>
	/// Records the base type of the current type with its parsed type arguments (the name as
	/// RecordBaseType does; the arguments are not needed).
	/// </summary>
	public void RecordParsedBaseType(string baseTypeName, List<string> baseTypeArguments)
	{
		RecordBaseType(baseTypeName, "");
	}

	/// <summary>
	/// Enters a class, interface or enum declaration, and records the type in the symbol table
	/// with its enclosing type.
	/// </summary>
	public void EnterType(string typeName, List<string> typeParameters, List<string> typeParameterConstraints, TypeDeclarationKind kind, bool isAbstract, bool isStatic, bool isNested, HashSet<BaseTypeDescriptor> baseTypes)
	{
		types.Add(new TypeFrame { Name = typeName, TypeParameters = typeParameters ?? new List<string>(), Kind = kind });
		DeclarationSymbolTable.Instance.EnterType(SymbolTableBase.CurrentTypeKey, kind, isStatic, typeParameters == null ? 0 : typeParameters.Count, baseTypes);
	}

	/// <summary>
	/// The name of the class that holds the program's main method: the top-level type being
	/// converted.
	/// </summary>
	public string GetMainClassName()
	{
		return types.Count > 0 ? types[0].Name : "";
	}
} //End of class ConversionContext
