using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class _g1665
{
	/// <summary>
	/// The words that can stand where a local declaration has its type or its name but never start
	/// a declaration ("return x;", "throw e;", "x instanceof T").
	/// </summary>
	private static readonly HashSet<string> NonDeclarationWords = new HashSet<string>
	{
		"return", "throw", "new", "else", "case", "default", "yield", "goto", "assert", "break", "continue", "do", "package",
		"import", "class", "interface", "enum", "record", "instanceof", "extends", "implements", "synchronized", "try", "catch",
		"finally", "if", "while", "for", "switch", "static", "abstract", "public", "private", "protected"
	};

	/// <summary>
	/// Method references with a Python callable of their own; any other "A::b" becomes "A.b".
	/// </summary>
	private static readonly Dictionary<string, string> MethodReferences = new Dictionary<string, string>
	{
		{ "System.out::println", "print" },
		{ "String::valueOf", "str" },
		{ "Integer::parseInt", "int" },
		{ "Integer::valueOf", "int" },
		{ "Double::parseDouble", "float" },
		{ "String::length", "len" },
		{ "String::toUpperCase", "str.upper" },
		{ "String::toLowerCase", "str.lower" },
		{ "String::trim", "str.strip" },
		{ "Math::abs", "abs" },
		{ "Math::max", "max" },
		{ "Math::min", "min" }
	};

	/// <summary>
	/// FinalPass, after the lambdas: turns method references into Python callables:
	/// "Foo::bar" gives "Foo.bar", "Foo::new" gives "Foo", "System.out::println" gives "print".
	/// </summary>
	public static void Copyright_LorriVik_g1696(ref string line)
	{
		int index = -1;
		while ((index = _g1497.Copyright_LorriVik_g1546(line, "::", index + 1, true)) > 0)
		{
			string receiver = _g933._g940(line, index - 1);
			string member = _g933._g942(line, index + 2);
			if (receiver.Length == 0 || member.Length == 0)
			{
				continue;
			}

			int receiverStart = _g1473.Copyright_LorriVik_g1486(line, receiver, index - 1);
			int memberEnd = _g1473._g1483(line, member, index) + member.Length;
			string reference = receiver + "::" + member;
			string callable;
			if (!MethodReferences.TryGetValue(reference, out callable))
			{
				callable = member == "new" ? receiver : receiver + "." + member;
			}

			line = _g1473._g1475(line, receiverStart, memberEnd - receiverStart, callable);
			index = receiverStart;
		}
	}

	/// <summary>
	/// Splits a (generic) type or hint name into its base name and its generic part: "Base&lt;T&gt;"
	/// gives "Base" and "&lt;T&gt;".
	/// </summary>
	public static void _g1703(string typeText, out string baseName, out string genericPart)
	{
		_g1704(typeText, out baseName, out genericPart, out string _);
	}

	/// <summary>
	/// Splits a type such as "Map&lt;K,V&gt;[]" into its name, "&lt;...&gt;" type arguments and "[]" array suffix.
	/// </summary>
	public static void _g1704(string typeText, out string typeName, out string typeArguments, out string arraySuffix)
	{
		string text = typeText.Trim();
		typeArguments = "";
		arraySuffix = "";
		int lessThanIndex = text.IndexOf('<');
		int bracketIndex = text.IndexOf('[');
		if (lessThanIndex > -1 && (bracketIndex == -1 || lessThanIndex < bracketIndex))
		{
			int greaterThanIndex = Copyright_LorriVik_g261.Copyright_LorriVik_g291(text, lessThanIndex);
			if (greaterThanIndex > -1)
			{
				typeArguments = text.Substring(lessThanIndex, greaterThanIndex + 1 - lessThanIndex);
				arraySuffix = text.Substring(greaterThanIndex + 1);
				text = text.Substring(0, lessThanIndex);
			}
		}
		else if (bracketIndex > -1)
		{
			arraySuffix = text.Substring(bracketIndex);
			text = text.Substring(0, bracketIndex);
		}

		typeName = text.Trim();
		arraySuffix = _g1473._g1474(arraySuffix);
	}

	/// <summary>
	/// FinalPass: returns true when the line has been handled elsewhere and must not be emitted: a
	/// line ending in a lambda arrow is joined to the front of the next line, which holds its body.
	/// </summary>
	public static bool _g1708(string line, List<string> lines, ref int lineIndex, string trailingComment)
	{
		int nextIndex = _g1715(lines, lineIndex + 1);
		if (!_g1473.Copyright_LorriVik_g1481(line.TrimEnd(), "->") || nextIndex == -1)
		{
			return false;
		}

		// The line is taken unconverted, as the joined line goes through every step again.
		string original = lines[lineIndex].TrimEnd('\r');
		string next = lines[nextIndex].TrimEnd('\r');
		_g322.Copyright_LorriVik_g331(ref original, out string _);
		_g322.Copyright_LorriVik_g331(ref next, out string nextComment);
		string comment = trailingComment.Length > 0 ? trailingComment : nextComment;
		lines[nextIndex] = original.TrimEnd() + " " + next.Trim() + (comment.Length > 0 ? " " + _g322._g324 + comment : "");
		return true;
	}

	/// <summary>
	/// Returns the name of a base type as its simple name: "Outer.Inner" gives "Inner".
	/// </summary>
	public static string Copyright_LorriVik_g1711(string typeName)
	{
		return _g933._g939(typeName, -1);
	}

	/// <summary>
	/// Returns the index of the next significant line (not blank, not a whole-line comment, not
	/// "ignore") at or after start, or -1.
	/// </summary>
	public static int _g1715(IReadOnlyList<string> lines, int start)
	{
		for (int index = System.Math.Max(start, 0); index < lines.Count; index++)
		{
			if (IsSignificant(lines[index]))
			{
				return index;
			}
		}

		return -1;
	}

	/// <summary>
	/// Returns the index of the previous significant line (not blank, not a whole-line comment, not
	/// "ignore") at or before start, or -1.
	/// </summary>
	public static int _g1718(IReadOnlyList<string> lines, int start)
	{
		for (int index = System.Math.Min(start, lines.Count - 1); index >= 0; index--)
		{
			if (IsSignificant(lines[index]))
			{
				return index;
			}
		}

		return -1;
	}

	/// <summary>
	/// Finds the span of a whole "new T(...)" value used as a receiver ("new T(...).m()"); false
	/// when the value is not followed by a member access.
	/// </summary>
	public static bool _g1720(ref string line, ref int newIndex, ref int argumentsOpenParenIndex, out int valueStartIndex, out int valueEndIndex)
	{
		valueStartIndex = newIndex;
		valueEndIndex = Copyright_LorriVik_g261._g269(line, argumentsOpenParenIndex);
		return valueEndIndex > -1 && _g1497._g1562(line, valueEndIndex + 1) == '.';
	}

	/// <summary>
	/// Returns the expression that ends just before index, scanning backwards over names, calls,
	/// indexes, type arguments, literals and a leading "new" (the mode makes no difference here);
	/// the result keeps any whitespace between the expression and index. "" when there is none.
	/// </summary>
	public static string _g1725(string text, int index, _g1663 mode)
	{
		index = System.Math.Min(index, text.Length);
		bool[] inLiteral = _g1497.LiteralMask(text);
		int position = index - 1;
		while (position >= 0 && char.IsWhiteSpace(text[position]))
		{
			position--;
		}

		int start = position + 1;
		bool found = false;
		while (position >= 0)
		{
			char character = text[position];
			int unitStart;
			if (inLiteral[position])
			{
				unitStart = position;
				while (unitStart > 0 && inLiteral[unitStart - 1])
				{
					unitStart--;
				}
			}
			else if (character == ')' || character == ']' || character == '>')
			{
				unitStart = Copyright_LorriVik_g261._g274(text, position);
				if (unitStart == -1)
				{
					break;
				}
			}
			else if (_g933.Copyright_LorriVik_g936(character))
			{
				unitStart = position;
				while (unitStart > 0 && _g933.Copyright_LorriVik_g936(text[unitStart - 1]))
				{
					unitStart--;
				}
			}
			else
			{
				break;
			}

			found = true;
			start = unitStart;
			position = unitStart - 1;
			if (position >= 0 && text[position] == '.')
			{
				position--;
			}
			else if (position >= 1 && text[position] == ':' && text[position - 1] == ':')
			{
				position -= 2;
			}
			else if (position < 0 || !IsBracketUnit(character) || !(_g933.Copyright_LorriVik_g936(text[position]) || IsBracketUnit(text[position])))
			{
				break;
			}
		}

		if (!found)
		{
			return "";
		}

		// A creation expression takes in its "new" keyword.
		if (_g1497.Copyright_LorriVik_g1526(text, start - 1, _g1130.Copyright_LorriVik_g1166, true, true))
		{
			start = text.LastIndexOf(_g1130.Copyright_LorriVik_g1166, start - 1, System.StringComparison.Ordinal);
		}

		return text.Substring(start, index - start);
	}

	/// <summary>
	/// Returns the expression that starts after index (-1 means from the start of the text): a
	/// name, literal, "new" creation or parenthesised expression with its member accesses, calls,
	/// indexes and type arguments. The result keeps the whitespace between index and the
	/// expression; "" when there is none.
	/// </summary>
	public static string Copyright_LorriVik_g1726(string text, int index, _g1663 mode)
	{
		int start = System.Math.Max(index + 1, 0);
		int position = start;
		while (position < text.Length && char.IsWhiteSpace(text[position]))
		{
			position++;
		}

		if (mode == _g1663.UnaryOps)
		{
			while (position < text.Length && ("-+!~".IndexOf(text[position]) > -1 || char.IsWhiteSpace(text[position])))
			{
				position++;
			}
		}

		// After "new" the expression is the creation alone: its chained members are not taken in.
		bool isCreation = _g1497.Copyright_LorriVik_g1526(text, start - 1, _g1130.Copyright_LorriVik_g1166, true, true);
		int end = ReadOperand(text, position, isCreation);
		return end <= position ? "" : text.Substring(start, end - start);
	}

	/// <summary>
	/// Returns true when the statement is a local variable declaration: "T x;", "T x = v;",
	/// "final var x = v;", "List&lt;T&gt;[] x, y;" (also a bare "T x", as a case pattern is tested).
	/// </summary>
	public static bool _g1732(string statement)
	{
		string text = statement.Trim();
		while (true)
		{
			if (_g1473._g1478(text, "@@"))
			{
				int nameEnd = 2 + _g933._g943(text, 2).Length;
				if (nameEnd < text.Length && text[nameEnd] == '(')
				{
					nameEnd = Copyright_LorriVik_g261._g269(text, nameEnd) + 1;
					if (nameEnd == 0)
					{
						return false;
					}
				}

				text = text.Substring(nameEnd).TrimStart();
			}
			else if (_g1497._g1525(text, 0, _g662._g680 + " ", false, true))
			{
				text = text.Substring(_g662._g680.Length).TrimStart();
			}
			else
			{
				break;
			}
		}

		string typeName = _g933._g943(text, 0);
		if (typeName.Length == 0 || NonDeclarationWords.Contains(typeName))
		{
			return false;
		}

		int position = typeName.Length;
		if (position < text.Length && text[position] == '<')
		{
			position = Copyright_LorriVik_g261.Copyright_LorriVik_g291(text, position) + 1;
			if (position == 0)
			{
				return false;
			}
		}

		position = SkipEmptyBrackets(text, position);
		if (position >= text.Length || !char.IsWhiteSpace(text[position]))
		{
			return false;
		}

		string name = _g933._g942(text, position);
		if (name.Length == 0 || NonDeclarationWords.Contains(name))
		{
			return false;
		}

		position = SkipEmptyBrackets(text, _g1473._g1483(text, name, position) + name.Length);
		char next = _g1497._g1562(text, position);
		return next == '\0' || next == ';' || next == ',' || (next == '=' && _g1497._g1562(text, text.IndexOf('=', position) + 1) != '=');
	}

	/// <summary>
	/// Classifies the line (plain statement, if, elif, while header) for inserting statements
	/// before it.
	/// </summary>
	public static _g1664 _g1744(string line)
	{
		if (_g1497._g1525(line, 0, "if", true, true))
		{
			return _g1664.IfBlock;
		}

		if (_g1497._g1525(line, 0, "elif", true, true))
		{
			return _g1664.ElseIfBlock;
		}

		if (_g1497._g1525(line, 0, _g662._g719, true, true))
		{
			return _g1664.WhileBlock;
		}

		return _g1664.None;
	}

	/// <summary>
	/// Emits the converted statement before the current line at its indentation. Before an "elif"
	/// header, which cannot be preceded by a statement, the header is first restructured into
	/// "else:" with a nested "if" one level deeper (the else block closes after the rest of the
	/// chain); inserted then reports that the line is now an if header.
	/// </summary>
	public static void _g1745(ref string line, _g1664 insertionBlock, StringBuilder output, string statement, List<string> lines, int lineIndex, out bool inserted, _g2244 converter, string extraTextBefore, string extraTextAfter)
	{
		inserted = false;
		string indent = _g1497._g1518(line);
		if (insertionBlock == _g1664.ElseIfBlock && converter.Copyright_LorriVik_g2256.Count > 0 && converter.Copyright_LorriVik_g2256.Peek().BlockType == _g2167.ElseIfBlock)
		{
			BlockInfo elseBlock = converter.Copyright_LorriVik_g2256.Peek();
			elseBlock.ConvertElseIfToElse();
			elseBlock.WaitForClosingBrace();
			converter.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.IfBlock));
			lines.Insert(EndOfIfChain(lines, lineIndex) + 1, _g1497._g1518(lines[lineIndex]) + "}");

			output.Append("\r\n" + indent + _g662._g674 + ":");
			indent += _g2083._g2094;
			line = indent + "if" + line.TrimStart().Substring("elif".Length);
			inserted = true;
		}

		foreach (string statementLine in _g1497._g1522(extraTextBefore + statement.Trim() + extraTextAfter))
		{
			if (statementLine.Trim().Length > 0)
			{
				output.Append("\r\n" + indent + statementLine.Trim());
			}
		}
	}

	/// <summary>
	/// Returns true when the expression must be wrapped in parentheses before it is combined with
	/// "or" or "|": it holds a conditional expression, a lambda or an assignment at its top level.
	/// </summary>
	public static bool RequiresParentheses(string expression)
	{
		bool[] inLiteral = _g1497.LiteralMask(expression);
		int depth = 0;
		for (int index = 0; index < expression.Length; index++)
		{
			char character = expression[index];
			if (inLiteral[index])
			{
				continue;
			}

			if (character == '(' || character == '[' || character == '{')
			{
				depth++;
			}
			else if (character == ')' || character == ']' || character == '}')
			{
				depth--;
			}
			else if (depth == 0 && (character == '?' || character == '|' || (character == '=' && IsAssignmentAt(expression, index))
				|| _g1497._g1525(expression, index, "lambda", false, true) || _g1497._g1525(expression, index, " if ", false, true) || _g1497._g1525(expression, index, "->", false, true)))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// True when the line holds code: not blank, not a whole-line comment and not "ignore".
	/// </summary>
	private static bool IsSignificant(string line)
	{
		string text = line.Trim();
		return text.Length > 0 && text != "ignore" && !_g1473._g1478(text, _g322._g324);
	}

	/// <summary>
	/// True for the closing character of a bracket unit: ')', ']' or a generic '&gt;'.
	/// </summary>
	private static bool IsBracketUnit(char character)
	{
		return character == ')' || character == ']' || character == '>';
	}

	/// <summary>
	/// True when the '=' at index is an assignment, not part of "==", "!=", "&lt;=" or "&gt;=".
	/// </summary>
	internal static bool IsAssignmentAt(string text, int index)
	{
		return (index + 1 >= text.Length || text[index + 1] != '=') && (index == 0 || "=!<>".IndexOf(text[index - 1]) == -1);
	}

	/// <summary>
	/// Returns the index after the run of empty array brackets ("[]", "[][]") at position.
	/// </summary>
	private static int SkipEmptyBrackets(string text, int position)
	{
		while (position < text.Length && text[position] == '[' && _g1497._g1562(text, position + 1) == ']')
		{
			position = text.IndexOf(']', position) + 1;
		}

		return position;
	}

	/// <summary>
	/// Returns the index after the operand that starts at position (position itself when there is
	/// none): a literal, a name, a number, a "new" creation or a parenthesised expression, followed
	/// by member accesses, calls, indexes, type arguments and method references (for the type of a
	/// creation, creationOnly, only by its arguments or dimensions and initialiser).
	/// </summary>
	private static int ReadOperand(string text, int position, bool creationOnly)
	{
		bool isCreation = creationOnly;
		if (position >= text.Length)
		{
			return position;
		}

		bool[] inLiteral = _g1497.LiteralMask(text);
		char first = text[position];
		int end;
		if (inLiteral[position])
		{
			end = position;
			while (end < text.Length && inLiteral[end])
			{
				end++;
			}
		}
		else if (first == '(')
		{
			end = Copyright_LorriVik_g261._g269(text, position) + 1;
			if (end == 0)
			{
				return position;
			}
		}
		else if (char.IsDigit(first))
		{
			end = position;
			while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_' || (text[end] == '.' && end + 1 < text.Length && char.IsDigit(text[end + 1]))))
			{
				end++;
			}
		}
		else if (_g933._g934(first))
		{
			end = position + _g933._g942(text, position).Length;
			if (text.Substring(position, end - position) == _g1130.Copyright_LorriVik_g1166 && end < text.Length && char.IsWhiteSpace(text[end]))
			{
				string typeName = _g933._g943(text, end);
				if (typeName.Length == 0)
				{
					return end;
				}

				end = _g1473._g1483(text, typeName, end) + typeName.Length;
				isCreation = true;
			}
		}
		else
		{
			return position;
		}

		while (end < text.Length)
		{
			char character = text[end];
			if (creationOnly && end > position && (text[end - 1] == ')' || text[end - 1] == '}' || text[end - 1] == ']' && character != '[' && character != '{'))
			{
				break;
			}

			if (character == '.' && end + 1 < text.Length && _g933._g934(text[end + 1]))
			{
				end += 1 + _g933._g942(text, end + 1).Length;
			}
			else if (character == ':' && end + 2 < text.Length && text[end + 1] == ':' && _g933._g934(text[end + 2]))
			{
				end += 2 + _g933._g942(text, end + 2).Length;
			}
			else if (character == '(' || character == '[' || (character == '{' && isCreation && text[end - 1] == ']'))
			{
				int closeIndex = Copyright_LorriVik_g261._g269(text, end);
				if (closeIndex == -1)
				{
					break;
				}

				end = closeIndex + 1;
			}
			else if (character == '<' && Copyright_LorriVik_g261.Copyright_LorriVik_g291(text, end) > -1)
			{
				end = Copyright_LorriVik_g261.Copyright_LorriVik_g291(text, end) + 1;
			}
			else
			{
				break;
			}
		}

		return end;
	}

	/// <summary>
	/// Returns the index of the line that closes the if/else chain whose header (an else-if) is at
	/// lineIndex: the closing brace of its last block.
	/// </summary>
	private static int EndOfIfChain(List<string> lines, int lineIndex)
	{
		int end = lineIndex;
		int header = lineIndex;
		while (true)
		{
			int braceIndex = _g1715(lines, header + 1);
			if (braceIndex == -1 || lines[braceIndex].Trim() != "{")
			{
				return end;
			}

			int depth = 0;
			for (end = braceIndex; end < lines.Count; end++)
			{
				string text = lines[end].Trim();
				if (text == "{")
				{
					depth++;
				}
				else if (_g1473._g1477(text, '}') && --depth == 0)
				{
					break;
				}
			}

			header = _g1715(lines, end + 1);
			if (header == -1 || !_g1497._g1525(lines[header], 0, _g662._g674, true, true))
			{
				return end;
			}
		}
	}
}
