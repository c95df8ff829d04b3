// ReSharper disable once CheckNamespace
internal static class DeclarationParser
{
	/// <summary>
	/// Splits a field declaration (modifiers already removed) into its type, its variable names
	/// and its initializer text: "Map&lt;K, V&gt; a = x;" gives "Map&lt;K, V&gt;", "a" and "x".
	/// </summary>
	public static void SplitDeclaration(string declaration, out string typeName, out string variableNames, out string initializer)
	{
		string text = declaration.Trim().TrimEnd(';').TrimEnd();
		initializer = "";
		int equals = CodeText.IndexOfOutsideLiterals(text, '=', 0);
		if (equals > -1)
		{
			initializer = text.Substring(equals + 1).Trim();
			text = text.Substring(0, equals).TrimEnd();
		}

		// The type ends at the first space outside angle brackets.
		int depth = 0;
		int typeEnd = 0;
		while (typeEnd < text.Length && (depth > 0 || text[typeEnd] != ' '))
		{
			depth += text[typeEnd] == '<' ? 1 : text[typeEnd] == '>' ? -1 : 0;
			typeEnd++;
		}
		typeName = text.Substring(0, typeEnd);
		variableNames = text.Substring(typeEnd).Trim();
	}

	/// <summary>
	/// Removes the generic type arguments from a name, so "foo&lt;T&gt;" gives "foo".
	/// </summary>
	public static string StripGenericArguments(string name)
	{
		int lessThan = name.IndexOf('<');
		if (lessThan == -1)
			return name;
		int greaterThan = name.LastIndexOf('>');
		return greaterThan < lessThan ? name.Substring(0, lessThan) : name.Remove(lessThan, greaterThan - lessThan + 1);
	}
} //End of class DeclarationParser
