using System;
using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal sealed class EnumConverter
{
	private bool constantsEnded;
	private bool isComplexEnum;
	private bool strWritten;
	/// <summary>
	/// A shallow copy, which carries constantsEnded, isComplexEnum, strWritten and lastValue.
	/// </summary>
	public EnumConverter Clone => (EnumConverter)MemberwiseClone();

	public void Reset()
	{
		isComplexEnum = false;
		constantsEnded = false;
		strWritten = false;
		// Restoring "-1" makes implicit numbering start again for each enum.
		lastValue = "-1";
	}

	public void ConvertHeader(ref string line, _g2244 converter, ref _g995 lineType, List<string> lines, int lineIndex, out bool commentedOut)
	{
		var enumName = _g997._g1023(line);
		var outerName = _g2347._g2348.Copyright_LorriVik_g1416;
		string qualifiedName;
		qualifiedName = outerName.Length > 0 ? outerName + "." + enumName : enumName;

		// A complex enum is commented out and pushes no BlockInfo. Only simple enums push an
		// EnumBlock.
		isComplexEnum = DeclarationSymbolTable.Instance.IsNamedType(qualifiedName);
		if (isComplexEnum)
		{
			Copyright_LorriVik_g1206._g1229(_g600.ComplexEnum);
			Copyright_LorriVik_g646._g649(ref line, lines, lineIndex);
			commentedOut = true;
			return;
		}

		commentedOut = false;
		line = _g1497._g1542(line, _g662._g580 + " ", "", false, true);
		LineCleanup.RemoveOutOfBlockAnnotations(ref line);
		line = _g1497._g1518(line) + "class " + enumName + "(Enum):";
		converter.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.EnumBlock));
		lineType = _g995.ClassHeader;
		if (_g407._g448(enumName, out var replacement))
		{
			line = _g1497._g1542(line, enumName, replacement, false, true);
		}
	}

	public void ConvertConstants(ref string line, _g2244 converter, List<string> lines, int lineIndex, StringBuilder output, ref string comment, out bool handled,
		out bool commentedOut)
	{
		handled = false;
		commentedOut = false;
		if (converter._g2255)
		{
			return;
		}

		if (line.Trim().Length > 0 && line.Trim() != "{" && line.Trim() != "}")
		{
			if (!constantsEnded)
			{
				// Before the constants end, lines containing '{' or "->" are left unhandled. One
				// that ends in ';' marks the end of the constants.
				if (_g1497.Copyright_LorriVik_g1546(line, '{', 0) > -1 || _g1497.Copyright_LorriVik_g1546(line, "->", 0, true) > -1)
				{
					if (_g1473._g1480(line, ';'))
					{
						constantsEnded = true;
					}

					return;
				}
			}

			_g980.Copyright_LorriVik_g986(ref line, lines, lineIndex, out var constants, out var skip, out var constantLineType, constantsEnded);
			if (skip)
			{
				commentedOut = true;
				return;
			}

			if (constantLineType == _g995.Other && constantsEnded)
			{
				return;
			}

			if (constantLineType == _g995.RecordHeader)
			{
				Copyright_LorriVik_g1206._g1229(_g600.RecordsNotConverted);
				Copyright_LorriVik_g646._g649(ref line, lines, lineIndex);
				commentedOut = true;
				return;
			}

			var indent = _g1497._g1518(line);
			// Before the first constant: str() gives the constant's name, as Java prints it.
			if (!strWritten)
			{
				output.Append("\r\n" + indent + "def __str__(self): return self.name");
				strWritten = true;
			}

			for (var constantIndex = 0; constantIndex < constants.Length; constantIndex++)
			{
				// The flag is set before this constant is emitted, so the constant carrying the
				// ';' is still written.
				if (_g1473._g1480(constants[constantIndex], ';'))
				{
					constantsEnded = true;
				}

				var constant = constants[constantIndex].Trim().TrimEnd(new[] { ';', ' ' });
				// Empty pieces are skipped, such as the one after a trailing comma.
				if (constant.Length == 0)
				{
					continue;
				}

				if (_g1473._g1478(constant, "@@"))
				{
					LineCleanup.CleanUpAndExtractAnnotations(ref constant, out _, out _, out _);
				}

				var constantName = _g933._g942(constant, 0);
				if (_g1473._g1480(constant, ')'))
				{
					var openParen = Copyright_LorriVik_g261._g274(constant, constant.Length - 1);
					if (openParen > -1)
					{
						var argument = Copyright_LorriVik_g261._g267(constant, openParen, constant.Length - 1);
						// Only an integer argument updates lastValue. With A(5), B(x), C, C
						// continues from 5.
						if (int.TryParse(argument, out var number))
						{
							lastValue = number.ToString();
						}

						constant = constantName + " = " + argument;
					}
				}
				else
				{
					var equalsIndex = constant.IndexOf("=");
					if (equalsIndex == -1)
					{
						var nextValue = _g1282.Copyright_LorriVik_g1321(lastValue);
						constant = constantName + " = " + nextValue;
						lastValue = nextValue;
					}
					else
					{
						// Takes the raw text after '=', which may be non-numeric, as the base for
						// the next implicit constant.
						lastValue = constant.Substring(equalsIndex + 1).Trim();
					}
				}

				output.Append("\r\n" + indent + constant);
			}

			if (comment.Length > 0)
			{
				output.Append(" " + _g322._g324 + comment);
				comment = "";
			}

			handled = true;
		}
	}

	/// <summary>
	/// Seed for the first constant that has no explicit value.
	/// </summary>
	private string lastValue = "-1";
}
