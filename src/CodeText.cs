using System;
using System.Collections.Generic;
using System.Text;

internal static class CodeText
{
	/// <summary>
	/// The leading whitespace of the line currently being converted, set for each line by the main
	/// pass.
	/// </summary>
	public static string CurrentLineIndent { get; set; } = "";

	/// <summary>
	/// Returns the leading whitespace (indent) of line.
	/// </summary>
	public static string LeadingWhiteSpace(string line)
	{
		var length = 0;
		while (length < line.Length && char.IsWhiteSpace(line[length]))
		{
			length++;
		}
		return line.Substring(0, length);
	}

	/// <summary>
	/// Splits code into lines at '\n'; callers trim any trailing '\r'.
	/// </summary>
	public static string[] SplitLines(string code)
	{
		return code.Split('\n');
	}

	/// <summary>
	/// True when text at index, after skipping whitespace when skipWhiteSpace is set, begins with
	/// the word or text value (a value ending in a letter must end a word there).
	/// </summary>
	public static bool MatchesAt(string text, int index, string value, bool skipWhiteSpace, bool caseSensitive)
	{
		if (index < 0)
		{
			return false;
		}
		if (skipWhiteSpace)
		{
			while (index < text.Length && char.IsWhiteSpace(text[index]))
			{
				index++;
			}
		}
		return index + value.Length <= text.Length && string.Compare(text, index, value, 0, value.Length, Comparison(caseSensitive)) == 0 && IsWholeWordAt(text, index, value, false);
	}

	/// <summary>
	/// True when the character at index (after skipping whitespace when skipWhiteSpace is set) is
	/// value.
	/// </summary>
	public static bool MatchesAt(string text, int index, char value, bool skipWhiteSpace)
	{
		return MatchesAt(text, index, value.ToString(), skipWhiteSpace, true);
	}

	/// <summary>
	/// True when the text ending at endIndex (after skipping whitespace backwards when
	/// skipWhiteSpace is set) ends with value (a value starting with a letter must start a word
	/// there).
	/// </summary>
	public static bool MatchesEndingAt(string text, int endIndex, string value, bool skipWhiteSpace, bool caseSensitive)
	{
		if (endIndex >= text.Length)
		{
			return false;
		}
		if (skipWhiteSpace)
		{
			while (endIndex >= 0 && char.IsWhiteSpace(text[endIndex]))
			{
				endIndex--;
			}
		}
		var start = endIndex - value.Length + 1;
		return start >= 0 && string.Compare(text, start, value, 0, value.Length, Comparison(caseSensitive)) == 0 && IsWholeWordAt(text, start, value, true);
	}

	/// <summary>
	/// True when the character at endIndex (after skipping whitespace backwards when
	/// skipWhiteSpace is set) is value.
	/// </summary>
	public static bool MatchesEndingAt(string text, int endIndex, char value, bool skipWhiteSpace)
	{
		return MatchesEndingAt(text, endIndex, value.ToString(), skipWhiteSpace, true);
	}

	/// <summary>
	/// Returns the trimmed text of the statement or header that starts at lineIndex, joined with
	/// the following lines while its parentheses are still open.
	/// </summary>
	public static string GetStatementText(IReadOnlyList<string> lines, int lineIndex)
	{
		var text = WithoutComment(lines[lineIndex]);
		for (var next = lineIndex + 1; next < lines.Count && OpenParentheses(text) > 0; next++)
		{
			text += " " + WithoutComment(lines[next]);
		}
		return text;
	}

	/// <summary>
	/// Replaces every occurrence of find with replacement, leaving string and char literals alone
	/// when skipLiterals is set.
	/// </summary>
	public static string ReplaceAll(string text, string find, string replacement, bool skipLiterals, bool caseSensitive)
	{
		return Replace(text, find, replacement, skipLiterals, caseSensitive, false, false);
	}

	/// <summary>
	/// Replaces the first occurrence of find with replacement, leaving string and char literals
	/// alone when skipLiterals is set.
	/// </summary>
	public static string ReplaceFirst(string text, string find, string replacement, bool skipLiterals, bool caseSensitive)
	{
		return Replace(text, find, replacement, skipLiterals, caseSensitive, false, true);
	}

	/// <summary>
	/// Replaces every whole-word occurrence of find with replacement, leaving string and char
	/// literals alone when skipLiterals is set.
	/// </summary>
	public static string ReplaceWord(string text, string find, string replacement, bool skipLiterals, bool caseSensitive)
	{
		return Replace(text, find, replacement, skipLiterals, caseSensitive, true, false);
	}

	/// <summary>
	/// Splits text at separator where it lies outside brackets, generics and literals.
	/// </summary>
	public static string[] SplitOutsideBrackets(string text, char separator, bool removeEmptyEntries)
	{
		var inLiteral = LiteralMask(text);
		var parts = new List<string>();
		var depth = 0;
		var start = 0;
		for (var index = 0; index < text.Length; index++)
		{
			if (inLiteral[index])
			{
				continue;
			}
			var character = text[index];
			if (character == separator && depth == 0)
			{
				parts.Add(text.Substring(start, index - start));
				start = index + 1;
			}
			else if (character == '(' || character == '[' || character == '{')
			{
				depth++;
			}
			else if ((character == ')' || character == ']' || character == '}') && depth > 0)
			{
				depth--;
			}
			else if (character == '<' && depth == 0)
			{
				var closeIndex = Brackets.IndexOfClosingAngleBracket(text, index);
				if (closeIndex > -1)
				{
					index = closeIndex;
				}
			}
		}
		parts.Add(text.Substring(start));
		if (removeEmptyEntries)
		{
			parts.RemoveAll(part => part.Trim().Length == 0);
		}
		return parts.ToArray();
	}

	/// <summary>
	/// Index of value at or after startIndex, skipping string and char literals; -1 when absent.
	/// </summary>
	public static int IndexOfOutsideLiterals(string text, char value, int startIndex)
	{
		return IndexOf(text, value.ToString(), startIndex, true, false);
	}

	/// <summary>
	/// Index of value at or after startIndex, skipping string and char literals; -1 when absent.
	/// </summary>
	public static int IndexOfOutsideLiterals(string text, string value, int startIndex, bool caseSensitive)
	{
		return IndexOf(text, value, startIndex, caseSensitive, false);
	}

	/// <summary>
	/// Index of the next whole-word occurrence of word at or after startIndex, outside literals;
	/// -1 when absent.
	/// </summary>
	public static int IndexOfWord(string text, string word, int startIndex, bool caseSensitive)
	{
		return IndexOf(text, word, startIndex, caseSensitive, true);
	}

	/// <summary>
	/// Normalises the spacing of line after text has been cut out of it: runs of spaces after the
	/// indent and outside literals become one, trailing whitespace goes.
	/// </summary>
	public static void NormalizeSpacing(ref string line)
	{
		var indent = LeadingWhiteSpace(line);
		var inLiteral = LiteralMask(line);
		var result = new StringBuilder(indent);
		for (var index = indent.Length; index < line.Length; index++)
		{
			if (line[index] == ' ' && !inLiteral[index] && result.Length > indent.Length && result[result.Length - 1] == ' ')
			{
				continue;
			}
			result.Append(line[index]);
		}
		line = result.ToString().TrimEnd();
	}

	/// <summary>
	/// Index of the last whole-word occurrence of word starting at or before startIndex, outside
	/// literals; -1 when absent.
	/// </summary>
	public static int LastIndexOfWord(string text, string word, int startIndex, bool caseSensitive)
	{
		var inLiteral = LiteralMask(text);
		for (var index = Math.Min(startIndex, text.Length - word.Length); index >= 0; index--)
		{
			if (!inLiteral[index] && string.Compare(text, index, word, 0, word.Length, Comparison(caseSensitive)) == 0 && IsWholeWordAt(text, index, word, true))
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the first non-whitespace character at or after index, or '\0' when there is none.
	/// </summary>
	public static char NextNonWhiteSpaceChar(string text, int index)
	{
		for (index = Math.Max(index, 0); index < text.Length; index++)
		{
			if (!char.IsWhiteSpace(text[index]))
			{
				return text[index];
			}
		}
		return '\0';
	}

	/// <summary>
	/// Returns the last non-whitespace character at or before index, or '\0' when there is none.
	/// </summary>
	public static char PreviousNonWhiteSpaceChar(string text, int index)
	{
		for (index = Math.Min(index, text.Length - 1); index >= 0; index--)
		{
			if (!char.IsWhiteSpace(text[index]))
			{
				return text[index];
			}
		}
		return '\0';
	}

	/// <summary>
	/// Cleans up the whitespace of a finished output line: trailing whitespace is removed.
	/// </summary>
	public static string TrimTrailingWhiteSpace(string line)
	{
		return line.TrimEnd();
	}

	/// <summary>
	/// Returns text with its first count characters removed ("" when it is no longer), used to
	/// take one indent unit off an indent.
	/// </summary>
	public static string RemoveFirstCharacters(string text, int count)
	{
		return count >= text.Length ? "" : text.Substring(count);
	}

	/// <summary>
	/// Marks each character of text that belongs to a string literal (also a text block) or a char
	/// literal, quotes included. An apostrophe that does not open a well-formed char literal (as
	/// in a comment's "don't") is plain text.
	/// </summary>
	public static bool[] LiteralMask(string text)
	{
		var inLiteral = new bool[text.Length];
		var index = 0;
		while (index < text.Length)
		{
			var end = -1;
			if (text[index] == '"')
			{
				end = StringLiteralEnd(text, index);
			}
			else if (text[index] == '\'')
			{
				end = CharLiteralEnd(text, index);
			}
			if (end == -1)
			{
				index++;
				continue;
			}
			for (; index <= end; index++)
			{
				inLiteral[index] = true;
			}
		}
		return inLiteral;
	}

	/// <summary>
	/// Index of the quote that ends the string literal (or text block) opening at startIndex; the
	/// last index when it is not closed.
	/// </summary>
	private static int StringLiteralEnd(string text, int startIndex)
	{
		if (string.CompareOrdinal(text, startIndex, "\"\"\"", 0, 3) == 0)
		{
			var closeIndex = text.IndexOf("\"\"\"", startIndex + 3, StringComparison.Ordinal);
			return closeIndex == -1 ? text.Length - 1 : closeIndex + 2;
		}
		for (var index = startIndex + 1; index < text.Length; index++)
		{
			if (text[index] == '\\')
			{
				index++;
			}
			else if (text[index] == '"')
			{
				return index;
			}
		}
		return text.Length - 1;
	}

	/// <summary>
	/// Index of the apostrophe that ends the char literal opening at startIndex ('a', '\n',
	/// '\u0041'); -1 when none does.
	/// </summary>
	private static int CharLiteralEnd(string text, int startIndex)
	{
		if (startIndex + 2 < text.Length && text[startIndex + 1] != '\\' && text[startIndex + 1] != '\'' && text[startIndex + 2] == '\'')
		{
			return startIndex + 2;
		}
		if (startIndex + 1 < text.Length && text[startIndex + 1] == '\\')
		{
			for (var index = startIndex + 3; index < text.Length && index <= startIndex + 7; index++)
			{
				if (text[index] == '\'')
				{
					return index;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// The ordinal comparison, ignoring case unless caseSensitive is set.
	/// </summary>
	private static StringComparison Comparison(bool caseSensitive)
	{
		return caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
	}

	/// <summary>
	/// False when value, found at index, is cut out of a longer word: at its end (and, when
	/// checkStart is set, at its start) where value has a word character there.
	/// </summary>
	private static bool IsWholeWordAt(string text, int index, string value, bool checkStart)
	{
		if (value.Length == 0)
		{
			return true;
		}
		if (checkStart && index > 0 && Identifiers.IsIdentifierCharacter(value[0]) && Identifiers.IsIdentifierCharacter(text[index - 1]))
		{
			return false;
		}
		var after = index + value.Length;
		return after >= text.Length || !Identifiers.IsIdentifierCharacter(value[value.Length - 1]) || !Identifiers.IsIdentifierCharacter(text[after]);
	}

	/// <summary>
	/// Index of value (a whole word when wholeWord is set) at or after startIndex, outside
	/// literals; -1 when absent.
	/// </summary>
	private static int IndexOf(string text, string value, int startIndex, bool caseSensitive, bool wholeWord)
	{
		if (value.Length == 0)
		{
			return -1;
		}
		var inLiteral = LiteralMask(text);
		for (var index = Math.Max(startIndex, 0); index <= text.Length - value.Length; index++)
		{
			if (!inLiteral[index] && string.Compare(text, index, value, 0, value.Length, Comparison(caseSensitive)) == 0 && (!wholeWord || IsWholeWordAt(text, index, value, true)))
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Replaces the occurrences of find (whole words only when wholeWord is set; only the first
	/// when firstOnly is set), left to right, leaving literals alone when skipLiterals is set.
	/// </summary>
	private static string Replace(string text, string find, string replacement, bool skipLiterals, bool caseSensitive, bool wholeWord, bool firstOnly)
	{
		if (find.Length == 0 || text.Length < find.Length)
		{
			return text;
		}
		var inLiteral = skipLiterals ? LiteralMask(text) : new bool[text.Length];
		var result = new StringBuilder();
		var copiedUpTo = 0;
		var index = 0;
		while (index <= text.Length - find.Length)
		{
			if (!inLiteral[index] && string.Compare(text, index, find, 0, find.Length, Comparison(caseSensitive)) == 0 && (!wholeWord || IsWholeWordAt(text, index, find, true)))
			{
				result.Append(text, copiedUpTo, index - copiedUpTo).Append(replacement);
				index += find.Length;
				copiedUpTo = index;
				if (firstOnly)
				{
					break;
				}
			}
			else
			{
				index++;
			}
		}
		return result.Append(text, copiedUpTo, text.Length - copiedUpTo).ToString();
	}

	/// <summary>
	/// The trimmed line without its trailing "//" comment.
	/// </summary>
	private static string WithoutComment(string line)
	{
		var commentIndex = Comments.IndexOfSingleLineComment(line);
		return (commentIndex == -1 ? line : line.Substring(0, commentIndex)).Trim();
	}

	/// <summary>
	/// The number of '(' outside literals not closed by a ')'.
	/// </summary>
	private static int OpenParentheses(string text)
	{
		var inLiteral = LiteralMask(text);
		var depth = 0;
		for (var index = 0; index < text.Length; index++)
		{
			if (!inLiteral[index] && text[index] == '(')
			{
				depth++;
			}
			else if (!inLiteral[index] && text[index] == ')')
			{
				depth--;
			}
		}
		return depth;
	}
} //End of class CodeText
