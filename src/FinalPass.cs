using System;
using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class FinalPass
{
	/// <summary>
	/// Converts the code line by line. Cancellation returns "", while hitting the line limit
	/// returns the partial output. An exception on a line skips the rest of that line's handling
	/// and continues with the next line.
	/// </summary>
	public static string Execute(string code, string fileName, bool ignoreLineLimit = false)
	{
		var startTicks = Environment.TickCount;
		var output = new StringBuilder();
		var lines = new List<string>(_g1497._g1522(code));
		var lineCount = 0;
		var logEnabled = _g720.Copyright_LorriVik_g736;
		var lineIndex = -1;
		while (lineIndex < lines.Count - 1)
		{
			if (AppCore.Copyright_LorriVik_g216)
			{
				return "";
			}

			lineIndex++;
			var currentIndex = lineIndex;
			var line = lines[lineIndex].TrimEnd('\r');
			// Lines that are exactly "ignore" are dropped from the output.
			if (line == "ignore")
			{
				continue;
			}

			if (logEnabled)
			{
				_g720._g738(line, "FinalPass.Execute", fileName, false);
			}

			Copyright_LorriVik_g1206._g1220();
			var trailingComment = "";
			try
			{
				var isComment = false;
				if (line.Trim().Length != 0)
				{
					if (line.Trim().Length > 1 && _g1497._g1525(line, 0, _g322._g324, true, true))
					{
						isComment = true;
						line = _g1497._g1540(line, "//", "#", false, true);
						line = Options._g899._g904(line);
					}

					if (line.Trim().Length > 1 && !isComment)
					{
						// Only non-comment lines longer than one character count toward the limit,
						// and only when ignoreLineLimit is false.
						if (!ignoreLineLimit && _g160._g163 && AppCore.Copyright_LorriVik_g211(++lineCount, output))
						{
							break;
						}

						_g322.Copyright_LorriVik_g331(ref line, out trailingComment);
						_g160.Copyright_LorriVik_g161 = line;
						line = _g1497._g1542(line, "throw", "raise", true, true);
						line = _g1497._g1542(line, "true", "True", true, true);
						line = _g1497._g1542(line, "false", "False", true, true);
						line = _g1497._g1542(line, "this", "self", true, true);
						line = _g1497._g1542(line, "null", "None", true, true);
						// These steps must run after "null" becomes "None". The spaced forms go
						// first so that " == None" is not turned into a doubled space. Example:
						// "x==null" becomes "x==None", then "x is None".
						line = _g1497._g1542(line, " == None", " is None", true, true);
						line = _g1497._g1542(line, "== None", " is None", true, true);
						line = _g1497._g1542(line, " != None", " is not None", true, true);
						line = _g1497._g1542(line, "!= None", " is not None", true, true);
						line = _g1497._g1542(line, "==None", " is None", true, true);
						line = _g1497._g1542(line, "!=None", " is not None", true, true);
						line = _g1497._g1542(line, "super(", "super().__init__(", true, true);
						var position = -1;
						// When the match is followed by '.', a member followed by '(' gets "()"
						// appended to the match. Otherwise the match becomes "self".
						while ((position = _g1497._g1548(line, _g662._g707, position + 1, true)) > -1)
						{
							if (position + _g662._g707.Length < line.Length && line[position + _g662._g707.Length] == '.')
							{
								var memberStart = position + _g662._g707.Length + 1;
								var memberName = _g933._g943(line.Substring(memberStart), 0);
								if (_g1497._g1562(line, memberStart + memberName.Length) == '(')
								{
									line = _g1473._g1475(line, position, _g662._g707.Length, _g662._g707 + "()");
								}
								else
								{
									line = _g1473._g1475(line, position, _g662._g707.Length, "self");
								}
							}
						}

						_g1282._g1315(ref line);
						_g1074._g1097(ref line);
						if (_g1665._g1708(line, lines, ref currentIndex, trailingComment))
						{
							continue;
						}

						var arrowIndex = -1;
						// Examples: "(a, b) -> a+b" becomes "lambda a, b : a+b", "(String s) ->"
						// or the type-hinted "(s: str) ->" keeps only "s" (a Python lambda takes
						// no annotations), and "x -> x*2" becomes "lambda x : x*2". Each rewrite
						// removes its "->", so the search moves on. An arrow at index 0, or one
						// with neither ')' nor an identifier before it, is left as is.
						while ((arrowIndex = _g1497.Copyright_LorriVik_g1546(line, "->", arrowIndex + 1, true)) > 0)
						{
							if (AppCore.Copyright_LorriVik_g216)
							{
								break;
							}

							if (_g1497._g1564(line, arrowIndex - 1) == ')')
							{
								var closeParen = line.LastIndexOf(')', arrowIndex - 1);
								var openParen = Copyright_LorriVik_g261._g274(line, closeParen);
								if (openParen > -1)
								{
									var parameters = Copyright_LorriVik_g261._g267(line, openParen, closeParen);
									if (parameters.Length > 0)
									{
										var lambdaParameters = "";
										var parts = _g1497._g1543(parameters, ',', false);
										for (var partIndex = 0; partIndex < parts.Length; partIndex++)
										{
											if (partIndex > 0)
											{
												lambdaParameters += ", ";
											}

											var part = parts[partIndex].Split(':')[0].Trim();
											string parameterName;
											if (part.Contains(" "))
											{
												parameterName = _g933._g939(part, -1);
											}
											else
											{
												parameterName = part;
											}

											lambdaParameters += parameterName;
										}

										line = _g1473._g1475(line, openParen, arrowIndex + "->".Length - openParen, "lambda " + lambdaParameters + " :");
									}
									else
									{
										line = _g1473._g1475(line, openParen, arrowIndex + "->".Length - openParen, "lambda :");
									}
								}
							}
							else
							{
								var identifier = _g933._g940(line, arrowIndex - 1);
								if (identifier.Length > 0)
								{
									var identifierStart = _g1473.Copyright_LorriVik_g1486(line, identifier, arrowIndex - 1);
									line = _g1473._g1475(line, identifierStart, arrowIndex + "->".Length - identifierStart, "lambda " + identifier + " :");
								}
							}
						}

						if (Options._g899._g908)
						{
							// Runs after the lambda loop, so the restored "->" is never turned
							// into a lambda. Only the first "-:>" is restored.
							var marker = _g1473.Copyright_LorriVik_g1486(line, "-:>");
							if (marker > -1)
							{
								line = _g1473._g1475(line, marker, "-:>".Length, "->");
							}
						}

						_g1074._g1099(ref line);
						_g1130._g1164(ref line);
						_g1665.Copyright_LorriVik_g1696(ref line);
						Copyright_LorriVik_g391._g394(ref line);
						_g1074._g1094(ref line);
						Copyright_LorriVik_g1206._g1222(output);
					}

					line = _g1497.Copyright_LorriVik_g1571(line);
					if (!isComment)
					{
						Options._g899._g913(ref line);
					}

					if (isComment)
					{
						Options._g1048._g1072(line, output, lines, lineIndex, out var skipLine);
						if (skipLine)
						{
							continue;
						}
					}
				}

				if (line.IndexOf('.') > -1 && line.Length > "TangibleGlobalScope".Length)
				{
					line = _g1497._g1542(line, "TangibleGlobalScope.", "global::", true, true);
				}

				if (!isComment)
				{
					Options._g469._g565(ref line, lines, lineIndex);
				}

				if (_g945._g959(line, output))
				{
					continue;
				}

				// The first line gets no leading CRLF.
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
					output.Append(" " + Options._g899._g904("#" + trailingComment));
				}
			}
			catch
			{
				Copyright_LorriVik_g1206._g1239(output);
			}
		}

		var result = output.ToString();
		_g1487._g1493(ref result);
		if (logEnabled)
		{
			_g720._g737(fileName, Environment.TickCount - startTicks, "FP");
		}

		// The Options._g469._g478 prefix is added only when a file name is given.
		if (fileName.Length > 0 && Options._g469._g478.Length > 0)
		{
			return Options._g469._g478 + result;
		}

		return result;
	}
}
