using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Block and statement helpers: commenting out a construct, adding braces, statement ends and
/// forward searches.
/// </summary>
internal static class BlockHelper
{
	/// <summary>
	/// Comments out line and, unless it ends its statement with ';', the braced body that follows
	/// it.
	/// </summary>
	public static void CommentOutStatement(ref string line, List<string> lines, int lineIndex)
	{
		string code = line;
		Comments.SplitOffTrailingComment(ref code, out string _);
		line = Comments.CommentOut(line);
		if (!StringHelper.EndsWithChar(code.TrimEnd(), ';'))
		{
			CommentOutFollowingBlock(lines, lineIndex);
		}
	}

	/// <summary>
	/// Comments out the block whose '{' is the next code line after the header at lineIndex,
	/// through its '}' line.
	/// </summary>
	public static void CommentOutFollowingBlock(List<string> lines, int lineIndex)
	{
		int openIndex = NextCodeLine(lines, lineIndex + 1);
		if (openIndex == -1 || !StringHelper.StartsWithChar(lines[openIndex].Trim(), '{'))
		{
			return;
		}
		int closeIndex = GetEndOfBlock(lines, openIndex);
		if (closeIndex == -1)
		{
			return;
		}
		for (int index = openIndex; index <= closeIndex; index++)
		{
			if (lines[index].Trim().Length > 0 && !StringHelper.StartsWith(lines[index].TrimStart(), Comments.SingleLineCommentStart))
			{
				lines[index] = Comments.CommentOut(lines[index]);
			}
		}
	}

	/// <summary>
	/// Returns true when the statement that starts with line ends on it: its code ends with ';',
	/// or it is a header whose block starts on the next code line (as "switch (x)" or "try (...)"
	/// before their "{").
	/// </summary>
	public static bool StatementEndsOnLine(string line, IReadOnlyList<string> lines, int lineIndex)
	{
		return StatementEndsOnLine(line, lines, lineIndex, out int _);
	}

	/// <summary>
	/// Works like the overload above and gives the index of the statement's last line, which in
	/// the first pass's line form is lineIndex.
	/// </summary>
	public static bool StatementEndsOnLine(string line, IReadOnlyList<string> lines, int lineIndex, out int endIndex)
	{
		endIndex = lineIndex;
		string code = line;
		Comments.SplitOffTrailingComment(ref code, out string _);
		code = code.Trim();
		if (StringHelper.EndsWithChar(code, ';'))
		{
			return true;
		}
		if (code.Length == 0 || StringHelper.EndsWithChar(code, '{') || StringHelper.EndsWithChar(code, '}'))
		{
			return false;
		}
		int nextIndex = NextCodeLine(lines, lineIndex + 1);
		return nextIndex > -1 && StringHelper.StartsWithChar(lines[nextIndex].Trim(), '{');
	}

	/// <summary>
	/// Searches the lines from startIndex for text and gives the index of the line where it was
	/// found. With matchWholeLine the trimmed line must be text; otherwise text is a whole word in
	/// the code (comments and literals skipped) and the search ends with the block that holds
	/// startIndex. The other options are not used by the callers.
	/// </summary>
	public static bool TryFindLine(IReadOnlyList<string> lines, string text, int startIndex, bool matchWholeLine, bool secondOption, out int foundIndex, string optionText, bool fourthOption)
	{
		BraceCounter braceCounter = new BraceCounter();
		for (foundIndex = startIndex; foundIndex < lines.Count; foundIndex++)
		{
			string code = lines[foundIndex].Trim();
			if (matchWholeLine)
			{
				if (code == text)
				{
					return true;
				}
				continue;
			}
			if (StringHelper.StartsWith(code, Comments.SingleLineCommentStart))
			{
				continue;
			}
			Comments.SplitOffTrailingComment(ref code, out string _);
			if (CodeText.IndexOfWord(code, text, 0, true) > -1)
			{
				return true;
			}
			if (braceCounter.CountBraces(code, out bool closed) && closed)
			{
				break;
			}
		}
		foundIndex = -1;
		return false;
	}

	/// <summary>
	/// Adds braces around the brace-less single-statement body (the next code line, with its own
	/// block or if chain) of the if/for/while/do header at lineIndex, and for an if around those of
	/// its else-if and else branches. A body that already has its braces (the first pass's line
	/// form) is left as it is.
	/// </summary>
	public static void AddMissingBraces(List<string> lines, int lineIndex)
	{
		bool isIf = StatementHelper.IsIfHeader(lines[lineIndex]) || StatementHelper.IsElseIfHeader(lines[lineIndex]);
		int bodyIndex = NextCodeLine(lines, lineIndex + 1);
		if (bodyIndex == -1)
		{
			return;
		}
		if (!StringHelper.StartsWithChar(lines[bodyIndex].Trim(), '{'))
		{
			// The body's own header gets its braces first, so its whole statement can be found.
			string body = lines[bodyIndex].Trim();
			if (!StringHelper.EndsWithChar(body, ';') && (StatementHelper.IsIfHeader(body) || StatementHelper.IsForHeader(body) || CodeText.MatchesAt(body, 0, "while", false, true) || CodeText.MatchesAt(body, 0, "do", false, true)))
			{
				AddMissingBraces(lines, bodyIndex);
			}
			int endIndex = EndOfStatement(lines, bodyIndex);
			string indent = CodeText.LeadingWhiteSpace(lines[lineIndex]);
			lines.Insert(endIndex + 1, indent + "}");
			lines.Insert(bodyIndex, indent + "{");
		}
		if (!isIf)
		{
			return;
		}
		int elseIndex = NextCodeLine(lines, GetEndOfBlock(lines, bodyIndex) + 1);
		if (elseIndex > -1 && CodeText.MatchesAt(lines[elseIndex], 0, "else", true, true))
		{
			AddMissingBraces(lines, elseIndex);
		}
	}

	/// <summary>
	/// Returns the index of the '}' that closes the '{' on braceLineIndex, or -1 when there is
	/// none; with depth blocks open before braceLineIndex, of the '}' that closes the outermost.
	/// </summary>
	public static int GetEndOfBlock(List<string> lines, int braceLineIndex, int depth = 0)
	{
		if (braceLineIndex < 0)
		{
			return -1;
		}
		BraceCounter braceCounter = new BraceCounter(depth);
		for (int index = braceLineIndex; index < lines.Count; index++)
		{
			string code = lines[index].Trim();
			if (StringHelper.StartsWith(code, Comments.SingleLineCommentStart))
			{
				continue;
			}
			Comments.SplitOffTrailingComment(ref code, out string _);
			if (braceCounter.CountBraces(code, out bool closed) && closed)
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// The index of the last line of the statement at startIndex: its block's '}' for a header
	/// followed by a block, of the whole chain for an if.
	/// </summary>
	private static int EndOfStatement(List<string> lines, int startIndex)
	{
		if (StatementHelper.IsIfHeader(lines[startIndex]))
		{
			return StatementHelper.GetEndOfIfChain(lines, startIndex);
		}
		int nextIndex = NextCodeLine(lines, startIndex + 1);
		if (nextIndex > -1 && !StringHelper.EndsWithChar(lines[startIndex].TrimEnd(), ';') && StringHelper.StartsWithChar(lines[nextIndex].Trim(), '{'))
		{
			return GetEndOfBlock(lines, nextIndex);
		}
		return startIndex;
	}

	/// <summary>
	/// The index of the next line at or after startIndex that holds code (not blank, not a
	/// whole-line comment), or -1.
	/// </summary>
	internal static int NextCodeLine(IReadOnlyList<string> lines, int startIndex)
	{
		for (int index = System.Math.Max(startIndex, 0); index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length > 0 && !StringHelper.StartsWith(trimmed, Comments.SingleLineCommentStart))
			{
				return index;
			}
		}
		return -1;
	}
} //End of class BlockHelper
