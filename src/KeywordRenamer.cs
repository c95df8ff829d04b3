using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Table of replacement names for declared identifiers: Java names that are Python keywords get
/// a trailing underscore.
/// </summary>
internal static class KeywordRenamer
{
	/// <summary>
	/// The Python keywords that Java allows as names.
	/// </summary>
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

	/// <summary>
	/// The Python built-ins a Java local or parameter may be named like; such a name would hide the
	/// built-in the converted code calls ("max = 3" breaks "max(a, b)").
	/// </summary>
	private static readonly string[] Builtins =
	{
		"str", "list", "max", "min", "sum", "len", "print", "abs", "dict", "set", "type", "id", "input", "object", "map", "filter", "range",
		"iter", "next", "hash", "format", "round", "sorted", "reversed", "any", "all", "open", "zip", "tuple", "bool", "chr", "ord", "repr",
		"isinstance", "enumerate", "bytes", "pow", "divmod", "callable"
	};

	/// <summary>
	/// Gives the replacement name for a declared name; false when it keeps its name.
	/// </summary>
	public static bool TryGetReplacement(string name, out string replacement)
	{
		replacement = Keywords.Contains(name) ? name + "_" : name;
		return replacement != name;
	}

	/// <summary>
	/// Applies the replacements to line: a keyword is renamed where it stands as a name, i.e.
	/// after a '.' or "def", or before the end of the line, an operator, an assignment or a
	/// closing bracket, never before a name or '(' (where it is the Python keyword).
	/// </summary>
	public static void RenameInLine(ref string line)
	{
		if (line.Trim().IndexOf(' ') == -1 && System.Array.IndexOf(NameKeywords, line.Trim()) > -1)
		{
			return;
		}

		foreach (var keyword in NameKeywords)
		{
			var index = -1;
			while ((index = CodeText.IndexOfWord(line, keyword, index + 1, true)) > -1)
			{
				var afterIndex = index + keyword.Length;
				var next = CodeText.NextNonWhiteSpaceChar(line, afterIndex);
				var isName = CodeText.PreviousNonWhiteSpaceChar(line, index - 1) == '.' || CodeText.MatchesEndingAt(line, index - 1, "def", true, true) || next == '\0' || ".=,;)]}+-*/%<>&|^!?".IndexOf(next) > -1 || next == '[' && afterIndex < line.Length && line[afterIndex] == '[';
				if (isName)
				{
					line = line.Insert(afterIndex, "_");
				}
			}
		}

		RenameBuiltins(ref line);
	}

	/// <summary>
	/// Renames the locals and parameters in scope that are named like a Python built-in, where they
	/// stand as a name: never after '.' or "::", before '(' (the built-in call), as the type of an isinstance
	/// or, on a "def" line, anywhere but a parameter's place (the type hints).
	/// </summary>
	private static void RenameBuiltins(ref string line)
	{
		bool isDef = CodeText.MatchesAt(line, 0, "def", true, true);
		foreach (var name in Builtins)
		{
			if (DeclarationSymbolTable.Instance.FindVariable(name) == null)
				continue;
			var index = -1;
			while ((index = CodeText.IndexOfWord(line, name, index + 1, true)) > -1)
			{
				var before = CodeText.PreviousNonWhiteSpaceChar(line, index - 1);
				var next = CodeText.NextNonWhiteSpaceChar(line, index + name.Length);
				var openIndex = before == ',' ? OpenBracket(line, index) : -1;
				if (before == '.' || next == '(' || before == ':' && line.Substring(0, index).TrimEnd().EndsWith("::") || openIndex > 0 && line.Substring(0, openIndex).TrimEnd().EndsWith("isinstance")
					|| isDef && (before != '(' && before != ',' || ":,)=".IndexOf(next) == -1))
					continue;
				line = line.Insert(index + name.Length, "_");
			}
		}
	}

	/// <summary>
	/// Index of the bracket left open before index, or -1.
	/// </summary>
	private static int OpenBracket(string line, int index)
	{
		var depth = 0;
		for (var i = index - 1; i >= 0; i--)
		{
			if (line[i] == ')' || line[i] == ']')
				depth++;
			else if ((line[i] == '(' || line[i] == '[') && depth-- == 0)
				return i;
		}
		return -1;
	}
} //End of class KeywordRenamer
