using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// The first pass over a file and two per-line hooks of the later passes.
/// </summary>
internal static class _g945
{
	/// <summary>First pass: normalises the source text into the line layout the later passes expect and counts its lines.</summary>
	public static string Copyright_LorriVik_g951(string code, out int lineCount, bool firstFlag, bool secondFlag, string filePath, bool thirdFlag)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Per-statement hook of the main pass, run on a line before _g980._g992.</summary>
	public static void _g952(string line, List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the final pass must not emit line, judged against the output so far.</summary>
	public static bool _g959(string line, StringBuilder output)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g945
