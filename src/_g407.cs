using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Table of replacement names for declared identifiers: Java names that are Python keywords get
/// a trailing underscore.
/// </summary>
internal static class _g407
{
	/// <summary>The Python keywords that Java allows as names.</summary>
	private static readonly HashSet<string> Keywords = new HashSet<string>
	{
		"and", "as", "async", "await", "def", "del", "elif", "except", "from", "global", "in", "is", "lambda",
		"nonlocal", "not", "or", "pass", "raise", "with", "yield", "None", "True", "False"
	};

	/// <summary>
	/// The keywords renamed on converted lines where they stand as a name. The others also stand
	/// as keywords in converted text (None, not, and, or, except, elif) or never as Java names.
	/// </summary>
	private static readonly string[] NameKeywords = { "in", "is", "from", "as", "with", "def", "del", "pass", "yield", "global", "nonlocal", "async", "await", "raise", "lambda" };

	/// <summary>Gives the replacement name for a declared name; false when it keeps its name.</summary>
	public static bool _g448(string name, out string replacement)
	{
		replacement = Keywords.Contains(name) ? name + "_" : name;
		return replacement != name;
	}

	/// <summary>
	/// Applies the replacements to line: a keyword is renamed where it stands as a name, i.e.
	/// after a '.' or "def", or before the end of the line, an operator, an assignment or a
	/// closing bracket, never before a name or '(' (where it is the Python keyword).
	/// </summary>
	public static void _g465(ref string line)
	{
		if (line.Trim().IndexOf(' ') == -1 && System.Array.IndexOf(NameKeywords, line.Trim()) > -1)
		{
			return;
		}

		foreach (var keyword in NameKeywords)
		{
			var index = -1;
			while ((index = _g1497._g1548(line, keyword, index + 1, true)) > -1)
			{
				var afterIndex = index + keyword.Length;
				var next = _g1497._g1562(line, afterIndex);
				var isName = _g1497._g1564(line, index - 1) == '.' || _g1497.Copyright_LorriVik_g1526(line, index - 1, "def", true, true) || next == '\0' || ".=,;)]}+-*/%<>&|^!?".IndexOf(next) > -1 || next == '[' && afterIndex < line.Length && line[afterIndex] == '[';
				if (isName)
				{
					line = line.Insert(afterIndex, "_");
				}
			}
		}
	}
} //End of class _g407
