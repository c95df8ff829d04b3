/*
 * Runs the last line-by-line rewrite of converted text into Python. Each line has its trailing
 * comment split off, and the Java words throw, true, false, this, null and super are replaced.
 * Arrow lambdas and several operators are rewritten, and option-driven adjustments are applied
 * before the line is appended with CRLF separators. Lines equal to "ignore" are dropped, and "//"
 * comment lines become "#" comments. An exception on one line is reported into the output and the
 * loop goes on. Cancellation returns ""; otherwise blank lines are collapsed and a file header may
 * be prefixed.
 */
using System;
using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class FinalPass
{
	public static string Execute(string code, string fileName, bool ignoreLineLimit = false)
	{
		var startTicks = Environment.TickCount;
		var output = new StringBuilder();
		var lines = new List<string>(CodeText.SplitLines(code));
		var lineCount = 0;
		var logEnabled = TraceLog.Enabled;
		var lineIndex = -1;
		while (lineIndex < lines.Count - 1)
		{
			if (AppCore.CancelRequested)
			{
				// Whatever has been converted so far is discarded.
				return "";
			}

			lineIndex++;
			var currentIndex = lineIndex;
			var line = lines[lineIndex].TrimEnd('\r');
			if (line == "ignore")
			{
				continue;
			}

			if (logEnabled)
			{
				TraceLog.LogLine(line, "FinalPass.Execute", fileName, false);
			}

			// Notes are cleared per line, so the WriteFinalPassNotes call further down writes only
			// the notes raised by this line.
			ConversionNotes.ClearPendingNotes();
			var trailingComment = "";
			try
			{
				var isComment = false;
				if (line.Trim().Length != 0)
				{
					if (line.Trim().Length > 1 && CodeText.MatchesAt(line, 0, Comments.SingleLineCommentStart, true, true))
					{
						isComment = true;
						// Every "//" on the comment line is turned into "#", not only the leading
						// one.
						line = CodeText.ReplaceAll(line, "//", "#", false, true);
						line = Options.PythonOutput.AdjustComment(line);
					}

					if (line.Trim().Length > 1 && !isComment)
					{
						if (!ignoreLineLimit && ConversionState._g163 && AppCore.Copyright_LorriVik_g211(++lineCount, output))
						{
							break;
						}

						// The comment is split off before the word replacements so that its text
						// is not rewritten. It is appended later with "#".
						Comments.SplitOffTrailingComment(ref line, out trailingComment);
						ConversionState.CurrentLine = line;
						// "null" must become "None" before the comparisons below. "x == null"
						// reaches them as "x == None" and ends as "x is None".
						line = CodeText.ReplaceWord(line, "throw", "raise", true, true);
						line = CodeText.ReplaceWord(line, "true", "True", true, true);
						line = CodeText.ReplaceWord(line, "false", "False", true, true);
						line = CodeText.ReplaceWord(line, "this", "self", true, true);
						line = CodeText.ReplaceWord(line, "null", "None", true, true);
						line = CodeText.ReplaceWord(line, " == None", " is None", true, true);
						line = CodeText.ReplaceWord(line, "== None", " is None", true, true);
						line = CodeText.ReplaceWord(line, " != None", " is not None", true, true);
						line = CodeText.ReplaceWord(line, "!= None", " is not None", true, true);
						line = CodeText.ReplaceWord(line, "==None", " is None", true, true);
						line = CodeText.ReplaceWord(line, "!=None", " is not None", true, true);
						// After this, a "super" followed by '(' is skipped by the loop below,
						// which handles only "super." and is checked from one past each match.
						// "super.run(x)" becomes "super().run(x)", while "super.count" becomes
						// "self.count".
						line = CodeText.ReplaceWord(line, "super(", "super().__init__(", true, true);
						var position = -1;
						while ((position = CodeText.IndexOfWord(line, Keyword.Super, position + 1, true)) > -1)
						{
							if (position + Keyword.Super.Length < line.Length && line[position + Keyword.Super.Length] == '.')
							{
								var memberStart = position + Keyword.Super.Length + 1;
								var memberName = Identifiers.QualifiedNameStartingAt(line.Substring(memberStart), 0);
								if (CodeText.NextNonWhiteSpaceChar(line, memberStart + memberName.Length) == '(')
								{
									line = StringHelper.ReplaceAt(line, position, Keyword.Super.Length, Keyword.Super + "()");
								}
								else
								{
									line = StringHelper.ReplaceAt(line, position, Keyword.Super.Length, "self");
								}
							}
						}

						NumericLiterals.ConvertNumericLiterals(ref line);
						StatementConverter.ConvertAndOperator(ref line);
						// When the arrow line is joined to the next line, this line is not
						// written.
						if (ExpressionParser.JoinArrowLineToNext(line, lines, ref currentIndex, trailingComment))
						{
							continue;
						}

						var arrowIndex = -1;
						// Examples: "(a, b) -> a+b" becomes "lambda a, b : a+b", "(String s) ->"
						// or the type-hinted "(s: str) ->" keeps only "s" (a Python lambda takes
						// no annotations), and "x -> x*2" becomes "lambda x : x*2". Each rewrite
						// removes its "->", so the search moves on. An arrow at index 0, or one
						// with neither ')' nor an identifier before it, is left as is.
						while ((arrowIndex = CodeText.IndexOfOutsideLiterals(line, "->", arrowIndex + 1, true)) > 0)
						{
							if (AppCore.CancelRequested)
							{
								break;
							}

							if (CodeText.PreviousNonWhiteSpaceChar(line, arrowIndex - 1) == ')')
							{
								var closeParen = line.LastIndexOf(')', arrowIndex - 1);
								var openParen = Brackets.IndexOfOpeningBracket(line, closeParen);
								if (openParen > -1)
								{
									var parameters = Brackets.GetEnclosedText(line, openParen, closeParen);
									if (parameters.Length > 0)
									{
										var lambdaParameters = "";
										var parts = CodeText.SplitOutsideBrackets(parameters, ',', false);
										for (var partIndex = 0; partIndex < parts.Length; partIndex++)
										{
											if (partIndex > 0)
											{
												lambdaParameters += ", ";
											}

											// Text after ':' goes first, then a part with a space
											// keeps only its last identifier.
											var part = parts[partIndex].Split(':')[0].Trim();
											string parameterName;
											if (part.Contains(" "))
											{
												parameterName = Identifiers.IdentifierEndingAt(part, -1);
											}
											else
											{
												parameterName = part;
											}

											lambdaParameters += parameterName;
										}

										line = StringHelper.ReplaceAt(line, openParen, arrowIndex + "->".Length - openParen, "lambda " + lambdaParameters + " :");
									}
									else
									{
										// "() -> x" gives "lambda : x".
										line = StringHelper.ReplaceAt(line, openParen, arrowIndex + "->".Length - openParen, "lambda :");
									}
								}
							}
							else
							{
								var identifier = Identifiers.QualifiedNameEndingAt(line, arrowIndex - 1);
								if (identifier.Length > 0)
								{
									// The last occurrence before the arrow is the identifier just
									// matched, so the whole span up to and including "->" is
									// replaced.
									var identifierStart = StringHelper.LastIndexOfOrdinal(line, identifier, arrowIndex - 1);
									line = StringHelper.ReplaceAt(line, identifierStart, arrowIndex + "->".Length - identifierStart, "lambda " + identifier + " :");
								}
							}
						}

						if (Options.PythonOutput.IncludeTypeHints)
						{
							// The "-:>" marker is restored only after the lambda loop, so the loop
							// never sees it as an arrow. Only the last marker on the line is
							// restored.
							var marker = StringHelper.LastIndexOfOrdinal(line, "-:>");
							if (marker > -1)
							{
								line = StringHelper.ReplaceAt(line, marker, "-:>".Length, "->");
							}
						}

						StatementConverter.ConvertOrOperator(ref line);
						LanguageKeywords.EscapePythonReservedNames(ref line);
						ExpressionParser.ConvertMethodReferences(ref line);
						ExpressionRewriter.ConvertConditionalOperator(ref line);
						StatementConverter.ConvertNotOperator(ref line);
						ConversionNotes.WriteFinalPassNotes(output);
					}

					line = CodeText.TrimTrailingWhiteSpace(line);
					if (!isComment)
					{
						Options.PythonOutput.AdjustLine(ref line);
					}

					if (isComment)
					{
						// A line filter may drop the comment line entirely.
						Options.LineFilters.HandleCommentLine(line, output, lines, lineIndex, out var skipLine);
						if (skipLine)
						{
							continue;
						}
					}
				}

				// Replaces "TangibleGlobalScope." only on lines that contain a '.' and are longer
				// than that name.
				if (line.IndexOf('.') > -1 && line.Length > "TangibleGlobalScope".Length)
				{
					line = CodeText.ReplaceWord(line, "TangibleGlobalScope.", "global::", true, true);
				}

				if (!isComment)
				{
					Options.General.RewriteLine(ref line, lines, lineIndex);
				}

				if (FirstPassFormatter.IsExtraBlankLine(line, output))
				{
					continue;
				}

				// The first written line gets no leading CRLF.
				if (output.Length == 0)
				{
					output.Append(line);
				}
				else
				{
					output.Append("\r\n" + line);
				}

				if (trailingComment.Length > 0)
				{
					output.Append(" " + Options.PythonOutput.AdjustComment("#" + trailingComment));
				}
			}
			catch
			{
				// An exception before the append drops this line. A failure report is written in
				// its place and the next line is processed.
				ConversionNotes.ReportFinalPassFailure(output);
			}
		}

		var result = output.ToString();
		OutputCleanup.CollapseBlankLines(ref result);
		if (logEnabled)
		{
			TraceLog.LogPassTime(fileName, Environment.TickCount - startTicks, "FP");
		}

		// The Options.General.FileHeader prefix is added only when a file name is given.
		if (fileName.Length > 0 && Options.General.FileHeader.Length > 0)
		{
			return Options.General.FileHeader + result;
		}

		return result;
	}
}
