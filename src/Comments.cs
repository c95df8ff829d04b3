internal static class Comments
{
	/// <summary>
	/// The single-line comment delimiter put back before a moved trailing comment.
	/// </summary>
	public const string TrailingCommentDelimiter = "//";

	/// <summary>
	/// The start of a single-line comment.
	/// </summary>
	public const string SingleLineCommentStart = "//";

	/// <summary>
	/// The prefix of whole-line comments that the brace walkers skip.
	/// </summary>
	public const string CommentLinePrefix = "//";

	/// <summary>
	/// The start of a documentation comment line.
	/// </summary>
	public const string DOC_COMMENT_DELIMITER = "///";

	/// <summary>
	/// Splits a trailing "//" comment outside literals off line (line keeps the code, trailing
	/// spaces trimmed); comment receives the text after the "//", "" when there is none.
	/// </summary>
	public static void SplitOffTrailingComment(ref string line, out string comment)
	{
		var commentIndex = IndexOfSingleLineComment(line);
		if (commentIndex == -1)
		{
			comment = "";
			return;
		}
		comment = line.Substring(commentIndex + SingleLineCommentStart.Length);
		line = line.Substring(0, commentIndex).TrimEnd();
	}

	/// <summary>
	/// Comments line out, keeping its indent: indent + "//" + the rest of the line.
	/// </summary>
	public static string CommentOut(string line)
	{
		return CodeText.LeadingWhiteSpace(line) + SingleLineCommentStart + line.TrimStart();
	}

	/// <summary>
	/// Index of the "//" that starts a single-line comment outside literals; -1 when there is
	/// none.
	/// </summary>
	public static int IndexOfSingleLineComment(string line)
	{
		var inLiteral = CodeText.LiteralMask(line);
		for (var index = 0; index + 1 < line.Length; index++)
		{
			if (!inLiteral[index] && line[index] == '/' && line[index + 1] == '/')
			{
				return index;
			}
		}
		return -1;
	}
} //End of class Comments
