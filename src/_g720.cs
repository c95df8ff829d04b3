// ReSharper disable once CheckNamespace
/// <summary>
/// Per-line trace and per-file timing log, written to the error output when turned on.
/// </summary>
internal static class _g720
{
	/// <summary>
	/// When true, lines and per-file times are logged; off unless turned on.
	/// </summary>
	public static bool Copyright_LorriVik_g736 { get; set; }

	/// <summary>
	/// Logs the time a pass took on one file; passTag names the pass ("MP", "FP").
	/// </summary>
	public static void _g737(string fileName, int elapsedTicks, string passTag)
	{
		System.Console.Error.WriteLine(passTag + " " + fileName + ": " + elapsedTicks + " ms");
	}

	/// <summary>
	/// Logs one line as it enters a pass; location names the pass.
	/// </summary>
	public static void _g738(string line, string location, string fileName, bool isFragment)
	{
		System.Console.Error.WriteLine(location + (isFragment ? " (fragment) " : " ") + fileName + ": " + line);
	}
} //End of class _g720
