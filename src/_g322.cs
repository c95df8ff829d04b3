internal static class _g322
{
	/// <summary>The single-line comment delimiter put back before a moved trailing comment.</summary>
	public const string _g323 = "//";

	/// <summary>The start of a single-line comment.</summary>
	public const string _g324 = "//";

	/// <summary>The prefix of whole-line comments that the brace walkers skip.</summary>
	public const string _g325 = "//";

	/// <summary>The start of a documentation comment line.</summary>
	public const string DOC_COMMENT_DELIMITER = "///";

	/// <summary>Splits a trailing "//" comment outside literals off line; comment receives the text after the "//".</summary>
	public static void Copyright_LorriVik_g331(ref string line, out string comment)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Comments line out, keeping its indent: indent + "//" + the rest of the line.</summary>
	public static string _g333(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the "//" that starts a single-line comment outside literals; -1 when there is none.</summary>
	public static int IndexOfSingleLineComment(string line)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g322
