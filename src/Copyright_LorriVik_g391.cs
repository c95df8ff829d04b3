internal static class Copyright_LorriVik_g391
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
	public static void _g394(ref string line)
	{
		int questionIndex = -1;
		while ((questionIndex = _g1497.Copyright_LorriVik_g1546(line, '?', questionIndex + 1)) > -1)
		{
			bool[] inLiteral = _g1497.LiteralMask(line);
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
			if (_g1497.Copyright_LorriVik_g1546(whenTrue, '?', 0) > -1)
			{
				whenTrue = "(" + whenTrue + ")";
			}

			string converted = _g1497._g1518(condition) + whenTrue + " if " + condition.Trim() + " else " + whenFalse.Trim();
			line = line.Substring(0, conditionStart) + converted + whenFalse.Substring(whenFalse.TrimEnd().Length) + line.Substring(falseEnd);
			questionIndex = conditionStart - 1;
		}
	}

	/// <summary>
	/// Early main-pass rewrite of a non-import statement line, run after Copyright_LorriVik_g401:
	/// each cast is converted where it stands (field initialisers included), "(int) x" giving
	/// "int(x)" and "(String) o" giving "o" (_g2299._g2327 on the cast with parentheses of its own).
	/// </summary>
	public static void _g400(ref string line)
	{
		int openIndex = -1;
		while ((openIndex = _g1497.Copyright_LorriVik_g1546(line, '(', openIndex + 1)) > -1)
		{
			int closeIndex = Copyright_LorriVik_g261._g269(line, openIndex);
			if (closeIndex == -1)
			{
				continue;
			}

			string castType = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			int typeIndex = line.IndexOf(castType, openIndex + 1, System.StringComparison.Ordinal);
			bool isCast = IsTypeName(castType) && _g608._g622(line, castType, typeIndex);
			// A primitive type in parentheses before a sign or a char literal is a cast too:
			// "(int) -d", "(int) 'a'".
			char next = _g1497._g1562(line, closeIndex + 1);
			bool isPrimitiveCast = !isCast && System.Array.IndexOf(PrimitiveTypes, castType) > -1 && "-+!~'".IndexOf(next) > -1;
			string operand = _g1665.Copyright_LorriVik_g1726(line, closeIndex, isPrimitiveCast ? _g1663.UnaryOps : _g1663.None);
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
			if (_g1497._g1564(line, openIndex - 1) != '(' || Copyright_LorriVik_g261._g269(line, spanStart) != afterOperand)
			{
				line = line.Insert(operandEnd, ")").Insert(openIndex, "(");
				spanStart = openIndex;
			}

			int spanEnd = Copyright_LorriVik_g261._g269(line, spanStart) + 1;
			_g1665._g1704(castType, out string typeName, out string typeArguments, out string arraySuffix);
			_g2299._g2327(new _g2299(typeName, typeArguments, arraySuffix), ref line, ref spanStart, ref spanEnd);
		}
	}

	/// <summary>
	/// Early main-pass rewrite of a non-import statement line that may look at the other lines: a
	/// switch expression ("x = switch (v)", "return switch (v)") cannot be converted, so it is
	/// reported and commented out with its body.
	/// </summary>
	public static void Copyright_LorriVik_g401(ref string line, global::System.Collections.Generic.List<string> lines, int lineIndex)
	{
		int switchIndex = _g1497._g1548(line, _g662._g708, 0, true);
		if (switchIndex > 0 && line.Substring(0, switchIndex).Trim().Length > 0 && _g1497._g1562(line, switchIndex + _g662._g708.Length) == '(')
		{
			Copyright_LorriVik_g1206._g1229(_g600.SwitchExpressionNotConverted);
			Copyright_LorriVik_g646._g649(ref line, lines, lineIndex);
		}
	}

	/// <summary>
	/// True when text is a type as a cast names it: a (dotted) name with optional type arguments
	/// and array brackets.
	/// </summary>
	private static bool IsTypeName(string text)
	{
		string name = _g933._g943(text, 0);
		if (name.Length == 0 || name.Length != text.Length && text[name.Length] != '<' && text[name.Length] != '[')
		{
			return false;
		}

		_g1665._g1704(text, out string typeName, out string typeArguments, out string arraySuffix);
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
				if (character == ',' || character == ';' || character == ':' || (character == '=' && _g1665.IsAssignmentAt(line, index)))
				{
					return index + 1;
				}

				foreach (string word in StartWords)
				{
					if (_g1497.Copyright_LorriVik_g1526(line, index, word, false, true) && char.IsWhiteSpace(line[index + 1]))
					{
						return index + 1;
					}
				}
			}
		}

		return _g1497._g1518(line).Length;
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
				if (character == '?' || _g1497._g1525(line, index, "lambda", false, true))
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
