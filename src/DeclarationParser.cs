// ReSharper disable once CheckNamespace
internal static class DeclarationParser
{
	/// <summary>
	/// Splits a field declaration (modifiers already removed) into its type, its variable names
	/// and its initializer text.
	/// </summary>
	public static void SplitDeclaration(string declaration, out string typeName, out string variableNames, out string initializer) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Removes the generic type arguments from a name, so "foo&lt;T&gt;" gives "foo".
	/// </summary>
	public static string StripGenericArguments(string name) { throw new System.NotImplementedException(); }
} //End of class DeclarationParser
