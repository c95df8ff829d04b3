using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class _g1665
{
	/// <summary>
	/// FinalPass: rewrites the line late in the per-line steps.
	/// </summary>
	public static void Copyright_LorriVik_g1696(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Splits a (generic) type or hint name into its base name and its generic part.
	/// </summary>
	public static void _g1703(string typeText, out string baseName, out string genericPart)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Splits a type such as "Map&lt;K,V&gt;[]" into its name, "&lt;...&gt;" type arguments and "[]" array suffix.
	/// </summary>
	public static void _g1704(string typeText, out string typeName, out string typeArguments, out string arraySuffix)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// FinalPass: returns true when the line has been handled elsewhere and must not be emitted.
	/// </summary>
	public static bool _g1708(string line, List<string> lines, ref int lineIndex, string trailingComment)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the outer-type name of a nested base-type name (the first argument of a _g593).
	/// </summary>
	public static string Copyright_LorriVik_g1711(string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the index of the next non-blank line at or after start, or -1.
	/// </summary>
	public static int _g1715(IReadOnlyList<string> lines, int start)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the index of the previous non-blank line at or before start, or -1.
	/// </summary>
	public static int _g1718(IReadOnlyList<string> lines, int start)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Finds the span of a whole "new T(...)" value used as a receiver; false when there is none.
	/// </summary>
	public static bool _g1720(ref string line, ref int newIndex, ref int argumentsOpenParenIndex, out int valueStartIndex, out int valueEndIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the expression that ends just before index, scanning backwards.
	/// </summary>
	public static string _g1725(string text, int index, _g1663 mode)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the expression that starts after index (-1 means from the start of the text).
	/// </summary>
	public static string Copyright_LorriVik_g1726(string text, int index, _g1663 mode)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns true when the statement is a local variable declaration.
	/// </summary>
	public static bool _g1732(string statement)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Classifies the line (plain statement, if, else if, while) for inserting statements before it.
	/// </summary>
	public static _g1664 _g1744(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Emits the converted statement before the current line, restructuring the header when needed.
	/// </summary>
	public static void _g1745(ref string line, _g1664 insertionBlock, StringBuilder output, string statement, List<string> lines, int lineIndex, out bool inserted, _g2244 converter, string extraTextBefore, string extraTextAfter)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns true when the expression must be wrapped in parentheses before it is combined with
	/// "or" or "|".
	/// </summary>
	public static bool RequiresParentheses(string expression)
	{
		throw new System.NotImplementedException();
	}
}
