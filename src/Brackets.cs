internal static class Brackets
{
	/// <summary>
	/// Returns the text strictly inside the bracket pair (including generic angle brackets) that
	/// opens at openIndex; "" when unmatched.
	/// </summary>
	public static string GetEnclosedTextUntrimmed(string text, int openIndex)
	{
		var closeIndex = IndexOfClosingBracket(text, openIndex);
		return closeIndex == -1 ? "" : text.Substring(openIndex + 1, closeIndex - openIndex - 1);
	}

	/// <summary>
	/// Returns the trimmed text inside the bracket pair that opens at openIndex; "" when
	/// unmatched.
	/// </summary>
	public static string GetEnclosedText(string text, int openIndex)
	{
		return GetEnclosedTextUntrimmed(text, openIndex).Trim();
	}

	/// <summary>
	/// Returns the trimmed text between the brackets at openIndex and closeIndex; "" when they are
	/// not a pair of indexes in order.
	/// </summary>
	public static string GetEnclosedText(string text, int openIndex, int closeIndex)
	{
		if (openIndex < 0 || closeIndex <= openIndex || closeIndex >= text.Length)
		{
			return "";
		}
		return text.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
	}

	/// <summary>
	/// Index of the bracket that closes the '(', '[', '{' (or generic '&lt;') at openIndex,
	/// outside literals; -1 when unmatched.
	/// </summary>
	public static int IndexOfClosingBracket(string text, int openIndex)
	{
		if (openIndex < 0 || openIndex >= text.Length)
		{
			return -1;
		}
		var open = text[openIndex];
		if (open == '<')
		{
			return IndexOfClosingAngleBracket(text, openIndex);
		}
		var close = open == '(' ? ')' : open == '[' ? ']' : open == '{' ? '}' : '\0';
		if (close == '\0')
		{
			return -1;
		}
		var inLiteral = CodeText.LiteralMask(text);
		var depth = 0;
		for (var index = openIndex; index < text.Length; index++)
		{
			if (inLiteral[index])
			{
				continue;
			}
			if (text[index] == open)
			{
				depth++;
			}
			else if (text[index] == close && --depth == 0)
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Index of the bracket that opens the ')', ']', '}' or generic '&gt;' at closeIndex, outside
	/// literals; -1 when unmatched.
	/// </summary>
	public static int IndexOfOpeningBracket(string text, int closeIndex)
	{
		if (closeIndex < 0 || closeIndex >= text.Length)
		{
			return -1;
		}
		var close = text[closeIndex];
		if (close == '>')
		{
			return IndexOfOpeningAngleBracket(text, closeIndex);
		}
		var open = close == ')' ? '(' : close == ']' ? '[' : close == '}' ? '{' : '\0';
		if (open == '\0')
		{
			return -1;
		}
		var inLiteral = CodeText.LiteralMask(text);
		var depth = 0;
		for (var index = closeIndex; index >= 0; index--)
		{
			if (inLiteral[index])
			{
				continue;
			}
			if (text[index] == close)
			{
				depth++;
			}
			else if (text[index] == open && --depth == 0)
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Index of the '[' that starts the run of array brackets ("[][]") ending at closeIndex; -1
	/// when unmatched.
	/// </summary>
	public static int IndexOfArrayBracketsStart(string text, int closeIndex)
	{
		var openIndex = IndexOfOpeningBracket(text, closeIndex);
		while (openIndex > 0 && text[openIndex - 1] == ']')
		{
			var previousOpen = IndexOfOpeningBracket(text, openIndex - 1);
			if (previousOpen == -1)
			{
				break;
			}
			openIndex = previousOpen;
		}
		return openIndex;
	}

	/// <summary>
	/// True when index lies strictly inside a bracket pair of the given kind.
	/// </summary>
	public static bool IsInsideBrackets(string text, int index, BracketKind kind)
	{
		var open = kind == BracketKind.Round ? '(' : kind == BracketKind.Square ? '[' : kind == BracketKind.Curly ? '{' : '<';
		var inLiteral = CodeText.LiteralMask(text);
		for (var openIndex = 0; openIndex < index && openIndex < text.Length; openIndex++)
		{
			if (!inLiteral[openIndex] && text[openIndex] == open && IndexOfClosingBracket(text, openIndex) > index)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Index of the ']' that closes the '[' at openIndex; -1 when unmatched.
	/// </summary>
	public static int IndexOfClosingSquareBracket(string text, int openIndex)
	{
		return openIndex > -1 && openIndex < text.Length && text[openIndex] == '[' ? IndexOfClosingBracket(text, openIndex) : -1;
	}

	/// <summary>
	/// Index of the '&gt;' that closes the generic '&lt;' at lessThanIndex; -1 when unmatched or
	/// when the '&lt;' is a comparison (spaced on both sides, or followed by text that cannot be
	/// in a type-argument list, such as an operator, a literal or a ')').
	/// </summary>
	public static int IndexOfClosingAngleBracket(string text, int lessThanIndex)
	{
		if (lessThanIndex < 0 || lessThanIndex >= text.Length || text[lessThanIndex] != '<')
		{
			return -1;
		}
		if (lessThanIndex > 0 && lessThanIndex + 1 < text.Length && text[lessThanIndex - 1] == ' ' && text[lessThanIndex + 1] == ' ')
		{
			return -1;
		}
		var depth = 0;
		for (var index = lessThanIndex; index < text.Length; index++)
		{
			var character = text[index];
			if (character == '<')
			{
				depth++;
			}
			else if (character == '>')
			{
				if (--depth == 0)
				{
					return index;
				}
			}
			else if (!IsTypeArgumentCharacter(text, index))
			{
				return -1;
			}
		}
		return -1;
	}

	/// <summary>
	/// Index of the generic '&lt;' that the '&gt;' at greaterThanIndex closes; -1 when that '&gt;'
	/// does not close a generic (a shift, a comparison or "-&gt;").
	/// </summary>
	public static int IndexOfOpeningAngleBracket(string text, int greaterThanIndex)
	{
		if (greaterThanIndex < 0 || greaterThanIndex >= text.Length || text[greaterThanIndex] != '>')
		{
			return -1;
		}
		var depth = 0;
		for (var index = greaterThanIndex; index >= 0; index--)
		{
			var character = text[index];
			if (character == '>')
			{
				depth++;
			}
			else if (character == '<')
			{
				if (--depth == 0)
				{
					return IndexOfClosingAngleBracket(text, index) == greaterThanIndex ? index : -1;
				}
			}
			else if (!IsTypeArgumentCharacter(text, index))
			{
				return -1;
			}
		}
		return -1;
	}

	/// <summary>
	/// True when the character at index can stand in a type-argument list: identifier characters
	/// (a digit only inside a name), '.', ',', '?', '[', ']', '@', spaces and a single '&amp;' of
	/// a bound.
	/// </summary>
	private static bool IsTypeArgumentCharacter(string text, int index)
	{
		var character = text[index];
		if (char.IsDigit(character))
		{
			return index > 0 && Identifiers.IsIdentifierCharacter(text[index - 1]);
		}
		if (character == '&')
		{
			return (index == 0 || text[index - 1] != '&') && (index + 1 == text.Length || text[index + 1] != '&');
		}
		return Identifiers.IsIdentifierCharacter(character) || character == '.' || character == ',' || character == '?' || character == '[' || character == ']' || character == '@' || character == ' ';
	}
} //End of class Brackets
