using System.Text;
using System.Text.RegularExpressions;

internal static class NumericLiterals
{
	/// <summary>
	/// A Java numeric literal: decimal, hex, octal or binary, with underscores, a fraction, an
	/// exponent and a type suffix.
	/// </summary>
	private static readonly Regex NumericLiteral = new Regex(@"^(0[xX][0-9a-fA-F_]+[lL]?|0[bB][01_]+[lL]?|(\d[\d_]*\.?[\d_]*|\.\d[\d_]*)([eE][+-]?\d[\d_]*)?[fFdDlL]?)$");

	/// <summary>
	/// True when text is a numeric literal.
	/// </summary>
	public static bool IsNumericLiteral(string text)
	{
		return NumericLiteral.IsMatch(text);
	}

	/// <summary>
	/// Rewrites the Java numeric literals on line (outside string and char literals) into Python
	/// syntax: underscores and the l/L suffix go, f/F/d/D suffixes go and leave a float ("2d"
	/// gives "2.0"), octal "017" becomes "0o17".
	/// </summary>
	public static void ConvertNumericLiterals(ref string line)
	{
		var inLiteral = CodeText.LiteralMask(line);
		var result = new StringBuilder();
		var index = 0;
		while (index < line.Length)
		{
			if (inLiteral[index] || !IsNumberStart(line, index))
			{
				result.Append(line[index]);
				index++;
				continue;
			}
			var end = NumberEnd(line, index);
			result.Append(ToPython(line.Substring(index, end - index)));
			index = end;
		}
		line = result.ToString();
	}

	/// <summary>
	/// Returns the value that follows value for an implicit enum constant, e.g. "5" gives "6"; a
	/// value that is not an integer gives value + " + 1".
	/// </summary>
	public static string NextEnumValue(string value)
	{
		return long.TryParse(value.Trim(), out var number) ? (number + 1).ToString() : value + " + 1";
	}

	/// <summary>
	/// True when a number starts at index: a digit, or a '.' before a digit, not inside a name or
	/// after a '.'.
	/// </summary>
	private static bool IsNumberStart(string line, int index)
	{
		var character = line[index];
		if (!char.IsDigit(character) && !(character == '.' && index + 1 < line.Length && char.IsDigit(line[index + 1])))
		{
			return false;
		}
		return index == 0 || !Identifiers.IsIdentifierCharacter(line[index - 1]) && line[index - 1] != '.';
	}

	/// <summary>
	/// Index just past the number that starts at startIndex, an exponent's sign included.
	/// </summary>
	private static int NumberEnd(string line, int startIndex)
	{
		var isHex = line.Length > startIndex + 1 && line[startIndex] == '0' && (line[startIndex + 1] == 'x' || line[startIndex + 1] == 'X');
		var index = startIndex;
		while (index < line.Length && (Identifiers.IsIdentifierCharacter(line[index]) || line[index] == '.'))
		{
			var character = char.ToLowerInvariant(line[index]);
			index++;
			if ((character == 'e' && !isHex || character == 'p' && isHex) && index < line.Length && (line[index] == '+' || line[index] == '-'))
			{
				index++;
			}
		}
		return index;
	}

	/// <summary>
	/// The Python form of one Java number; anything that is not a numeric literal is returned as
	/// it is.
	/// </summary>
	private static string ToPython(string number)
	{
		if (!IsNumericLiteral(number))
		{
			return number;
		}
		var text = number.Replace("_", "");
		var lower = text.ToLowerInvariant();
		if (lower.StartsWith("0x") || lower.StartsWith("0b"))
		{
			return text.TrimEnd('l', 'L');
		}
		var suffix = char.ToLowerInvariant(text[text.Length - 1]);
		if (suffix == 'l')
		{
			text = text.Substring(0, text.Length - 1);
		}
		else if (suffix == 'f' || suffix == 'd')
		{
			text = text.Substring(0, text.Length - 1);
			return text.IndexOf('.') == -1 && lower.IndexOf('e') == -1 ? text + ".0" : text;
		}
		if (text.Length > 1 && text[0] == '0' && text.IndexOf('.') == -1 && lower.IndexOf('e') == -1)
		{
			var digits = text.TrimStart('0');
			return digits.Length == 0 ? "0" : "0o" + digits;
		}
		return text;
	}
} //End of class NumericLiterals
