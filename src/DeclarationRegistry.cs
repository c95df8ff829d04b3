using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal static class DeclarationRegistry
{
	/// <summary>
	/// Registers a declaration in the table of declarations keyed by type.
	/// </summary>
	public static void Register(DeclarationUC declaration, Dictionary<string, List<DeclarationUC>> declarationsByType) { throw new System.NotImplementedException(); }
} //End of class DeclarationRegistry
