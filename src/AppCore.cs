// ReSharper disable once CheckNamespace
/// <summary>
/// Product constants, source/target language flags of the shared conversion engine, the cancel
/// flag and the line-limit check. For Java to Python only the Java-source flag is true.
/// </summary>
internal static class AppCore
{
	/// <summary>
	/// VB-style generics "(Of T)" and free words before "(" in declarations (off for Java to
	/// Python).
	/// </summary>
	public const bool AllowsOfGenericSyntax = false;

	/// <summary>
	/// C++ "..._cast&lt;T&gt;" cast form (off for Java to Python).
	/// </summary>
	public const bool AllowsTemplateCasts = false;

	/// <summary>
	/// C++ pointer names and "_cast&lt;" casts (off for Java to Python).
	/// </summary>
	public const bool AllowsPointerNamesAndTemplateCasts = false;

	/// <summary>
	/// Source is C++ (off for Java to Python).
	/// </summary>
	public const bool SourceIsCPlusPlus = false;

	/// <summary>
	/// Source is Java (on for Java to Python).
	/// </summary>
	public const bool SourceIsJava = true;

	/// <summary>
	/// Source is C# (off for Java to Python).
	/// </summary>
	public const bool SourceIsCSharp = false;

	/// <summary>
	/// VB constructs such as "(Of", "&amp;H", "AddressOf" and "Mod" (off for Java to Python).
	/// </summary>
	public const bool SourceIsVisualBasic = false;

	/// <summary>
	/// Comments starting "//#" or "///#" are never moved (off for Java to Python).
	/// </summary>
	public const bool KeepsHashCommentsInPlace = false;

	/// <summary>
	/// Capitalised "False"/"True" comparisons and the matching keyword test (off for Java to
	/// Python).
	/// </summary>
	public const bool SourceHasCapitalisedBooleans = false;

	/// <summary>
	/// The target allows assignments inside expressions, so they are not detected (off for Java to
	/// Python).
	/// </summary>
	public const bool TargetAllowsAssignmentsInExpressions = false;

	/// <summary>
	/// C++ "*"/"&amp;" type trimming and "->"/"::" after casts (off for Java to Python).
	/// </summary>
	public const bool SourceUsesPointerSyntax = false;

	/// <summary>
	/// Target language name used in messages.
	/// </summary>
	public const string TargetLanguageName = "Python";

	/// <summary>
	/// Source file extension, cut from the end of output paths.
	/// </summary>
	public const string SourceFileExtension = ".java";

	/// <summary>
	/// Target file extension, put in place of the source extension.
	/// </summary>
	public const string TargetFileExtension = ".py";

	/// <summary>
	/// Product name used in messages and generated headers.
	/// </summary>
	public const string ProductName = "Java to Python Converter";

	/// <summary>
	/// True once cancellation has been requested; the passes then stop.
	/// </summary>
	public static bool CancelRequested { get; set; }

	/// <summary>
	/// The number of counted lines converted in each file.
	/// </summary>
	private const int LineLimit = 100;

	/// <summary>
	/// Returns true once lineCount passes the line limit, and then appends one comment line to
	/// output saying that the rest of the file was not converted. The limit always applies.
	/// </summary>
	public static bool Copyright_LorriVik_g211(int lineCount, System.Text.StringBuilder output)
	{
		if (lineCount <= LineLimit)
		{
			return false;
		}

		output.Append("\r\n# The limit of " + LineLimit + " converted lines per file was reached: the rest of this file was not converted.");
		return true;
	}
} //End of class AppCore
