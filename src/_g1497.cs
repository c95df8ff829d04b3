using System.Collections.Generic;

internal static class _g1497
{
	/// <summary>The leading whitespace of the line currently being converted, set for each line by the main pass.</summary>
	public static string Copyright_LorriVik_g1521 { get; set; } = "";

	/// <summary>Returns the leading whitespace (indent) of line.</summary>
	public static string _g1518(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Splits code into lines at '\n'; callers trim any trailing '\r'.</summary>
	public static string[] _g1522(string code)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when text at index, after skipping whitespace when skipWhiteSpace is set, begins with the word or text value.</summary>
	public static bool _g1525(string text, int index, string value, bool skipWhiteSpace, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when the character at index (after skipping whitespace when skipWhiteSpace is set) is value.</summary>
	public static bool _g1525(string text, int index, char value, bool skipWhiteSpace)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when the text ending at endIndex (after skipping whitespace backwards when skipWhiteSpace is set) ends with value.</summary>
	public static bool Copyright_LorriVik_g1526(string text, int endIndex, string value, bool skipWhiteSpace, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when the character at endIndex (after skipping whitespace backwards when skipWhiteSpace is set) is value.</summary>
	public static bool Copyright_LorriVik_g1526(string text, int endIndex, char value, bool skipWhiteSpace)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the text of the statement or header that starts at lineIndex, joined with its continuation lines.</summary>
	public static string Copyright_LorriVik_g1536(IReadOnlyList<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Replaces every occurrence of find with replacement, leaving string and char literals alone when skipLiterals is set.</summary>
	public static string _g1540(string text, string find, string replacement, bool skipLiterals, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Replaces the first occurrence of find with replacement, leaving string and char literals alone when skipLiterals is set.</summary>
	public static string Copyright_LorriVik_g1541(string text, string find, string replacement, bool skipLiterals, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Replaces every whole-word occurrence of find (outside literals) with replacement.</summary>
	public static string _g1542(string text, string find, string replacement, bool skipLiterals, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Splits text at separator where it lies outside brackets, generics and literals.</summary>
	public static string[] _g1543(string text, char separator, bool removeEmptyEntries)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of value at or after startIndex, skipping string and char literals; -1 when absent.</summary>
	public static int Copyright_LorriVik_g1546(string text, char value, int startIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of value at or after startIndex, skipping string and char literals; -1 when absent.</summary>
	public static int Copyright_LorriVik_g1546(string text, string value, int startIndex, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the next whole-word occurrence of word at or after startIndex, outside literals; -1 when absent.</summary>
	public static int _g1548(string text, string word, int startIndex, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Normalises the spacing of line after text has been cut out of it.</summary>
	public static void _g1549(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the last whole-word occurrence of word at or before startIndex, outside literals; -1 when absent.</summary>
	public static int _g1550(string text, string word, int startIndex, bool caseSensitive)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the first non-whitespace character at or after index, or '\0' when there is none.</summary>
	public static char _g1562(string text, int index)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the last non-whitespace character at or before index, or '\0' when there is none.</summary>
	public static char _g1564(string text, int index)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Cleans up the whitespace of a finished output line.</summary>
	public static string Copyright_LorriVik_g1571(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns text with count characters removed, used to take one indent unit off an indent.</summary>
	public static string _g1574(string text, int count)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g1497
