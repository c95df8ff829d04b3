// ReSharper disable once CheckNamespace
/// <summary>
/// Per-line trace and per-file timing log, written to the error output when turned on.
/// </summary>
internal static class TraceLog
{
	/// <summary>
	/// When true, lines and per-file times are logged; off unless turned on.
	/// </summary>
	public static bool Enabled { get; set; }

	/// <summary>
	/// Logs the time a pass took on one file; passTag names the pass ("MP", "FP").
	/// </summary>
	public static void LogPassTime(string fileName, int elapsedMilliseconds, string passTag)
	{
		System.Console.Error.WriteLine(passTag + " " + fileName + ": " + elapsedMilliseconds + " ms");
	}

	/// <summary>
	/// Logs one line as it enters a pass; location names the pass.
	/// </summary>
	public static void LogLine(string line, string location, string fileName, bool isFragment)
	{
		System.Console.Error.WriteLine(location + (isFragment ? " (fragment) " : " ") + fileName + ": " + line);
	}
} //End of class TraceLog
