// ReSharper disable once CheckNamespace
/// <summary>
/// Per-line trace and per-file timing log.
/// </summary>
internal static class _g720
{
	/// <summary>When true, lines and per-file times are logged.</summary>
	public static bool Copyright_LorriVik_g736 { get; set; }

	/// <summary>Logs the time a pass took on one file; passTag names the pass ("MP", "FP").</summary>
	public static void _g737(string fileName, int elapsedTicks, string passTag)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Logs one line as it enters a pass; location names the pass.</summary>
	public static void _g738(string line, string location, string fileName, bool isFragment)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g720
