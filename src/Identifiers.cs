internal static class Identifiers
{
	/// <summary>
	/// True when character can start an identifier (a letter, '_' or '$').
	/// </summary>
	public static bool IsIdentifierStart(char character)
	{
		return char.IsLetter(character) || character == '_' || character == '$';
	}

	/// <summary>
	/// True when character can be part of an identifier (a letter, a digit, '_' or '$').
	/// </summary>
	public static bool IsIdentifierCharacter(char character)
	{
		return char.IsLetterOrDigit(character) || character == '_' || character == '$';
	}

	/// <summary>
	/// True when text is a valid identifier (no dots).
	/// </summary>
	public static bool IsIdentifier(string text)
	{
		if (text.Length == 0 || !IsIdentifierStart(text[0]))
		{
			return false;
		}
		for (var index = 1; index < text.Length; index++)
		{
			if (!IsIdentifierCharacter(text[index]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the simple identifier ending at endIndex (-1 for the end of text), skipping
	/// trailing spaces: "a.b.C" gives "C"; "" when there is none.
	/// </summary>
	public static string IdentifierEndingAt(string text, int endIndex)
	{
		return NameBefore(text, endIndex, false);
	}

	/// <summary>
	/// Returns the dotted (qualified) name ending at endIndex (-1 for the end of text), skipping
	/// trailing spaces; "" when there is none.
	/// </summary>
	public static string QualifiedNameEndingAt(string text, int endIndex)
	{
		return NameBefore(text, endIndex, true);
	}

	/// <summary>
	/// Returns the simple identifier starting at startIndex, skipping leading spaces; "" when
	/// there is none.
	/// </summary>
	public static string IdentifierStartingAt(string text, int startIndex)
	{
		return NameAfter(text, startIndex, false);
	}

	/// <summary>
	/// Returns the dotted (qualified) name starting at startIndex, skipping leading spaces,
	/// without any type arguments, brackets or trailing '.': "java.util.List&lt;T&gt;" gives
	/// "java.util.List"; "" when there is none.
	/// </summary>
	public static string QualifiedNameStartingAt(string text, int startIndex)
	{
		return NameAfter(text, startIndex, true);
	}

	/// <summary>
	/// Reads the identifier (with dots when qualified is set) that ends at endIndex.
	/// </summary>
	private static string NameBefore(string text, int endIndex, bool qualified)
	{
		var end = endIndex < 0 || endIndex >= text.Length ? text.Length - 1 : endIndex;
		while (end >= 0 && char.IsWhiteSpace(text[end]))
		{
			end--;
		}
		var start = end + 1;
		while (start > 0 && (IsIdentifierCharacter(text[start - 1]) || qualified && text[start - 1] == '.'))
		{
			start--;
		}
		var name = text.Substring(start, end - start + 1).Trim('.');
		return name.Length > 0 && IsIdentifierStart(name[0]) ? name : "";
	}

	/// <summary>
	/// Reads the identifier (with dots when qualified is set) that starts at startIndex.
	/// </summary>
	private static string NameAfter(string text, int startIndex, bool qualified)
	{
		var start = System.Math.Max(startIndex, 0);
		while (start < text.Length && char.IsWhiteSpace(text[start]))
		{
			start++;
		}
		if (start >= text.Length || !IsIdentifierStart(text[start]))
		{
			return "";
		}
		var end = start + 1;
		while (end < text.Length && (IsIdentifierCharacter(text[end]) || qualified && text[end] == '.' && end + 1 < text.Length && IsIdentifierStart(text[end + 1])))
		{
			end++;
		}
		return text.Substring(start, end - start);
	}
} //End of class Identifiers
