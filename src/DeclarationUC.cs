using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// A member (field, method or constructor) declared in a type, whose uses may be rewritten.
/// </summary>
internal sealed class DeclarationUC
{
	/// <summary>
	/// Stores the declaration. Only the arguments mapped to the members below are kept; a member
	/// declared while a nested type is being entered is marked as such.
	/// </summary>
	public DeclarationUC(string name, string typeName, string containingNamespace, bool isLocal, string variableNames, string declarationParameters, bool parametersNeeded, bool likelyConstructor, bool isImplicit, int minParams, int maxParams, List<MethodParameter> parameters, bool hasVariableParameters, string simpleDeclarationType, TypeKind kind, string convertedName, bool isPrivate, bool isProtected, bool isStatic)
	{
		// Field-like declarations are the ones split into type, names and initializer; the others
		// are methods and constructors, as is a split one whose names hold a parameter list (a
		// method with a return type other than void).
		Info = new DeclarationInfo(name, !parametersNeeded || variableNames.IndexOf('(') > -1);
		ContainingNamespace = containingNamespace;
		IsLocalOnly = isLocal;
		IsConstructor = likelyConstructor;
		IsImplicit = isImplicit;
		IsStatic = isStatic;
		DeclarationType = simpleDeclarationType;
		Parameters = parameters;
		IsNestedTypeMember = ConversionContext.Instance.TypeDepth > 1;
	}

	/// <summary>
	/// The name and kind of the declaration.
	/// </summary>
	public DeclarationInfo Info { get; }

	/// <summary>
	/// The namespace the declaration was made in.
	/// </summary>
	public string ContainingNamespace { get; }

	/// <summary>
	/// True for a local declaration, which only applies in the namespace it was declared in.
	/// </summary>
	public bool IsLocalOnly { get; }

	/// <summary>
	/// True for a constructor.
	/// </summary>
	public bool IsConstructor { get; }

	/// <summary>
	/// True for a constructor that is not written in the source.
	/// </summary>
	public bool IsImplicit { get; }

	/// <summary>
	/// True for a static member.
	/// </summary>
	public bool IsStatic { get; }

	/// <summary>
	/// The type of a field declaration ("" for a method or constructor).
	/// </summary>
	public string DeclarationType { get; }

	/// <summary>
	/// The parameters of a method or constructor (null when there are none).
	/// </summary>
	public List<MethodParameter> Parameters { get; }

	/// <summary>
	/// True when the member belongs to a nested type.
	/// </summary>
	public bool IsNestedTypeMember { get; }

	/// <summary>
	/// Rewrites the uses of the member in a method line of the current namespace: "m(...)" becomes
	/// "self.m(...)" or "ClassName.m(...)", a field as for KnownVariable (see
	/// SymbolTableBase.ReplaceMemberUses).
	/// </summary>
	public void ReplaceInCurrentNamespace(ref string text, string scopeName, bool isDeclaration, MainPass context)
	{
		if (!IsLocalOnly && !IsConstructor)
			DeclarationSymbolTable.Instance.ReplaceMemberUses(ref text, Info.Name, Info.IsCallable, context);
	}

	/// <summary>
	/// Rewrites uses of the declaration seen from an outer namespace: Java makes nothing of an
	/// enclosing package visible, so the text is left as it is.
	/// </summary>
	public void ReplaceInNamespace(ref string text, string scopeName, string namespaceUnit, int namespaceLevel, bool isDeclaration, MainPass context)
	{
	}

	/// <summary>
	/// Rewrites the "super(" call that starts at targetIndex: FinalPass turns it into
	/// "super().__init__(", so the text is left as it is and false is returned.
	/// </summary>
	public bool ReplaceConstructorCall(ref string text, int targetIndex, string scopeName, bool isDeclaration, MainPass context)
	{
		return false;
	}

	/// <summary>
	/// Rewrites the "this(" call that starts at targetIndex into "this.__init__(" when this is a
	/// constructor of the current type; returns true when the text was changed.
	/// </summary>
	public bool ReplaceMethodCall(ref string text, string scopeName, string typeKey, bool isDeclaration, int targetIndex, MainPass context)
	{
		if (!IsConstructor || Info.Name != ConversionContext.Instance.CurrentTypeName() || string.CompareOrdinal(text, targetIndex, "this(", 0, 5) != 0)
			return false;
		text = text.Insert(targetIndex + Keyword.This.Length, ".__init__");
		return true;
	}

	/// <summary>
	/// Rewrites the member access fieldName that starts at fieldIndex: a call of a method that its
	/// receiver's type renames gets the new name (see SymbolTableBase.MethodRename); returns true
	/// when the text was changed.
	/// </summary>
	public bool ReplaceFieldAccess(ref string text, string scopeName, string fieldName, int fieldIndex, bool isDeclaration, MainPass context)
	{
		return DeclarationSymbolTable.Instance.RenameMethodAccess(ref text, fieldName, fieldIndex);
	}

	/// <summary>
	/// Rewrites a qualified use of the declaration that ends at maxLength: Java names are kept, so
	/// the text is left as it is and false is returned.
	/// </summary>
	public bool ReplaceQualified(ref string text, string scopeName, ref int maxLength, bool isDeclaration, MainPass context)
	{
		return false;
	}

	/// <summary>
	/// The name of a declaration and whether it can be called.
	/// </summary>
	internal sealed class DeclarationInfo
	{
		/// <summary>
		/// Stores the name and the callable flag.
		/// </summary>
		public DeclarationInfo(string name, bool isCallable)
		{
			Name = name;
			IsCallable = isCallable;
		}

		/// <summary>
		/// The declared name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// True for a method or constructor, false for a field.
		/// </summary>
		public bool IsCallable { get; }
	} //End of class DeclarationUC.DeclarationInfo
} //End of class DeclarationUC
