// ReSharper disable once CheckNamespace
internal static class ModifierParser
{
	/// <summary>
	/// The Java modifier words that can start a declaration.
	/// </summary>
	private static readonly string[] modifierWords = { "public", "protected", "private", "static", "final", "abstract", "transient", "volatile", "synchronized", "native", "strictfp", "default" };

	/// <summary>
	/// Gives the access-modifier words (public, protected, private) that start the declaration
	/// line, joined by spaces; "" when there is none.
	/// </summary>
	public static string GetAccessModifiers(string line)
	{
		string access = "";
		foreach (string word in line.Trim().Split(' '))
		{
			if (word != "public" && word != "protected" && word != "private")
				break;
			access += (access.Length > 0 ? " " : "") + word;
		}
		return access;
	}

	/// <summary>
	/// Removes the leading modifiers and annotations ("@@X") from a declaration line and returns
	/// the rest; the removed words are returned in modifiers.
	/// </summary>
	public static string StripModifiers(string line, out string modifiers)
	{
		modifiers = "";
		string rest = line.Trim();
		while (rest.Length > 0)
		{
			int space = rest.IndexOf(' ');
			string word = space == -1 ? rest : rest.Substring(0, space);
			if (System.Array.IndexOf(modifierWords, word) == -1 && !word.StartsWith("@@", System.StringComparison.Ordinal))
				break;
			modifiers += (modifiers.Length > 0 ? " " : "") + word;
			rest = space == -1 ? "" : rest.Substring(space + 1).TrimStart();
		}
		return rest;
	}
} //End of class ModifierParser
