using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// The first pass over a file and two per-line hooks of the later passes.
/// </summary>
internal static class FirstPassFormatter
{
	// The state of one first-pass run, reset by SplitIntoStatementLines.
	private static List<string> codeParts;
	private static List<string> commentParts;
	private static List<(int level, string text, string comment, int sourceLine)> output;
	private static List<(int level, string keyword, bool implicitBody, bool midStatement, bool isSwitch, bool caseSeen, int savedDepth, int savedHeaderState, string savedKeyword)> blocks;
	private static StringBuilder statement;
	private static List<string> pendingComments;
	private static string statementKeyword;
	private static string headerKeyword;
	private static int headerState;
	private static int depth;
	private static int initializerDepth;
	private static bool isLabel;
	private static bool spacePending;
	private static bool lineBreakPending;
	private static int sourceLine;

	/// <summary>
	/// First pass: turns the Java text into the one-statement-a-line form the later passes read
	/// (block comments as line comments, braces alone on their lines, bodies indented one unit
	/// per level, brace-less bodies braced, annotations marked "@@") and counts its source lines.
	/// The three flags are not read: the only caller passes false.
	/// </summary>
	public static string SplitIntoStatementLines(string code, out int lineCount, bool firstFlag, bool secondFlag, string filePath, bool thirdFlag)
	{
		List<string> lines = new List<string>();
		foreach (string sourceText in CodeText.SplitLines(code))
		{
			lines.Add(sourceText.TrimEnd('\r'));
		}
		// A final line break does not start another source line.
		lineCount = lines.Count > 0 && lines[lines.Count - 1].Length == 0 ? lines.Count - 1 : lines.Count;
		LineCleanup.CleanUpLines(lines);
		codeParts = new List<string>();
		commentParts = new List<string>();
		foreach (string line in lines)
		{
			string codePart = line.Trim();
			string comment = "";
			// Whole-line comments and "ignore" lines carry no code.
			if (codePart == "ignore" || StringHelper.StartsWith(codePart, Comments.SingleLineCommentStart))
			{
				comment = codePart;
				codePart = "";
			}
			else
			{
				Comments.SplitOffTrailingComment(ref codePart, out comment);
				comment = comment.Length > 0 ? Comments.SingleLineCommentStart + comment : "";
			}
			codeParts.Add(codePart);
			commentParts.Add(comment);
		}
		output = new List<(int, string, string, int)>();
		blocks = new List<(int, string, bool, bool, bool, bool, int, int, string)>();
		statement = new StringBuilder();
		pendingComments = new List<string>();
		ClearStatement();
		for (sourceLine = 0; sourceLine < codeParts.Count; sourceLine++)
		{
			if (AppCore.CancelRequested)
			{
				return "";
			}
			if (commentParts[sourceLine] == "ignore")
			{
				continue;
			}
			if (codeParts[sourceLine].Length == 0)
			{
				if (commentParts[sourceLine].Length > 0)
				{
					Emit(CurrentLevel(), commentParts[sourceLine], null);
				}
				else if (statement.Length == 0)
				{
					Emit(0, "", null);
				}
				continue;
			}
			ScanLine(codeParts[sourceLine]);
			string trailing = commentParts[sourceLine];
			if (trailing.Length == 0)
			{
				continue;
			}
			if (statement.Length > 0)
			{
				pendingComments.Add(trailing);
				continue;
			}
			// A comment after code that has already been written goes to the last line written
			// from this source line (braces added for a brace-less body do not count); after a
			// "{" it goes to the header before it.
			int last = output.FindLastIndex(written => written.sourceLine == sourceLine);
			if (last > 0 && output[last].text == "{" && output[last - 1].sourceLine == sourceLine)
			{
				last--;
			}
			if (last > -1 && output[last].comment == null && !StringHelper.StartsWith(output[last].text, Comments.SingleLineCommentStart))
			{
				output[last] = (output[last].level, output[last].text, trailing, sourceLine);
			}
			else
			{
				Emit(CurrentLevel(), trailing, null);
			}
		}
		if (statement.Length > 0)
		{
			EmitStatement(CurrentLevel());
		}
		StringBuilder result = new StringBuilder();
		for (int index = 0; index < output.Count; index++)
		{
			if (index > 0)
			{
				result.Append("\r\n");
			}
			if (output[index].text.Length == 0)
			{
				continue;
			}
			for (int level = 0; level < output[index].level; level++)
			{
				result.Append(OutputText.IndentUnit);
			}
			result.Append(output[index].text);
			if (output[index].comment != null)
			{
				result.Append(" " + output[index].comment);
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// Per-statement hook of the main pass, run on a line before JavaConstructs.ConvertStaticInitializerHeader. The line form of the
	/// first pass needs nothing more here.
	/// </summary>
	public static void OnStatementLine(string line, List<string> lines, int lineIndex)
	{
	}

	/// <summary>
	/// Returns true when the final pass must not emit line: a blank line at the start of the
	/// output or after another blank line.
	/// </summary>
	public static bool IsExtraBlankLine(string line, StringBuilder output)
	{
		if (line.Trim().Length > 0)
		{
			return false;
		}
		int index = output.Length - 1;
		while (index > -1 && (output[index] == ' ' || output[index] == '\t'))
		{
			index--;
		}
		return index == -1 || output[index] == '\n';
	}

	/// <summary>
	/// Reads the code of one source line into the statement being built, writing every statement,
	/// brace and label it completes.
	/// </summary>
	private static void ScanLine(string code)
	{
		bool[] inLiteral = CodeText.LiteralMask(code);
		lineBreakPending = statement.Length > 0;
		int index = 0;
		while (index < code.Length)
		{
			char character = code[index];
			if (inLiteral[index])
			{
				int end = index;
				while (end + 1 < code.Length && inLiteral[end + 1])
				{
					end++;
				}
				Append(code.Substring(index, end - index + 1));
				index = end + 1;
				continue;
			}
			if (char.IsWhiteSpace(character))
			{
				spacePending = true;
				index++;
				continue;
			}
			if (Identifiers.IsIdentifierStart(character))
			{
				int end = index;
				while (end < code.Length && Identifiers.IsIdentifierCharacter(code[end]))
				{
					end++;
				}
				ReadWord(code.Substring(index, end - index), end);
				index = end;
				continue;
			}
			index++;
			switch (character)
			{
				case '@':
					// Annotations are marked "@@" for LineCleanup.CleanUpAndExtractAnnotations;
					// "@interface" stays as it is.
					Append(CodeText.MatchesAt(code, index, "interface", false, true) ? "@" : "@@");
					break;
				case '(':
				case '[':
					Append(character.ToString());
					depth++;
					if (character == '(' && headerState == 1 && depth == 1)
					{
						headerState = 2;
					}
					break;
				case ')':
				case ']':
					Append(character.ToString());
					depth--;
					if (character == ')' && headerState == 2 && depth == 0)
					{
						headerState = 0;
						if (headerKeyword == "if" || headerKeyword == "for" || headerKeyword == "while")
						{
							OpenBodyWhenBraceless(headerKeyword, index);
						}
					}
					break;
				case '{':
					OpenBrace();
					break;
				case '}':
					index = CloseBrace(index);
					break;
				case ';':
					Append(";");
					if (depth == 0 && initializerDepth == 0)
					{
						EndStatement(index);
					}
					break;
				case ':':
					Append(":");
					// The colon that ends a case label or a statement label; "::" is a method reference.
					if (isLabel && depth == 0 && initializerDepth == 0 && (index >= code.Length || code[index] != ':') && (index < 2 || code[index - 2] != ':'))
					{
						EmitLabel();
					}
					break;
				case '-':
					Append("-");
					// An arrow case ("case 1 -> ...") is a statement, not a label.
					if (index < code.Length && code[index] == '>')
					{
						isLabel = false;
					}
					break;
				default:
					Append(character.ToString());
					break;
			}
		}
	}

	/// <summary>
	/// Adds a word to the statement; the first word of a statement decides what kind of statement
	/// it is.
	/// </summary>
	private static void ReadWord(string word, int nextIndex)
	{
		bool isFirst = statement.Length == 0;
		bool isElseIf = statementKeyword == "else" && word == "if" && statement.ToString() == "else";
		Append(word);
		if (isElseIf)
		{
			statementKeyword = "if";
			headerKeyword = "if";
			headerState = 1;
			return;
		}
		if (!isFirst)
		{
			return;
		}
		statementKeyword = word;
		switch (word)
		{
			case "if":
			case "for":
			case "while":
			case "switch":
			case "catch":
			case "synchronized":
				headerKeyword = word;
				headerState = 1;
				break;
			case "else":
				if (PeekWord(sourceLine, nextIndex) != "if")
				{
					OpenBodyWhenBraceless(word, nextIndex);
				}
				break;
			case "do":
				OpenBodyWhenBraceless(word, nextIndex);
				break;
			default:
				// "case X:", "default:" and "label:" end at their colon ("::" is a method reference).
				string rest = codeParts[sourceLine].Substring(nextIndex).TrimStart();
				isLabel = word == "case" || StringHelper.StartsWith(rest, ":") && !StringHelper.StartsWith(rest, "::");
				break;
		}
	}

	/// <summary>
	/// Appends text to the statement, with one space for the whitespace or line break before it.
	/// </summary>
	private static void Append(string text)
	{
		if (statement.Length > 0 && (spacePending || lineBreakPending))
		{
			char last = statement[statement.Length - 1];
			// Lines are joined without a space where none belongs, as in "foo(" + "a" or "x" + ".y()".
			if (spacePending || !(last == '(' || last == '[' || last == '.' || text[0] == '.' || text[0] == ')' || text[0] == ']' || text[0] == ',' || text[0] == ';'))
			{
				statement.Append(' ');
			}
		}
		spacePending = false;
		lineBreakPending = false;
		statement.Append(text);
	}

	/// <summary>
	/// The indentation level of the next statement.
	/// </summary>
	private static int CurrentLevel()
	{
		if (blocks.Count == 0)
		{
			return 0;
		}
		var top = blocks[blocks.Count - 1];
		return top.level + (top.isSwitch && top.caseSeen ? 2 : 1);
	}

	/// <summary>
	/// Adds an output line.
	/// </summary>
	private static void Emit(int level, string text, string comment)
	{
		output.Add((level, text, comment, sourceLine));
	}

	/// <summary>
	/// Writes the statement built so far at level, with the comments of its earlier lines, and
	/// starts a new one.
	/// </summary>
	private static void EmitStatement(int level)
	{
		string text = statement.ToString().Trim();
		if (text.Length > 0)
		{
			List<string> scratch = new List<string>();
			int scratchIndex = 0;
			StatementHelper.NormalizeSpacing(ref text, scratch, ref scratchIndex);
		}
		// The comments of the statement's earlier lines go before it.
		foreach (string comment in pendingComments)
		{
			Emit(level, comment, null);
		}
		pendingComments.Clear();
		Emit(level, text, null);
		ClearStatement();
	}

	/// <summary>
	/// Starts a new, empty statement.
	/// </summary>
	private static void ClearStatement()
	{
		statement.Clear();
		statementKeyword = "";
		headerKeyword = "";
		headerState = 0;
		depth = 0;
		initializerDepth = 0;
		isLabel = false;
		spacePending = false;
		lineBreakPending = false;
	}

	/// <summary>
	/// Writes a case label or statement label; the statements after a case label go one level
	/// deeper.
	/// </summary>
	private static void EmitLabel()
	{
		int level = CurrentLevel();
		if (statementKeyword == "case" || statementKeyword == "default")
		{
			if (blocks.Count > 0 && blocks[blocks.Count - 1].isSwitch)
			{
				var top = blocks[blocks.Count - 1];
				level = top.level + 1;
				top.caseSeen = true;
				blocks[blocks.Count - 1] = top;
			}
		}
		EmitStatement(level);
	}

	/// <summary>
	/// Ends the statement at its ';' and closes the brace-less bodies it completes.
	/// </summary>
	private static void EndStatement(int nextIndex)
	{
		string keyword = statementKeyword;
		EmitStatement(CurrentLevel());
		CloseCompletedBodies(keyword, nextIndex);
	}

	/// <summary>
	/// A header of if/for/while/else/do whose body is not a braced block gets braces: the header is
	/// written, then "{", and the body is closed after its one statement.
	/// </summary>
	private static void OpenBodyWhenBraceless(string keyword, int nextIndex)
	{
		char next = PeekCharacter(sourceLine, nextIndex, out int _, out int _);
		if (next == '{' || next == ';' || next == '\0')
		{
			return;
		}
		int level = CurrentLevel();
		EmitStatement(level);
		output.Add((level, "{", null, -1));
		blocks.Add((level, keyword, true, false, false, false, 0, 0, ""));
	}

	/// <summary>
	/// Closes the added bodies whose one statement is complete, innermost first. An if keeps its
	/// body's parent open when "else" follows, a try or catch when "catch" or "finally" follows.
	/// </summary>
	private static void CloseCompletedBodies(string completedKeyword, int nextIndex)
	{
		while (blocks.Count > 0 && blocks[blocks.Count - 1].implicitBody)
		{
			string next = PeekWord(sourceLine, nextIndex);
			if (next == "else" && completedKeyword == "if" || (next == "catch" || next == "finally") && (completedKeyword == "try" || completedKeyword == "catch"))
			{
				return;
			}
			var top = blocks[blocks.Count - 1];
			blocks.RemoveAt(blocks.Count - 1);
			if (top.keyword == "do")
			{
				// "} while (x);" ends the do statement on one line.
				Append("}");
				statementKeyword = "do";
				return;
			}
			output.Add((top.level, "}", null, -1));
			completedKeyword = top.keyword;
		}
	}

	/// <summary>
	/// A '{' that opens a block (after a header, a ')', an identifier, "->" or at a statement's
	/// start) goes on its own line after the header; one inside an expression (an array
	/// initialiser after '=', ']', ',' or '{') stays in the statement.
	/// </summary>
	private static void OpenBrace()
	{
		string text = statement.ToString().TrimEnd();
		char last = text.Length > 0 ? text[text.Length - 1] : '\0';
		if (initializerDepth > 0 || !(last == '\0' || last == ')' || last == '>' || Identifiers.IsIdentifierCharacter(last)))
		{
			Append("{");
			initializerDepth++;
			return;
		}
		bool isLambda = StringHelper.EndsWith(text, "->");
		bool isCase = statementKeyword == "case" || statementKeyword == "default";
		int openIndex = last == ')' ? Brackets.IndexOfOpeningBracket(text, text.Length - 1) : -1;
		string headerWord = openIndex > 0 ? Identifiers.QualifiedNameEndingAt(text, openIndex - 1) : "";
		bool isSwitchExpression = headerWord == "switch" && statementKeyword != "switch";
		// A lambda body, an anonymous class body or a switch expression is part of a statement
		// that goes on after its '}'.
		bool midStatement = !isCase && (depth > 0 || isLambda || isSwitchExpression || AnonymousClassConverter.NewIndex(text) > -1);
		int level = CurrentLevel();
		var block = (level, statementKeyword, false, midStatement, statementKeyword == "switch" || isSwitchExpression, false, depth, headerState, statementKeyword);
		if (text.Length > 0)
		{
			EmitStatement(level);
		}
		else
		{
			ClearStatement();
		}
		Emit(level, "{", null);
		blocks.Add(block);
	}

	/// <summary>
	/// A '}' closes the innermost block and goes on its own line at the block's level. The '}' of
	/// a lambda, anonymous class or do body keeps the rest of its statement ("});", "} while (x);"),
	/// and a ';' or ',' right after a block's '}' stays with it. Returns the index to read on from.
	/// </summary>
	private static int CloseBrace(int nextIndex)
	{
		if (initializerDepth > 0)
		{
			Append("}");
			initializerDepth--;
			return nextIndex;
		}
		if (statement.Length > 0)
		{
			EmitStatement(CurrentLevel());
		}
		while (blocks.Count > 0 && blocks[blocks.Count - 1].implicitBody)
		{
			output.Add((blocks[blocks.Count - 1].level, "}", null, -1));
			blocks.RemoveAt(blocks.Count - 1);
		}
		if (blocks.Count == 0)
		{
			Emit(0, "}", null);
			return nextIndex;
		}
		var block = blocks[blocks.Count - 1];
		blocks.RemoveAt(blocks.Count - 1);
		if (block.midStatement || block.keyword == "do")
		{
			Append("}");
			depth = block.savedDepth;
			headerState = block.savedHeaderState;
			statementKeyword = block.savedKeyword;
			headerKeyword = block.savedHeaderState > 0 ? block.savedKeyword : "";
			if (block.keyword == "do")
			{
				statementKeyword = "do";
			}
			return nextIndex;
		}
		string code = codeParts[sourceLine];
		string text = "}";
		int after = nextIndex;
		while (after < code.Length && code[after] == ' ')
		{
			after++;
		}
		if (after < code.Length && (code[after] == ';' || code[after] == ','))
		{
			text = "}" + code[after];
			nextIndex = after + 1;
		}
		Emit(block.level, text, null);
		CloseCompletedBodies(block.keyword, nextIndex);
		return nextIndex;
	}

	/// <summary>
	/// The next character of code at or after index on line lineIndex or a later line, skipping
	/// whitespace and comments; '\0' at the end.
	/// </summary>
	private static char PeekCharacter(int lineIndex, int index, out int foundLine, out int foundIndex)
	{
		for (foundLine = lineIndex; foundLine < codeParts.Count; foundLine++)
		{
			string code = codeParts[foundLine];
			for (foundIndex = foundLine == lineIndex ? index : 0; foundIndex < code.Length; foundIndex++)
			{
				if (!char.IsWhiteSpace(code[foundIndex]))
				{
					return code[foundIndex];
				}
			}
		}
		foundIndex = -1;
		return '\0';
	}

	/// <summary>
	/// The next word of code at or after index, on this or a later line; "" when no word comes
	/// next.
	/// </summary>
	private static string PeekWord(int lineIndex, int index)
	{
		PeekCharacter(lineIndex, index, out int foundLine, out int foundIndex);
		return foundIndex < 0 ? "" : Identifiers.IdentifierStartingAt(codeParts[foundLine], foundIndex);
	}
} //End of class FirstPassFormatter
