// ReSharper disable once CheckNamespace
/// <summary>
/// A variable (local, parameter) or a field that is known in a scope and whose uses may be
/// rewritten.
/// </summary>
internal sealed class KnownVariable
{
	/// <summary>
	/// Stores the entry. A field (isField, from AddDeclaredType) gets the key of its owner type
	/// outerName; typeArguments, arraySuffix and typeName describe the type of the variable or
	/// field.
	/// </summary>
	public KnownVariable(string name, bool isField, string outerName, string containingNamespace, bool isNested, TypeKind kind, string convertedName, int position, bool preserveCase, bool isStatic, string typeArguments, string arraySuffix, string typeName)
	{
		Name = name;
		ContainingNamespace = containingNamespace;
		ConvertedName = convertedName;
		Position = position;
		IsStatic = isStatic;
		TypeArguments = typeArguments;
		ArraySuffix = arraySuffix;
		TypeName = typeName;
		if (isField)
			OwnerKey = ConversionContext.Instance.CurrentTypeName() == outerName ? SymbolTableBase.CurrentTypeKey : SymbolTableBase.Qualify(containingNamespace, outerName);
	}

	/// <summary>
	/// The name of the variable or field as written in the source.
	/// </summary>
	public string Name { get; }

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
	/// The key of the type that declares the field ("" for a variable).
	/// </summary>
	public string OwnerKey { get; } = "";

	/// <summary>
	/// True for a static field.
	/// </summary>
	public bool IsStatic { get; }

	/// <summary>
	/// The declared type name, without type arguments or array suffix.
	/// </summary>
	public string TypeName { get; }

	/// <summary>
	/// The type-argument text of the declared type.
	/// </summary>
	public string TypeArguments { get; }

	/// <summary>
	/// The array suffix of the declared type.
	/// </summary>
	public string ArraySuffix { get; }

	/// <summary>
	/// Rewrites the uses of the field in a method line of the current namespace: "x" becomes
	/// "self.x" or "ClassName.x" (see SymbolTableBase.ReplaceMemberUses).
	/// </summary>
	public void ReplaceInCurrentNamespace(ref string text, string scopeName, bool isDeclaration, MainPass context)
	{
		DeclarationSymbolTable.Instance.ReplaceMemberUses(ref text, Name, false, context);
	}

	/// <summary>
	/// Rewrites uses of the entry seen from an outer namespace: Java makes nothing of an enclosing
	/// package visible, so the text is left as it is.
	/// </summary>
	public void ReplaceInNamespace(ref string text, string scopeName, string namespaceUnit, int namespaceLevel, bool isDeclaration, MainPass context)
	{
	}

	/// <summary>
	/// Rewrites uses of the entry as a local name: a local keeps its Java name, so the text is left
	/// as it is (a local only shadows a field, see IsKnownName).
	/// </summary>
	public void Replace(ref string text, string scopeName, bool isDeclaration, MainPass context)
	{
	}

	/// <summary>
	/// Rewrites the use of this field (declared in another namespace, e.g. inherited) that ends
	/// just before the dot at maxLength - 1; on success maxLength is moved past the added qualifier
	/// and true is returned.
	/// </summary>
	public bool ReplaceQualified(ref string text, string scopeName, ref int maxLength, bool isDeclaration, MainPass context)
	{
		string head = text.Substring(0, maxLength - 1);
		int length = head.Length;
		DeclarationSymbolTable.Instance.ReplaceMemberUses(ref head, Name, false, context);
		if (head.Length == length)
			return false;
		text = head + text.Substring(maxLength - 1);
		maxLength += head.Length - length;
		return true;
	}
} //End of class KnownVariable
