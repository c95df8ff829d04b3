// ReSharper disable once CheckNamespace
/// <summary>
/// Per-run conversion state: the line being converted, the line-limit gate and the snippet and
/// quiet flags.
/// </summary>
internal static class ConversionState
{
	/// <summary>
	/// The current line after its trailing comment has been removed.
	/// </summary>
	public static string CurrentLine { get; set; } = "";

	/// <summary>
	/// The current line as it was when its conversion started.
	/// </summary>
	public static string OriginalLine { get; set; } = "";

	/// <summary>
	/// When true, FinalPass counts lines and checks the line limit.
	/// </summary>
	public static bool _g163 => true;

	/// <summary>
	/// True when converting a snippet (loose code) rather than whole files.
	/// </summary>
	public static bool ConvertingSnippetText { get; set; }

	/// <summary>
	/// When true, the per-file progress reports are skipped.
	/// </summary>
	public static bool SuppressProgressReports { get; set; }
} //End of class ConversionState
