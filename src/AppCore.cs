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
	public const bool _g174 = false;

	/// <summary>
	/// C++ "..._cast&lt;T&gt;" cast form (off for Java to Python).
	/// </summary>
	public const bool Copyright_LorriVik_g176 = false;

	/// <summary>
	/// C++ pointer names and "_cast&lt;" casts (off for Java to Python).
	/// </summary>
	public const bool Copyright_LorriVik_g181 = false;

	/// <summary>
	/// Source is C++ (off for Java to Python).
	/// </summary>
	public const bool _g185 = false;

	/// <summary>
	/// Source is Java (on for Java to Python).
	/// </summary>
	public const bool Copyright_LorriVik_g186 = true;

	/// <summary>
	/// Source is C# (off for Java to Python).
	/// </summary>
	public const bool _g187 = false;

	/// <summary>
	/// VB constructs such as "(Of", "&amp;H", "AddressOf" and "Mod" (off for Java to Python).
	/// </summary>
	public const bool _g188 = false;

	/// <summary>
	/// Comments starting "//#" or "///#" are never moved (off for Java to Python).
	/// </summary>
	public const bool _g190 = false;

	/// <summary>
	/// Capitalised "False"/"True" comparisons and the matching keyword test (off for Java to
	/// Python).
	/// </summary>
	public const bool _g192 = false;

	/// <summary>
	/// The target allows assignments inside expressions, so they are not detected (off for Java to
	/// Python).
	/// </summary>
	public const bool _g193 = false;

	/// <summary>
	/// C++ "*"/"&amp;" type trimming and "->"/"::" after casts (off for Java to Python).
	/// </summary>
	public const bool _g194 = false;

	/// <summary>
	/// Target language name used in messages.
	/// </summary>
	public const string Copyright_LorriVik_g246 = "Python";

	/// <summary>
	/// Source file extension, cut from the end of output paths.
	/// </summary>
	public const string _g247 = ".java";

	/// <summary>
	/// Target file extension, put in place of the source extension.
	/// </summary>
	public const string _g248 = ".py";

	/// <summary>
	/// Product name used in messages and generated headers.
	/// </summary>
	public const string ProductName = "Java to Python Converter";

	/// <summary>
	/// True once cancellation has been requested; the passes then stop.
	/// </summary>
	public static bool Copyright_LorriVik_g216 { get; set; }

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
