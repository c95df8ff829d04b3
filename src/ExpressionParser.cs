using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class ExpressionParser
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
	public static void ConvertMethodReferences(ref string line)
	{
		int index = -1;
		while ((index = CodeText.IndexOfOutsideLiterals(line, "::", index + 1, true)) > 0)
		{
			string receiver = Identifiers.QualifiedNameEndingAt(line, index - 1);
			string member = Identifiers.IdentifierStartingAt(line, index + 2);
			if (receiver.Length == 0 || member.Length == 0)
			{
				continue;
			}

			int receiverStart = StringHelper.LastIndexOfOrdinal(line, receiver, index - 1);
			int memberEnd = StringHelper.IndexOfOrdinal(line, member, index) + member.Length;
			string reference = receiver + "::" + member;
			string callable;
			if (!MethodReferences.TryGetValue(reference, out callable))
			{
				callable = member == "new" ? receiver : receiver + "." + member;
			}

			line = StringHelper.ReplaceAt(line, receiverStart, memberEnd - receiverStart, callable);
			index = receiverStart;
		}
	}

	/// <summary>
	/// Splits a (generic) type or hint name into its base name and its generic part: "Base&lt;T&gt;"
	/// gives "Base" and "&lt;T&gt;".
	/// </summary>
	public static void SplitGenericType(string typeText, out string baseName, out string genericPart)
	{
		SplitType(typeText, out baseName, out genericPart, out string _);
	}

	/// <summary>
	/// Splits a type such as "Map&lt;K,V&gt;[]" into its name, "&lt;...&gt;" type arguments and "[]" array suffix.
	/// </summary>
	public static void SplitType(string typeText, out string typeName, out string typeArguments, out string arraySuffix)
	{
		string text = typeText.Trim();
		typeArguments = "";
		arraySuffix = "";
		int lessThanIndex = text.IndexOf('<');
		int bracketIndex = text.IndexOf('[');
		if (lessThanIndex > -1 && (bracketIndex == -1 || lessThanIndex < bracketIndex))
		{
			int greaterThanIndex = Brackets.IndexOfClosingAngleBracket(text, lessThanIndex);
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
		arraySuffix = StringHelper.RemoveWhiteSpace(arraySuffix);
	}

	/// <summary>
	/// FinalPass: returns true when the line has been handled elsewhere and must not be emitted: a
	/// line ending in a lambda arrow is joined to the front of the next line, which holds its body.
	/// </summary>
	public static bool JoinArrowLineToNext(string line, List<string> lines, ref int lineIndex, string trailingComment)
	{
		int nextIndex = GetNextLineIndex(lines, lineIndex + 1);
		if (!StringHelper.EndsWith(line.TrimEnd(), "->") || nextIndex == -1)
		{
			return false;
		}

		// The line is taken unconverted, as the joined line goes through every step again.
		string original = lines[lineIndex].TrimEnd('\r');
		string next = lines[nextIndex].TrimEnd('\r');
		Comments.SplitOffTrailingComment(ref original, out string _);
		Comments.SplitOffTrailingComment(ref next, out string nextComment);
		string comment = trailingComment.Length > 0 ? trailingComment : nextComment;
		lines[nextIndex] = original.TrimEnd() + " " + next.Trim() + (comment.Length > 0 ? " " + Comments.SingleLineCommentStart + comment : "");
		return true;
	}

	/// <summary>
	/// Returns the name of a base type as its simple name: "Outer.Inner" gives "Inner".
	/// </summary>
	public static string SimpleTypeName(string typeName)
	{
		return Identifiers.IdentifierEndingAt(typeName, -1);
	}

	/// <summary>
	/// Returns the index of the next significant line (not blank, not a whole-line comment, not
	/// "ignore") at or after start, or -1.
	/// </summary>
	public static int GetNextLineIndex(IReadOnlyList<string> lines, int start)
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
	public static int GetPreviousLineIndex(IReadOnlyList<string> lines, int start)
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
	public static bool FindCreationReceiver(ref string line, ref int newIndex, ref int argumentsOpenParenIndex, out int valueStartIndex, out int valueEndIndex)
	{
		valueStartIndex = newIndex;
		valueEndIndex = Brackets.IndexOfClosingBracket(line, argumentsOpenParenIndex);
		return valueEndIndex > -1 && CodeText.NextNonWhiteSpaceChar(line, valueEndIndex + 1) == '.';
	}

	/// <summary>
	/// Returns the expression that ends just before index, scanning backwards over names, calls,
	/// indexes, type arguments, literals and a leading "new" (the mode makes no difference here);
	/// the result keeps any whitespace between the expression and index. "" when there is none.
	/// </summary>
	public static string ExpressionBefore(string text, int index, ExpressionScanMode mode)
	{
		index = System.Math.Min(index, text.Length);
		bool[] inLiteral = CodeText.LiteralMask(text);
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
				unitStart = Brackets.IndexOfOpeningBracket(text, position);
				if (unitStart == -1)
				{
					break;
				}
			}
			else if (Identifiers.IsIdentifierCharacter(character))
			{
				unitStart = position;
				while (unitStart > 0 && Identifiers.IsIdentifierCharacter(text[unitStart - 1]))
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
			else if (position < 0 || !IsBracketUnit(character) || !(Identifiers.IsIdentifierCharacter(text[position]) || IsBracketUnit(text[position])))
			{
				break;
			}
		}

		if (!found)
		{
			return "";
		}

		// A creation expression takes in its "new" keyword.
		if (CodeText.MatchesEndingAt(text, start - 1, LanguageKeywords.NewKeyword, true, true))
		{
			start = text.LastIndexOf(LanguageKeywords.NewKeyword, start - 1, System.StringComparison.Ordinal);
		}

		return text.Substring(start, index - start);
	}

	/// <summary>
	/// Returns the expression that starts after index (-1 means from the start of the text): a
	/// name, literal, "new" creation or parenthesised expression with its member accesses, calls,
	/// indexes and type arguments. The result keeps the whitespace between index and the
	/// expression; "" when there is none.
	/// </summary>
	public static string ExpressionAfter(string text, int index, ExpressionScanMode mode)
	{
		int start = System.Math.Max(index + 1, 0);
		int position = start;
		while (position < text.Length && char.IsWhiteSpace(text[position]))
		{
			position++;
		}

		if (mode == ExpressionScanMode.UnaryOps)
		{
			while (position < text.Length && ("-+!~".IndexOf(text[position]) > -1 || char.IsWhiteSpace(text[position])))
			{
				position++;
			}
		}

		// After "new" the expression is the creation alone: its chained members are not taken in.
		bool isCreation = CodeText.MatchesEndingAt(text, start - 1, LanguageKeywords.NewKeyword, true, true);
		int end = ReadOperand(text, position, isCreation);
		return end <= position ? "" : text.Substring(start, end - start);
	}

	/// <summary>
	/// Returns true when the statement is a local variable declaration: "T x;", "T x = v;",
	/// "final var x = v;", "List&lt;T&gt;[] x, y;" (also a bare "T x", as a case pattern is tested).
	/// </summary>
	public static bool IsLocalDeclaration(string statement)
	{
		string text = statement.Trim();
		while (true)
		{
			if (StringHelper.StartsWith(text, "@@"))
			{
				int nameEnd = 2 + Identifiers.QualifiedNameStartingAt(text, 2).Length;
				if (nameEnd < text.Length && text[nameEnd] == '(')
				{
					nameEnd = Brackets.IndexOfClosingBracket(text, nameEnd) + 1;
					if (nameEnd == 0)
					{
						return false;
					}
				}

				text = text.Substring(nameEnd).TrimStart();
			}
			else if (CodeText.MatchesAt(text, 0, Keyword.Final + " ", false, true))
			{
				text = text.Substring(Keyword.Final.Length).TrimStart();
			}
			else
			{
				break;
			}
		}

		string typeName = Identifiers.QualifiedNameStartingAt(text, 0);
		if (typeName.Length == 0 || NonDeclarationWords.Contains(typeName))
		{
			return false;
		}

		int position = typeName.Length;
		if (position < text.Length && text[position] == '<')
		{
			position = Brackets.IndexOfClosingAngleBracket(text, position) + 1;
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

		string name = Identifiers.IdentifierStartingAt(text, position);
		if (name.Length == 0 || NonDeclarationWords.Contains(name))
		{
			return false;
		}

		position = SkipEmptyBrackets(text, StringHelper.IndexOfOrdinal(text, name, position) + name.Length);
		char next = CodeText.NextNonWhiteSpaceChar(text, position);
		return next == '\0' || next == ';' || next == ',' || (next == '=' && CodeText.NextNonWhiteSpaceChar(text, text.IndexOf('=', position) + 1) != '=');
	}

	/// <summary>
	/// Classifies the line (plain statement, if, elif, while header) for inserting statements
	/// before it.
	/// </summary>
	public static InsertionLineKind GetInsertionBlock(string line)
	{
		if (CodeText.MatchesAt(line, 0, "if", true, true))
		{
			return InsertionLineKind.IfBlock;
		}

		if (CodeText.MatchesAt(line, 0, "elif", true, true))
		{
			return InsertionLineKind.ElseIfBlock;
		}

		if (CodeText.MatchesAt(line, 0, Keyword.While, true, true))
		{
			return InsertionLineKind.WhileBlock;
		}

		return InsertionLineKind.None;
	}

	/// <summary>
	/// Emits the converted statement before the current line at its indentation. Before an "elif"
	/// header, which cannot be preceded by a statement, the header is first restructured into
	/// "else:" with a nested "if" one level deeper (the else block closes after the rest of the
	/// chain); inserted then reports that the line is now an if header.
	/// </summary>
	public static void InsertStatementBefore(ref string line, InsertionLineKind insertionBlock, StringBuilder output, string statement, List<string> lines, int lineIndex, out bool inserted, MainPass converter, string extraTextBefore, string extraTextAfter)
	{
		inserted = false;
		string indent = CodeText.LeadingWhiteSpace(line);
		if (insertionBlock == InsertionLineKind.ElseIfBlock && converter.BlockStack.Count > 0 && converter.BlockStack.Peek().BlockType == BlockKind.ElseIfBlock)
		{
			BlockInfo elseBlock = converter.BlockStack.Peek();
			elseBlock.ConvertElseIfToElse();
			elseBlock.WaitForClosingBrace();
			converter.BlockStack.Push(new BlockInfo(BlockKind.IfBlock));
			lines.Insert(EndOfIfChain(lines, lineIndex) + 1, CodeText.LeadingWhiteSpace(lines[lineIndex]) + "}");

			output.Append("\r\n" + indent + Keyword.Else + ":");
			indent += OutputText.IndentUnit;
			line = indent + "if" + line.TrimStart().Substring("elif".Length);
			inserted = true;
		}

		foreach (string statementLine in CodeText.SplitLines(extraTextBefore + statement.Trim() + extraTextAfter))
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
		bool[] inLiteral = CodeText.LiteralMask(expression);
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
				|| CodeText.MatchesAt(expression, index, "lambda", false, true) || CodeText.MatchesAt(expression, index, " if ", false, true) || CodeText.MatchesAt(expression, index, "->", false, true)))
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
		return text.Length > 0 && text != "ignore" && !StringHelper.StartsWith(text, Comments.SingleLineCommentStart);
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
		while (position < text.Length && text[position] == '[' && CodeText.NextNonWhiteSpaceChar(text, position + 1) == ']')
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

		bool[] inLiteral = CodeText.LiteralMask(text);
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
			end = Brackets.IndexOfClosingBracket(text, position) + 1;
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
		else if (Identifiers.IsIdentifierStart(first))
		{
			end = position + Identifiers.IdentifierStartingAt(text, position).Length;
			if (text.Substring(position, end - position) == LanguageKeywords.NewKeyword && end < text.Length && char.IsWhiteSpace(text[end]))
			{
				string typeName = Identifiers.QualifiedNameStartingAt(text, end);
				if (typeName.Length == 0)
				{
					return end;
				}

				end = StringHelper.IndexOfOrdinal(text, typeName, end) + typeName.Length;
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

			if (character == '.' && end + 1 < text.Length && Identifiers.IsIdentifierStart(text[end + 1]))
			{
				end += 1 + Identifiers.IdentifierStartingAt(text, end + 1).Length;
			}
			else if (character == ':' && end + 2 < text.Length && text[end + 1] == ':' && Identifiers.IsIdentifierStart(text[end + 2]))
			{
				end += 2 + Identifiers.IdentifierStartingAt(text, end + 2).Length;
			}
			else if (character == '(' || character == '[' || (character == '{' && isCreation && text[end - 1] == ']'))
			{
				int closeIndex = Brackets.IndexOfClosingBracket(text, end);
				if (closeIndex == -1)
				{
					break;
				}

				end = closeIndex + 1;
			}
			else if (character == '<' && Brackets.IndexOfClosingAngleBracket(text, end) > -1)
			{
				end = Brackets.IndexOfClosingAngleBracket(text, end) + 1;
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
			int braceIndex = GetNextLineIndex(lines, header + 1);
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
				else if (StringHelper.StartsWithChar(text, '}') && --depth == 0)
				{
					break;
				}
			}

			header = GetNextLineIndex(lines, end + 1);
			if (header == -1 || !CodeText.MatchesAt(lines[header], 0, Keyword.Else, true, true))
			{
				return end;
			}
		}
	}
}
