using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Converts anonymous inner classes ("new X() { ... }") into generated static nested classes of
/// the class being converted, written after the method that uses them, before a static field
/// they set, at the end of the class for an instance field.
/// </summary>
internal static class AnonymousClassConverter
{
	/// <summary>
	/// Marker inside the names of the generated classes; a class name containing it is nested.
	/// </summary>
	public const string GeneratedNameMarker = "_Anonymous";

	/// <summary>
	/// The keywords that name a type, after which a declared name follows.
	/// </summary>
	private static readonly HashSet<string> PrimitiveTypes = new HashSet<string> { "void", "boolean", "byte", "char", "short", "int", "long", "float", "double" };

	/// <summary>
	/// The lines of the generated classes not yet inserted by InsertPendingClasses.
	/// </summary>
	private static readonly List<string> pendingLines = new List<string>();

	/// <summary>
	/// How many classes have been generated for each base type name, for unique names.
	/// </summary>
	private static readonly Dictionary<string, int> generatedCounts = new Dictionary<string, int>();

	/// <summary>
	/// Resets the anonymous-class state on leaving a class whose name lacks the marker: generated
	/// lines not yet inserted are dropped.
	/// </summary>
	public static void Reset()
	{
		pendingLines.Clear();
	}

	/// <summary>
	/// Returns true when line is the header of an anonymous inner class in the first pass's line
	/// form: it ends with "new X(...)" and the next code line is the body's "{". Gives the text
	/// before "new", the text after the body's closing '}', the index of the "{" line (outerStartIndex),
	/// of the '}' line and the position of "new" in line.
	/// </summary>
	public static bool IsAnonymousClassHeader(string line, List<string> lines, int lineIndex, out string beforeText, out string afterText, out int outerStartIndex, out int closingBraceIndex, out int newIndex)
	{
		beforeText = "";
		afterText = "";
		closingBraceIndex = -1;
		outerStartIndex = ExpressionParser.GetNextLineIndex(lines, lineIndex + 1);
		string code = line;
		Comments.SplitOffTrailingComment(ref code, out string _);
		newIndex = NewIndex(code);
		if (newIndex == -1 || outerStartIndex == -1 || lines[outerStartIndex].Trim() != "{")
		{
			return false;
		}
		closingBraceIndex = BlockHelper.GetEndOfBlock(lines, outerStartIndex);
		if (closingBraceIndex == -1)
		{
			return false;
		}
		beforeText = code.Substring(0, newIndex);
		afterText = lines[closingBraceIndex].Trim().Substring(1);
		return true;
	}

	/// <summary>
	/// Inserts the pending generated class lines after index and advances index past them. The
	/// analysis passes, which skipped them inside the enclosing code, first read them as nested
	/// classes, so that their fields and methods are known as a named nested class's are.
	/// </summary>
	public static void InsertPendingClasses(List<string> lines, ref int index)
	{
		if (pendingLines.Count == 0)
		{
			return;
		}
		for (ConversionPass pass = ConversionPass.TypesAndStaticMembers; pass <= ConversionPass.FieldInitializers; pass++)
		{
			LineClassifier.RunAnalysisPass(string.Join("\n", pendingLines), pass, true, "", "");
		}
		lines.InsertRange(index + 1, pendingLines);
		index += pendingLines.Count;
		pendingLines.Clear();
	}

	/// <summary>
	/// Converts the anonymous inner class found by IsAnonymousClassHeader: its body becomes a generated static
	/// nested class (written later by InsertPendingClasses), the body lines leave lines, and line creates an
	/// instance of the generated class; for a static field line is emptied, and the class and then
	/// the field are inserted after it. Returns false, changing nothing, when the class passes
	/// constructor arguments or its body uses a name it does not declare (a local, or an instance
	/// field or method of the enclosing code), which a nested class could not reach. The other
	/// parameters are not needed for this.
	/// </summary>
	public static bool ConvertToNestedClass(ref string line, bool inMethod, bool isStaticMethod, Dictionary<string, string> importedTypes, Dictionary<string, string> importedMembers, string beforeText, string afterText, List<string> lines, int lineIndex, int outerStartIndex)
	{
		string code = line;
		Comments.SplitOffTrailingComment(ref code, out string _);
		int openIndex = Brackets.IndexOfOpeningBracket(code, code.Length - 1);
		int closeIndex = BlockHelper.GetEndOfBlock(lines, outerStartIndex);
		if (Brackets.GetEnclosedText(code, openIndex).Length > 0 || closeIndex == -1)
		{
			return false;
		}
		List<string> body = lines.GetRange(outerStartIndex + 1, closeIndex - outerStartIndex - 1);
		if (!IsSelfContained(body))
		{
			return false;
		}
		string typeText = code.Substring(beforeText.Length + "new".Length, openIndex - beforeText.Length - "new".Length).Trim();
		string typeName = typeText.IndexOf('<') > -1 ? typeText.Substring(0, typeText.IndexOf('<')) : typeText;
		typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
		generatedCounts.TryGetValue(typeName, out int count);
		generatedCounts[typeName] = ++count;
		string className = typeName + GeneratedNameMarker + (count > 1 ? count.ToString() : "");
		// Only a base type declared in the converted sources exists in the Python output.
		string baseText = DeclarationSymbolTable.Instance.FindSymbol(typeName) == null ? "" : " extends " + typeText.Replace("<>", "");
		string indent = CodeText.LeadingWhiteSpace(lines[outerStartIndex]);
		string classIndent = inMethod && indent.Length >= OutputText.IndentUnit.Length ? indent.Substring(OutputText.IndentUnit.Length) : indent;
		pendingLines.Add("");
		if (baseText.Length == 0)
		{
			AddCallMethod(body);
		}
		pendingLines.Add(classIndent + "private static class " + className + baseText);
		pendingLines.Add(classIndent + "{");
		foreach (string bodyLine in body)
		{
			pendingLines.Add(bodyLine.Trim().Length == 0 ? "" : classIndent + OutputText.IndentUnit + CodeText.RemoveFirstCharacters(bodyLine, System.Math.Min(CodeText.LeadingWhiteSpace(bodyLine).Length, indent.Length + OutputText.IndentUnit.Length)));
		}
		pendingLines.Add(classIndent + "}");
		lines.RemoveRange(outerStartIndex, closeIndex - outerStartIndex + 1);
		if (!inMethod && CodeText.IndexOfWord(beforeText, Keyword.Static, 0, true) > -1)
		{
			// A static field is set in the class body, which names only the classes above it: the
			// line is written again after the generated class, with the field's source text.
			string field = lines[lineIndex];
			Comments.SplitOffTrailingComment(ref field, out string _);
			int index = lineIndex;
			InsertPendingClasses(lines, ref index);
			lines.Insert(index + 1, field.Substring(0, NewIndex(field)) + "new " + className + "()" + afterText);
			line = "";
			return true;
		}
		line = beforeText + "new " + ConversionContext.Instance.CurrentTypeName() + "." + className + "()" + afterText;
		return true;
	}

	/// <summary>
	/// The index of "new" when code ends with "new X(...)" (X possibly qualified or generic), else
	/// -1.
	/// </summary>
	public static int NewIndex(string code)
	{
		code = code.TrimEnd();
		if (!StringHelper.EndsWithChar(code, ')'))
		{
			return -1;
		}
		int openIndex = Brackets.IndexOfOpeningBracket(code, code.Length - 1);
		if (openIndex < 1)
		{
			return -1;
		}
		string before = code.Substring(0, openIndex).TrimEnd();
		if (StringHelper.EndsWithChar(before, '>'))
		{
			int angleIndex = Brackets.IndexOfOpeningAngleBracket(before, before.Length - 1);
			if (angleIndex < 1)
			{
				return -1;
			}
			before = before.Substring(0, angleIndex).TrimEnd();
		}
		string typeName = Identifiers.QualifiedNameEndingAt(before, -1);
		if (typeName.Length == 0)
		{
			return -1;
		}
		before = before.Substring(0, before.Length - typeName.Length).TrimEnd();
		int newIndex = before.Length - "new".Length;
		return CodeText.LastIndexOfWord(before, "new", newIndex, true) == newIndex && newIndex > -1 ? newIndex : -1;
	}

	/// <summary>
	/// A library interface's instance is called as a Python callable ("r.run()" becomes "r()"),
	/// so a body with one method also gets a "__call__" method passing its arguments on to it.
	/// </summary>
	private static void AddCallMethod(List<string> body)
	{
		int headerIndex = -1;
		BraceCounter braceCounter = new BraceCounter();
		for (int index = 0; index + 1 < body.Count; index++)
		{
			if (braceCounter.UnendedBlocks == 0 && body[index + 1].Trim() == "{" && body[index].IndexOf('(') > -1)
			{
				if (headerIndex > -1)
				{
					return;
				}
				headerIndex = index;
			}
			braceCounter.CountBraces(body[index], out bool _);
		}
		if (headerIndex == -1)
		{
			return;
		}
		string header = body[headerIndex].Trim();
		// Annotations before the header are left out.
		while (StringHelper.StartsWith(header, "@@"))
		{
			int nameEnd = 2 + Identifiers.QualifiedNameStartingAt(header, 2).Length;
			header = (CodeText.NextNonWhiteSpaceChar(header, nameEnd) == '(' ? header.Substring(Brackets.IndexOfClosingBracket(header, header.IndexOf('(', nameEnd)) + 1) : header.Substring(nameEnd)).TrimStart();
		}
		int openIndex = header.IndexOf('(');
		int closeIndex = Brackets.IndexOfClosingBracket(header, openIndex);
		string methodName = Identifiers.IdentifierEndingAt(header, openIndex - 1);
		string before = header.Substring(0, header.LastIndexOf(methodName, openIndex, System.StringComparison.Ordinal));
		List<string> arguments = new List<string>();
		foreach (string parameter in CodeText.SplitOutsideBrackets(Brackets.GetEnclosedText(header, openIndex), ',', true))
		{
			arguments.Add(Identifiers.IdentifierEndingAt(parameter, -1));
		}
		string indent = CodeText.LeadingWhiteSpace(body[headerIndex]);
		int endIndex = BlockHelper.GetEndOfBlock(body, headerIndex + 1);
		body.InsertRange(endIndex + 1, new[] { indent + before + "__call__" + header.Substring(openIndex, closeIndex - openIndex + 1), indent + "{",
			indent + OutputText.IndentUnit + (CodeText.LastIndexOfWord(before, "void", before.Length, true) > -1 ? "" : "return ") + "this." + methodName + "(" + string.Join(", ", arguments) + ");", indent + "}" });
	}

	/// <summary>
	/// True when every lower-case name the body uses, other than after '.', is a keyword, a static
	/// field or method of the enclosing types that no local hides, or is declared in the body (it
	/// follows a type, as in "int x", "List&lt;T&gt; x", "int[] x" or "void run", or is a lambda
	/// parameter "x -&gt;"), and the body does not use "Outer.this".
	/// </summary>
	private static bool IsSelfContained(List<string> body)
	{
		// Each name with the character before it ('a' after a name, 'g' after a generic's '>') and
		// whether it is called.
		List<(string word, char previous, bool isCall)> words = new List<(string, char, bool)>();
		HashSet<string> declared = new HashSet<string>();
		foreach (string bodyLine in body)
		{
			string code = bodyLine.Trim();
			Comments.SplitOffTrailingComment(ref code, out string _);
			bool[] inLiteral = CodeText.LiteralMask(code);
			char previous = ' ';
			// A line that declares a name outside brackets declares each name after a ',' there
			// too ("int n = 10, m").
			int depth = 0;
			bool declaresNames = false;
			for (int index = 0; index < code.Length; index++)
			{
				if (inLiteral[index])
				{
					previous = '"';
				}
				else if (Identifiers.IsIdentifierStart(code[index]))
				{
					string word = Identifiers.IdentifierStartingAt(code, index);
					string previousWord = previous == 'a' ? words[words.Count - 1].word : "";
					bool afterType = previousWord.Length > 0 && (!LanguageKeywords.IsJavaKeyword(previousWord) || PrimitiveTypes.Contains(previousWord)) || previous == ']' || previous == 'g';
					declaresNames |= afterType && depth == 0;
					if (afterType || previous == ',' && depth == 0 && declaresNames || CodeText.MatchesAt(code, index + word.Length, "->", true, true))
					{
						declared.Add(word);
					}
					words.Add((word, previous, CodeText.MatchesAt(code, index + word.Length, '(', true)));
					index += word.Length - 1;
					previous = 'a';
				}
				else if (code[index] == '>' && Brackets.IndexOfOpeningAngleBracket(code, index) > -1)
				{
					previous = 'g';
				}
				else if (!char.IsWhiteSpace(code[index]))
				{
					depth += "([{".IndexOf(code[index]) > -1 ? 1 : ")]}".IndexOf(code[index]) > -1 ? -1 : 0;
					previous = code[index];
				}
			}
		}
		foreach (var (word, previous, isCall) in words)
		{
			if (word == "this" && previous == '.')
			{
				return false;
			}
			if (previous != '.' && char.IsLower(word[0]) && !LanguageKeywords.IsJavaKeyword(word) && !declared.Contains(word) && !IsStaticMember(word, isCall))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when name is a static field, or a static method when isCall, of the type being
	/// converted or of a type around it, and no local or parameter of that name hides it.
	/// </summary>
	private static bool IsStaticMember(string name, bool isCall)
	{
		DeclarationSymbolTable symbols = DeclarationSymbolTable.Instance;
		// A static member is qualified with the path of the type that declares it.
		return (isCall || symbols.FindVariable(name) == null) && symbols.MemberQualifier(name, isCall, out SymbolInfo owner) is string qualifier && qualifier == owner.Path;
	}
} //End of class AnonymousClassConverter
