internal static class _g608
{
	public const string _g629 = "//Tangible multiline preserve";
	/// <summary>
	/// Returns true when the nearest earlier line found by _g1665._g1718 starts with one of the
	/// listed keywords. At index 0 it always returns false.
	/// </summary>
	public static bool _g609(global::System.Collections.Generic.IReadOnlyList<string> lines, int lineIndex)
	{
		if (lineIndex > 0)
		{
			int previousIndex = _g1665._g1718(lines, lineIndex - 1);
			if (previousIndex > -1)
			{
				string previousLine = lines[previousIndex].Trim();
				if (_g1497._g1525(previousLine, 0, _g662.Copyright_LorriVik_g686, false, true) || _g1497._g1525(previousLine, 0, _g662._g674, false, true) || _g1497._g1525(previousLine, 0, _g662._g682, false, true) || AppCore._g187 && _g1497._g1525(previousLine, 0, _g662._g683, false, true) || _g1497._g1525(previousLine, 0, _g662._g719, false, true))
					return true;
			}
		}
		return false;
	} //End of method _g608._g609
	public static void _g610(ref string line, int splitIndex, global::System.Collections.Generic.List<string> lines, int lineIndex, ref int addedLines, ref string trailingComment, global::System.Collections.Generic.Stack<string> indents)
	{
		// A split at the last character, or no split at all, leaves no remainder, so nothing is
		// inserted.
		if (splitIndex <= -1 || splitIndex >= line.Length - 1)
			return;
		addedLines = addedLines + 1;
		string remainder = line.Substring(splitIndex + 1).TrimStart();
		// A lone ";" after a line matching _g719 is left joined to that line rather than moved to
		// a line of its own. The added-line count is rolled back.
		if (remainder.TrimEnd() == ";" && _g1497._g1525(line, 0, _g662._g719, true, true))
		{
			addedLines = addedLines - 1;
			return;
		}
		// From here on, line holds only the text up to and including the split character. The
		// indent checks below test that part.
		line = line.Substring(0, splitIndex + 1).TrimEnd();
		bool indent;
		bool outdent = false;
		bool closesBlock = false;
		// A remainder that starts with '}' takes the indentation from the top of the indents
		// stack. The checks that follow are then skipped in practice.
		if (_g1473._g1477(remainder, '}'))
		{
			closesBlock = true;
			indent = false;
		}
		else if (_g1473._g1480(line, '{'))
		{
			indent = true;
		}
		else if (_g1473._g1477(remainder, '{'))
		{
			indent = false;
		}
		else if (_g1473._g1480(line, '}'))
		{
			indent = false;
		}
		else
		{
			if (AppCore.Copyright_LorriVik_g186 && remainder.Contains("->") && (_g1497._g1525(remainder, 0, _g662._g667, true, true) || _g1497._g1525(remainder, 0, _g662._g672, true, true)))
			{
				indent = false;
			}
			else if (_g1497._g1525(remainder, 0, _g662._g667 + " ", true, true) || _g1497._g1525(remainder, 0, _g662._g672 + ":", true, true))
			{
				outdent = true;
				indent = false;
			}
			else if (_g1497._g1525(remainder, 0, _g662._g674 + " ", true, true) || remainder.Trim() == _g662._g674)
			{
				outdent = true;
				indent = false;
			}
			else if (_g1473._g1480(line, ';'))
			{
				indent = false;
			}
			else if (AppCore.Copyright_LorriVik_g186 && _g1473._g1480(line, ','))
			{
				indent = false;
			}
			else if (_g1473._g1480(line, ':'))
			{
				if (_g1497._g1525(line, 0, _g662._g667 + " ", true, true) || _g1497._g1525(line, 0, _g662._g672, true, true))
					indent = true;
				else
					indent = false;
			}
			else
			{
				indent = true;
			}
		}
		// The line before this one was judged to have an implied single-statement body by
		// _g997._g1020. The split line was that body, so the remainder goes back one level.
		if (!indent && !outdent && lineIndex > 0 && _g997._g1020(lines[lineIndex - 1]))
		{
			outdent = true;
		}
		// The trailing comment moves with the remainder, because the remainder is now the end of
		// the original statement. It is cleared so it is not emitted twice.
		if (trailingComment.Length > 0)
		{
			remainder = remainder + " " + _g322._g323 + trailingComment;
			trailingComment = "";
		}
		if (closesBlock && indents.Count > 0)
		{
			lines.Insert(lineIndex + 1, indents.Peek() + remainder);
			return;
		}
		if (outdent)
		{
			string leading = _g1497._g1518(line);
			// One indent unit is removed. If the leading whitespace is no longer than one unit,
			// the line becomes flush-left instead of going negative.
			if (leading.Length > _g2083._g2094.Length)
			{
				leading = _g1497._g1574(leading, _g2083._g2094.Length);
			}
			else
			{
				leading = "";
			}
			lines.Insert(lineIndex + 1, leading + remainder);
			return;
		}
		lines.Insert(lineIndex + 1, _g1497._g1518(line) + (indent ? _g2083._g2094 : "") + remainder);
	} //End of method _g608._g610
	/// <summary>
	/// Collects the contents of each top-level bracket pair, in order. An empty pair such as "[]"
	/// is recorded as "-1". For example, "a[3][]" gives {"3", "-1"}.
	/// </summary>
	public static global::System.Collections.Generic.IReadOnlyList<string> Copyright_LorriVik_g611(string text)
	{
		global::System.Collections.Generic.List<string> dimensions = new global::System.Collections.Generic.List<string>();
		int openIndex = text.IndexOf('[');
		while (openIndex > -1)
		{
			int closeIndex = Copyright_LorriVik_g261._g269(text, openIndex);
			if (closeIndex > -1)
			{
				string dimension = Copyright_LorriVik_g261._g267(text, openIndex, closeIndex);
				if (dimension.Length == 0)
				{
					dimension = "-1";
				}
				dimensions.Add(dimension);
				// A closing bracket at the very end means no further search is made.
				if (closeIndex == text.Length - 1)
				{
					openIndex = -1;
				}
				else
				{
					openIndex = text.IndexOf('[', closeIndex);
				}
			}
			else
			{
				// An unmatched '[' stops the scan. Dimensions collected before it are still
				// returned.
				openIndex = -1;
			}
		}
		return dimensions;
	} //End of method _g608.Copyright_LorriVik_g611
	public static void _g612(global::System.Collections.Generic.List<string> lines)
	{
		int index = -1;
		while (index < lines.Count - 1)
		{
			// Checked on every pass so that a long run can be abandoned part-way. Lines already
			// split stay split.
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
			index++;
			if (!_g1473._g1478(lines[index].TrimStart(), "//"))
			{
				int position = -1;
				while (position + 1 < lines[index].Length && lines[index].TrimEnd().Length > 0 && (position = _g1497.Copyright_LorriVik_g1546(lines[index].TrimEnd(), "*/", position + 1, true)) > -1)
				{
					if (AppCore.Copyright_LorriVik_g216)
					{
						return;
					}
					if (position < lines[index].TrimEnd().Length - 2)
					{
						if (lines[index][position + 2] != '/' || position + 3 != lines[index].Length && lines[index][position + 3] == '*')
						{
							int openIndex = _g1473.Copyright_LorriVik_g1486(lines[index], "/*", position);
							if (openIndex > 0 && lines[index].Substring(0, openIndex).Trim().Length > 0)
							{
								lines[index] = lines[index].Substring(0, openIndex) + lines[index].Substring(position + 2);
								position = openIndex;
							}
							else
							{
								lines.Insert(index + 1, _g1497._g1518(lines[index]) + lines[index].Substring(position + 2).TrimStart());
								lines[index] = lines[index].Substring(0, position + 2);
							}
						}
					}
				}
			}
		}
	} //End of method _g608._g612
	public static int _g613(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex, int endIndex)
	{
		// Each entry is either true, meaning a real braced block, or false, meaning an implied
		// one-statement body opened by a preceding header line.
		global::System.Collections.Generic.Stack<bool> blocks = new global::System.Collections.Generic.Stack<bool>();
		bool pendingStatement = false;
		for (int index = startIndex; index <= endIndex; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !_g1473._g1478(trimmed, _g322._g324) && !_g1473._g1478(trimmed, "#"))
			{
				if (_g1473._g1477(trimmed, '{'))
				{
					blocks.Push(true);
					pendingStatement = false;
				}
				else if (_g1473._g1477(trimmed, '}'))
				{
					if (blocks.Count > 0)
					{
						blocks.Pop();
						// Closing a braced block also ends every implied single-statement body
						// stacked above it. For example, "if (a)" then "if (b)" then "{" then "}"
						// leaves a depth of zero.
						while (blocks.Count > 0 && !blocks.Peek())
						{
							blocks.Pop();
						}
					}
				}
				else
				{
					// The previous line was a header without a brace, so this line is its implied
					// body and counts as one extra level.
					if (pendingStatement)
					{
						blocks.Push(false);
					}
					pendingStatement = _g997._g1020(trimmed);
				}
			}
		}
		// The number of blocks still open after endIndex. Zero means the range is balanced.
		return blocks.Count;
	} //End of method _g608._g613
	public static int _g614(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex)
	{
		// Walks an if / else if / else chain. The state moves from header, to braced body or
		// single-statement body, to a possible continuation. The method returns the index of the
		// chain's last line.
		bool expectHeader = true;
		bool inBlock = false;
		bool afterBody = false;
		bool sawElse = false;
		int lastIndex = startIndex;
		// Counts braces so that the line closing the first body can be told apart from nested
		// blocks.
		_g253 braceCounter = new _g253();
		for (int index = startIndex + 1; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !_g1473._g1478(trimmed, _g322._g325) && trimmed[0] != '#')
			{
				string comment;
				_g322.Copyright_LorriVik_g331(ref trimmed, out comment);
				bool closed;
				braceCounter._g257(trimmed, out closed);
				if (inBlock)
				{
					if (closed)
					{
						inBlock = false;
						// Once a bare else's body has been closed, nothing more can extend the
						// chain, so this line ends it.
						if (sawElse)
						{
							return index;
						}
						afterBody = true;
					}
				}
				else if (expectHeader | sawElse)
				{
					expectHeader = false;
					if (trimmed == "{" || _g1473._g1480(trimmed, '{'))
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
					if (_g1473._g1478(_g1473._g1474(trimmed), _g1473._g1474("else if(")))
					{
						expectHeader = true;
					}
					else if (trimmed == _g662._g674)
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
	} //End of method _g608._g614
	/// <summary>
	/// Finds where a body starts or ends after the header at startIndex. If the first significant
	/// line holds no brace, that line alone is the body and singleStatement is set.
	/// </summary>
	public static int _g615(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex, out bool singleStatement)
	{
		singleStatement = false;
		_g253 braceCounter = new _g253();
		int lastIndex = startIndex;
		bool started = false;
		for (int index = startIndex + 1; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !_g1473._g1478(trimmed, _g322._g325) && trimmed[0] != '#')
			{
				string comment;
				_g322.Copyright_LorriVik_g331(ref trimmed, out comment);
				bool closed;
				if (braceCounter._g257(trimmed, out closed))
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
	} //End of method _g608._g615
	/// <summary>
	/// Works like _g615, without reporting whether the body was a single statement.
	/// </summary>
	public static int Copyright_LorriVik_g616(global::System.Collections.Generic.IReadOnlyList<string> lines, int startIndex)
	{
		_g253 braceCounter = new _g253();
		int lastIndex = startIndex;
		bool started = false;
		for (int index = startIndex + 1; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length != 0 && !_g1473._g1478(trimmed, _g322._g325) && trimmed[0] != '#')
			{
				string comment;
				_g322.Copyright_LorriVik_g331(ref trimmed, out comment);
				bool closed;
				if (braceCounter._g257(trimmed, out closed))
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
	} //End of method _g608.Copyright_LorriVik_g616
	/// <summary>
	/// Returns true when the nearest earlier statement is not an opening brace, does not start with
	/// _g667 or _g672, and fails the _g997._g1030 test once its comment is stripped. A previous
	/// line consisting of '}' is looked past.
	/// </summary>
	public static bool _g617(string line, global::System.Collections.Generic.IReadOnlyList<string> lines, int lineIndex)
	{
		int previousIndex = _g1665._g1718(lines, lineIndex - 1);
		if (previousIndex > -1)
		{
			if (_g1497._g1525(lines[previousIndex], 0, '{', true))
			{
				return false;
			}
			if (_g1497._g1525(lines[previousIndex], 0, '}', true))
			{
				previousIndex = _g1665._g1718(lines, previousIndex - 1);
			}
			if (!_g1497._g1525(lines[previousIndex], 0, _g662._g667, true, true) && !_g1497._g1525(lines[previousIndex], 0, _g662._g672, true, true))
			{
				string previousLine = lines[previousIndex];
				string comment;
				_g322.Copyright_LorriVik_g331(ref previousLine, out comment);
				if (!_g997._g1030(previousLine))
				{
					return true;
				}
			}
		}
		return false;
	} //End of method _g608._g617
	/// <summary>
	/// Splits a "for(...)" header into its three clauses. Any result other than exactly three
	/// top-level ';' parts leaves all three outputs empty.
	/// </summary>
	public static void _g618(string line, out string initializer, out string condition, out string increment)
	{
		initializer = "";
		condition = "";
		increment = "";
		int openIndex = _g1497.Copyright_LorriVik_g1546(line, '(', 0);
		if (openIndex == -1)
		{
			return;
		}
		string[] parts = _g1497._g1543(Copyright_LorriVik_g261.Copyright_LorriVik_g266(line, openIndex), ';', false);
		if (parts.Length != 3)
		{
			return;
		}
		initializer = parts[0].Trim();
		condition = parts[1].Trim();
		increment = parts[2].Trim();
	} //End of method _g608._g618
	public static void _g619(string statement, bool includeType, out string variable, out string type, out string value)
	{
		bool isPointer, isCallDeclaration;
		_g619(statement, includeType, false, out variable, out type, out value, out isPointer, out isCallDeclaration);
	} //End of method _g608._g619
	/// <summary>
	/// Breaks an assignment or declaration into variable, type and value. "x++" and "x += 1" become
	/// a value of "x + 1"; decrements become "x - 1". The type stays empty in those cases.
	/// </summary>
	public static void _g619(string statement, bool includeType, bool allowCall, out string variable, out string type, out string value, out bool isPointer, out bool isCallDeclaration)
	{
		isPointer = false;
		type = "";
		isCallDeclaration = false;
		int equalsIndex;
		string left;
		if (_g1473.Copyright_LorriVik_g1481(statement.TrimEnd(), "++"))
		{
			int operatorIndex = _g1473._g1483(statement, "++");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " + 1";
			return;
		}
		if (_g1473.Copyright_LorriVik_g1481(_g1473._g1474(statement), "+=1"))
		{
			int operatorIndex = _g1473._g1483(statement, "+=");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " + 1";
			return;
		}
		if (_g1473.Copyright_LorriVik_g1481(statement.TrimEnd(), "--"))
		{
			int operatorIndex = _g1473._g1483(statement, "--");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " - 1";
			return;
		}
		if (_g1473.Copyright_LorriVik_g1481(_g1473._g1474(statement), "-=1"))
		{
			int operatorIndex = _g1473._g1483(statement, "-=");
			variable = statement.Substring(0, operatorIndex).Trim();
			value = variable + " - 1";
			return;
		}
		// The first '=' is taken as the split point. Any '=' inside the value is therefore kept in
		// the value.
		equalsIndex = statement.IndexOf('=');
		if (equalsIndex == -1)
		{
			// A statement with no '=' may be a constructor-style declaration such as "T v(5)". The
			// single argument is treated as the value, and a multi-argument call is treated as a
			// plain expression.
			if (AppCore._g185 && _g1473._g1480(statement, ')'))
			{
				int openParen = Copyright_LorriVik_g261._g274(statement, statement.Length - 1);
				if (openParen > -1)
				{
					string arguments = Copyright_LorriVik_g261._g267(statement, openParen, statement.Length - 1);
					if (arguments.Length > 0 && _g1497._g1543(arguments, ',', false).Length == 1)
					{
						value = arguments;
						string declaration = statement.Substring(0, openParen).TrimEnd();
						variable = _g933._g940(declaration, -1);
						if (includeType && declaration.TrimEnd(new char[] { '*', ' ' }).IndexOf(' ') > -1)
						{
							type = _g933._g943(declaration, 0);
						}
						if (includeType && type.Length > 0 || allowCall)
						{
							isPointer = declaration.IndexOf('*') > -1;
							isCallDeclaration = true;
							return;
						}
					}
				}
			}
			// Neither an assignment nor a recognised call, so the whole statement is returned as
			// the value with no variable.
			variable = "";
			value = statement.Trim();
			return;
		}
		value = statement.Substring(equalsIndex + 1).Trim();
		left = statement.Substring(0, equalsIndex).Trim();
		if (includeType)
		{
			int spaceIndex = left.LastIndexOf(' ');
			if (spaceIndex > -1)
			{
				type = left.Substring(0, spaceIndex).Trim();
				if (_g1473._g1480(type, '*'))
				{
					isPointer = true;
				}
				if (AppCore._g194)
				{
					type = type.TrimEnd(new char[] { '*', ' ' });
				}
				variable = left.Substring(spaceIndex + 1).Trim();
				if (AppCore._g185 || AppCore._g187)
				{
					if (_g1473._g1477(variable, '*'))
					{
						isPointer = true;
					}
				}
				if (AppCore.Copyright_LorriVik_g181 || AppCore._g185)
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
			variable = left;
		}
	} //End of method _g608._g619
	/// <summary>
	/// Splits the left side of '=' into a type and a name at the last space. A space inside angle
	/// brackets is not counted, so "Map&lt;a, b&gt; m" is not split at the inner space.
	/// </summary>
	public static void _g620(string line, out string name, out string type)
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
		if (spaceIndex > -1 && !Copyright_LorriVik_g261._g280(left, spaceIndex, _g259.Angle))
		{
			if (AppCore._g194)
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
	} //End of method _g608._g620
	public static string Copyright_LorriVik_g621(string declaration)
	{
		declaration = declaration.TrimEnd(' ');
		int bracketIndex;
		string beforeBracket;
		int angleIndex, openAngle;
		bool spaceBeforeAngle;
		int parenIndex, openParen;
		bool spaceBeforeBracket;
		if (declaration[declaration.Length - 1] == ']')
		{
			bracketIndex = Copyright_LorriVik_g261._g279(declaration, declaration.Length - 1);
			beforeBracket = declaration.Substring(0, bracketIndex);
			if (_g1497.Copyright_LorriVik_g1526(beforeBracket, beforeBracket.Length - 1, '>', true))
			{
				angleIndex = beforeBracket.LastIndexOf('>');
				openAngle = Copyright_LorriVik_g261._g274(beforeBracket, angleIndex);
				if (openAngle > -1)
				{
					// openAngle is at least 1 here only if the text before the '<' is non-empty.
					// An opener at index 0 would read index -1.
					spaceBeforeAngle = declaration[openAngle - 1] == ' ';
					return _g933._g940(beforeBracket.Substring(0, openAngle), -1) + (spaceBeforeAngle ? " " : "") + declaration.Substring(openAngle);
				}
				return "";
			}
			if (AppCore._g187 && _g1497.Copyright_LorriVik_g1526(beforeBracket, beforeBracket.Length - 1, ')', true))
			{
				parenIndex = beforeBracket.LastIndexOf(')');
				openParen = Copyright_LorriVik_g261._g274(beforeBracket, parenIndex);
				if (openParen > -1)
				{
					return beforeBracket.Substring(openParen).TrimEnd() + declaration.Substring(bracketIndex);
				}
				return "";
			}
			spaceBeforeBracket = declaration[bracketIndex - 1] == ' ';
			return _g933._g940(beforeBracket, -1) + (spaceBeforeBracket ? " " : "") + declaration.Substring(bracketIndex);
		}
		string typeName;
		if (declaration[declaration.Length - 1] == '>')
		{
			typeName = _g1665._g1725(declaration, declaration.Length, _g1663.None);
			if (_g1473._g1478(typeName, _g1130.Copyright_LorriVik_g1166 + " "))
			{
				typeName = typeName.Substring((_g1130.Copyright_LorriVik_g1166 + " ").Length);
			}
			return typeName;
		}
		int openIndex;
		string genericType;
		if (AppCore._g174 && declaration[declaration.Length - 1] == ')')
		{
			openIndex = Copyright_LorriVik_g261._g274(declaration, declaration.Length - 1);
			if (openIndex == -1)
			{
				return "";
			}
			if (_g1497._g1525(declaration, openIndex, "(Of ", false, true))
			{
				genericType = _g1665._g1725(declaration, declaration.Length, _g1663.None);
				if (_g1473._g1478(genericType, _g1130.Copyright_LorriVik_g1166 + " "))
				{
					genericType = genericType.Substring((_g1130.Copyright_LorriVik_g1166 + " ").Length);
				}
				return genericType;
			}
			return declaration.Substring(openIndex, declaration.Length - openIndex);
		}
		string result = _g1665._g1725(declaration, declaration.Length, _g1663.None);
		if (_g1473._g1478(result, _g1130.Copyright_LorriVik_g1166 + " "))
		{
			result = result.Substring((_g1130.Copyright_LorriVik_g1166 + " ").Length);
		}
		return result;
	} //End of method _g608.Copyright_LorriVik_g621
	/// <summary>
	/// Returns true when word at position sits alone in parentheses and is followed by something
	/// that can start an operand, as in "(int)x". It is also true under some settings for "as T?"
	/// or "..._cast&lt;T".
	/// </summary>
	public static bool _g622(string line, string word, int position)
	{
		if (position + word.Length < line.Length)
		{
			if (_g1497._g1564(line, position - 1) == '(' && _g1497._g1562(line, position + word.Length) == ')')
			{
				int openIndex = line.LastIndexOf('(', position - 1);
				int closeIndex = line.IndexOf(')', position + word.Length);
				// A closing parenthesis at the end of the line has no operand after it, so no cast
				// is reported.
				if (closeIndex + 1 < line.Length)
				{
					char nextChar = _g1497._g1562(line, closeIndex + 1);
					if (_g933._g934(nextChar) || char.IsDigit(nextChar) || nextChar == '"' || nextChar == '(')
					{
						// An opening parenthesis at the start of the line cannot follow an
						// identifier, so the parentheses must be a cast.
						if (openIndex == 0)
						{
							return true;
						}
						char previousChar = _g1497._g1564(line, openIndex - 1);
						if (_g933.Copyright_LorriVik_g936(previousChar))
						{
							if (_g1497.Copyright_LorriVik_g1526(line, openIndex - 1, _g1130._g1167, true, true))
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
			else if (AppCore._g187 && line[position + word.Length] == '?' && _g1497.Copyright_LorriVik_g1526(line, position - 1, " as ", false, true))
			{
				return true;
			}
			if (AppCore.Copyright_LorriVik_g181 || AppCore.Copyright_LorriVik_g176)
			{
				if (position > 0)
				{
					string before = line.Substring(0, position).TrimEnd();
					if (before.Length > 0 && before[before.Length - 1] == '<' && _g1473.Copyright_LorriVik_g1481(before, "_cast<"))
					{
						return true;
					}
				}
			}
		}
		return false;
	} //End of method _g608._g622
	/// <summary>
	/// Tests for an "if(" header, ignoring any spaces between "if" and the parenthesis.
	/// </summary>
	public static bool _g623(string line)
	{
		return line.IndexOf('(') > -1 && _g1473._g1478(_g1473._g1474(line.TrimStart()), "if(");
	} //End of method _g608._g623
	public static bool _g624(string line)
	{
		return line.IndexOf('(') > -1 && (_g1497._g1525(line, 0, "else if (", true, true) || _g1497._g1525(line, 0, "else if(", true, true));
	} //End of method _g608._g624
	/// <summary>
	/// isDoWhileEnd marks a "} while(" tail, which is checked first so that it is not counted as a
	/// leading while.
	/// </summary>
	public static bool _g625(string line, out bool isWhile, out bool isDoWhileEnd)
	{
		isWhile = false;
		isDoWhileEnd = false;
		if (line.IndexOf('(') == -1)
		{
			return false;
		}
		string compact = _g1473._g1474(line.TrimStart());
		if (line.IndexOf('}') > -1 && _g1473._g1478(compact, "}while"))
		{
			isDoWhileEnd = true;
			return true;
		}
		if (_g1473._g1478(compact, "while("))
		{
			isWhile = true;
			return true;
		}
		return false;
	} //End of method _g608._g625
	public static bool Copyright_LorriVik_g626(string line)
	{
		return line.IndexOf('(') > -1 && line[line.Length - 1] == ')' && _g1473._g1478(_g1473._g1474(line.TrimStart()), "for(");
	} //End of method _g608.Copyright_LorriVik_g626
	/// <summary>
	/// Moves the comment to just after the opening brace on the next line when the previous line is
	/// neither a statement ending in ';' nor a comment. Under _g190, comments starting with "//#"
	/// or "///#" are never moved. The first and last lines are never used.
	/// </summary>
	public static bool _g627(global::System.Collections.Generic.List<string> lines, string comment, int lineIndex)
	{
		if (lineIndex > 0 && lineIndex + 1 < lines.Count)
		{
			if (!AppCore._g190 || !_g1473._g1478(comment.TrimStart(), "//#"))
			{
				if (!AppCore._g190 || !_g1473._g1478(comment.TrimStart(), "///#"))
				{
					if (!_g1497.Copyright_LorriVik_g1526(lines[lineIndex - 1], lines[lineIndex - 1].Length - 1, ';', true) && !_g1473._g1478(lines[lineIndex - 1].TrimStart(), "//") && _g1497._g1525(lines[lineIndex + 1], 0, '{', true))
					{
						lines.Insert(lineIndex + 2, comment);
						return true;
					}
				}
			}
		}
		return false;
	} //End of method _g608._g627
	/// <summary>
	/// Removes the ';' after a '}' unless the brace closes a block opened on this same line, such
	/// as "x = {1};".
	/// </summary>
	public static void _g628(ref string line, out bool removedSemicolon)
	{
		removedSemicolon = false;
		if (_g1473.Copyright_LorriVik_g1481(line.TrimEnd(), "};"))
		{
			if (line.Trim().Length == 2 || Copyright_LorriVik_g261._g274(line.Trim(), line.Trim().Length - 2) == -1)
			{
				removedSemicolon = true;
				line = line.TrimEnd(';');
			}
		}
	} //End of method _g608._g628
	/// <summary>
	/// Handles the _g629 marker. At the start of a line it is removed and the line is kept as is.
	/// Elsewhere, the text after it becomes trailing and is cut off. Any leftover marker text
	/// without its slashes is also removed.
	/// </summary>
	public static void _g630(ref string line, out string trailing, out bool preserveLine, out bool unused)
	{
		trailing = "";
		preserveLine = false;
		unused = false;
		if (line.Trim().Length > 1)
		{
			if (_g1473._g1478(line.TrimStart(), _g629))
			{
				line = _g1497.Copyright_LorriVik_g1571(line);
				line = _g1497._g1518(line) + line.TrimStart().Substring(_g629.Length);
				preserveLine = true;
			}
			else
			{
				int markerIndex = _g1473._g1483(line, _g629);
				if (markerIndex > -1)
				{
					trailing = line.Substring(markerIndex).Substring(_g629.Length);
					line = line.Substring(0, markerIndex).TrimEnd();
				}
			}
			line = _g1497._g1540(line, _g629.TrimStart('/'), "", true, true);
		}
	} //End of method _g608._g630
	/// <summary>
	/// Normalises spacing around operators, brackets and commas. The order matters: for example, "(
	/// " is collapsed before spaces before ')' are removed.
	/// </summary>
	public static void Copyright_LorriVik_g631(ref string line, global::System.Collections.Generic.List<string> lines, ref int lineIndex)
	{
		if (line.IndexOf('=') > -1)
		{
			line = _g1497._g1540(line, " =new ", " = new ", true, true);
			line = _g1497._g1540(line, "=new ", " = new ", true, true);
			if (AppCore._g187)
			{
				line = _g1497._g1540(line, "?? = new", "??= new", true, true);
			}
		}
		int spaceIndex, compoundIndex, angleIndex;
		if (line.IndexOf('(') > -1)
		{
			if (_g1497._g1525(line, 0, "return(", true, true) || _g1497._g1525(line, 0, "throw(", true, true))
			{
				int parenIndex = line.IndexOf('(');
				line = line.Insert(parenIndex, " ");
			}
		}
		line = _g1497._g1540(line, "< =", "<=", true, true);
		line = _g1497._g1540(line, "> =", ">=", true, true);
		line = _g1497._g1540(line, ") (", ")(", true, true);
		line = _g1497._g1540(line, "( ", "(", true, true);
		spaceIndex = -1;
		while ((spaceIndex = _g1497.Copyright_LorriVik_g1546(line, " )", spaceIndex + 1, true)) > -1)
		{
			// A space before ')' at the start of the line is kept as indentation. The search then
			// continues from the same index, because the string has become shorter.
			if (line.Substring(0, spaceIndex).Trim().Length > 0)
			{
				line = line.Remove(spaceIndex, 1);
			}
		}
		line = _g1497._g1540(line, "] [", "][", true, true);
		line = _g1497._g1540(line, "[ ", "[", true, true);
		line = _g1497._g1540(line, " ]", "]", true, true);
		line = _g1497._g1540(line, ", ]", ",]", true, true);
		line = _g1497._g1540(line, "[ ]", "[]", true, true);
		line = _g1497._g1540(line, ") [", ")[", true, true);
		line = _g1497._g1540(line, " ,", ",", true, true);
		line = _g1497._g1540(line, ",}", "}", true, true);
		line = _g1497._g1540(line, ", }", "}", true, true);
		if (AppCore._g185)
		{
			line = _g1497._g1540(line, "+ +", "++", true, true);
			line = _g1497._g1540(line, "- -", "--", true, true);
			line = _g1497._g1540(line, "+ =", "+=", true, true);
			line = _g1497._g1540(line, "- =", "-=", true, true);
			// After "+ +" is joined into "++", a run of three pluses is split again, so that
			// "a+++b" reads as "a + ++b".
			line = _g1497._g1540(line, "+++", "+ ++", true, true);
			line = _g1497._g1540(line, "---", "- --", true, true);
			line = _g1497._g1540(line, "> >", ">>", true, true);
		}
		else if (AppCore._g187)
		{
			line = _g1497._g1540(line, "+ =", "+=", true, true);
			line = _g1497._g1540(line, "- =", "-=", true, true);
			line = _g1497._g1540(line, "++=", "++ =", true, true);
			line = _g1497._g1540(line, "--=", "-- =", true, true);
		}
		line = _g1497._g1540(line, "-->", "-- >", true, true);
		line = _g1497._g1540(line, "++>", "++ >", true, true);
		line = _g1497._g1540(line, "--<", "-- <", true, true);
		line = _g1497._g1540(line, "++<", "++ <", true, true);
		line = _g1497._g1540(line, "--=", "-- =", true, true);
		line = _g1497._g1540(line, "--!", "-- !", true, true);
		line = _g1497._g1540(line, "++=", "++ =", true, true);
		line = _g1497._g1540(line, "++!", "++ !", true, true);
		compoundIndex = _g1473._g1483(line, "+=");
		if (compoundIndex == -1)
		{
			compoundIndex = _g1473._g1483(line, "-=");
		}
		if (compoundIndex == -1)
		{
			compoundIndex = _g1473._g1483(line, "*=");
		}
		if (compoundIndex == -1)
		{
			compoundIndex = _g1473._g1483(line, "/=");
		}
		if (compoundIndex > -1)
		{
			string before = line.Substring(0, compoundIndex);
			int equalsIndex = before.IndexOf('=');
			if (equalsIndex > -1 && equalsIndex + 1 < line.Length)
			{
				string target = before.Substring(0, equalsIndex).Trim();
				string source = before.Substring(equalsIndex + 1).Trim();
				// This rewrites "x = x += y" as "x += y". Under _g188, a chained "a = b += c"
				// becomes "b += c" followed by a new line "a = b;". lineIndex moves past the
				// inserted line.
				if (target == source)
				{
					line = _g1497._g1518(line) + target + " " + line.Substring(compoundIndex);
				}
				else if (AppCore._g188 && _g933._g938(target) && _g933._g938(source) && !Copyright_LorriVik_g261._g280(line, equalsIndex, _g259.Round) && !Copyright_LorriVik_g261._g280(line, compoundIndex, _g259.Round))
				{
					int sourceIndex = _g1473._g1483(line, source, equalsIndex + 1);
					line = _g1497._g1518(line) + line.Substring(sourceIndex);
					lineIndex = lineIndex + 1;
					lines.Insert(lineIndex, _g1497._g1518(line) + target + " = " + source + ";");
				}
			}
		}
		if (AppCore._g185 || AppCore.Copyright_LorriVik_g186)
		{
			int dotIndex = 0;
			while ((dotIndex = _g1497.Copyright_LorriVik_g1546(line, '.', dotIndex + 1)) > 0)
			{
				if (AppCore.Copyright_LorriVik_g216)
				{
					return;
				}
				if (dotIndex + 1 == line.Length)
				{
					break;
				}
				// A number ending with a bare '.' gets a trailing 0, so "1." becomes "1.0" and
				// "1.f" becomes "1.0f". Import lines are skipped because a '.' in them is a path
				// separator.
				if (char.IsDigit(line[dotIndex - 1]))
				{
					string number = _g1665._g1725(line, dotIndex, _g1663.None);
					if (number.Length != 0 && _g1282._g1285(number))
					{
						char next = line[dotIndex + 1];
						if (next == 'f' || next == 'F')
						{
							char afterNext = dotIndex + 2 < line.Length ? line[dotIndex + 2] : ' ';
							if (!char.IsDigit(afterNext) && afterNext != '(' && afterNext != '[' && !_g933._g934(afterNext) && _g1282._g1285(_g1665._g1725(line, dotIndex, _g1663.None)))
							{
								if (AppCore.Copyright_LorriVik_g186 && _g1497._g1525(line, 0, "import ", true, true))
								{
									break;
								}
								line = line.Insert(dotIndex + 1, "0");
							}
						}
						else if (!char.IsDigit(next) && !_g933._g934(next))
						{
							if (AppCore.Copyright_LorriVik_g186 && _g1497._g1525(line, 0, "import ", true, true))
							{
								break;
							}
							line = line.Insert(dotIndex + 1, "0");
						}
					}
				}
			}
		}
		if (_g1473.Copyright_LorriVik_g1481(line, " ;") && line.Trim() != ";")
		{
			line = line.TrimEnd(';').TrimEnd() + ";";
		}
		angleIndex = -1;
		while ((angleIndex = _g1497.Copyright_LorriVik_g1546(line, '>', angleIndex + 1)) > -1)
		{
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
			if (angleIndex + 1 < line.Length && _g933._g934(line[angleIndex + 1]))
			{
				line = line.Insert(angleIndex + 1, " ");
			}
		}
		if (AppCore.Copyright_LorriVik_g186 || AppCore._g187)
		{
			int bracketIndex = -1;
			while ((bracketIndex = _g1497.Copyright_LorriVik_g1546(line, ']', bracketIndex + 1)) > -1)
			{
				if (AppCore.Copyright_LorriVik_g216)
				{
					return;
				}
				if (bracketIndex + 1 < line.Length && _g933._g934(line[bracketIndex + 1]))
				{
					line = line.Insert(bracketIndex + 1, " ");
				}
			}
		}
	} //End of method _g608.Copyright_LorriVik_g631
	/// <summary>
	/// Rewrites a comparison with zero. A leading '!' turns "== 0" into "&gt; 0". A following "==
	/// false" becomes "&gt; 0" and "== true" becomes "== 0". start and end move left by every
	/// character removed.
	/// </summary>
	public static void _g632(ref string line, ref int start, ref int end)
	{
		int zeroIndex = _g1473._g1483(line, "== 0", end);
		int afterZero;
		if (start > 0 && _g1497._g1564(line, start - 1) == '!')
		{
			line = _g1473._g1475(line, zeroIndex, 2, ">");
			int bangIndex = line.LastIndexOf('!', start - 1);
			line = line.Remove(bangIndex, 1);
			start = start - 1;
			end = end - 1;
			if (_g1497.Copyright_LorriVik_g1526(line, start - 1, "  ", false, true))
			{
				line = line.Remove(start - 1, 1);
				start = start - 1;
				end = end - 1;
			}
			return;
		}
		afterZero = zeroIndex + "== 0".Length;
		if (AppCore._g188 || AppCore._g192)
		{
			if (_g1497._g1525(line, afterZero, "== False", true, true))
			{
				int endIndex = _g1473._g1483(line, "False", afterZero) + "False".Length;
				line = _g1473._g1475(line, zeroIndex, endIndex - zeroIndex, "> 0");
				return;
			}
			if (_g1497._g1525(line, afterZero, "== True", true, true))
			{
				int endIndex = _g1473._g1483(line, "True", afterZero) + "True".Length;
				line = _g1473._g1475(line, zeroIndex, endIndex - zeroIndex, "== 0");
				return;
			}
		}
		else
		{
			if (_g1497._g1525(line, afterZero, "== false", true, true))
			{
				int endIndex = _g1473._g1483(line, "false", afterZero) + "false".Length;
				line = _g1473._g1475(line, zeroIndex, endIndex - zeroIndex, "> 0");
				return;
			}
			if (_g1497._g1525(line, afterZero, "== true", true, true))
			{
				int endIndex = _g1473._g1483(line, "true", afterZero) + "true".Length;
				line = _g1473._g1475(line, zeroIndex, endIndex - zeroIndex, "== 0");
			}
		}
	} //End of method _g608._g632
	/// <summary>
	/// Detects a "(x = ...)" assignment inside parentheses, where the '=' is not "==". The span of
	/// those parentheses is returned.
	/// </summary>
	public static bool _g633(string line, int start, int end, out int openIndex, out int closeIndex)
	{
		openIndex = -1;
		closeIndex = -1;
		if (!AppCore._g193 && start > 0 && _g1497._g1564(line, start - 1) == '(' && end < line.Length && _g1497._g1562(line, end) == '=' && !_g1497._g1525(line, end, "==", true, true))
		{
			openIndex = line.LastIndexOf('(', start - 1);
			closeIndex = Copyright_LorriVik_g261._g269(line, openIndex);
			if (closeIndex > -1 && !_g1497._g1525(line, 0, _g662._g682, true, true))
			{
				return true;
			}
		}
		return false;
	} //End of method _g608._g633
	/// <summary>
	/// Removes only the first item whose name matches.
	/// </summary>
	public static void _g634(string name, global::System.Collections.Generic.List<_g2412> items)
	{
		for (int index = 0; index < items.Count; index++)
		{
			if (items[index].Copyright_LorriVik_g576 == name)
			{
				items.RemoveAt(index);
				return;
			}
		}
	} //End of method _g608._g634
	/// <summary>
	/// Decides whether the parentheses at openIndex form a cast. The check runs in three stages:
	/// the text before the '(', the shape of the type, and the operand after it. On success castEnd
	/// is the closing ')'. line may gain an inserted "0" or have ") &amp;H" tightened.
	/// </summary>
	public static bool _g635(ref string line, int openIndex, out int castEnd, out string castType, out string operand)
	{
		castEnd = -1;
		castType = "";
		operand = "";
		if (openIndex == -1)
		{
			return false;
		}
		int closeIndex = Copyright_LorriVik_g261._g269(line, openIndex);
		if (closeIndex == -1)
		{
			return false;
		}
		// At least one character must follow the ')' for an operand to be present.
		if (closeIndex + 2 > line.Length)
		{
			return false;
		}
		castType = Copyright_LorriVik_g261._g267(line, openIndex, closeIndex);
		if (castType.Length == 0)
		{
			return false;
		}
		// A type that starts with '(' must be fully enclosed by it, so "(a)(b)" is rejected.
		if (_g1473._g1477(castType, '(') && Copyright_LorriVik_g261._g269(castType, 0) != castType.Length - 1)
		{
			return false;
		}
		if (AppCore._g185 && castType == "*")
		{
			return false;
		}
		if (AppCore._g188 && _g1473._g1478(castType, "Of "))
		{
			return false;
		}
		bool isPointer;
		if (AppCore._g185)
		{
			isPointer = _g1473._g1480(castType, '*');
		}
		else
		{
			isPointer = false;
		}
		if (AppCore._g194)
		{
			castType = castType.TrimEnd(new char[] { '*', '&', ' ' });
		}
		if (AppCore._g185 && castType.IndexOf(' ') > -1)
		{
			if (_g1473._g1478(castType, "class "))
			{
				castType = castType.Substring("class".Length + 1);
			}
			else if (_g1473._g1478(castType, "struct "))
			{
				castType = castType.Substring("struct".Length + 1);
			}
			else if (_g1473._g1478(castType, "enum "))
			{
				castType = castType.Substring("enum".Length + 1);
			}
			else if (_g1473._g1478(castType, "const "))
			{
				castType = castType.Substring("const".Length + 1);
			}
		}
		bool afterOperator = false;
		char previous = '\0';
		string identifier, compactType;
		bool isType;
		char next;
		if (openIndex != 0)
		{
			previous = _g1497._g1564(line, openIndex - 1);
			switch (previous)
			{
			case '(':
			case ',':
			case '=':
			case '?':
				afterOperator = true;
				break;
			case ']':
				return false;
			case '>':
				int angleIndex = line.LastIndexOf('>', openIndex - 1);
				if (Copyright_LorriVik_g261._g292(line, angleIndex) > -1)
				{
					return false;
				}
				break;
			case ')':
				int closeParen, openParen;
				string keyword;
				if (AppCore._g187 || AppCore.Copyright_LorriVik_g186)
				{
					closeParen = line.LastIndexOf(')', openIndex);
					openParen = Copyright_LorriVik_g261._g274(line, closeParen);
					if (openParen > -1)
					{
						keyword = _g933._g940(line, openParen - 1);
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
			default:
				if (_g933.Copyright_LorriVik_g936(previous))
				{
					string word = _g933._g940(line, openIndex - 1);
					if (AppCore._g187)
					{
						if (!AppCore._g174 && !_g1130._g1159(word) && word != "where" && word != "by" && word != "equals" && word != "group")
						{
							return false;
						}
					}
					else if (!_g1130._g1159(word))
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
		identifier = _g933._g943(castType, 0);
		compactType = _g1473._g1474(castType);
		isType = false;
		if (castType == identifier)
		{
			isType = true;
		}
		else if (!AppCore.Copyright_LorriVik_g186 && compactType == identifier)
		{
			if (AppCore._g185)
			{
				if (isPointer && compactType == "Char")
				{
					identifier = "String";
				}
			}
			isType = true;
			castType = identifier;
		}
		else if (_g1473._g1478(compactType, identifier + "["))
		{
			int bracketIndex = castType.IndexOf('[');
			int bracketClose = Copyright_LorriVik_g261._g289(castType, bracketIndex);
			if (bracketClose > -1 && bracketClose == castType.Length - 1)
			{
				isType = true;
			}
		}
		else if (AppCore._g188 && _g1473._g1478(compactType, identifier + "(Of"))
		{
			int ofIndex = _g1473._g1483(castType, "(Of");
			int ofClose = Copyright_LorriVik_g261._g269(castType, ofIndex);
			if (ofClose > -1)
			{
				if (ofClose == castType.Length - 1)
				{
					isType = true;
				}
				else
				{
					char afterOf = _g1497._g1562(castType, ofClose + 1);
					if (afterOf == '.')
					{
						isType = true;
					}
					else if (afterOf == '[')
					{
						int arrayOpen = castType.IndexOf('[', ofClose);
						int arrayClose = Copyright_LorriVik_g261._g289(castType, arrayOpen);
						if (arrayClose > -1 && arrayClose == castType.Length - 1)
						{
							isType = true;
						}
					}
				}
			}
		}
		else if (_g1473._g1478(compactType, identifier + "<") && Copyright_LorriVik_g261.Copyright_LorriVik_g291(compactType, compactType.IndexOf('<')) > -1)
		{
			isType = true;
		}
		else if (AppCore._g187 && identifier.Length == 0 && _g1473._g1477(castType, '(') && _g1473._g1480(castType, ')'))
		{
			isType = true;
		}
		if (!isType)
		{
			return false;
		}
		if (AppCore._g188)
		{
			line = _g1497.Copyright_LorriVik_g1541(line, ") &H", ")&H", true, false);
		}
		next = _g1497._g1562(line, closeIndex + 1);
		if (next == '.')
		{
			int dotIndex = line.IndexOf('.', closeIndex);
			// A cast followed by ".5" gets a 0 inserted, so "(float).5" becomes "(float)0.5".
			if (char.IsDigit(line[dotIndex + 1]))
			{
				line = line.Insert(dotIndex, "0");
			}
		}
		else
		{
			if (next == '!')
			{
				return false;
			}
			if (AppCore._g194)
			{
				if (next == '-')
				{
					int dashIndex = line.IndexOf('-', closeIndex + 1);
					if (_g1497._g1525(line, dashIndex, "->", false, true))
					{
						return false;
					}
				}
				else if (next == ':')
				{
					int colonIndex = line.IndexOf(':', closeIndex + 1);
					if (_g1497._g1525(line, colonIndex, "::", false, true))
					{
						return false;
					}
				}
			}
		}
		operand = _g1665.Copyright_LorriVik_g1726(line, closeIndex, _g1663.None);
		if (AppCore._g188)
		{
			if (operand.Length == 0)
			{
				string rest = line.Substring(closeIndex + 1);
				if (_g1473._g1478(rest, "(Sub(") || _g1473._g1478(rest, "(Function("))
				{
					operand = rest;
				}
				else if (AppCore._g185 && _g1473._g1478(rest, "([&"))
				{
					operand = rest;
				}
				else
				{
					return false;
				}
			}
			else if (_g1497._g1525(operand, 0, "To", true, true) || _g1497._g1525(operand, 0, "Mod", true, true))
			{
				return false;
			}
		}
		else if (operand.Length == 0)
		{
			return false;
		}
		// An operand that starts with " -" is taken as binary subtraction, as in "(a) - b", not a
		// cast of a negative value.
		if (_g1473._g1478(operand, " -"))
		{
			return false;
		}
		// When no operator comes before the cast, an operand that starts with most keywords means
		// the parentheses were a condition or call, not a cast.
		if (!afterOperator)
		{
			string firstWord = _g933._g943(operand, 0);
			if (firstWord == "Where")
			{
				return false;
			}
			bool isKeyword;
			if (AppCore._g188 && _g1130._g1149(firstWord))
			{
				isKeyword = true;
			}
			else if (AppCore._g192 && _g1130._g1147(firstWord))
			{
				isKeyword = true;
			}
			else if (AppCore._g194 && _g1130._g1154(firstWord))
			{
				isKeyword = true;
			}
			else
			{
				isKeyword = false;
			}
			if (isKeyword && firstWord != _g1130.Copyright_LorriVik_g1166 && firstWord != _g1130._g1172 && firstWord != _g1130._g1168 && firstWord != _g1130._g1169)
			{
				if (AppCore._g188)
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
	} //End of method _g608._g635
} //End of class _g608
