internal static class TypeConversion
{
	/// <summary>
	/// Returns true when the expression is a literal or constant expression: literals (numbers,
	/// strings, chars, true, false, null) joined by operators and parentheses.
	/// </summary>
	public static bool IsConstantExpression(string expression)
	{
		string text = expression.Trim();
		bool[] inLiteral = CodeText.LiteralMask(text);
		int index = 0;
		while (index < text.Length)
		{
			if (inLiteral[index] || char.IsWhiteSpace(text[index]) || "+-*/%()!~&|^<>=?:".IndexOf(text[index]) > -1)
			{
				index++;
				continue;
			}

			string word = Identifiers.IdentifierStartingAt(text, index);
			if (word.Length == 0 && char.IsDigit(text[index]))
			{
				while (index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '.' || text[index] == '_'))
				{
					index++;
				}

				continue;
			}

			if (word != "true" && word != "false" && word != "null")
			{
				return false;
			}

			index += word.Length;
		}

		return text.Length > 0;
	}

	/// <summary>
	/// Returns true when the expression is a char value: a char literal, a "charAt" call or a name
	/// declared as char.
	/// </summary>
	public static bool IsCharValue(string expression)
	{
		string text = expression.Trim();
		if (text.Length > 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
		{
			return true;
		}

		if (StringHelper.EndsWithChar(text, ')'))
		{
			int openIndex = Brackets.IndexOfOpeningBracket(text, text.Length - 1);
			return openIndex > -1 && StringHelper.EndsWith(text.Substring(0, openIndex).TrimEnd(), ".charAt");
		}

		return HasType(text, out string typeName) && (typeName == "char" || typeName == "Character");
	}

	/// <summary>
	/// Returns true when the expression has an integral value: an integer literal, a name of an
	/// integral type, a converted int(), len(), ord() or math.trunc() call, or such operands joined
	/// by + - * / % (outside parentheses).
	/// </summary>
	public static bool IsIntegralValue(string expression)
	{
		string text = expression.Trim();
		if (text.Length == 0)
		{
			return false;
		}

		string[] operands = SplitArithmetic(text);
		if (operands.Length > 1)
		{
			foreach (string operand in operands)
			{
				if (!IsIntegralValue(operand))
				{
					return false;
				}
			}

			return true;
		}

		if (text[0] == '-' || text[0] == '+')
		{
			return IsIntegralValue(text.Substring(1));
		}

		if (StringHelper.StartsWithChar(text, '(') && Brackets.IndexOfClosingBracket(text, 0) == text.Length - 1)
		{
			return IsIntegralValue(text.Substring(1, text.Length - 2));
		}

		// The integral results of converted calls: int(...), len(...), ord(...), math.trunc(...).
		foreach (string call in new[] { "int(", "len(", "ord(", "math.trunc(" })
		{
			if (StringHelper.StartsWith(text, call) && Brackets.IndexOfClosingBracket(text, call.Length - 1) == text.Length - 1)
			{
				return true;
			}
		}

		if (char.IsDigit(text[0]))
		{
			return text.IndexOfAny(".eEfFdD".ToCharArray()) == -1 || StringHelper.StartsWith(text, "0x") || StringHelper.StartsWith(text, "0X");
		}

		return HasType(text, out string typeName) && ExpressionTypes.IsIntegralType(typeName);
	}

	/// <summary>
	/// Returns true when the type of the name or member chain is known, and gives its name.
	/// </summary>
	private static bool HasType(string expression, out string typeName)
	{
		typeName = "";
		if (expression.Length == 0 || !Identifiers.IsIdentifierStart(expression[0]))
		{
			return false;
		}

		return ExpressionTypes.TryGetExpressionType(expression, out typeName, out string _, out string arraySuffix, false, false) && arraySuffix.Length == 0;
	}

	/// <summary>
	/// Splits the text at its top-level binary + - * / % operators (a sign after another operator
	/// stays with its operand).
	/// </summary>
	private static string[] SplitArithmetic(string text)
	{
		bool[] inLiteral = CodeText.LiteralMask(text);
		var operands = new System.Collections.Generic.List<string>();
		int depth = 0;
		int start = 0;
		for (int index = 0; index < text.Length; index++)
		{
			char character = text[index];
			if (inLiteral[index])
			{
				continue;
			}

			if (character == '(' || character == '[')
			{
				depth++;
			}
			else if (character == ')' || character == ']')
			{
				depth--;
			}
			else if (depth == 0 && "+-*/%".IndexOf(character) > -1 && text.Substring(start, index - start).Trim().Length > 0 && "+-*/%=".IndexOf(CodeText.PreviousNonWhiteSpaceChar(text, index - 1)) == -1)
			{
				operands.Add(text.Substring(start, index - start));
				start = index + 1;
			}
		}

		operands.Add(text.Substring(start));
		return operands.ToArray();
	}
}
