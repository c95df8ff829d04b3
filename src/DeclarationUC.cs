using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// A member (field, method or constructor) declared in a type, whose uses may be rewritten.
/// </summary>
internal sealed class DeclarationUC
{
	/// <summary>
	/// Stores the declaration. Only the arguments mapped to the members below are kept.
	/// </summary>
	public DeclarationUC(string name, string typeName, string containingNamespace, bool isLocal, string variableNames, string declarationParameters, bool parametersNeeded, bool likelyConstructor, bool isImplicit, int minParams, int maxParams, List<MethodParameter> parameters, bool hasVariableParameters, string simpleDeclarationType, _g2364 kind, string convertedName, bool isPrivate, bool isProtected, bool isStatic)
	{
		// Field-like declarations are the ones split into type, names and initializer; the others
		// are methods and constructors.
		Info = new DeclarationInfo(name, !parametersNeeded);
		ContainingNamespace = containingNamespace;
		IsLocalOnly = isLocal;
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
	/// Rewrites unqualified uses of the declaration in a line of the current namespace.
	/// </summary>
	public void ReplaceInCurrentNamespace(ref string text, string scopeName, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites uses of the declaration in a line, seen from the outer namespace namespaceUnit at
	/// the given 1-based level.
	/// </summary>
	public void ReplaceInNamespace(ref string text, string scopeName, string namespaceUnit, int namespaceLevel, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites the "super(" call that starts at targetIndex when it matches this constructor;
	/// returns true when the text was changed.
	/// </summary>
	public bool ReplaceConstructorCall(ref string text, int targetIndex, string scopeName, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites the "this(" call that starts at targetIndex when it matches this constructor of
	/// the type typeKey; returns true when the text was changed.
	/// </summary>
	public bool ReplaceMethodCall(ref string text, string scopeName, string typeKey, bool isDeclaration, int targetIndex, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites the member access fieldName that starts at fieldIndex; returns true when the text
	/// was changed.
	/// </summary>
	public bool ReplaceFieldAccess(ref string text, string scopeName, string fieldName, int fieldIndex, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Rewrites a qualified use of the declaration that ends at maxLength; on success maxLength is
	/// moved past the rewritten text and true is returned.
	/// </summary>
	public bool ReplaceQualified(ref string text, string scopeName, ref int maxLength, bool isDeclaration, _g2244 context) { throw new System.NotImplementedException(); }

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
