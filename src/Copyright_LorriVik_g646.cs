using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Block and statement helpers: commenting out a construct, adding braces, statement ends and
/// forward searches.
/// </summary>
internal static class Copyright_LorriVik_g646
{
	/// <summary>Comments out line and the rest of the construct it starts, including its braced body.</summary>
	public static void _g649(ref string line, List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Comments out the block that follows the header at lineIndex.</summary>
	public static void _g650(List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the statement that starts with line ends there.</summary>
	public static bool Copyright_LorriVik_g651(string line, IReadOnlyList<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the statement that starts with line ends, and gives the index of its last line.</summary>
	public static bool Copyright_LorriVik_g651(string line, IReadOnlyList<string> lines, int lineIndex, out int endIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Searches the lines forward from startIndex for text and gives the index of the line where it was found.</summary>
	public static bool _g653(IReadOnlyList<string> lines, string text, int startIndex, bool matchWholeLine, bool secondOption, out int foundIndex, string optionText, bool fourthOption)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Adds braces around the brace-less single-statement bodies of the if/for/while/do header at lineIndex.</summary>
	public static void Copyright_LorriVik_g661(List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the index of the '}' that closes the '{' on braceLineIndex, or -1 when there is none.</summary>
	public static int GetEndOfBlock(List<string> lines, int braceLineIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class Copyright_LorriVik_g646
