using System.Collections.Generic;

internal static class OutputCleanup
{
	/// <summary>
	/// Post-processes the whole converted output of a file: a run of more than two blank lines is
	/// cut to two.
	/// </summary>
	public static void CollapseBlankLines(ref string output)
	{
		var kept = new List<string>();
		var blankLines = 0;
		foreach (var line in output.Split('\n'))
		{
			blankLines = line.Trim().Length == 0 ? blankLines + 1 : 0;
			if (blankLines <= 2)
			{
				kept.Add(line);
			}
		}
		output = string.Join("\n", kept);
	}
} //End of class OutputCleanup
