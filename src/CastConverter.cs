// ReSharper disable once CheckNamespace
internal sealed class CastConverter
{
	private readonly string typeName;
	private readonly string typeArguments;
	private readonly string typeModifiers;

	/// <summary>
	/// Holds the known static type (name, type arguments, array suffix or modifiers) of a value span.
	/// </summary>
	public CastConverter(string typeName, string typeArguments, string typeModifiers)
	{
		this.typeName = typeName;
		this.typeArguments = typeArguments;
		this.typeModifiers = typeModifiers;
	}

	/// <summary>
	/// Converts the typed value span [start, end) of the line and updates both indices. A span
	/// "(... (T) x ...)" holds a cast: a cast to a number type becomes a conversion ("int(x)",
	/// "float(x)", "ord(c)", "chr(n)"), any other cast is dropped; when the parentheses of the span
	/// hold only the cast and are not those of a call, they go too, save before a member of an array
	/// cast ("((int[]) o).length" keeps "(o)", which converts as an array). A "new T(...)" receiver is put
	/// in parentheses, so that the member call on it is converted as on any other value
	/// ("(new ArrayList&lt;&gt;(a)).size()", later "len((list(a)))").
	/// </summary>
	public static void ConvertCastSpan(CastConverter cast, ref string line, ref int start, ref int end)
	{
		if (CodeText.MatchesAt(line, start, LanguageKeywords.NewKeyword, false, true))
		{
			line = line.Insert(end, ")").Insert(start, "(");
			end += 2;
			return;
		}

		int castOpenIndex = line.IndexOf('(', start + 1);
		int castCloseIndex = Brackets.IndexOfClosingBracket(line, castOpenIndex);
		string operand = ExpressionParser.ExpressionAfter(line, castCloseIndex, ExpressionScanMode.None);
		if (castCloseIndex == -1 || operand.Length == 0)
		{
			return;
		}

		int operandEnd = castCloseIndex + 1 + operand.Length;
		string value = cast.ConvertValue(operand.Trim());
		int afterOperand = operandEnd;
		while (afterOperand < line.Length && char.IsWhiteSpace(line[afterOperand]))
		{
			afterOperand++;
		}

		int replaceStart = castOpenIndex;
		int replaceEnd = operandEnd;
		// Parentheses right after a name (not a keyword such as return), ')' or ']' are a call's.
		char beforeSpan = CodeText.PreviousNonWhiteSpaceChar(line, start - 1);
		bool isCall = beforeSpan == ')' || beforeSpan == ']' || Identifiers.IsIdentifierCharacter(beforeSpan) && !LanguageKeywords.IsJavaKeyword(Identifiers.IdentifierEndingAt(line, start - 1));
		if (afterOperand == end - 1 && line[afterOperand] == ')' && !isCall && !(cast.typeModifiers.Length > 0 && CodeText.NextNonWhiteSpaceChar(line, end) == '.'))
		{
			replaceStart = start;
			replaceEnd = end;
		}

		line = StringHelper.ReplaceAt(line, replaceStart, replaceEnd - replaceStart, value);
		end += value.Length - (replaceEnd - replaceStart);
	}

	/// <summary>
	/// Returns the Python value of the operand cast to this type.
	/// </summary>
	private string ConvertValue(string operand)
	{
		if (typeModifiers.Length > 0 || typeArguments.Length > 0)
		{
			return operand;
		}

		// The parentheses of a parenthesised operand are those of the conversion call.
		string inner = CharCodes(operand);
		if (StringHelper.StartsWithChar(inner, '(') && Brackets.IndexOfClosingBracket(inner, 0) == inner.Length - 1)
		{
			inner = inner.Substring(1, inner.Length - 2);
		}

		switch (typeName)
		{
			case "int":
			case "long":
			case "short":
			case "byte":
				return TypeConversion.IsCharValue(operand) ? "ord(" + operand + ")" : "int(" + inner + ")";
			case "double":
			case "float":
				return "float(" + (TypeConversion.IsCharValue(operand) ? "ord(" + operand + ")" : inner) + ")";
			case "char":
				return TypeConversion.IsCharValue(operand) ? operand : "chr(" + inner + ")";
			default:
				return operand;
		}
	}

	/// <summary>
	/// Returns the parenthesised arithmetic operand with each char value in it replaced by its code:
	/// "('a' + i)" gives "(ord('a') + i)".
	/// </summary>
	private static string CharCodes(string operand)
	{
		if (!StringHelper.StartsWithChar(operand, '('))
		{
			return operand;
		}

		var result = new System.Text.StringBuilder();
		int index = 0;
		while (index < operand.Length)
		{
			string part = ExpressionParser.ExpressionAfter(operand, index - 1, ExpressionScanMode.None);
			if (part.Length == 0 || index == 0)
			{
				result.Append(operand[index]);
				index++;
				continue;
			}

			string value = part.TrimStart();
			result.Append(part.Substring(0, part.Length - value.Length) + (TypeConversion.IsCharValue(value) ? "ord(" + value + ")" : CharCodes(value)));
			index += part.Length;
		}

		return result.ToString();
	}
}
