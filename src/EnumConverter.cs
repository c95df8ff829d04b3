/*
 * Turns a Java enum into a Python Enum class. ConvertHeader rewrites the header and pushes an
 * EnumBlock, or comments the declaration out when the symbol table knows its qualified name as a
 * type. ConvertConstants then writes each constant as "NAME = value", numbering a constant that
 * has no value from the previous one. The fields carry state across the lines of one enum, so
 * Reset must run before the next enum, and Clone copies that state.
 */
using System;
using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal sealed class EnumConverter
{
	/// <summary>
	/// Set once a ';' closes the constant list. After that, the brace and arrow check is skipped,
	/// and SplitEnumConstants is told the list has ended.
	/// </summary>
	private bool constantsEnded;
	private bool isComplexEnum;
	/// <summary>
	/// Makes sure __str__ is written only once per enum.
	/// </summary>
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
		// A first constant with no value is numbered by NextEnumValue("-1").
		lastValue = "-1";
	}

	public void ConvertHeader(ref string line, MainPass converter, ref LineKind lineType, List<string> lines, int lineIndex, out bool commentedOut)
	{
		var enumName = LineClassifier.GetEnumName(line);
		var outerName = ConversionContext.Instance.CurrentNamespace;
		string qualifiedName;
		qualifiedName = outerName.Length > 0 ? outerName + "." + enumName : enumName;

		// The name is qualified with the current namespace before the lookup, for example
		// "Outer.Color".
		isComplexEnum = DeclarationSymbolTable.Instance.IsNamedType(qualifiedName);
		if (isComplexEnum)
		{
			ConversionNotes.Add(ConversionNote.ComplexEnum);
			BlockHelper.CommentOutStatement(ref line, lines, lineIndex);
			commentedOut = true;
			return;
		}

		commentedOut = false;
		// Removes the word "static" so that only the name is left for the "class Name(Enum):"
		// header.
		line = CodeText.ReplaceWord(line, Keyword.Static + " ", "", false, true);
		LineCleanup.RemoveOutOfBlockAnnotations(ref line);
		line = CodeText.LeadingWhiteSpace(line) + "class " + enumName + "(Enum):";
		converter.BlockStack.Push(new BlockInfo(BlockKind.EnumBlock));
		lineType = LineKind.ClassHeader;
		// The rename runs after the header is built, so it replaces the name inside "class
		// Name(Enum):".
		if (KeywordRenamer.TryGetReplacement(enumName, out var replacement))
		{
			line = CodeText.ReplaceWord(line, enumName, replacement, false, true);
		}
	}

	public void ConvertConstants(ref string line, MainPass converter, List<string> lines, int lineIndex, StringBuilder output, ref string comment, out bool handled,
		out bool commentedOut)
	{
		handled = false;
		commentedOut = false;
		// Lines inside a method of the enum are left for other code to handle.
		if (converter.InMethod)
		{
			return;
		}

		if (line.Trim().Length > 0 && line.Trim() != "{" && line.Trim() != "}")
		{
			if (!constantsEnded)
			{
				// Before the list ends, a line with '{' or '->' outside literals, such as a
				// constant with a body, is not written here. If that line ends with ';', it also
				// ends the list.
				if (CodeText.IndexOfOutsideLiterals(line, '{', 0) > -1 || CodeText.IndexOfOutsideLiterals(line, "->", 0, true) > -1)
				{
					if (StringHelper.EndsWithChar(line, ';'))
					{
						constantsEnded = true;
					}

					return;
				}
			}

			JavaConstructs.SplitEnumConstants(ref line, lines, lineIndex, out var constants, out var skip, out var constantLineType, constantsEnded);
			if (skip)
			{
				commentedOut = true;
				return;
			}

			if (constantLineType == LineKind.Other && constantsEnded)
			{
				return;
			}

			if (constantLineType == LineKind.RecordHeader)
			{
				ConversionNotes.Add(ConversionNote.RecordsNotConverted);
				BlockHelper.CommentOutStatement(ref line, lines, lineIndex);
				commentedOut = true;
				return;
			}

			var indent = CodeText.LeadingWhiteSpace(line);
			// Before the first constant: str() gives the constant's name, as Java prints it.
			if (!strWritten)
			{
				output.Append("\r\n" + indent + "def __str__(self): return self.name");
				strWritten = true;
			}

			for (var constantIndex = 0; constantIndex < constants.Length; constantIndex++)
			{
				if (StringHelper.EndsWithChar(constants[constantIndex], ';'))
				{
					constantsEnded = true;
				}

				// Trailing ';' and spaces are stripped, so "BLUE;" gives "BLUE". A part that
				// becomes empty writes nothing.
				var constant = constants[constantIndex].Trim().TrimEnd(new[] { ';', ' ' });
				if (constant.Length == 0)
				{
					continue;
				}

				if (StringHelper.StartsWith(constant, "@@"))
				{
					LineCleanup.CleanUpAndExtractAnnotations(ref constant, out _, out _, out _);
				}

				var constantName = Identifiers.IdentifierStartingAt(constant, 0);
				// For example, "RED(5)" gives "RED = 5" and sets lastValue to "5", while RED("r")
				// gives RED = "r" and leaves lastValue unchanged.
				if (StringHelper.EndsWithChar(constant, ')'))
				{
					var openParen = Brackets.IndexOfOpeningBracket(constant, constant.Length - 1);
					if (openParen > -1)
					{
						var argument = Brackets.GetEnclosedText(constant, openParen, constant.Length - 1);
						if (int.TryParse(argument, out var number))
						{
							lastValue = number.ToString();
						}

						constant = constantName + " = " + argument;
					}
				}
				else
				{
					// "GREEN" after "RED(5)" gives "GREEN = " followed by NextEnumValue("5").
					// "GREEN = 7" is kept as written and sets lastValue to "7".
					var equalsIndex = constant.IndexOf("=");
					if (equalsIndex == -1)
					{
						var nextValue = NumericLiterals.NextEnumValue(lastValue);
						constant = constantName + " = " + nextValue;
						lastValue = nextValue;
					}
					else
					{
						lastValue = constant.Substring(equalsIndex + 1).Trim();
					}
				}

				output.Append("\r\n" + indent + constant);
			}

			if (comment.Length > 0)
			{
				output.Append(" " + Comments.SingleLineCommentStart + comment);
				comment = "";
			}

			handled = true;
		}
	}

	private string lastValue = "-1";
}
