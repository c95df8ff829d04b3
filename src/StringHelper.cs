using System;
using System.Linq;

internal static class StringHelper
{
	/// <summary>
	/// Returns text with all whitespace removed.
	/// </summary>
	public static string RemoveWhiteSpace(string text)
	{
		return new string(text.Where(character => !char.IsWhiteSpace(character)).ToArray());
	}

	/// <summary>
	/// Replaces the length characters of text starting at startIndex with replacement.
	/// </summary>
	public static string ReplaceAt(string text, int startIndex, int length, string replacement)
	{
		return text.Substring(0, startIndex) + replacement + text.Substring(startIndex + length);
	}

	/// <summary>
	/// True when text is not empty and its first character is value.
	/// </summary>
	public static bool StartsWithChar(string text, char value)
	{
		return text.Length > 0 && text[0] == value;
	}

	/// <summary>
	/// Ordinal StartsWith.
	/// </summary>
	public static bool StartsWith(string text, string value)
	{
		return text.StartsWith(value, StringComparison.Ordinal);
	}

	/// <summary>
	/// True when text is not empty and its last character is value.
	/// </summary>
	public static bool EndsWithChar(string text, char value)
	{
		return text.Length > 0 && text[text.Length - 1] == value;
	}

	/// <summary>
	/// Ordinal EndsWith.
	/// </summary>
	public static bool EndsWith(string text, string value)
	{
		return text.EndsWith(value, StringComparison.Ordinal);
	}

	/// <summary>
	/// Ordinal IndexOf; -1 when value is absent.
	/// </summary>
	public static int IndexOfOrdinal(string text, string value)
	{
		return text.IndexOf(value, StringComparison.Ordinal);
	}

	/// <summary>
	/// Ordinal IndexOf from startIndex; -1 when value is absent or startIndex lies past the end.
	/// </summary>
	public static int IndexOfOrdinal(string text, string value, int startIndex)
	{
		return startIndex > text.Length ? -1 : text.IndexOf(value, Math.Max(startIndex, 0), StringComparison.Ordinal);
	}

	/// <summary>
	/// Ordinal LastIndexOf; -1 when value is absent.
	/// </summary>
	public static int LastIndexOfOrdinal(string text, string value)
	{
		return text.LastIndexOf(value, StringComparison.Ordinal);
	}

	/// <summary>
	/// Ordinal LastIndexOf of a value lying wholly at or before startIndex; -1 when value is
	/// absent or startIndex is negative.
	/// </summary>
	public static int LastIndexOfOrdinal(string text, string value, int startIndex)
	{
		if (startIndex < 0 || text.Length == 0)
		{
			return -1;
		}
		return text.LastIndexOf(value, Math.Min(startIndex, text.Length - 1), StringComparison.Ordinal);
	}
} //End of class StringHelper
