internal static class ExpressionRewriter
{
	/// <summary>
	/// The words after which a conditional expression starts ("return c ? a : b").
	/// </summary>
	private static readonly string[] StartWords = { "return", "yield", "if", "elif", "while", "else", "assert", "raise" };

	/// <summary>
	/// The primitive types a cast can name.
	/// </summary>
	private static readonly string[] PrimitiveTypes = { "int", "long", "short", "byte", "char", "float", "double", "boolean" };

	/// <summary>
	/// Late FinalPass rewrite of a converted line: the conditional operator "c ? a : b" becomes
	/// "a if c else b" (a true branch that holds another one is parenthesised first).
	/// </summary>
	public static void ConvertConditionalOperator(ref string line)
	{
		int questionIndex = -1;
		while ((questionIndex = CodeText.IndexOfOutsideLiterals(line, '?', questionIndex + 1)) > -1)
		{
			bool[] inLiteral = CodeText.LiteralMask(line);
			int colonIndex = FindTernaryColon(line, questionIndex, inLiteral);
			if (colonIndex == -1)
			{
				continue;
			}

			int conditionStart = FindConditionStart(line, questionIndex, inLiteral);
			int falseEnd = FindFalseBranchEnd(line, colonIndex, inLiteral);
			string condition = line.Substring(conditionStart, questionIndex - conditionStart);
			string whenTrue = line.Substring(questionIndex + 1, colonIndex - questionIndex - 1).Trim();
			string whenFalse = line.Substring(colonIndex + 1, falseEnd - colonIndex - 1);
			if (CodeText.IndexOfOutsideLiterals(whenTrue, '?', 0) > -1)
			{
				whenTrue = "(" + whenTrue + ")";
			}

			string converted = CodeText.LeadingWhiteSpace(condition) + whenTrue + " if " + condition.Trim() + " else " + whenFalse.Trim();
			line = line.Substring(0, conditionStart) + converted + whenFalse.Substring(whenFalse.TrimEnd().Length) + line.Substring(falseEnd);
			questionIndex = conditionStart - 1;
		}
	}

	/// <summary>
	/// Early main-pass rewrite of a non-import statement line, run after CommentOutSwitchExpression:
	/// each cast is converted where it stands (field initialisers included), "(int) x" giving
	/// "int(x)" and "(String) o" giving "o" (CastConverter.ConvertCastSpan on the cast with parentheses of its own).
	/// </summary>
	public static void ConvertCastsEarly(ref string line)
	{
		int openIndex = -1;
		while ((openIndex = CodeText.IndexOfOutsideLiterals(line, '(', openIndex + 1)) > -1)
		{
			int closeIndex = Brackets.IndexOfClosingBracket(line, openIndex);
			if (closeIndex == -1)
			{
				continue;
			}

			string castType = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			int typeIndex = line.IndexOf(castType, openIndex + 1, System.StringComparison.Ordinal);
			bool isCast = IsTypeName(castType) && StatementHelper.IsCastAt(line, castType, typeIndex);
			// A primitive type in parentheses before a sign or a char literal is a cast too:
			// "(int) -d", "(int) 'a'".
			char next = CodeText.NextNonWhiteSpaceChar(line, closeIndex + 1);
			bool isPrimitiveCast = !isCast && System.Array.IndexOf(PrimitiveTypes, castType) > -1 && "-+!~'".IndexOf(next) > -1;
			string operand = ExpressionParser.ExpressionAfter(line, closeIndex, isPrimitiveCast ? ExpressionScanMode.UnaryOps : ExpressionScanMode.None);
			if (!isCast && !isPrimitiveCast || operand.Length == 0)
			{
				continue;
			}

			int operandEnd = closeIndex + 1 + operand.Length;
			if (isPrimitiveCast && next != '\'')
			{
				line = line.Insert(operandEnd, ")").Insert(closeIndex + 1 + operand.Length - operand.TrimStart().Length, "(");
				operandEnd += 2;
			}

			int afterOperand = operandEnd;
			while (afterOperand < line.Length && char.IsWhiteSpace(line[afterOperand]))
			{
				afterOperand++;
			}

			int spanStart = line.LastIndexOf('(', System.Math.Max(openIndex - 1, 0));
			if (CodeText.PreviousNonWhiteSpaceChar(line, openIndex - 1) != '(' || Brackets.IndexOfClosingBracket(line, spanStart) != afterOperand)
			{
				line = line.Insert(operandEnd, ")").Insert(openIndex, "(");
				spanStart = openIndex;
			}

			int spanEnd = Brackets.IndexOfClosingBracket(line, spanStart) + 1;
			ExpressionParser.SplitType(castType, out string typeName, out string typeArguments, out string arraySuffix);
			CastConverter.ConvertCastSpan(new CastConverter(typeName, typeArguments, arraySuffix), ref line, ref spanStart, ref spanEnd);
		}
	}

	/// <summary>
	/// Early main-pass rewrite of a non-import statement line that may look at the other lines: a
	/// switch expression ("x = switch (v)", "return switch (v)") cannot be converted, so it is
	/// reported and commented out with its body.
	/// </summary>
	public static void CommentOutSwitchExpression(ref string line, global::System.Collections.Generic.List<string> lines, int lineIndex)
	{
		int switchIndex = CodeText.IndexOfWord(line, Keyword.Switch, 0, true);
		if (switchIndex > 0 && line.Substring(0, switchIndex).Trim().Length > 0 && CodeText.NextNonWhiteSpaceChar(line, switchIndex + Keyword.Switch.Length) == '(')
		{
			ConversionNotes.Add(ConversionNote.SwitchExpressionNotConverted);
			BlockHelper.CommentOutStatement(ref line, lines, lineIndex);
		}
	}

	/// <summary>
	/// True when text is a type as a cast names it: a (dotted) name with optional type arguments
	/// and array brackets.
	/// </summary>
	private static bool IsTypeName(string text)
	{
		string name = Identifiers.QualifiedNameStartingAt(text, 0);
		if (name.Length == 0 || name.Length != text.Length && text[name.Length] != '<' && text[name.Length] != '[')
		{
			return false;
		}

		ExpressionParser.SplitType(text, out string typeName, out string typeArguments, out string arraySuffix);
		return typeName == name && text.Length == name.Length + typeArguments.Length + arraySuffix.Length && arraySuffix.Replace("[]", "").Length == 0;
	}

	/// <summary>
	/// Returns the index of the ':' that belongs to the '?' at questionIndex (nested conditionals
	/// taken into account), or -1 when the '?' is not a conditional operator.
	/// </summary>
	private static int FindTernaryColon(string line, int questionIndex, bool[] inLiteral)
	{
		int depth = 0;
		int nested = 0;
		for (int index = questionIndex + 1; index < line.Length; index++)
		{
			char character = line[index];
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
				if (--depth < 0)
				{
					return -1;
				}
			}
			else if (depth == 0 && character == '?')
			{
				nested++;
			}
			else if (depth == 0 && character == ':' && nested-- == 0)
			{
				return index;
			}
		}

		return -1;
	}

	/// <summary>
	/// Returns the index where the condition of the '?' at questionIndex starts: after an open
	/// bracket, a ',', ';', ':', an assignment or a word such as "return" or "else".
	/// </summary>
	private static int FindConditionStart(string line, int questionIndex, bool[] inLiteral)
	{
		int depth = 0;
		for (int index = questionIndex - 1; index >= 0; index--)
		{
			char character = line[index];
			if (inLiteral[index])
			{
				continue;
			}

			if (character == ')' || character == ']' || character == '}')
			{
				depth++;
			}
			else if (character == '(' || character == '[' || character == '{')
			{
				if (depth-- == 0)
				{
					return index + 1;
				}
			}
			else if (depth == 0)
			{
				if (character == ',' || character == ';' || character == ':' || (character == '=' && ExpressionParser.IsAssignmentAt(line, index)))
				{
					return index + 1;
				}

				foreach (string word in StartWords)
				{
					if (CodeText.MatchesEndingAt(line, index, word, false, true) && char.IsWhiteSpace(line[index + 1]))
					{
						return index + 1;
					}
				}
			}
		}

		return CodeText.LeadingWhiteSpace(line).Length;
	}

	/// <summary>
	/// Returns the index just after the false branch that starts after the ':' at colonIndex: a
	/// closing bracket, ',', ';' or ':' ends it, a nested conditional is taken in.
	/// </summary>
	private static int FindFalseBranchEnd(string line, int colonIndex, bool[] inLiteral)
	{
		int depth = 0;
		int nested = 0;
		for (int index = colonIndex + 1; index < line.Length; index++)
		{
			char character = line[index];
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
				if (depth-- == 0)
				{
					return index;
				}
			}
			else if (depth == 0)
			{
				if (character == '?' || CodeText.MatchesAt(line, index, "lambda", false, true))
				{
					nested++;
				}
				else if (character == ':' && nested-- == 0 || character == ',' || character == ';')
				{
					return index;
				}
			}
		}

		return line.Length;
	}
}
