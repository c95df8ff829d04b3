// ReSharper disable once CheckNamespace
internal sealed class _g2299
{
	private readonly string typeName;
	private readonly string typeArguments;
	private readonly string typeModifiers;

	/// <summary>
	/// Holds the known static type (name, type arguments, array suffix or modifiers) of a value span.
	/// </summary>
	public _g2299(string typeName, string typeArguments, string typeModifiers)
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
	public static void _g2327(_g2299 castGap, ref string line, ref int start, ref int end)
	{
		if (_g1497._g1525(line, start, _g1130.Copyright_LorriVik_g1166, false, true))
		{
			line = line.Insert(end, ")").Insert(start, "(");
			end += 2;
			return;
		}

		int castOpenIndex = line.IndexOf('(', start + 1);
		int castCloseIndex = Copyright_LorriVik_g261._g269(line, castOpenIndex);
		string operand = _g1665.Copyright_LorriVik_g1726(line, castCloseIndex, _g1663.None);
		if (castCloseIndex == -1 || operand.Length == 0)
		{
			return;
		}

		int operandEnd = castCloseIndex + 1 + operand.Length;
		string value = castGap.ConvertValue(operand.Trim());
		int afterOperand = operandEnd;
		while (afterOperand < line.Length && char.IsWhiteSpace(line[afterOperand]))
		{
			afterOperand++;
		}

		int replaceStart = castOpenIndex;
		int replaceEnd = operandEnd;
		// Parentheses right after a name (not a keyword such as return), ')' or ']' are a call's.
		char beforeSpan = _g1497._g1564(line, start - 1);
		bool isCall = beforeSpan == ')' || beforeSpan == ']' || _g933.Copyright_LorriVik_g936(beforeSpan) && !_g1130._g1159(_g933._g939(line, start - 1));
		if (afterOperand == end - 1 && line[afterOperand] == ')' && !isCall && !(castGap.typeModifiers.Length > 0 && _g1497._g1562(line, end) == '.'))
		{
			replaceStart = start;
			replaceEnd = end;
		}

		line = _g1473._g1475(line, replaceStart, replaceEnd - replaceStart, value);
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
		if (_g1473._g1477(inner, '(') && Copyright_LorriVik_g261._g269(inner, 0) == inner.Length - 1)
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
		if (!_g1473._g1477(operand, '('))
		{
			return operand;
		}

		var result = new System.Text.StringBuilder();
		int index = 0;
		while (index < operand.Length)
		{
			string part = _g1665.Copyright_LorriVik_g1726(operand, index - 1, _g1663.None);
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
