/// <summary>
/// Rewrites and inspects source lines for a line-based code converter. It splits lines after a
/// given character or after block comments and picks the new line's indentation, finds where an if
/// chain, a body or a block depth ends, and pulls apart for headers, assignments, declarations and
/// casts. Methods that take a List&lt;string&gt; edit it in place, inserting new lines after the
/// current index rather than at the end, so callers walking the list by index reach them later.
/// Behaviour branches on the AppCore source-language flags, and several scanning loops check
/// AppCore.CancelRequested and return with the line or list partly rewritten.
/// </summary>
internal static class StatementHelper
{
	/// <summary>
	/// ApplyPreserveMarker recognises this marker. Its leading slashes make it read as a line
	/// comment, and ApplyPreserveMarker also deletes copies of the text that have lost those
	/// slashes.
	/// </summary>
	public const string MultilinePreserveMarker = "//Tangible multiline preserve";
	/// <summary>
	/// Returns true when the nearest earlier line found by ExpressionParser.GetPreviousLineIndex starts with one of the
	/// listed keywords. At index 0 it always returns false.
	/// </summary>
	public static bool PreviousLineIsControlHeader(global::System.Collections.Generic.IReadOnlyList<string> lines, int lineIndex)
	{
		if (lineIndex > 0)
		{
			// The search for an earlier line starts one above lineIndex; a result of -1 means none
			// was found, and the method then reaches the final false.
			int previousIndex = ExpressionParser.GetPreviousLineIndex(lines, lineIndex - 1);
			if (previousIndex > -1)
			{
				string previousLine = lines[previousIndex].Trim();
				// Because && binds tighter than ||, ForEach is checked only when SourceIsCSharp,
				// while If, Else, For and While are checked for any source.
				if (CodeText.MatchesAt(previousLine, 0, Keyword.If, false, true) || CodeText.MatchesAt(previousLine, 0, Keyword.Else, false, true) || CodeText.MatchesAt(previousLine, 0, Keyword.For, false, true) || AppCore.SourceIsCSharp && CodeText.MatchesAt(previousLine, 0, Keyword.ForEach, false, true) || CodeText.MatchesAt(previousLine, 0, Keyword.While, false, true))
					return true;
			}
		}
		return false;
	} //End of method StatementHelper.PreviousLineIsControlHeader
	/// <summary>
	/// Cuts line just after splitIndex. The text up to and including that character stays in line,
	/// and the rest, with leading spaces dropped, is inserted at lineIndex + 1 with an indentation
	/// chosen from the characters on each side of the cut. addedLines acts as a running count of
	/// inserted lines, and a non-empty trailingComment moves to the inserted line.
	/// </summary>
	public static void SplitLineAt(ref string line, int splitIndex, global::System.Collections.Generic.List<string> lines, int lineIndex, ref int addedLines, ref string trailingComment, global::System.Collections.Generic.Stack<string> indents)
	{
		// No cut is made when splitIndex is negative or on the last character, since no remainder
		// would be left; line, addedLines and the list stay unchanged.
		if (splitIndex <= -1 || splitIndex >= line.Length - 1)
			return;
		// The count is raised before the while check below so that case can take it back.
		addedLines = addedLines + 1;
		// Example: line "if (x) { y();" with splitIndex 7, the '{', gives remainder "y();" and
		// line "if (x) {"; the '{' ending line then makes the remainder one level deeper.
		string remainder = line.Substring(splitIndex + 1).TrimStart();
		// A lone ";" after a line matching Keyword.While is left joined to that line rather than moved to
		// a line of its own. The added-line count is rolled back.
		if (remainder.TrimEnd() == ";" && CodeText.MatchesAt(line, 0, Keyword.While, true, true))
		{
			addedLines = addedLines - 1;
			return;
		}
		line = line.Substring(0, splitIndex + 1).TrimEnd();
		bool indent;
		bool outdent = false;
		bool closesBlock = false;
		if (StringHelper.StartsWithChar(remainder, '}'))
		{
			// A remainder starting with '}' takes the indentation on top of indents, which is read
			// but not popped, when that stack has entries. With an empty stack it falls to the
			// general rules below with indent false.
			closesBlock = true;
			indent = false;
		}
		else if (StringHelper.EndsWithChar(line, '{'))
		{
			indent = true;
		}
		else if (StringHelper.StartsWithChar(remainder, '{'))
		{
			// A '{' moved to its own line stays level with line, as does text after a line ending
			// in '}'.
			indent = false;
		}
		else if (StringHelper.EndsWithChar(line, '}'))
		{
			indent = false;
		}
		else
		{
			if (AppCore.SourceIsJava && remainder.Contains("->") && (CodeText.MatchesAt(remainder, 0, Keyword.Case, true, true) || CodeText.MatchesAt(remainder, 0, Keyword.Default, true, true)))
			{
				// Java arrow-form labels such as "case 1 ->" keep line's level, while colon-form
				// labels are outdented by the next test.
				indent = false;
			}
			else if (CodeText.MatchesAt(remainder, 0, Keyword.Case + " ", true, true) || CodeText.MatchesAt(remainder, 0, Keyword.Default + ":", true, true))
			{
				// A remainder that opens a case or default label, or an else, is placed one
				// IndentUnit left of line.
				outdent = true;
				indent = false;
			}
			else if (CodeText.MatchesAt(remainder, 0, Keyword.Else + " ", true, true) || remainder.Trim() == Keyword.Else)
			{
				outdent = true;
				indent = false;
			}
			else if (StringHelper.EndsWithChar(line, ';'))
			{
				indent = false;
			}
			else if (AppCore.SourceIsJava && StringHelper.EndsWithChar(line, ','))
			{
				// A Java line ending in ',' keeps its continuation at the same level instead of
				// indenting it.
				indent = false;
			}
			else if (StringHelper.EndsWithChar(line, ':'))
			{
				// After a colon, the remainder goes one level in when line is itself a case or
				// default label, so the first statement under a label is indented; other colon
				// endings keep the level.
				if (CodeText.MatchesAt(line, 0, Keyword.Case + " ", true, true) || CodeText.MatchesAt(line, 0, Keyword.Default, true, true))
					indent = true;
				else
					indent = false;
			}
			else
			{
				// A line ending in none of the tested characters is taken as unfinished, and its
				// continuation is indented one level.
				indent = true;
			}
		}
		// The line before this one was judged to have an implied single-statement body by
		// LineClassifier.IsBracelessHeader. The split line was that body, so the remainder goes back one level.
		if (!indent && !outdent && lineIndex > 0 && LineClassifier.IsBracelessHeader(lines[lineIndex - 1]))
		{
			outdent = true;
		}
		// The pending trailing comment goes after the moved code, and the ref value is emptied.
		if (trailingComment.Length > 0)
		{
			remainder = remainder + " " + Comments.TrailingCommentDelimiter + trailingComment;
			trailingComment = "";
		}
		if (closesBlock && indents.Count > 0)
		{
			lines.Insert(lineIndex + 1, indents.Peek() + remainder);
			return;
		}
		if (outdent)
		{
			// Outdenting removes one IndentUnit from line's leading whitespace, or all of it when
			// that whitespace is no longer than one unit. If IndentUnit were four spaces, eight
			// spaces would become four and three would become none.
			string leading = CodeText.LeadingWhiteSpace(line);
			if (leading.Length > OutputText.IndentUnit.Length)
			{
				leading = CodeText.RemoveFirstCharacters(leading, OutputText.IndentUnit.Length);
			}
			else
			{
				leading = "";
			}
			lines.Insert(lineIndex + 1, leading + remainder);
			return;
		}
		// Otherwise the new line copies line's leading whitespace, plus one IndentUnit when indent
		// is set.
		lines.Insert(lineIndex + 1, CodeText.LeadingWhiteSpace(line) + (indent ? OutputText.IndentUnit : "") + remainder);
	} //End of method StatementHelper.SplitLineAt
	/// <summary>
	/// Lists the text inside each top-level square-bracket group, left to right, and gives empty
	/// brackets as "-1". For example, "int[3][]" yields "3" then "-1", and text with no '[' yields
	/// an empty list.
	/// </summary>
	public static global::System.Collections.Generic.IReadOnlyList<string> GetArrayDimensions(string text)
	{
		global::System.Collections.Generic.List<string> dimensions = new global::System.Collections.Generic.List<string>();
		int openIndex = text.IndexOf('[');
		while (openIndex > -1)
		{
			int closeIndex = Brackets.IndexOfClosingBracket(text, openIndex);
			if (closeIndex > -1)
			{
				string dimension = Brackets.GetEnclosedText(text, openIndex, closeIndex);
				if (dimension.Length == 0)
				{
					dimension = "-1";
				}
				dimensions.Add(dimension);
				if (closeIndex == text.Length - 1)
				{
					openIndex = -1;
				}
				else
				{
					// Searching resumes from the closing bracket, so brackets nested inside one
					// dimension are not listed on their own.
					openIndex = text.IndexOf('[', closeIndex);
				}
			}
			else
			{
				// An unmatched '[' ends the scan and keeps the dimensions found before it.
				openIndex = -1;
			}
		}
		return dimensions;
	} //End of method StatementHelper.GetArrayDimensions
	public static void SplitCodeAfterBlockComments(global::System.Collections.Generic.List<string> lines)
	{
		// index starts at -1 and is raised at the top of the loop, so the cancel check runs before
		// each line. Lines inserted below are reached in later passes because the bound is re-read
		// from lines.Count.
		int index = -1;
		while (index < lines.Count - 1)
		{
			if (AppCore.CancelRequested)
			{
				return;
			}
			index++;
			if (!StringHelper.StartsWith(lines[index].TrimStart(), "//"))
			{
				int position = -1;
				while (position + 1 < lines[index].Length && lines[index].TrimEnd().Length > 0 && (position = CodeText.IndexOfOutsideLiterals(lines[index].TrimEnd(), "*/", position + 1, true)) > -1)
				{
					if (AppCore.CancelRequested)
					{
						return;
					}
					if (position < lines[index].TrimEnd().Length - 2)
					{
						if (lines[index][position + 2] != '/' || position + 3 != lines[index].Length && lines[index][position + 3] == '*')
						{
							int openIndex = StringHelper.LastIndexOfOrdinal(lines[index], "/*", position);
							if (openIndex > 0 && lines[index].Substring(0, openIndex).Trim().Length > 0)
							{
								lines[index] = lines[index].Substring(0, openIndex) + lines[index].Substring(position + 2);
								position = openIndex;
							}
							else
							{
								lines.Insert(index + 1, CodeText.LeadingWhiteSpace(lines[index]) + lines[index].Substring(position + 2).TrimStart());
								lines[index] = lines[index].Substring(0, position + 2);
							}
						}
					}
				}
			}
		}
	} //End of method StatementHelper.SplitCodeAfterBlockComments
	/// <summary>
	/// Returns how many blocks are still open after the lines from startIndex to endIndex. It
	/// counts both braced blocks and the single-statement bodies of headers that
	/// LineClassifier.IsBracelessHeader accepts. The stack holds true for a '{' and false for an
	/// implied body, and blank, comment and '#' lines are skipped.
	/// </summary>
	public static int CountOpenBlocks(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex, int endIndex)
	{
		global::System.Collections.Generic.Stack<bool> blocks = new global::System.Collections.Generic.Stack<bool>();
		bool pendingStatement = false;
		for (int index = startIndex; index <= endIndex; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !StringHelper.StartsWith(trimmed, Comments.SingleLineCommentStart) && !StringHelper.StartsWith(trimmed, "#"))
			{
				// Only a brace at the start of the trimmed line is seen; a '{' ending a header
				// line is not counted here.
				if (StringHelper.StartsWithChar(trimmed, '{'))
				{
					blocks.Push(true);
					pendingStatement = false;
				}
				else if (StringHelper.StartsWithChar(trimmed, '}'))
				{
					// A '}' pops the top entry and then every implied body now on top of the
					// stack, and it is ignored when the stack is empty. If IsBracelessHeader
					// accepts both headers in "if (a)", "if (b)", "{", "}", then false is pushed
					// at "if (b)" and true at "{", and the '}' pops both, giving 0.
					if (blocks.Count > 0)
					{
						blocks.Pop();
						while (blocks.Count > 0 && !blocks.Peek())
						{
							blocks.Pop();
						}
					}
				}
				else
				{
					// A statement after an accepted header opens that header's implied body.
					// Whether this line is itself such a header is then recorded for the next
					// line.
					if (pendingStatement)
					{
						blocks.Push(false);
					}
					pendingStatement = LineClassifier.IsBracelessHeader(trimmed);
				}
			}
		}
		return blocks.Count;
	} //End of method StatementHelper.CountOpenBlocks
	/// <summary>
	/// Starting from an if header at startIndex, returns the index of the last line of the whole if
	/// / else if / else chain, or startIndex when no code line follows. Blank, comment and '#'
	/// lines are skipped, trailing comments are cut off, and braceCounter carries the brace depth
	/// across lines.
	/// </summary>
	public static int GetEndOfIfChain(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex)
	{
		// While expectHeader is set, the next code line is read as a body. inBlock waits for a
		// braced body to close, afterBody means a body just ended and an else may follow, and
		// sawElse means the next body to end finishes the chain.
		bool expectHeader = true;
		bool inBlock = false;
		bool afterBody = false;
		bool sawElse = false;
		int lastIndex = startIndex;
		BraceCounter braceCounter = new BraceCounter();
		for (int index = startIndex + 1; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !StringHelper.StartsWith(trimmed, Comments.CommentLinePrefix) && trimmed[0] != '#')
			{
				string comment;
				Comments.SplitOffTrailingComment(ref trimmed, out comment);
				bool closed;
				braceCounter.CountBraces(trimmed, out closed);
				if (inBlock)
				{
					// When CountBraces reports closed, the braced body is over; after an else,
					// that line is the chain's last.
					if (closed)
					{
						inBlock = false;
						if (sawElse)
						{
							return index;
						}
						afterBody = true;
					}
				}
				else if (expectHeader | sawElse)
				{
					// A line that is "{" or ends in '{' opens a braced body. Any other line is a
					// one-statement body, which ends the chain at once if it belongs to an else.
					expectHeader = false;
					if (trimmed == "{" || StringHelper.EndsWithChar(trimmed, '{'))
					{
						expectHeader = false;
						inBlock = true;
					}
					else
					{
						if (sawElse)
						{
							return index;
						}
						afterBody = true;
					}
				}
				else if (afterBody)
				{
					// Whitespace is ignored when matching "else if(", so "else if (x)" continues
					// the chain and its body is read next. Only a line that is exactly the else
					// keyword counts as a bare else. Any other line ends the chain, and lastIndex,
					// the last line that belonged to it, is returned.
					if (StringHelper.StartsWith(StringHelper.RemoveWhiteSpace(trimmed), StringHelper.RemoveWhiteSpace("else if(")))
					{
						expectHeader = true;
					}
					else if (trimmed == Keyword.Else)
					{
						sawElse = true;
					}
					else
						return lastIndex;
				}
				lastIndex = index;
			}
		}
		return lastIndex;
	} //End of method StatementHelper.GetEndOfIfChain
	/// <summary>
	/// Finds the last line of the body after the header at startIndex. If CountBraces returns false
	/// on the first code line, that line is a single-statement body: singleStatement is set and its
	/// index returned. Otherwise scanning stops at the line where CountBraces reports closed.
	/// Running out of lines returns the last code line seen, or startIndex if there was none.
	/// </summary>
	public static int GetEndOfBody(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex, out bool singleStatement)
	{
		singleStatement = false;
		BraceCounter braceCounter = new BraceCounter();
		int lastIndex = startIndex;
		bool started = false;
		for (int index = startIndex + 1; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !StringHelper.StartsWith(trimmed, Comments.CommentLinePrefix) && trimmed[0] != '#')
			{
				string comment;
				Comments.SplitOffTrailingComment(ref trimmed, out comment);
				bool closed;
				if (braceCounter.CountBraces(trimmed, out closed))
				{
					if (closed)
					{
						return index;
					}
				}
				else if (!started)
				{
					singleStatement = true;
					return index;
				}
				if (!started)
				{
					started = true;
				}
				lastIndex = index;
			}
		}
		return lastIndex;
	} //End of method StatementHelper.GetEndOfBody
	/// <summary>
	/// Works like GetEndOfBody, without reporting whether the body was a single statement.
	/// </summary>
	public static int FindEndOfBody(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex)
	{
		BraceCounter braceCounter = new BraceCounter();
		int lastIndex = startIndex;
		bool started = false;
		// The header at startIndex is not scanned, and blank, comment and '#' lines never become
		// the result.
		for (int index = startIndex + 1; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !StringHelper.StartsWith(trimmed, Comments.CommentLinePrefix) && trimmed[0] != '#')
			{
				string comment;
				Comments.SplitOffTrailingComment(ref trimmed, out comment);
				bool closed;
				if (braceCounter.CountBraces(trimmed, out closed))
				{
					if (closed)
					{
						return index;
					}
				}
				else if (!started)
				{
					return index;
				}
				if (!started)
				{
					started = true;
				}
				lastIndex = index;
			}
		}
		return lastIndex;
	} //End of method StatementHelper.FindEndOfBody
	/// <summary>
	/// Returns true when the nearest earlier statement is not an opening brace, does not start with
	/// Case or Default, and fails the LineClassifier.IsJumpStatement test once its comment is stripped. A previous
	/// line consisting of '}' is looked past.
	/// </summary>
	public static bool FallsThrough(string line, global::System.Collections.Generic.IReadOnlyList<string> lines, int lineIndex)
	{
		int previousIndex = ExpressionParser.GetPreviousLineIndex(lines, lineIndex - 1);
		if (previousIndex > -1)
		{
			if (CodeText.MatchesAt(lines[previousIndex], 0, '{', true))
			{
				return false;
			}
			// When the earlier line starts with '}', the statement before that brace is tested
			// instead, so a case section ending in a jump followed by "}" is judged by that jump.
			if (CodeText.MatchesAt(lines[previousIndex], 0, '}', true))
			{
				previousIndex = ExpressionParser.GetPreviousLineIndex(lines, previousIndex - 1);
			}
			// A case or default label directly before means the label has no statements of its
			// own, which does not count as falling through.
			if (!CodeText.MatchesAt(lines[previousIndex], 0, Keyword.Case, true, true) && !CodeText.MatchesAt(lines[previousIndex], 0, Keyword.Default, true, true))
			{
				string previousLine = lines[previousIndex];
				string comment;
				Comments.SplitOffTrailingComment(ref previousLine, out comment);
				if (!LineClassifier.IsJumpStatement(previousLine))
				{
					return true;
				}
			}
		}
		return false;
	} //End of method StatementHelper.FallsThrough
	/// <summary>
	/// Splits a for header into its three clauses. The clauses come from the first '(' outside
	/// literals and are split on ';' outside nested brackets. "for (int i = 0; i &lt; n; i++)"
	/// gives "int i = 0", "i &lt; n" and "i++". With no '(', or a split into other than three
	/// parts, all three stay empty.
	/// </summary>
	public static void SplitForHeader(string line, out string initializer, out string condition, out string increment)
	{
		initializer = "";
		condition = "";
		increment = "";
		int openIndex = CodeText.IndexOfOutsideLiterals(line, '(', 0);
		if (openIndex == -1)
		{
			return;
		}
		string[] parts = CodeText.SplitOutsideBrackets(Brackets.GetEnclosedTextUntrimmed(line, openIndex), ';', false);
		if (parts.Length != 3)
		{
			return;
		}
		initializer = parts[0].Trim();
		condition = parts[1].Trim();
		increment = parts[2].Trim();
	} //End of method StatementHelper.SplitForHeader
	/// <summary>
	/// Calls the full overload with allowCall false and discards its pointer and call-declaration
	/// flags.
	/// </summary>
	public static void SplitAssignment(string statement, bool includeType, out string variable, out string type, out string value)
	{
		bool isPointer, isCallDeclaration;
		SplitAssignment(statement, includeType, false, out variable, out type, out value, out isPointer, out isCallDeclaration);
	} //End of method StatementHelper.SplitAssignment
	/// <summary>
	/// Splits a statement into its assigned variable, optional declared type and value. Increment
	/// and decrement forms are checked first and return with type empty even when includeType is
	/// set; "count++" and "count += 1" both give variable "count" and value "count + 1". A
	/// statement with no '=' is either a C++ one-argument constructor call or a bare expression.
	/// Otherwise the first '=' divides the left side from the value.
	/// </summary>
	public static void SplitAssignment(string statement, bool includeType, bool allowCall, out string variable, out string type, out string value, out bool isPointer, out bool isCallDeclaration)
	{
		isPointer = false;
		type = "";
		isCallDeclaration = false;
		int equalsIndex;
		string left;
		if (StringHelper.EndsWith(statement.TrimEnd(), "++"))
		{
			int operatorIndex = StringHelper.IndexOfOrdinal(statement, "++");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " + 1";
			return;
		}
		// "+=1" is matched after whitespace is removed, so "x += 1" and "x+=1" both qualify; "x +=
		// 11" does not, because its compact form ends in "=11".
		if (StringHelper.EndsWith(StringHelper.RemoveWhiteSpace(statement), "+=1"))
		{
			int operatorIndex = StringHelper.IndexOfOrdinal(statement, "+=");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " + 1";
			return;
		}
		if (StringHelper.EndsWith(statement.TrimEnd(), "--"))
		{
			int operatorIndex = StringHelper.IndexOfOrdinal(statement, "--");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " - 1";
			return;
		}
		if (StringHelper.EndsWith(StringHelper.RemoveWhiteSpace(statement), "-=1"))
		{
			int operatorIndex = StringHelper.IndexOfOrdinal(statement, "-=");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " - 1";
			return;
		}
		equalsIndex = statement.IndexOf('=');
		if (equalsIndex == -1)
		{
			// C++ direct initialisation such as "Foo f(5)" with exactly one argument gives value
			// "5" and takes variable from the name ending before the '('. When includeType is set
			// and a space remains after trailing '*' and spaces are trimmed, type is taken from
			// the text's start.
			if (AppCore.SourceIsCPlusPlus && StringHelper.EndsWithChar(statement, ')'))
			{
				int openParen = Brackets.IndexOfOpeningBracket(statement, statement.Length - 1);
				if (openParen > -1)
				{
					string arguments = Brackets.GetEnclosedText(statement, openParen, statement.Length - 1);
					if (arguments.Length > 0 && CodeText.SplitOutsideBrackets(arguments, ',', false).Length == 1)
					{
						value = arguments;
						string declaration = statement.Substring(0, openParen).TrimEnd();
						variable = Identifiers.QualifiedNameEndingAt(declaration, -1);
						if (includeType && declaration.TrimEnd(new char[] { '*', ' ' }).IndexOf(' ') > -1)
						{
							type = Identifiers.QualifiedNameStartingAt(declaration, 0);
						}
						// The call form is reported when a type was found under includeType, or
						// when allowCall accepts it without one. isPointer is set when a '*'
						// appears before the '('.
						if (includeType && type.Length > 0 || allowCall)
						{
							isPointer = declaration.IndexOf('*') > -1;
							isCallDeclaration = true;
							return;
						}
					}
				}
			}
			// Any other statement without '=' has no target: variable is empty and value is the
			// whole trimmed statement.
			variable = "";
			value = statement.Trim();
			return;
		}
		// Only the first '=' splits the statement, so in "a = b = c" the value is "b = c".
		value = statement.Substring(equalsIndex + 1).Trim();
		left = statement.Substring(0, equalsIndex).Trim();
		if (includeType)
		{
			// The last space on the left splits type from name. "int* p = q" gives type "int*"
			// with isPointer set; under SourceUsesPointerSyntax, trailing '*' and spaces are
			// trimmed, leaving "int". A left side with no space becomes the variable, and type
			// stays empty.
			int spaceIndex = left.LastIndexOf(' ');
			if (spaceIndex > -1)
			{
				type = left.Substring(0, spaceIndex).Trim();
				if (StringHelper.EndsWithChar(type, '*'))
				{
					isPointer = true;
				}
				if (AppCore.SourceUsesPointerSyntax)
				{
					type = type.TrimEnd(new char[] { '*', ' ' });
				}
				variable = left.Substring(spaceIndex + 1).Trim();
				// For "int *p", the '*' lands on the name. C++ and C# mark it as a pointer, and
				// the '*' is stripped from the name under AllowsPointerNamesAndTemplateCasts or
				// C++.
				if (AppCore.SourceIsCPlusPlus || AppCore.SourceIsCSharp)
				{
					if (StringHelper.StartsWithChar(variable, '*'))
					{
						isPointer = true;
					}
				}
				if (AppCore.AllowsPointerNamesAndTemplateCasts || AppCore.SourceIsCPlusPlus)
				{
					variable = variable.TrimStart(new char[] { '*', ' ' });
					return;
				}
			}
			else
			{
				variable = left;
				return;
			}
		}
		else
		{
			// Without includeType, the whole left side, type words included, becomes variable.
			variable = left;
		}
	} //End of method StatementHelper.SplitAssignment
	/// <summary>
	/// Takes the text left of the first '=' and splits it at its last space into type and name. If
	/// that space is inside angle brackets, name is the whole left side and type is empty.
	/// "Dictionary&lt;string, int&gt; map = x" gives type "Dictionary&lt;string, int&gt;" and name
	/// "map". Without '=', both are empty, and name is the first out parameter.
	/// </summary>
	public static void SplitTypeAndName(string line, out string name, out string type)
	{
		int equalsIndex = line.IndexOf('=');
		if (equalsIndex == -1)
		{
			name = "";
			type = "";
			return;
		}
		string left = line.Substring(0, equalsIndex).Trim();
		int spaceIndex = left.LastIndexOf(' ');
		if (spaceIndex > -1 && !Brackets.IsInsideBrackets(left, spaceIndex, BracketKind.Angle))
		{
			if (AppCore.SourceUsesPointerSyntax)
			{
				type = left.Substring(0, spaceIndex).Trim().TrimEnd(new char[] { '*', ' ' });
			}
			else
			{
				type = left.Substring(0, spaceIndex).Trim().TrimEnd();
			}
			name = left.Substring(spaceIndex + 1).Trim();
			return;
		}
		type = "";
		name = left;
	} //End of method StatementHelper.SplitTypeAndName
	/// <summary>
	/// Returns the type written at the end of an expression, choosing by its last character: ']',
	/// '&gt;', ')' under Of-generic syntax, or anything else. A leading new keyword is dropped from
	/// results found by ExpressionBefore. declaration must hold a non-space character, since its
	/// last character is read without a length check.
	/// </summary>
	public static string GetTrailingType(string declaration)
	{
		// Only spaces are trimmed, not tabs.
		declaration = declaration.TrimEnd(' ');
		int bracketIndex;
		string beforeBracket;
		int angleIndex, openAngle;
		bool spaceBeforeAngle;
		int parenIndex, openParen;
		bool spaceBeforeBracket;
		if (declaration[declaration.Length - 1] == ']')
		{
			bracketIndex = Brackets.IndexOfArrayBracketsStart(declaration, declaration.Length - 1);
			beforeBracket = declaration.Substring(0, bracketIndex);
			// For a generic array such as "List<int>[]", the qualified name before '<' is joined
			// to everything from '<' onward, keeping one space if one stood before '<'. An
			// unmatched '>' gives "".
			if (CodeText.MatchesEndingAt(beforeBracket, beforeBracket.Length - 1, '>', true))
			{
				angleIndex = beforeBracket.LastIndexOf('>');
				openAngle = Brackets.IndexOfOpeningBracket(beforeBracket, angleIndex);
				if (openAngle > -1)
				{
					spaceBeforeAngle = declaration[openAngle - 1] == ' ';
					return Identifiers.QualifiedNameEndingAt(beforeBracket.Substring(0, openAngle), -1) + (spaceBeforeAngle ? " " : "") + declaration.Substring(openAngle);
				}
				return "";
			}
			// A C# tuple array such as "(int, string)[]" is returned from its '(' onward.
			if (AppCore.SourceIsCSharp && CodeText.MatchesEndingAt(beforeBracket, beforeBracket.Length - 1, ')', true))
			{
				parenIndex = beforeBracket.LastIndexOf(')');
				openParen = Brackets.IndexOfOpeningBracket(beforeBracket, parenIndex);
				if (openParen > -1)
				{
					return beforeBracket.Substring(openParen).TrimEnd() + declaration.Substring(bracketIndex);
				}
				return "";
			}
			// A plain array gives the qualified name before the brackets, a single space if one
			// stood before '[', and the brackets with their contents.
			spaceBeforeBracket = declaration[bracketIndex - 1] == ' ';
			return Identifiers.QualifiedNameEndingAt(beforeBracket, -1) + (spaceBeforeBracket ? " " : "") + declaration.Substring(bracketIndex);
		}
		string typeName;
		if (declaration[declaration.Length - 1] == '>')
		{
			typeName = ExpressionParser.ExpressionBefore(declaration, declaration.Length, ExpressionScanMode.None);
			if (StringHelper.StartsWith(typeName, LanguageKeywords.NewKeyword + " "))
			{
				typeName = typeName.Substring((LanguageKeywords.NewKeyword + " ").Length);
			}
			return typeName;
		}
		int openIndex;
		string genericType;
		// With Of-generic syntax, a trailing "(Of ...)" is handled like other expressions. Any
		// other trailing parenthesised group is returned by itself, from '(' to the end, and an
		// unmatched ')' gives "".
		if (AppCore.AllowsOfGenericSyntax && declaration[declaration.Length - 1] == ')')
		{
			openIndex = Brackets.IndexOfOpeningBracket(declaration, declaration.Length - 1);
			if (openIndex == -1)
			{
				return "";
			}
			if (CodeText.MatchesAt(declaration, openIndex, "(Of ", false, true))
			{
				genericType = ExpressionParser.ExpressionBefore(declaration, declaration.Length, ExpressionScanMode.None);
				if (StringHelper.StartsWith(genericType, LanguageKeywords.NewKeyword + " "))
				{
					genericType = genericType.Substring((LanguageKeywords.NewKeyword + " ").Length);
				}
				return genericType;
			}
			return declaration.Substring(openIndex, declaration.Length - openIndex);
		}
		string result = ExpressionParser.ExpressionBefore(declaration, declaration.Length, ExpressionScanMode.None);
		if (StringHelper.StartsWith(result, LanguageKeywords.NewKeyword + " "))
		{
			result = result.Substring((LanguageKeywords.NewKeyword + " ").Length);
		}
		return result;
	} //End of method StatementHelper.GetTrailingType
	/// <summary>
	/// Decides whether word at position is the type of a cast. The main test needs word to sit
	/// alone inside parentheses and be followed by something that can start an operand: an
	/// identifier start, a digit, '"' or '('. The parentheses then count as a cast when they open
	/// the line, follow the return keyword, or follow a character that is neither an identifier
	/// character nor a digit. After any other identifier they are taken as a call.
	/// </summary>
	public static bool IsCastAt(string line, string word, int position)
	{
		// word must end before the line does.
		if (position + word.Length < line.Length)
		{
			if (CodeText.PreviousNonWhiteSpaceChar(line, position - 1) == '(' && CodeText.NextNonWhiteSpaceChar(line, position + word.Length) == ')')
			{
				int openIndex = line.LastIndexOf('(', position - 1);
				int closeIndex = line.IndexOf(')', position + word.Length);
				if (closeIndex + 1 < line.Length)
				{
					char nextChar = CodeText.NextNonWhiteSpaceChar(line, closeIndex + 1);
					// In "x = (int) y", the '(' follows '=', so this test gives true; in "foo(int)
					// y", it follows the identifier foo and does not.
					if (Identifiers.IsIdentifierStart(nextChar) || char.IsDigit(nextChar) || nextChar == '"' || nextChar == '(')
					{
						if (openIndex == 0)
						{
							return true;
						}
						char previousChar = CodeText.PreviousNonWhiteSpaceChar(line, openIndex - 1);
						if (Identifiers.IsIdentifierCharacter(previousChar))
						{
							if (CodeText.MatchesEndingAt(line, openIndex - 1, LanguageKeywords.ReturnKeyword, true, true))
							{
								return true;
							}
						}
						else if (!char.IsDigit(previousChar) && previousChar != '_')
						{
							return true;
						}
					}
				}
			}
			else if (AppCore.SourceIsCSharp && line[position + word.Length] == '?' && CodeText.MatchesEndingAt(line, position - 1, " as ", false, true))
			{
				// In C#, "as Foo?", with the nullable mark right after word, counts as a cast.
				return true;
			}
			// Under the template-cast flags, a word directly after a '<' that ends "_cast<", as in
			// static_cast<int>, counts as a cast even when the parenthesis test failed.
			if (AppCore.AllowsPointerNamesAndTemplateCasts || AppCore.AllowsTemplateCasts)
			{
				if (position > 0)
				{
					string before = line.Substring(0, position).TrimEnd();
					if (before.Length > 0 && before[before.Length - 1] == '<' && StringHelper.EndsWith(before, "_cast<"))
					{
						return true;
					}
				}
			}
		}
		return false;
	} //End of method StatementHelper.IsCastAt
	public static bool IsIfHeader(string line)
	{
		// Whitespace is removed before matching, so "if (", "if(" and "if  (" all qualify,
		// provided the line contains a '('.
		return line.IndexOf('(') > -1 && StringHelper.StartsWith(StringHelper.RemoveWhiteSpace(line.TrimStart()), "if(");
	} //End of method StatementHelper.IsIfHeader
	public static bool IsElseIfHeader(string line)
	{
		// Unlike IsIfHeader, this matches only "else if (" with one space or "else if(" with none.
		return line.IndexOf('(') > -1 && (CodeText.MatchesAt(line, 0, "else if (", true, true) || CodeText.MatchesAt(line, 0, "else if(", true, true));
	} //End of method StatementHelper.IsElseIfHeader
	/// <summary>
	/// Returns true for a line that starts, whitespace ignored, with "}while" (setting
	/// isDoWhileEnd) or "while(" (setting isWhile). The return value is true exactly when one of
	/// the flags is set.
	/// </summary>
	public static bool IsWhileLine(string line, out bool isWhile, out bool isDoWhileEnd)
	{
		isWhile = false;
		isDoWhileEnd = false;
		if (line.IndexOf('(') == -1)
		{
			return false;
		}
		string compact = StringHelper.RemoveWhiteSpace(line.TrimStart());
		if (line.IndexOf('}') > -1 && StringHelper.StartsWith(compact, "}while"))
		{
			isDoWhileEnd = true;
			return true;
		}
		if (StringHelper.StartsWith(compact, "while("))
		{
			isWhile = true;
			return true;
		}
		return false;
	} //End of method StatementHelper.IsWhileLine
	public static bool IsForHeader(string line)
	{
		// The line's last character must be ')', so a header followed by '{', a comment or
		// trailing spaces is not matched. The '(' check guarantees the line is not empty before
		// that character is read.
		return line.IndexOf('(') > -1 && line[line.Length - 1] == ')' && StringHelper.StartsWith(StringHelper.RemoveWhiteSpace(line.TrimStart()), "for(");
	} //End of method StatementHelper.IsForHeader
	/// <summary>
	/// Moves the comment to just after the opening brace on the next line when the previous line is
	/// neither a statement ending in ';' nor a comment. Under KeepsHashCommentsInPlace, comments starting with "//#"
	/// or "///#" are never moved. The first and last lines are never used.
	/// </summary>
	public static bool MoveCommentAfterBrace(global::System.Collections.Generic.List<string> lines, string comment, int lineIndex)
	{
		if (lineIndex > 0 && lineIndex + 1 < lines.Count)
		{
			if (!AppCore.KeepsHashCommentsInPlace || !StringHelper.StartsWith(comment.TrimStart(), "//#"))
			{
				if (!AppCore.KeepsHashCommentsInPlace || !StringHelper.StartsWith(comment.TrimStart(), "///#"))
				{
					if (!CodeText.MatchesEndingAt(lines[lineIndex - 1], lines[lineIndex - 1].Length - 1, ';', true) && !StringHelper.StartsWith(lines[lineIndex - 1].TrimStart(), "//") && CodeText.MatchesAt(lines[lineIndex + 1], 0, '{', true))
					{
						// This method only inserts, after the brace line; it removes nothing from
						// lines.
						lines.Insert(lineIndex + 2, comment);
						return true;
					}
				}
			}
		}
		return false;
	} //End of method StatementHelper.MoveCommentAfterBrace
	public static void RemoveSemicolonAfterBrace(ref string line, out bool removedSemicolon)
	{
		removedSemicolon = false;
		if (StringHelper.EndsWith(line.TrimEnd(), "};"))
		{
			// The ';' is dropped when the line is "};" alone, or when the '}' has no matching '{'
			// on the line and so closes a block opened earlier. "int[] a = {1, 2};" keeps its ';'
			// because its braces pair on the same line.
			if (line.Trim().Length == 2 || Brackets.IndexOfOpeningBracket(line.Trim(), line.Trim().Length - 2) == -1)
			{
				removedSemicolon = true;
				line = line.TrimEnd(';');
			}
		}
	} //End of method StatementHelper.RemoveSemicolonAfterBrace
	/// <summary>
	/// Handles the MultilinePreserveMarker marker. At the start of a line it is removed and the line is kept as is.
	/// Elsewhere, the text after it becomes trailing and is cut off. Any leftover marker text
	/// without its slashes is also removed.
	/// </summary>
	public static void ApplyPreserveMarker(ref string line, out string trailing, out bool preserveLine, out bool unused)
	{
		trailing = "";
		preserveLine = false;
		unused = false;
		// Lines with at most one non-space character are left untouched.
		if (line.Trim().Length > 1)
		{
			if (StringHelper.StartsWith(line.TrimStart(), MultilinePreserveMarker))
			{
				line = CodeText.TrimTrailingWhiteSpace(line);
				// Trailing whitespace is trimmed and the marker is cut out, keeping the
				// indentation before it.
				line = CodeText.LeadingWhiteSpace(line) + line.TrimStart().Substring(MultilinePreserveMarker.Length);
				preserveLine = true;
			}
			else
			{
				int markerIndex = StringHelper.IndexOfOrdinal(line, MultilinePreserveMarker);
				if (markerIndex > -1)
				{
					// trailing holds the text after the marker, untrimmed; line keeps the code
					// before the marker, with trailing spaces removed.
					trailing = line.Substring(markerIndex).Substring(MultilinePreserveMarker.Length);
					line = line.Substring(0, markerIndex).TrimEnd();
				}
			}
			// Removes the marker's text wherever it remains on the line without its leading
			// slashes.
			line = CodeText.ReplaceAll(line, MultilinePreserveMarker.TrimStart('/'), "", true, true);
		}
	} //End of method StatementHelper.ApplyPreserveMarker
	/// <summary>
	/// Tidies spacing around operators, brackets and commas through a fixed sequence of text
	/// replacements; their order matters where one step's output feeds a later one. It can also
	/// insert a line after lineIndex and move lineIndex onto it. It returns early if cancellation
	/// is requested during its scanning loops.
	/// </summary>
	public static void NormalizeSpacing(ref string line, global::System.Collections.Generic.List<string> lines, ref int lineIndex)
	{
		if (line.IndexOf('=') > -1)
		{
			line = CodeText.ReplaceAll(line, " =new ", " = new ", true, true);
			line = CodeText.ReplaceAll(line, "=new ", " = new ", true, true);
			if (AppCore.SourceIsCSharp)
			{
				// "x ??=new Foo()" becomes "x ?? = new Foo()" at the step above, and this step
				// rejoins it to "x ??= new Foo()".
				line = CodeText.ReplaceAll(line, "?? = new", "??= new", true, true);
			}
		}
		int spaceIndex, compoundIndex, angleIndex;
		if (line.IndexOf('(') > -1)
		{
			// "return(x)" and "throw(e)" get a space before the first '('.
			if (CodeText.MatchesAt(line, 0, "return(", true, true) || CodeText.MatchesAt(line, 0, "throw(", true, true))
			{
				line = line.Insert(line.IndexOf('('), " ");
			}
		}
		line = CodeText.ReplaceAll(line, "< =", "<=", true, true);
		line = CodeText.ReplaceAll(line, "> =", ">=", true, true);
		line = CodeText.ReplaceAll(line, ") (", ")(", true, true);
		line = CodeText.ReplaceAll(line, "( ", "(", true, true);
		spaceIndex = -1;
		// A space before ')' outside literals is removed unless only whitespace comes before it,
		// which keeps a line starting with ")" indented. The next search starts one past the
		// match.
		while ((spaceIndex = CodeText.IndexOfOutsideLiterals(line, " )", spaceIndex + 1, true)) > -1)
		{
			if (line.Substring(0, spaceIndex).Trim().Length > 0)
			{
				line = line.Remove(spaceIndex, 1);
			}
		}
		line = CodeText.ReplaceAll(line, "] [", "][", true, true);
		line = CodeText.ReplaceAll(line, "[ ", "[", true, true);
		line = CodeText.ReplaceAll(line, " ]", "]", true, true);
		line = CodeText.ReplaceAll(line, ", ]", ",]", true, true);
		line = CodeText.ReplaceAll(line, "[ ]", "[]", true, true);
		line = CodeText.ReplaceAll(line, ") [", ")[", true, true);
		line = CodeText.ReplaceAll(line, " ,", ",", true, true);
		// Trailing commas before '}' are dropped: "{1, 2, }" becomes "{1, 2}".
		line = CodeText.ReplaceAll(line, ",}", "}", true, true);
		line = CodeText.ReplaceAll(line, ", }", "}", true, true);
		// In C++, split operator halves are joined first, and the later "+++" and "---" steps then
		// break up three-character runs, so "a+++b" becomes "a+ ++b".
		if (AppCore.SourceIsCPlusPlus)
		{
			line = CodeText.ReplaceAll(line, "+ +", "++", true, true);
			line = CodeText.ReplaceAll(line, "- -", "--", true, true);
			line = CodeText.ReplaceAll(line, "+ =", "+=", true, true);
			line = CodeText.ReplaceAll(line, "- =", "-=", true, true);
			line = CodeText.ReplaceAll(line, "+++", "+ ++", true, true);
			line = CodeText.ReplaceAll(line, "---", "- --", true, true);
			line = CodeText.ReplaceAll(line, "> >", ">>", true, true);
		}
		else if (AppCore.SourceIsCSharp)
		{
			line = CodeText.ReplaceAll(line, "+ =", "+=", true, true);
			line = CodeText.ReplaceAll(line, "- =", "-=", true, true);
			// In C#, "++=" and "--=" are split from the following '='.
			line = CodeText.ReplaceAll(line, "++=", "++ =", true, true);
			line = CodeText.ReplaceAll(line, "--=", "-- =", true, true);
		}
		// An increment or decrement followed directly by '>', '<', '=' or '!' gets a space, so
		// "i-->0" becomes "i-- >0".
		line = CodeText.ReplaceAll(line, "-->", "-- >", true, true);
		line = CodeText.ReplaceAll(line, "++>", "++ >", true, true);
		line = CodeText.ReplaceAll(line, "--<", "-- <", true, true);
		line = CodeText.ReplaceAll(line, "++<", "++ <", true, true);
		line = CodeText.ReplaceAll(line, "--=", "-- =", true, true);
		line = CodeText.ReplaceAll(line, "--!", "-- !", true, true);
		line = CodeText.ReplaceAll(line, "++=", "++ =", true, true);
		line = CodeText.ReplaceAll(line, "++!", "++ !", true, true);
		// The first compound operator found is used, searched in the order "+=", "-=", "*=", "/=";
		// an '=' before it marks a chained assignment.
		compoundIndex = StringHelper.IndexOfOrdinal(line, "+=");
		if (compoundIndex == -1)
		{
			compoundIndex = StringHelper.IndexOfOrdinal(line, "-=");
		}
		if (compoundIndex == -1)
		{
			compoundIndex = StringHelper.IndexOfOrdinal(line, "*=");
		}
		if (compoundIndex == -1)
		{
			compoundIndex = StringHelper.IndexOfOrdinal(line, "/=");
		}
		if (compoundIndex > -1)
		{
			string before = line.Substring(0, compoundIndex);
			int equalsIndex = before.IndexOf('=');
			if (equalsIndex > -1 && equalsIndex + 1 < line.Length)
			{
				string target = before.Substring(0, equalsIndex).Trim();
				string source = before.Substring(equalsIndex + 1).Trim();
				// This rewrites "x = x += y" as "x += y". Under SourceIsVisualBasic, a chained "a = b += c"
				// becomes "b += c" followed by a new line "a = b;". lineIndex moves past the
				// inserted line.
				if (target == source)
				{
					line = CodeText.LeadingWhiteSpace(line) + target + " " + line.Substring(compoundIndex);
				}
				else if (AppCore.SourceIsVisualBasic && Identifiers.IsIdentifier(target) && Identifiers.IsIdentifier(source) && !Brackets.IsInsideBrackets(line, equalsIndex, BracketKind.Round) && !Brackets.IsInsideBrackets(line, compoundIndex, BracketKind.Round))
				{
					// The line is cut to start at source's first occurrence after the '=',
					// dropping the target and its '='. Then "target = source;" is inserted with
					// the same indentation.
					int sourceIndex = StringHelper.IndexOfOrdinal(line, source, equalsIndex + 1);
					line = CodeText.LeadingWhiteSpace(line) + line.Substring(sourceIndex);
					lineIndex = lineIndex + 1;
					lines.Insert(lineIndex, CodeText.LeadingWhiteSpace(line) + target + " = " + source + ";");
				}
			}
		}
		// In C++ and Java, a numeric literal ending in a bare '.' gets a "0" after the dot, so
		// "1." becomes "1.0" and "2.f" becomes "2.0f". A digit or identifier start after the dot
		// leaves it alone. The search starts at index 1 and keeps results above 0, so
		// line[dotIndex - 1] is in range.
		if (AppCore.SourceIsCPlusPlus || AppCore.SourceIsJava)
		{
			int dotIndex = 0;
			while ((dotIndex = CodeText.IndexOfOutsideLiterals(line, '.', dotIndex + 1)) > 0)
			{
				if (AppCore.CancelRequested)
				{
					return;
				}
				if (dotIndex + 1 == line.Length)
				{
					break;
				}
				if (char.IsDigit(line[dotIndex - 1]))
				{
					string number = ExpressionParser.ExpressionBefore(line, dotIndex, ExpressionScanMode.None);
					if (number.Length != 0 && NumericLiterals.IsNumericLiteral(number))
					{
						char next = line[dotIndex + 1];
						if (next == 'f' || next == 'F')
						{
							char afterNext = dotIndex + 2 < line.Length ? line[dotIndex + 2] : ' ';
							if (!char.IsDigit(afterNext) && afterNext != '(' && afterNext != '[' && !Identifiers.IsIdentifierStart(afterNext) && NumericLiterals.IsNumericLiteral(ExpressionParser.ExpressionBefore(line, dotIndex, ExpressionScanMode.None)))
							{
								// On a Java import line, the dot scan stops without inserting
								// anything.
								if (AppCore.SourceIsJava && CodeText.MatchesAt(line, 0, "import ", true, true))
								{
									break;
								}
								line = line.Insert(dotIndex + 1, "0");
							}
						}
						else if (!char.IsDigit(next) && !Identifiers.IsIdentifierStart(next))
						{
							if (AppCore.SourceIsJava && CodeText.MatchesAt(line, 0, "import ", true, true))
							{
								break;
							}
							line = line.Insert(dotIndex + 1, "0");
						}
					}
				}
			}
		}
		// " ;" closes up, so "x = 1 ;" becomes "x = 1;"; a line that is only ";" is left as is.
		if (StringHelper.EndsWith(line, " ;") && line.Trim() != ";")
		{
			line = line.TrimEnd(';').TrimEnd() + ";";
		}
		angleIndex = -1;
		// A '>' outside literals followed directly by an identifier start gets a space after it,
		// so "List<int>x" becomes "List<int> x".
		while ((angleIndex = CodeText.IndexOfOutsideLiterals(line, '>', angleIndex + 1)) > -1)
		{
			if (AppCore.CancelRequested)
			{
				return;
			}
			if (angleIndex + 1 < line.Length && Identifiers.IsIdentifierStart(line[angleIndex + 1]))
			{
				line = line.Insert(angleIndex + 1, " ");
			}
		}
		// Java and C# do the same after ']', so "int[]x" becomes "int[] x".
		if (AppCore.SourceIsJava || AppCore.SourceIsCSharp)
		{
			int bracketIndex = -1;
			while ((bracketIndex = CodeText.IndexOfOutsideLiterals(line, ']', bracketIndex + 1)) > -1)
			{
				if (AppCore.CancelRequested)
				{
					return;
				}
				if (bracketIndex + 1 < line.Length && Identifiers.IsIdentifierStart(line[bracketIndex + 1]))
				{
					line = line.Insert(bracketIndex + 1, " ");
				}
			}
		}
	} //End of method StatementHelper.NormalizeSpacing
	/// <summary>
	/// Rewrites a comparison with zero that follows the span from start to end; "== 0" is searched
	/// for from end. If a '!' sits just before start, the pair becomes "&gt; 0", the '!' is
	/// removed, and start and end move back. Otherwise a following "== false" or "== true" is
	/// folded in, capitalised for Visual Basic or capitalised-boolean sources: "== 0 == false"
	/// becomes "&gt; 0", and "== 0 == true" becomes "== 0".
	/// </summary>
	public static void RewriteZeroComparison(ref string line, ref int start, ref int end)
	{
		int zeroIndex = StringHelper.IndexOfOrdinal(line, "== 0", end);
		int afterZero;
		if (start > 0 && CodeText.PreviousNonWhiteSpaceChar(line, start - 1) == '!')
		{
			// The replacement comes before the '!' is removed, because zeroIndex was found on the
			// original text and removing the '!' first would shift it by one.
			line = StringHelper.ReplaceAt(line, zeroIndex, 2, ">");
			line = line.Remove(line.LastIndexOf('!', start - 1), 1);
			start = start - 1;
			end = end - 1;
			// If removing the '!' leaves two spaces before start, one is removed and both indices
			// shift again.
			if (CodeText.MatchesEndingAt(line, start - 1, "  ", false, true))
			{
				line = line.Remove(start - 1, 1);
				start = start - 1;
				end = end - 1;
			}
			return;
		}
		afterZero = zeroIndex + "== 0".Length;
		if (AppCore.SourceIsVisualBasic || AppCore.SourceHasCapitalisedBooleans)
		{
			if (CodeText.MatchesAt(line, afterZero, "== False", true, true))
			{
				int endIndex = StringHelper.IndexOfOrdinal(line, "False", afterZero) + "False".Length;
				line = StringHelper.ReplaceAt(line, zeroIndex, endIndex - zeroIndex, "> 0");
				return;
			}
			if (CodeText.MatchesAt(line, afterZero, "== True", true, true))
			{
				int endIndex = StringHelper.IndexOfOrdinal(line, "True", afterZero) + "True".Length;
				line = StringHelper.ReplaceAt(line, zeroIndex, endIndex - zeroIndex, "== 0");
				return;
			}
		}
		else
		{
			if (CodeText.MatchesAt(line, afterZero, "== false", true, true))
			{
				int endIndex = StringHelper.IndexOfOrdinal(line, "false", afterZero) + "false".Length;
				line = StringHelper.ReplaceAt(line, zeroIndex, endIndex - zeroIndex, "> 0");
				return;
			}
			if (CodeText.MatchesAt(line, afterZero, "== true", true, true))
			{
				int endIndex = StringHelper.IndexOfOrdinal(line, "true", afterZero) + "true".Length;
				line = StringHelper.ReplaceAt(line, zeroIndex, endIndex - zeroIndex, "== 0");
			}
		}
	} //End of method StatementHelper.RewriteZeroComparison
	public static bool IsAssignmentInParentheses(string line, int start, int end, out int openIndex, out int closeIndex)
	{
		openIndex = -1;
		closeIndex = -1;
		// Returns true when all of these hold: the target does not allow assignments in
		// expressions; the span from start to end stands just inside a '('; it is followed by an
		// '=' that is not "=="; and a closing paren matches, as in "while ((n = read()) > 0)".
		// openIndex and closeIndex then bound that parenthesised assignment.
		if (!AppCore.TargetAllowsAssignmentsInExpressions && start > 0 && CodeText.PreviousNonWhiteSpaceChar(line, start - 1) == '(' && end < line.Length && CodeText.NextNonWhiteSpaceChar(line, end) == '=' && !CodeText.MatchesAt(line, end, "==", true, true))
		{
			openIndex = line.LastIndexOf('(', start - 1);
			closeIndex = Brackets.IndexOfClosingBracket(line, openIndex);
			// Lines starting with the for keyword are excluded.
			if (closeIndex > -1 && !CodeText.MatchesAt(line, 0, Keyword.For, true, true))
			{
				return true;
			}
		}
		return false;
	} //End of method StatementHelper.IsAssignmentInParentheses
	/// <summary>
	/// Removes the first item whose Name equals name, compared ordinally. Later duplicates stay,
	/// and a missing name changes nothing.
	/// </summary>
	public static void RemoveMatching(string name, global::System.Collections.Generic.List<KnownVariable> items)
	{
		for (int index = 0; index < items.Count; index++)
		{
			if (items[index].Name == name)
			{
				items.RemoveAt(index);
				return;
			}
		}
	} //End of method StatementHelper.RemoveMatching
	/// <summary>
	/// Decides whether the parentheses at openIndex are a cast. On success, castType holds the
	/// cleaned type, operand the expression after ')', and castEnd the ')' index; line may have
	/// been edited with a "0" before a bare fraction or Visual Basic "&amp;H" spacing. The tests
	/// run in order on the inner text, the character before '(', the type's shape, the character
	/// after ')' and then the operand, and the first failing test returns false, possibly with
	/// castType already set.
	/// </summary>
	public static bool TryParseCast(ref string line, int openIndex, out int castEnd, out string castType, out string operand)
	{
		castEnd = -1;
		castType = "";
		operand = "";
		if (openIndex == -1)
		{
			return false;
		}
		int closeIndex = Brackets.IndexOfClosingBracket(line, openIndex);
		if (closeIndex == -1)
		{
			return false;
		}
		// At least one character must follow ')'.
		if (closeIndex + 2 > line.Length)
		{
			return false;
		}
		castType = Brackets.GetEnclosedText(line, openIndex, closeIndex);
		if (castType.Length == 0)
		{
			return false;
		}
		// Inner text such as "(a)(b)" starts with '(' but its first group closes early, so it is
		// not a cast type.
		if (StringHelper.StartsWithChar(castType, '(') && Brackets.IndexOfClosingBracket(castType, 0) != castType.Length - 1)
		{
			return false;
		}
		// "(*)" in C++ and "(Of T)" in Visual Basic are rejected.
		if (AppCore.SourceIsCPlusPlus && castType == "*")
		{
			return false;
		}
		if (AppCore.SourceIsVisualBasic && StringHelper.StartsWith(castType, "Of "))
		{
			return false;
		}
		bool isPointer;
		if (AppCore.SourceIsCPlusPlus)
		{
			isPointer = StringHelper.EndsWithChar(castType, '*');
		}
		else
		{
			isPointer = false;
		}
		if (AppCore.SourceUsesPointerSyntax)
		{
			castType = castType.TrimEnd(new char[] { '*', '&', ' ' });
		}
		// C++ drops one leading class, struct, enum or const word; "(const Foo*)" gives "Foo" once
		// SourceUsesPointerSyntax has trimmed the '*'.
		if (AppCore.SourceIsCPlusPlus && castType.IndexOf(' ') > -1)
		{
			if (StringHelper.StartsWith(castType, "class "))
			{
				castType = castType.Substring("class".Length + 1);
			}
			else if (StringHelper.StartsWith(castType, "struct "))
			{
				castType = castType.Substring("struct".Length + 1);
			}
			else if (StringHelper.StartsWith(castType, "enum "))
			{
				castType = castType.Substring("enum".Length + 1);
			}
			else if (StringHelper.StartsWith(castType, "const "))
			{
				castType = castType.Substring("const".Length + 1);
			}
		}
		bool afterOperator = false;
		char previous = '\0';
		string identifier, compactType;
		bool isType;
		char next;
		// The character before '(' decides the context. '(', ',', '=' and '?' put the cast in
		// operand position, which skips the keyword check on the operand further down.
		if (openIndex != 0)
		{
			previous = CodeText.PreviousNonWhiteSpaceChar(line, openIndex - 1);
			switch (previous)
			{
			case '(':
			case ',':
			case '=':
			case '?':
				afterOperator = true;
				break;
			// After ']', the parens are taken as a call on an indexed value.
			case ']':
				return false;
			// After a '>' that closes a generic argument list, as in "Foo<int>(x)", the parens are
			// taken as a call.
			case '>':
				int angleIndex = line.LastIndexOf('>', openIndex - 1);
				if (Brackets.IndexOfOpeningAngleBracket(line, angleIndex) > -1)
				{
					return false;
				}
				break;
			// After ')', a cast is possible only in C# or Java, and only when the earlier
			// parenthesised group follows "Function" or "Sub".
			case ')':
				int closeParen, openParen;
				string keyword;
				if (AppCore.SourceIsCSharp || AppCore.SourceIsJava)
				{
					closeParen = line.LastIndexOf(')', openIndex);
					openParen = Brackets.IndexOfOpeningBracket(line, closeParen);
					if (openParen > -1)
					{
						keyword = Identifiers.QualifiedNameEndingAt(line, openParen - 1);
						if (!(keyword == "Function") && !(keyword == "Sub"))
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
				break;
			// After an identifier, the parens are a call unless the word passes a keyword test. In
			// C#, any word is accepted when Of syntax is allowed; otherwise it must be a Java
			// keyword or one of where, by, equals or group. In other sources it must be a Java
			// keyword. A digit before '(' also rejects the cast.
			default:
				if (Identifiers.IsIdentifierCharacter(previous))
				{
					string word = Identifiers.QualifiedNameEndingAt(line, openIndex - 1);
					if (AppCore.SourceIsCSharp)
					{
						if (!AppCore.AllowsOfGenericSyntax && !LanguageKeywords.IsJavaKeyword(word) && word != "where" && word != "by" && word != "equals" && word != "group")
						{
							return false;
						}
					}
					else if (!LanguageKeywords.IsJavaKeyword(word))
					{
						return false;
					}
				}
				else if (char.IsDigit(previous))
				{
					return false;
				}
				break;
			}
		}
		// castType must have one of these type shapes: a qualified name; the same with spaces
		// removed (outside Java); a name followed by one [...] group ending the text; a Visual
		// Basic (Of ...) generic, optionally followed by '.' or an array group; a name followed by
		// <...>; or, in C#, a parenthesised tuple with no leading name.
		identifier = Identifiers.QualifiedNameStartingAt(castType, 0);
		compactType = StringHelper.RemoveWhiteSpace(castType);
		isType = false;
		if (castType == identifier)
		{
			isType = true;
		}
		else if (!AppCore.SourceIsJava && compactType == identifier)
		{
			if (AppCore.SourceIsCPlusPlus)
			{
				// This branch is reached when castType contains spaces that its qualified name
				// lacks; a C++ Char pointer is mapped to String here.
				if (isPointer && compactType == "Char")
				{
					identifier = "String";
				}
			}
			isType = true;
			castType = identifier;
		}
		else if (StringHelper.StartsWith(compactType, identifier + "["))
		{
			int bracketIndex = castType.IndexOf('[');
			int bracketClose = Brackets.IndexOfClosingSquareBracket(castType, bracketIndex);
			if (bracketClose > -1 && bracketClose == castType.Length - 1)
			{
				isType = true;
			}
		}
		else if (AppCore.SourceIsVisualBasic && StringHelper.StartsWith(compactType, identifier + "(Of"))
		{
			int ofIndex = StringHelper.IndexOfOrdinal(castType, "(Of");
			int ofClose = Brackets.IndexOfClosingBracket(castType, ofIndex);
			if (ofClose > -1)
			{
				if (ofClose == castType.Length - 1)
				{
					isType = true;
				}
				else
				{
					char afterOf = CodeText.NextNonWhiteSpaceChar(castType, ofClose + 1);
					if (afterOf == '.')
					{
						isType = true;
					}
					else if (afterOf == '[')
					{
						int arrayOpen = castType.IndexOf('[', ofClose);
						int arrayClose = Brackets.IndexOfClosingSquareBracket(castType, arrayOpen);
						if (arrayClose > -1 && arrayClose == castType.Length - 1)
						{
							isType = true;
						}
					}
				}
			}
		}
		else if (StringHelper.StartsWith(compactType, identifier + "<") && Brackets.IndexOfClosingAngleBracket(compactType, compactType.IndexOf('<')) > -1)
		{
			isType = true;
		}
		else if (AppCore.SourceIsCSharp && identifier.Length == 0 && StringHelper.StartsWithChar(castType, '(') && StringHelper.EndsWithChar(castType, ')'))
		{
			isType = true;
		}
		if (!isType)
		{
			return false;
		}
		if (AppCore.SourceIsVisualBasic)
		{
			line = CodeText.ReplaceFirst(line, ") &H", ")&H", true, false);
		}
		// A '.' right after ')' followed by a digit gets a "0" before it, so "(double).5" becomes
		// "(double)0.5".
		next = CodeText.NextNonWhiteSpaceChar(line, closeIndex + 1);
		if (next == '.')
		{
			int dotIndex = line.IndexOf('.', closeIndex);
			if (char.IsDigit(line[dotIndex + 1]))
			{
				line = line.Insert(dotIndex, "0");
			}
		}
		else
		{
			// A following '!' rejects the cast. Under pointer syntax, "->" or "::" after ')'
			// rejects it too, leaving the parens as an operand of member or scope access.
			if (next == '!')
			{
				return false;
			}
			if (AppCore.SourceUsesPointerSyntax)
			{
				if (next == '-')
				{
					int dashIndex = line.IndexOf('-', closeIndex + 1);
					if (CodeText.MatchesAt(line, dashIndex, "->", false, true))
					{
						return false;
					}
				}
				else if (next == ':')
				{
					int colonIndex = line.IndexOf(':', closeIndex + 1);
					if (CodeText.MatchesAt(line, colonIndex, "::", false, true))
					{
						return false;
					}
				}
			}
		}
		operand = ExpressionParser.ExpressionAfter(line, closeIndex, ExpressionScanMode.None);
		if (AppCore.SourceIsVisualBasic)
		{
			// Visual Basic accepts an empty operand only when the rest begins a lambda, "(Sub(" or
			// "(Function(", and then takes the rest of the line as the operand. An operand
			// starting with To or Mod rejects the cast.
			if (operand.Length == 0)
			{
				string rest = line.Substring(closeIndex + 1);
				if (StringHelper.StartsWith(rest, "(Sub(") || StringHelper.StartsWith(rest, "(Function("))
				{
					operand = rest;
				}
				else if (AppCore.SourceIsCPlusPlus && StringHelper.StartsWith(rest, "([&"))
				{
					operand = rest;
				}
				else
				{
					return false;
				}
			}
			else if (CodeText.MatchesAt(operand, 0, "To", true, true) || CodeText.MatchesAt(operand, 0, "Mod", true, true))
			{
				return false;
			}
		}
		else if (operand.Length == 0)
		{
			return false;
		}
		// An operand starting with " -" reads as subtraction after a parenthesised value, so the
		// parens are not a cast.
		if (StringHelper.StartsWith(operand, " -"))
		{
			return false;
		}
		// Outside operand position, an operand starting with "Where" or a keyword of the source
		// language rejects the cast. The exceptions are new, true, super and this, plus AddressOf
		// in Visual Basic.
		if (!afterOperator)
		{
			string firstWord = Identifiers.QualifiedNameStartingAt(operand, 0);
			if (firstWord == "Where")
			{
				return false;
			}
			bool isKeyword;
			if (AppCore.SourceIsVisualBasic && LanguageKeywords.IsVisualBasicKeyword(firstWord))
			{
				isKeyword = true;
			}
			else if (AppCore.SourceHasCapitalisedBooleans && LanguageKeywords.IsCapitalizedBooleanLanguageKeyword(firstWord))
			{
				isKeyword = true;
			}
			else if (AppCore.SourceUsesPointerSyntax && LanguageKeywords.IsCppKeyword(firstWord))
			{
				isKeyword = true;
			}
			else
			{
				isKeyword = false;
			}
			if (isKeyword && firstWord != LanguageKeywords.NewKeyword && firstWord != LanguageKeywords.TrueKeyword && firstWord != LanguageKeywords.SuperKeyword && firstWord != LanguageKeywords.ThisKeyword)
			{
				if (AppCore.SourceIsVisualBasic)
				{
					if (firstWord != "AddressOf")
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		castEnd = closeIndex;
		return true;
	} //End of method StatementHelper.TryParseCast
} //End of class StatementHelper
