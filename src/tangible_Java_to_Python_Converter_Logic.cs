/*
 * Converts Java method headers and parameter lists into Python-style headers, turns block comments
 * into single-line comments, strips annotations and rewrites block lambdas as inline ones.
 * ConvertMethodHeader hands the text inside the parentheses to ConvertCommaSeparatedParameters.
 * That method calls ConvertParameter for each parameter, and ConvertParameter calls
 * CleanUpAndExtractAnnotations. CleanUpLines makes two passes over a mutable list of lines: the
 * first replaces lines with "ignore" or rewrites them through
 * ConvertMultiLineCommentToSingleLineComments, and the second hands doc-comment lines to the
 * doc-comment options. ConvertBlockLambdas works on whole code text, skips "ignore" lines and
 * drops them from its output. Every step records issues in the shared ConversionNotes sink, and
 * the line loops clear its pending notes before each line.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class MethodHeaders
{
	/// <summary>
	/// Rewrites one method header line in place: strips strictfp, synchronized, the throws clause
	/// and the return-type modifier, converts the parameter list, moves leading generics to just
	/// before the parameter list, optionally appends a " -:&gt; type" hint, and names "String
	/// toString()" __str__. Conversion issues are recorded as a side effect.
	/// </summary>
	public static void ConvertMethodHeader(ref String line, String lastClassName, bool isInterface, out bool isSynchronized, out String access, out MethodReturnType methodSignature, bool isLanguageConstruct, MainPass accessors, out int varargsParameter, out bool isConstructorOutsideOfClass)
	{
		// access is taken from the header before any rewriting, so the toString check at the end
		// tests the method name as written.
		access = LineClassifier.GetMethodName(line);
		methodSignature = null;
		varargsParameter = 0;
		// strictfp is removed together with its trailing space, and a note is recorded.
		if (CodeText.IndexOfWord(line, "strictfp ", 0, true) > -1)
		{
			line = CodeText.ReplaceWord(line, "strictfp ", "", false, true);
			ConversionNotes.Add(ConversionNote.Strictfp);
		}
		// The test looks for the bare word, but the replacement removes "synchronized " with its
		// space; the flag is passed out so the caller can act on it.
		if (CodeText.IndexOfWord(line, "synchronized", 0, true) > -1)
		{
			line = CodeText.ReplaceWord(line, "synchronized ", "", false, true);
			isSynchronized = true;
		}
		else
		{
			isSynchronized = false;
		}

		// Everything after the closing paren followed by throws is cut, so the header ends at its
		// parameter list before later steps search it.
		int commaIndex = CodeText.IndexOfOutsideLiterals(line, Keyword.CLOSING_PAREN_THEN_THROWS, 0, true);
		if (commaIndex > -1)
		{
			// The header is kept up to and including the first character of the match, and
			// everything after it is dropped.
			line = line.Substring(0, commaIndex + 1).TrimEnd();
			ConversionNotes.Add(ConversionNote.MethodThrowsClause);
		}

		// The synchronized note is added only after the throws note, so notes appear in that
		// order.
		if (isSynchronized)
		{
			ConversionNotes.Add(ConversionNote.SynchronizedMethod);
		}

		String modifierStr;
		// modifier is later treated as the return type (compared with void and split into type
		// parts), while modifierStr is the text removed from the header here.
		String modifier = Methods.GetModifier(line, out modifierStr);
		if (modifierStr.Length > 0)
		{
			// When modifierStr stands between spaces, the spaced form is replaced by one space so
			// its neighbours stay apart; otherwise it is removed bare.
			if (CodeText.IndexOfOutsideLiterals(line, " " + modifierStr + " ", 0, true) > -1)
			{
				line = CodeText.ReplaceAll(line, " " + modifierStr + " ", " ", false, true);
			}
			else
			{
				line = CodeText.ReplaceAll(line, modifierStr, "", false, true);
			}
		}

		// Example: lastClassName "Foo" and header "public Foo(int x)" give true, because the name
		// matches and no void word appears.
		isConstructorOutsideOfClass = lastClassName.Length > 0 && lastClassName == access && CodeText.IndexOfWord(line, Keyword.Void, 0, true) == -1;

		int parenIndex = line.IndexOf('(');
		if (parenIndex > -1)
		{
			int closeParenIndex = Brackets.IndexOfClosingBracket(line, parenIndex);
			if (closeParenIndex > -1)
			{
				// Only the text between the matching parentheses is converted, with
				// hasDefaultParameters false, so symbol entries are registered with a count of 0.
				String convertedParameters = ConvertCommaSeparatedParameters(Brackets.GetEnclosedText(line, parenIndex, closeParenIndex), isLanguageConstruct, false, -1, accessors);
				if (convertedParameters.Length > 0)
				{
					// Only the inside of the parentheses is replaced, so parenIndex still points
					// at '(' for the generics step below.
					line = StringHelper.ReplaceAt(line, parenIndex + 1, closeParenIndex - parenIndex - 1, convertedParameters);

					// The number of converted parameters is stored here, for example 2 for "int a,
					// int b"; the toString rename at the end requires it to be 0, meaning an empty
					// list.
					varargsParameter = CodeText.SplitOutsideBrackets(convertedParameters, ',', false).Length;
				}
			}
		}

		// remove the method's type parameters
		int ltPosition = line.IndexOf('<');
		// Only generics that start before the parameter list are looked at; with no '(' parenIndex
		// is -1 and this block is skipped.
		if (ltPosition > -1 && ltPosition < parenIndex)
		{
			int gtPosition = Brackets.IndexOfClosingAngleBracket(line, ltPosition);
			if (gtPosition > -1)
			{
				// A list not glued to a type name ("static <T> void f") is the method's own
				// type-parameter list.
				if (ltPosition == 0 || !Identifiers.IsIdentifierCharacter(line[ltPosition - 1]))
				{

					// When the list is followed by a space but not preceded by one, that space is
					// dropped, and parenIndex moves back one because it lies after the removed
					// character.
					if (line[gtPosition + 1] == ' ')
					{
						if (ltPosition <= 0 || line[ltPosition - 1] != ' ')
						{
							line = line.Remove(gtPosition + 1, 1);
							parenIndex--;
						}
					}

					String genericStr = line.Substring(ltPosition, gtPosition - ltPosition + 1);
					// Python declares no type parameters on a method, so the list is removed.
					line = line.Remove(ltPosition, genericStr.Length);

					// Example "public <T> void f(T x)": "<T>" is removed, the doubled space at its
					// position is dropped, and no space is inserted because one already precedes
					// it, giving "public void f(T x)".
					if (line[ltPosition] == ' ')
					{
						line = line.Remove(ltPosition, 1);
					}
					if (ltPosition > 0 && line[ltPosition - 1] != ' ')
					{
						line = line.Insert(ltPosition, " ");
					}

					CodeText.NormalizeSpacing(ref line);

					// The removal and NormalizeSpacing shift positions, so parenIndex is found
					// again.
					parenIndex = line.IndexOf('(');
				}
			}
		}

		if (parenIndex > -1)
		{
			// The text before '(' holds the access words, the return type and the name; its word
			// count decides the case below.
			String accessWithReturnType = line.Substring(0, parenIndex).Trim();
			bool hasAccessorAnnotation = false;
			int accessWordCount = CodeText.SplitOutsideBrackets(accessWithReturnType, ' ', false).Length;
			// Only without a known class name: a single word ("Foo(") or two words with an
			// accessor annotation or a throws before the parenthesis marks the header as a
			// constructor outside a class.
			if (lastClassName.Length == 0 && accessWordCount <= 2)
			{
				if (accessWordCount == 2)
				{
					int throwsIdx = CodeText.IndexOfWord(line, Keyword.THROWS, 0, true);
					if (Methods.HasAccessorAnnotation(line) || (throwsIdx > -1 && throwsIdx < parenIndex))
					{
						hasAccessorAnnotation = true;
					}
				}
				else if (accessWordCount == 1)
				{
					hasAccessorAnnotation = true;
				}

				if (hasAccessorAnnotation)
				{
					ConversionNotes.Add(ConversionNote.ConstructorOutsideOfClass);
					isConstructorOutsideOfClass = true;
				}
			}
		}

		// Leading annotations are left in place on interface headers.
		if (!isInterface)
		{
			LineCleanup.RemoveOutOfBlockAnnotations(ref line);
		}

		// Java return type
		if (!isConstructorOutsideOfClass)
		{
			// Constructors skip return handling, and void leaves methodSignature null, so callers
			// get null in both cases.
			if (modifier == Keyword.Void)
			{
				if (Options.PythonOutput.IncludeTypeHints)
				{
					// With type hints on, void methods get " -:> None" appended after the
					// parameter list (an abstract header's ';' goes first).
					line = line.TrimEnd(';') + " -:> None";
				}
			}
			else
			{
				String returnType, typeArgumentsFromReturnType, isPrimitiveArrayWithSquareBrackets;
				// The return type is split into base type, type arguments and array suffix; the
				// same three parts feed MethodReturnType and the type hint.
				ExpressionParser.SplitType(modifier, out returnType, out typeArgumentsFromReturnType, out isPrimitiveArrayWithSquareBrackets);
				methodSignature = new MethodReturnType(returnType, typeArgumentsFromReturnType, isPrimitiveArrayWithSquareBrackets);
				if (Options.PythonOutput.IncludeTypeHints)
				{
					line = line.TrimEnd(';') + " -:> " + PythonTypes.TypeHint(returnType, typeArgumentsFromReturnType, isPrimitiveArrayWithSquareBrackets, accessors, false);
				}
			}
		}

		// remove the modifier so the method name can be matched up in a later step
		if (!isConstructorOutsideOfClass && modifier.Length > 0)
		{
			// The return-type word is removed with its trailing space, and spacing is normalized
			// so no double space is left.
			line = CodeText.ReplaceWord(line, modifier + " ", "", false, true);
			CodeText.NormalizeSpacing(ref line);
		}

		// "String toString()" serves Python's str() and print().
		if (access == "toString" && varargsParameter == 0 && (modifier == "String" || modifier == "java.lang.String"))
		{
			// access is updated too, so the caller sees the Python name.
			line = CodeText.ReplaceWord(line, "toString", "__str__", false, true);
			access = "__str__";
		}
	}

	/// <summary>
	/// Returns "" for empty input; otherwise each parameter, split at commas outside brackets so a
	/// "Map&lt;K, V&gt; m" parameter stays whole, becomes a name with an optional '*' prefix and ":
	/// hint" suffix, joined by ", ".
	/// </summary>
	public static String ConvertCommaSeparatedParameters(String str, bool isLanguageConstruct, bool hasDefaultParameters, int varargsParameter, MainPass accessors)
	{
		if (str.Length > 0)
		{
			String[] parameters = CodeText.SplitOutsideBrackets(str, ',', false);
			StringBuilder convertedParameters = new StringBuilder();
			for (int i = 0; i < parameters.Length; i++)
			{
				if (i > 0)
				{
					convertedParameters.Append(", ");
				}
				String parameter = parameters[i].Trim();
				String name, typeArguments, arrayWithSquareBrackets, type;
				bool isOptional, isFinal;
				if (ConvertParameter(ref parameter, out name, out arrayWithSquareBrackets, out typeArguments, out type, out isOptional, out isFinal))
				{
					// final on a parameter is noted only when the source is not C#.
					if (isFinal && !AppCore.SourceIsCSharp)
					{
						ConversionNotes.Add(ConversionNote.FinalParameter);
					}

					// A non-array java.lang.Class parameter loses its type arguments before the
					// symbol table and the hint use them.
					if (typeArguments.Length > 0 && type == "java.lang.Class" && arrayWithSquareBrackets.Length == 0)
					{
						typeArguments = "";
					}

					if (isLanguageConstruct)
					{
						// The symbol table gets the varargs count only when hasDefaultParameters
						// is true, and 0 otherwise; a converted name from the returned entry
						// replaces the parameter name.
						KnownVariable matchingMethodEntry = DeclarationSymbolTable.Instance.AddReferencedParent(name, hasDefaultParameters ? varargsParameter : 0, false, typeArguments, arrayWithSquareBrackets, type);
						if (matchingMethodEntry != null && matchingMethodEntry.ConvertedName.Length > 0)
						{
							name = matchingMethodEntry.ConvertedName;
						}
					}
				}
				else
				{
					// A parameter that cannot be parsed is emitted as its cleaned text.
					name = parameter;
				}

				if (isOptional)
				{
					// Varargs become star parameters, for example "String... args" becomes
					// "*args".
					convertedParameters.Append("*" + name.Trim());
				}
				else
				{
					convertedParameters.Append(name.Trim());
				}

				if (Options.PythonOutput.IncludeTypeHints)
				{
					convertedParameters.Append(": " + PythonTypes.TypeHint(type, typeArguments, arrayWithSquareBrackets, accessors, false));
				}
			}

			return convertedParameters.ToString();
		}
		else
		{
			return "";
		}
	}

	/// <summary>
	/// Strips annotations and final, then splits one declaration into name, type, type arguments
	/// and array suffix; returns false when no identifier follows the type, and str then holds the
	/// cleaned text.
	/// </summary>
	public static bool ConvertParameter(ref String str, out String name, out String arrayWithSquareBrackets, out String typeArguments, out String type, out bool isOptional, out bool isFinal)
	{
		typeArguments = "";
		isOptional = false;
		isFinal = false;
		String annotations;
		bool hasOverrideAnnotation, isFunctionalInterface;
		LineCleanup.CleanUpAndExtractAnnotations(ref str, out annotations, out hasOverrideAnnotation, out isFunctionalInterface);
		if (CodeText.IndexOfWord(str, Keyword.Final, 0, true) > -1)
		{
			isFinal = true;
			str = CodeText.ReplaceWord(str, Keyword.Final, "", false, true);
		}
		str = str.Trim();

		// Example "String... args": name "args", no ']' so arrayWithSquareBrackets "[]", no '<' so
		// type "String", and isOptional true.
		if (str.Contains("..."))
		{
			int index = StringHelper.IndexOfOrdinal(str, "...");
			String beforeVarargs = str.Substring(0, index).Trim();
			name = str.Substring(index + "...".Length).Trim();
			isOptional = true;

			String typeStr;
			if (StringHelper.EndsWithChar(beforeVarargs, ']'))
			{
				int endIndex = Brackets.IndexOfArrayBracketsStart(beforeVarargs, beforeVarargs.Length - 1);
				String endStr = beforeVarargs.Substring(endIndex);
				typeStr = beforeVarargs.Substring(0, endIndex).TrimEnd();
				// An array type before the dots gains one more "[]" level for the varargs.
				arrayWithSquareBrackets = "[]" + endStr;
			}
			else
			{
				arrayWithSquareBrackets = "[]";
				typeStr = beforeVarargs;
			}

			// With '<', type is the text before it, and typeArguments stays "" when the angle
			// bracket does not close.
			int genericIndex = beforeVarargs.IndexOf('<');
			if (genericIndex > -1)
			{
				type = beforeVarargs.Substring(0, genericIndex).TrimEnd();
				int endGenericIndex = Brackets.IndexOfClosingAngleBracket(beforeVarargs, genericIndex);
				if (endGenericIndex > -1)
				{
					typeArguments = beforeVarargs.Substring(genericIndex, endGenericIndex + 1 - genericIndex);
				}
			}
			else
			{
				type = typeStr;
			}

			return true;
		}

		String remainder;
		// Other parameters are split into type parts and a remainder whose leading identifier is
		// the name.
		PythonTypes.TrySplitDeclaration(str, out type, out typeArguments, out arrayWithSquareBrackets, out remainder);

		remainder = remainder.Trim();
		name = Identifiers.IdentifierStartingAt(remainder, 0);

		if (name.Length == 0)
		{
			return false;
		}

		String remainderAfterNameRemoval = remainder.Trim().Substring(name.Length);
		// Brackets after the name, as in "int a[]", replace the array suffix from the type split
		// with "[]".
		if (CodeText.MatchesAt(remainderAfterNameRemoval, 0, '[', true))
		{
			remainderAfterNameRemoval = remainderAfterNameRemoval.TrimStart();
			int closingIndex = Brackets.IndexOfClosingSquareBracket(remainderAfterNameRemoval, 0);
			if (closingIndex > -1)
			{
				arrayWithSquareBrackets = remainderAfterNameRemoval.Substring(0, closingIndex + 1);
			}
		}

		return true;
	}
}

internal static class LineCleanup
{
	/// <summary>
	/// The leading annotation text is removed together with the space after it.
	/// </summary>
	public static void RemoveOutOfBlockAnnotations(ref String line)
	{
		String annotations = Methods.GetLeadingAnnotations(line);
		if (annotations.Length > 0)
		{
			line = CodeText.ReplaceWord(line, annotations + " ", "", false, true);
		}
	}

	/// <summary>
	/// Replaces a type token in the line with newType and moves startIndex and endIndex by the
	/// length change; a 4-character token replaced by a 10-character type moves both by 6. The
	/// placeholder tokens are always replaced; other tokens only when their base type is a platform
	/// import for newType and the token itself is not. An empty token leaves everything unchanged.
	/// </summary>
	public static void ReplaceTypeTokenWithType(ref String line, String newType, ref String typeToken, ref int tokenIndex, ref int startIndex, ref int endIndex)
	{
		if (typeToken.Length == 0)
		{
			return;
		}

		int lengthDifference;
		if (typeToken == TypeTokens.TYPE_TOKEN || typeToken == TypeTokens.ARRAY_TYPE_TOKEN)
		{
			line = StringHelper.ReplaceAt(line, tokenIndex, typeToken.Length, newType);
			lengthDifference = newType.Length - typeToken.Length;
			startIndex = startIndex + lengthDifference;
			endIndex = endIndex + lengthDifference;
			typeToken = newType;
			return;
		}

		String baseType, typeArguments, arraySuffix;
		if (!ExpressionTypes.IsJavaPlatformImport(typeToken, newType) && ExpressionTypes.TryGetExpressionType(typeToken, out baseType, out typeArguments, out arraySuffix, false, false) && ExpressionTypes.IsJavaPlatformImport(baseType, newType))
		{
			line = StringHelper.ReplaceAt(line, tokenIndex, typeToken.Length, newType);
			int difference = newType.Length - typeToken.Length;
			startIndex = startIndex + difference;
			endIndex = endIndex + difference;
			typeToken = newType;
		}
	}

	public static void CleanUpLines(List<String> lines)
	{
		StatementHelper.SplitCodeAfterBlockComments(lines);
		bool partOfMultiLineComment = false;
		bool multiLineCommentStartedAtLineStart = false;
		bool insideOfCodeTag = false;
		bool insideOfDocCommentTag = false;
		bool partOfMultiLineStatement = false;

		// When an option's tag name is empty, its check below is skipped.
		String javaDocStartTag = "<" + Options.DOC_COMMENT_OPTIONS.DOC_COMMENT_TAG_START + ">";
		String javaDocEndTag = "</" + Options.DOC_COMMENT_OPTIONS.DOC_COMMENT_TAG_START + ">";
		String javaCodeTagStart = "<" + Options.DOC_COMMENT_OPTIONS.CODE_TAG_START + ">";
		String javaCodeTagEnd = "</" + Options.DOC_COMMENT_OPTIONS.CODE_TAG_START + ">";

		int lineNum = -1;
		// An index loop is used because the comment conversion may insert lines while the list is
		// being walked.
		while (lineNum < lines.Count - 1)
		{
			if (AppCore.CancelRequested)
			{
				return;
			}
			ConversionNotes.ClearPendingNotes();
			lineNum++;
			int originalLineNum = lineNum;

			String line = lines[lineNum].TrimEnd('\r');

			// Every line inside a code tag, including the one with the closing tag, becomes
			// "ignore".
			if (insideOfCodeTag)
			{
				if (CodeText.MatchesAt(line, 0, Comments.DOC_COMMENT_DELIMITER, true, true) && CodeText.IndexOfOutsideLiterals(line, javaCodeTagEnd, 0, true) > -1)
				{
					insideOfCodeTag = false;
				}
				lines[lineNum] = "ignore";
			}
			else if (insideOfDocCommentTag)
			{
				// Inside a doc-comment tag, lines are commented out until a doc line holds the end
				// tag; that line becomes "ignore".
				if (CodeText.MatchesAt(line, 0, Comments.DOC_COMMENT_DELIMITER, true, true) && CodeText.IndexOfOutsideLiterals(line, javaDocEndTag, 0, true) > -1)
				{
					insideOfDocCommentTag = false;
					lines[lineNum] = "ignore";
				}
				else
				{
					lines[lineNum] = Comments.CommentOut(line);
				}
			}
			else
			{
				bool isMultiLineComment;
				if (CodeText.MatchesAt(line, 0, Comments.DOC_COMMENT_DELIMITER, true, true))
				{
					if (Options.DOC_COMMENT_OPTIONS.CODE_TAG_START.Length > 0 && CodeText.IndexOfOutsideLiterals(line, javaCodeTagStart, 0, true) > -1)
					{
						insideOfCodeTag = true;
						lines[lineNum] = "ignore";
						continue;
					}
					// The doc-comment tag must follow the delimiter directly and must not be
					// inside a block comment.
					if (Options.DOC_COMMENT_OPTIONS.DOC_COMMENT_TAG_START.Length > 0 && !partOfMultiLineComment && CodeText.IndexOfOutsideLiterals(line, javaDocStartTag, 0, true) > -1)
					{
						int delimiterIndex = StringHelper.IndexOfOrdinal(line, Comments.DOC_COMMENT_DELIMITER);
						if (CodeText.MatchesAt(line, delimiterIndex + Comments.DOC_COMMENT_DELIMITER.Length, javaDocStartTag, true, true))
						{
							insideOfDocCommentTag = true;
							lines[lineNum] = "ignore";
							continue;
						}
					}
				}

				if (!partOfMultiLineComment)
				{
					if (CodeText.MatchesAt(line, 0, Comments.DOC_COMMENT_DELIMITER, true, true))
					{
						continue;
					}
					if (line.Trim() == "/**/")
					{
						lines[lineNum] = "ignore";
						continue;
					}
				}

				ConvertMultiLineCommentToSingleLineComments(ref line, lines, ref originalLineNum, ref partOfMultiLineComment, ref multiLineCommentStartedAtLineStart, out isMultiLineComment);
				// The comment conversion may insert lines after the current one (a brace and the
				// comment that followed it); they are scanned next, so the comment state opens.
				lines[lineNum] = line;
			}
		}

		lineNum = -1;
		// The second pass hands each doc-comment line to the options converter, carrying
		// partOfMultiLineStatement from line to line.
		while (lineNum < lines.Count - 1)
		{
			if (AppCore.CancelRequested)
			{
				return;
			}
			lineNum++;
			int originalLineNum2 = lineNum;

			String line = lines[lineNum].TrimEnd('\r');
			if (CodeText.MatchesAt(line, 0, Comments.DOC_COMMENT_DELIMITER, true, true))
			{
				Options.DOC_COMMENT_OPTIONS.ConvertDocCommentCodeTag(line, lines, lineNum, ref originalLineNum2, ref partOfMultiLineStatement);
			}
		}
	}

	private static void ConvertMultiLineCommentToSingleLineComments(ref String line, List<String> lines, ref int lineNum, ref bool partOfMultiLineComment, ref bool commentStartedAtLineStart, out bool isMultiLineComment)
	{
		isMultiLineComment = false;
		if (partOfMultiLineComment)
		{
			int commentEndIndex = StringHelper.IndexOfOrdinal(line, "*/");
			if (commentEndIndex > -1)
			{
				line = line.Remove(commentEndIndex, 2);
				line = "//" + line;
				isMultiLineComment = true;
				partOfMultiLineComment = false;
				commentStartedAtLineStart = false;
				return;
			}
			line = "//" + line;
			isMultiLineComment = true;
			return;
		}

		if (CodeText.IndexOfOutsideLiterals(line, "/*", 0, true) > -1)
		{
			int singleLineCommentIndex = Comments.IndexOfSingleLineComment(line);
			int startIndex = -1;
			while ((startIndex = CodeText.IndexOfOutsideLiterals(line, "/*", startIndex + 1, true)) > -1)
			{
				if (AppCore.CancelRequested)
				{
					return;
				}
				if (singleLineCommentIndex <= -1 || singleLineCommentIndex >= startIndex)
				{
					bool isWholeLine;
					if (StringHelper.StartsWith(line.TrimStart(), "/*"))
					{
						isWholeLine = true;
					}
					else
					{
						if (line[startIndex - 1] == '/')
						{
							return;
						}
						isWholeLine = false;
					}

					int endIndex = StringHelper.IndexOfOrdinal(line, "*/", startIndex + 2);
					if (endIndex > -1 && endIndex + 2 < line.Length && StringHelper.StartsWith(line.Substring(endIndex + 2), "/*"))
					{
						endIndex = StringHelper.IndexOfOrdinal(line, "*/", endIndex + 2);
					}

					if (endIndex == -1)
					{
						partOfMultiLineComment = true;
						if (isWholeLine)
						{
							line = "//" + line.Remove(startIndex, 2);
							commentStartedAtLineStart = true;
							isMultiLineComment = true;
						}
						else
						{
							// An unclosed comment that follows '{' is moved onto new lines: a
							// brace line, then the comment line. The current line keeps only the
							// text before the brace. The caller scans both inserted lines next.
							if (CodeText.PreviousNonWhiteSpaceChar(line, startIndex - 1) == '{')
							{
								int braceIndex = line.LastIndexOf('{', startIndex);
								String commentText = line.Substring(startIndex);
								lineNum = lineNum + 1;
								lines.Insert(lineNum, CodeText.LeadingWhiteSpace(line) + "{");
								lineNum = lineNum + 1;
								lines.Insert(lineNum, CodeText.LeadingWhiteSpace(line) + commentText);
								line = line.Substring(0, braceIndex).TrimEnd();
								partOfMultiLineComment = false;
								return;
							}
							// An unclosed comment after code becomes a "//" comment, and the state
							// stays set so the following lines are prefixed too.
							line = StringHelper.ReplaceAt(line, startIndex, 2, "//");
						}
					}
					else if (line.Length > endIndex + 2 && line.Substring(endIndex + 2).Trim().Length > 0)
					{
						if (isWholeLine)
						{
							line = CodeText.LeadingWhiteSpace(line) + line.Substring(endIndex + 2).Trim();
						}
						else
						{
							line = line.Substring(0, startIndex) + line.Substring(endIndex + 2);
							CodeText.NormalizeSpacing(ref line);
						}
					}
					else if (isWholeLine)
					{
						line = line.Remove(endIndex, 2);
						line = StringHelper.ReplaceAt(line, startIndex, 2, "//");
						isMultiLineComment = true;
					}
					else
					{
						line = line.Remove(endIndex, 2);
						line = StringHelper.ReplaceAt(line, startIndex, 2, "//");
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns block lambdas whose body starts on the next line into inline form. A block holding
	/// only "return x;" becomes "-&gt; x" (a block holding only a call "f(x);" becomes "-&gt; f(x)")
	/// and absorbs a closing ')' or ',' from the following line.
	/// Other blocks are marked and reported as issues. Returns the input unchanged when nothing was
	/// converted, and "" when cancelled.
	/// </summary>
	public static String ConvertBlockLambdas(String code)
	{
		List<String> lines = new List<String>(CodeText.SplitLines(code));
		StringBuilder result = new StringBuilder();
		bool converted = false;

		int lineNum = -1;
		while (lineNum < lines.Count - 1)
		{
			if (AppCore.CancelRequested)
			{
				return "";
			}
			ConversionNotes.ClearPendingNotes();

			lineNum++;

			String line = lines[lineNum].TrimEnd('\r');

			// "ignore" lines are left out of the output.
			if (line == "ignore")
			{
				continue;
			}

			String comment = "";
			// Lines that are only a comment pass through; otherwise the trailing comment is set
			// aside and appended again after conversion.
			if (!CodeText.MatchesAt(line, 0, Comments.SingleLineCommentStart, true, true))
			{
				Comments.SplitOffTrailingComment(ref line, out comment);

				String arrow = "->";

				int index = -1;
				while ((index = CodeText.IndexOfOutsideLiterals(line, arrow, index + 1, true)) > -1)
				{
					int endOfArrow = index + arrow.Length;

					if (endOfArrow >= line.Length || CodeText.NextNonWhiteSpaceChar(line, endOfArrow) == '{')
					{
						// Arrows in switch case or default labels are not lambdas, so scanning
						// this line stops.
						if (CodeText.MatchesAt(line, 0, "case", true, true) || CodeText.MatchesAt(line, 0, "default", true, true))
						{
							break;
						}

						int nextLineNum = ExpressionParser.GetNextLineIndex(lines, lineNum + 1);

						if (nextLineNum > -1 && StringHelper.StartsWithChar(lines[nextLineNum].TrimStart(), '{'))
						{
							converted = true;

							int startingBlockLine = nextLineNum;
							int endingBlockLine = BlockHelper.GetEndOfBlock(lines, startingBlockLine);

							if (endingBlockLine > -1)
							{
								bool isReturn = false;
								// Only a three-line block (brace, one statement, closing brace) is
								// inlined. Example: "f(x ->", "{", "return x + 1;", "});" becomes
								// "f(x -> x + 1);" because the text after the closing brace is
								// appended.
								if (endingBlockLine == startingBlockLine + 2)
								{
									String soleLineInBlock = lines[startingBlockLine + 1].Trim();

									// A sole call statement ("System.out.println(x);") is an expression body
									// as well.
									if (StringHelper.StartsWith(soleLineInBlock, "return ") || IsCallStatement(soleLineInBlock))
									{
										line = line.Insert(endOfArrow, " " + (StringHelper.StartsWith(soleLineInBlock, "return ") ? soleLineInBlock.Substring("return ".Length) : soleLineInBlock).TrimEnd(new char[] { ';', ' ' }));
										isReturn = true;

										String closingBraceLineLeadingStr = lines[endingBlockLine].Trim();
										if (closingBraceLineLeadingStr.Length > 1)
										{
											line += closingBraceLineLeadingStr.Substring(1);
										}

										lines[startingBlockLine] = "ignore";
										lines[startingBlockLine + 1] = "ignore";
										lines[endingBlockLine] = "ignore";

										// A ')' or ',' on the line after the block is pulled up so
										// the call stays on one line.
										if ((endingBlockLine + 1) < lines.Count)
										{
											String closingBraceLineTrailingStr = lines[endingBlockLine + 1].Trim();
											if (StringHelper.StartsWithChar(closingBraceLineTrailingStr, ')') || StringHelper.StartsWithChar(closingBraceLineTrailingStr, ','))
											{
												line += closingBraceLineTrailingStr;
												lines[endingBlockLine + 1] = "ignore";
											}
										}
									}
								}

								// Any other block is noted and commented out, along with following
								// lines that start with ')', ',' or ';', and with a further block
								// after another arrow; the scan stops at the first other code
								// line.
								if (isReturn == false)
								{
									ConversionNotes.Add(ConversionNote.BlockLambda);
									BlockHelper.CommentOutStatement(ref line, lines, lineNum);

									String codeAfterBlock = lines[endingBlockLine].TrimStart();
									for (int endingLineNum = endingBlockLine + 1; endingLineNum < lines.Count; endingLineNum++)
									{
										String currentLine = lines[endingLineNum].TrimStart();
										if (currentLine.TrimEnd().Length != 0 && !CodeText.MatchesAt(currentLine, 0, Comments.SingleLineCommentStart, true, true))
										{
											if (StringHelper.StartsWithChar(currentLine, ')') || StringHelper.StartsWithChar(currentLine, ',') || StringHelper.StartsWithChar(currentLine, ';'))
											{
												lines[endingLineNum] = Comments.CommentOut(lines[endingLineNum]);
											}
											else if (StringHelper.StartsWithChar(currentLine, '{') && StringHelper.EndsWith(codeAfterBlock.TrimEnd(), "->"))
											{
												int matchingEndingLineNum = BlockHelper.GetEndOfBlock(lines, endingLineNum);
												BlockHelper.CommentOutFollowingBlock(lines, endingLineNum - 1);
												codeAfterBlock = lines[matchingEndingLineNum].TrimStart();
												continue;
											}
											else
											{
												break;
											}

											codeAfterBlock = currentLine;
										}
									}

									// After one block that cannot be inlined, no further arrows on
									// this line are examined.
									break;
								}
							}
						}
					}
				}

				// Notes gathered for this line are written before the line itself.
				ConversionNotes.WriteMainPassNotes(result);
			}

			if (result.Length == 0)
			{
				result.Append(line);
			}
			else
			{
				result.Append("\r\n" + line);
			}

			if (comment.Length > 0)
			{
				result.Append(" " + Comments.SingleLineCommentStart + comment);
			}
		}

		if (converted)
		{
			return result.ToString();
		}
		// When nothing was converted, the original text is returned, so "ignore" lines and
		// original line breaks survive; converted output drops them and joins with "\r\n".
		return code;
	}

	/// <summary>
	/// Returns true when the statement is a call and nothing else ("a.f(x);", "this.g();"): one
	/// operand ending in ')' that does not start with a statement keyword such as "if(".
	/// </summary>
	private static bool IsCallStatement(String statement)
	{
		String call = statement.TrimEnd(new char[] { ';', ' ' });
		String firstWord = Identifiers.IdentifierStartingAt(call, 0);
		// Example: "if(x) f();" ends in ')' but starts with the keyword "if", so it is false;
		// "this.g();" passes because this is allowed and the whole text is one expression.
		return StringHelper.EndsWithChar(call, ')') && (!LanguageKeywords.IsJavaKeyword(firstWord) || firstWord == Keyword.This || firstWord == Keyword.Super) && ExpressionParser.ExpressionAfter(call, -1, ExpressionScanMode.None) == call;
	}

	/// <summary>
	/// annotations is only set to "". The scan stops at a marker inside parentheses or at an
	/// argument list that does not close; everything scanned so far is cut off, and the leading
	/// whitespace is kept.
	/// </summary>
	public static void CleanUpAndExtractAnnotations(ref String line, out String annotations, out bool hasOverrideAnnotation, out bool isFunctionalInterface)
	{
		annotations = "";
		hasOverrideAnnotation = false;
		isFunctionalInterface = false;
		bool hasOtherAnnotations = false;
		int annotationIndex;
		int index = 0;
		while (index < line.Length && (annotationIndex = StringHelper.IndexOfOrdinal(line, "@@", index)) > -1)
		{
			if (AppCore.CancelRequested)
			{
				return;
			}
			if (Brackets.IsInsideBrackets(line, annotationIndex, BracketKind.Round))
			{
				break;
			}

			String annotationName = Identifiers.QualifiedNameStartingAt(line, annotationIndex + "@@".Length);
			int nameIndex = StringHelper.IndexOfOrdinal(line, annotationName, annotationIndex);
			// An annotation with arguments counts as another annotation whatever its name, and the
			// scan continues after its closing parenthesis.
			if (CodeText.NextNonWhiteSpaceChar(line, nameIndex + annotationName.Length) == '(')
			{
				int openParenIndex = CodeText.IndexOfOutsideLiterals(line, '(', nameIndex);
				int closeParenIndex = Brackets.IndexOfClosingBracket(line, openParenIndex);
				// An argument list that does not close on this line ends the scan.
				if (closeParenIndex == -1)
				{
					break;
				}
				hasOtherAnnotations = true;
				index = closeParenIndex + 1;
			}
			else
			{
				index = nameIndex + annotationName.Length;
				// Override only sets its flag, while FunctionalInterface also counts as another
				// annotation.
				if (annotationName == "Override" || annotationName == "java.lang.Override")
				{
					hasOverrideAnnotation = true;
				}
				else if (annotationName == "FunctionalInterface" || annotationName == "java.lang.FunctionalInterface")
				{
					isFunctionalInterface = true;
					hasOtherAnnotations = true;
				}
				else
				{
					hasOtherAnnotations = true;
				}
			}
		}

		// Example "@@Override public void f()": the scan ends at index 10, leaving "public void
		// f()" with no note added.
		line = CodeText.LeadingWhiteSpace(line) + line.Substring(index).TrimStart();
		if (hasOtherAnnotations)
		{
			ConversionNotes.Add(ConversionNote.Annotations);
		}
	}
}
