using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal static class DeclarationRegistry
{
	/// <summary>
	/// Registers a member of a nested type under its namespace too, in the table of declarations
	/// keyed by type, so the current-namespace rewrites see it (a top-level type's members are
	/// keyed by the namespace already).
	/// </summary>
	public static void Register(DeclarationUC declaration, Dictionary<string, List<DeclarationUC>> declarationsByType)
	{
		if (!declaration.IsNestedTypeMember)
			return;
		if (!declarationsByType.TryGetValue(declaration.ContainingNamespace, out List<DeclarationUC> declarations))
			declarationsByType.Add(declaration.ContainingNamespace, declarations = new List<DeclarationUC>());
		declarations.Add(declaration);
	}
} //End of class DeclarationRegistry
