using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Line classification and the analysis passes two to seven.
/// </summary>
internal static class LineClassifier
{
	/// <summary>
	/// Unboxing calls, searched as "." + key, and the numeric kind each one gives.
	/// </summary>
	public static readonly Dictionary<string, NumericTypeKind> UnboxingCalls = new Dictionary<string, NumericTypeKind>
	{
		{ "intValue()", NumericTypeKind.Int },
		{ "longValue()", NumericTypeKind.Long },
		{ "doubleValue()", NumericTypeKind.Double },
		{ "floatValue()", NumericTypeKind.Float },
		{ "shortValue()", NumericTypeKind.Short },
		{ "byteValue()", NumericTypeKind.Byte }
	};

	/// <summary>
	/// The words that may stand before a declaration.
	/// </summary>
	private static readonly HashSet<string> Modifiers = new HashSet<string>
	{
		"public", "protected", "private", "static", "final", "abstract", "native", "synchronized", "transient",
		"volatile", "strictfp", "default", "sealed", "non-sealed"
	};

	/// <summary>
	/// The Java keywords that begin statements, which are never a type.
	/// </summary>
	private static readonly HashSet<string> StatementWords = new HashSet<string>
	{
		"return", "throw", "new", "else", "case", "assert", "yield", "goto", "break", "continue", "do", "this", "super"
	};

	/// <summary>
	/// The list-like collection types, which all become a Python list.
	/// </summary>
	private static readonly HashSet<string> ListTypes = new HashSet<string>
	{
		"List", "ArrayList", "LinkedList", "Vector", "Stack", "AbstractList", "CopyOnWriteArrayList", "Collection"
	};

	/// <summary>
	/// Runs one analysis pass over code, filling the symbol tables for that pass. The lines are
	/// walked with their block structure: each type is entered in the context while its body is
	/// read member by member; method bodies and other blocks are skipped. With isFragment, code is a
	/// fragment read in the current context, which is then not reset. Returns code unchanged.
	/// </summary>
	public static string RunAnalysisPass(string code, ConversionPass pass, bool isFragment, string fileName, string extraText)
	{
		var lines = new List<string>(CodeText.SplitLines(code));
		if (!isFragment)
		{
			ConversionContext.Instance.ResetForFile(false, fileName);
		}

		// The open blocks; a type block stands for a type entered in the context.
		var blocks = new Stack<BlockKind>();
		var pending = BlockKind.UnknownBlock;
		var pendingHeader = "";
		for (var lineIndex = 0; lineIndex < lines.Count; lineIndex++)
		{
			if (AppCore.CancelRequested)
			{
				return code;
			}

			var line = lines[lineIndex].TrimEnd('\r');
			Comments.SplitOffTrailingComment(ref line, out _);
			line = line.Trim();
			if (line.Length == 0)
			{
				continue;
			}

			var inTypeBody = blocks.Count == 0 || IsTypeBlock(blocks.Peek());
			try
			{
				if (line == "{")
				{
					if (inTypeBody && pending == BlockKind.UnknownBlock && pass == ConversionPass.FieldInitializers && blocks.Count > 0 && blocks.Peek() == BlockKind.ClassBlock)
					{
						// An instance initializer: its statements join the field initializers in
						// source order, and its lines leave this copy.
						ForceDeclarationListHelper.GetDeclarationsForClassDeclaration(lines, lineIndex, false, false, out bool found);
						if (found)
						{
							lineIndex--;
							continue;
						}
					}

					var outerBlock = blocks.Count > 0 ? blocks.Peek() : BlockKind.UnknownBlock;
					var opened = inTypeBody ? pending : BlockKind.UnknownBlock;
					blocks.Push(opened);
					pending = BlockKind.UnknownBlock;
					if (IsTypeBlock(opened))
					{
						EnterType(pendingHeader, opened, pass, outerBlock);
					}

					continue;
				}

				if (IsClosingLine(line))
				{
					if (blocks.Count > 0 && IsTypeBlock(blocks.Pop()))
					{
						ConversionContext.Instance.LeaveType();
					}

					pending = BlockKind.UnknownBlock;
					continue;
				}

				if (!inTypeBody)
				{
					continue;
				}

				line = SkipAnnotations(line);
				pendingHeader = line;
				pending = BlockKind.UnknownBlock;
				if (line == Keyword.Static)
				{
					// a static initializer, read like a method body
					pending = BlockKind.MethodBlock;
					continue;
				}

				var typeName = ConversionContext.Instance.CurrentTypeName();
				var isInterface = blocks.Count > 0 && blocks.Peek() == BlockKind.InterfaceBlock;
				switch (CodeText.IndexOfWord(line, "@interface", 0, true) > -1 ? LineKind.Other : ClassifyLine(line, StringHelper.EndsWithChar(line, ';'), typeName))
				{
					case LineKind.PackageStatement:
						ConversionContext.Instance.SetNamespace(GetPackageName(line));
						break;
					case LineKind.ClassHeader:
						pending = BlockKind.ClassBlock;
						break;
					case LineKind.InterfaceHeader:
						pending = BlockKind.InterfaceBlock;
						break;
					case LineKind.EnumHeader:
						pending = BlockKind.EnumBlock;
						break;
					case LineKind.MethodHeader:
						pending = BlockKind.MethodBlock;
						RegisterMethod(line, pass, typeName, isInterface);
						break;
					case LineKind.AbstractMethodHeader:
					case LineKind.APIDeclaration:
						RegisterMethod(line, pass, typeName, isInterface);
						break;
					case LineKind.FieldDeclaration:
						RegisterField(line, pass, typeName, isInterface, lines, lineIndex);
						break;
					case LineKind.Other:
						// An interface method without a body is classified as a plain line.
						if (isInterface && GetMethodName(line).Length > 0 && StringHelper.EndsWithChar(line, ';'))
						{
							RegisterMethod(line, pass, typeName, true);
						}
						break;
				}
			}
			catch (System.Exception)
			{
				// As in the main pass, a line that fails leaves the rest of the file to be read.
			}
		}

		return code;
	}

	/// <summary>
	/// Classifies a line that only opens or closes a block ('{', '}', else, try, finally, do,
	/// break; isContinue is a plain continue).
	/// </summary>
	public static void ClassifyBlockLine(string line, bool inEnumBody, out bool isBlockLine, out bool isTry, out bool isFinally, out bool isElse, out bool isDo, out bool isOpeningBrace, out bool isClosingBrace, out bool isBreak, out bool isContinue)
	{
		var text = line.Trim();
		isOpeningBrace = text == "{";
		isClosingBrace = text == "}" || text == "};";
		isElse = text == Keyword.Else;
		isTry = text == Keyword.Try;
		isFinally = text == Keyword.Finally;
		isDo = text == "do";
		isBreak = StringHelper.RemoveWhiteSpace(text) == Keyword.Break + ";";
		// A plain continue ends the current pass of the loop; it is written as it is, after any
		// text the loop keeps for its end.
		isContinue = StringHelper.RemoveWhiteSpace(text) == Keyword.Continue + ";";
		isBlockLine = isOpeningBrace || isClosingBrace || isElse || isTry || isFinally || isDo || isBreak || isContinue;
	}

	/// <summary>
	/// Returns true when the interface method header at lineIndex has a body (a default method).
	/// </summary>
	public static bool InterfaceMethodHasBody(string line, List<string> lines, int lineIndex)
	{
		var nextIndex = BlockHelper.NextCodeLine(lines, lineIndex + 1);
		return !StringHelper.EndsWithChar(line.TrimEnd(), ';') && nextIndex > -1 && lines[nextIndex].Trim() == "{";
	}

	/// <summary>
	/// Classifies a type-level line. A method declaration without a body is an abstract method
	/// header only with "abstract" and a native declaration with "native"; otherwise (an interface
	/// method) it is a plain line. A one-word head before '(' is a constructor of currentTypeName.
	/// The line's own ';' tells whether a body follows, so statementEnds is not needed.
	/// </summary>
	public static LineKind ClassifyLine(string line, bool statementEnds, string currentTypeName)
	{
		var text = line;
		Comments.SplitOffTrailingComment(ref text, out _);
		text = SkipAnnotations(text.Trim());
		if (text.Length == 0)
		{
			return LineKind.Other;
		}

		if (CodeText.MatchesAt(text, 0, "package", false, true))
		{
			return LineKind.PackageStatement;
		}

		if (CodeText.MatchesAt(text, 0, "import", false, true))
		{
			return LineKind.ImportStatement;
		}

		var endsWithSemicolon = StringHelper.EndsWithChar(text, ';');
		var parenthesisIndex = CodeText.IndexOfOutsideLiterals(text, '(', 0);
		var equalsIndex = AssignmentIndex(text);
		var headEnd = text.Length;
		if (parenthesisIndex > -1 && (equalsIndex == -1 || parenthesisIndex < equalsIndex))
		{
			headEnd = parenthesisIndex;
		}
		else if (equalsIndex > -1)
		{
			headEnd = equalsIndex;
		}

		var words = Words(text.Substring(0, headEnd).TrimEnd(';', ' '), out bool isAbstract, out bool isNative);
		if (words.Count >= 2)
		{
			switch (words[0])
			{
				case "class":
					return LineKind.ClassHeader;
				case "interface":
					return LineKind.InterfaceHeader;
				case "enum":
					return LineKind.EnumHeader;
				case "record":
					return LineKind.RecordHeader;
			}
		}

		if (headEnd == parenthesisIndex)
		{
			// a generic method's type parameters come first
			if (words.Count > 0 && StringHelper.StartsWith(words[0], "<"))
			{
				words.RemoveAt(0);
			}

			var isConstructor = words.Count == 1 && currentTypeName.Length > 0 && words[0] == currentTypeName;
			var isMethod = words.Count == 2 && IsTypeName(words[0]) && Identifiers.IsIdentifier(words[1]);
			if (!isConstructor && !isMethod)
			{
				return LineKind.Other;
			}

			if (!endsWithSemicolon)
			{
				return LineKind.MethodHeader;
			}

			if (isNative)
			{
				return LineKind.APIDeclaration;
			}

			return isAbstract ? LineKind.AbstractMethodHeader : LineKind.Other;
		}

		if (equalsIndex > -1 || endsWithSemicolon)
		{
			// "int a = 1, b;" is read by its first declarator
			var firstDeclarator = CodeText.SplitOutsideBrackets(text.Substring(0, headEnd).TrimEnd(';', ' '), ',', false)[0];
			words = Words(firstDeclarator, out _, out _);
			if (words.Count == 2 && IsTypeName(words[0]) && Identifiers.IsIdentifier(words[1].TrimEnd('[', ']', ' ')))
			{
				return LineKind.FieldDeclaration;
			}
		}

		return LineKind.Other;
	}

	/// <summary>
	/// Returns true when line is a header whose single statement body follows without braces.
	/// </summary>
	public static bool IsBracelessHeader(string line)
	{
		var text = line;
		Comments.SplitOffTrailingComment(ref text, out _);
		text = text.Trim();
		if (text == Keyword.Else || text == "do")
		{
			return true;
		}

		var compact = StringHelper.RemoveWhiteSpace(text);
		if (!StringHelper.StartsWith(compact, "if(") && !StringHelper.StartsWith(compact, "elseif(") && !StringHelper.StartsWith(compact, "for(") && !StringHelper.StartsWith(compact, "while("))
		{
			return false;
		}

		// the header ends where its condition closes
		var openIndex = text.IndexOf('(');
		return Brackets.IndexOfClosingBracket(text, openIndex) == text.Length - 1;
	}

	/// <summary>
	/// Returns true when the '{' at lineIndex begins an initializer block that JavaConstructs.ExtractInstanceInitializer or
	/// JavaConstructs.ConvertStaticInitializer must rewrite.
	/// </summary>
	public static bool IsInitializerBlockStart(List<string> lines, int lineIndex, bool inMethodOrInterfaceOrEnum)
	{
		if (inMethodOrInterfaceOrEnum || lines[lineIndex].Trim() != "{")
		{
			return false;
		}

		// A block of its own follows a complete statement, another block or "static"; after any
		// other line the brace belongs to that line.
		var previousText = PreviousCodeLineText(lines, lineIndex - 1);
		return previousText.Length == 0 || previousText == Keyword.Static || StringHelper.EndsWithChar(previousText, ';') || StringHelper.EndsWithChar(previousText, '{') || StringHelper.EndsWithChar(previousText, '}');
	}

	/// <summary>
	/// Returns the class name from a class header.
	/// </summary>
	public static string GetClassName(string line)
	{
		return NameAfterWord(line, Keyword.Class);
	}

	/// <summary>
	/// Returns the enum name from an enum header.
	/// </summary>
	public static string GetEnumName(string line)
	{
		return NameAfterWord(line, "enum");
	}

	/// <summary>
	/// Returns the interface name from an interface header.
	/// </summary>
	public static string GetInterfaceName(string line)
	{
		return NameAfterWord(line, "interface");
	}

	/// <summary>
	/// Returns the method name from a method header: the name before its parameter list.
	/// </summary>
	public static string GetMethodName(string line)
	{
		var parenthesisIndex = CodeText.IndexOfOutsideLiterals(line, '(', 0);
		if (parenthesisIndex == -1)
		{
			return "";
		}

		var endIndex = parenthesisIndex - 1;
		while (endIndex >= 0 && line[endIndex] == ' ')
		{
			endIndex--;
		}

		// "name<T>(" after the type parameters were moved
		if (endIndex >= 0 && line[endIndex] == '>')
		{
			endIndex = Brackets.IndexOfOpeningBracket(line, endIndex) - 1;
		}

		return endIndex < 0 ? "" : Identifiers.IdentifierEndingAt(line, endIndex);
	}

	/// <summary>
	/// Returns the access-modifier word of line, or "" when it has none.
	/// </summary>
	public static string GetAccessModifier(string line)
	{
		foreach (var word in SkipAnnotations(line.Trim()).Split(' '))
		{
			if (word == Keyword.Public || word == Keyword.Protected || word == Keyword.Private)
			{
				return word;
			}

			if (!Modifiers.Contains(word))
			{
				break;
			}
		}

		return "";
	}

	/// <summary>
	/// Statement test used by StatementHelper.FallsThrough on the previous statement of a case: true for a jump out
	/// of the case (break, continue, return, throw).
	/// </summary>
	public static bool IsJumpStatement(string line)
	{
		var text = line.Trim();
		return CodeText.MatchesAt(text, 0, Keyword.Break, false, true) || CodeText.MatchesAt(text, 0, Keyword.Continue, false, true) || CodeText.MatchesAt(text, 0, Keyword.Return, false, true) || CodeText.MatchesAt(text, 0, Keyword.Throw, false, true);
	}

	/// <summary>
	/// Returns the package name from a package statement.
	/// </summary>
	public static string GetPackageName(string line)
	{
		var text = line.Trim();
		return text.Substring(text.IndexOf("package") + "package".Length).TrimEnd(';', ' ').Trim();
	}

	/// <summary>
	/// Finds the layout of the try-with-resources statement at lineIndex: its opening brace, the
	/// brace that ends its block and the line after it. A catch or finally there needs generated
	/// code, since a with statement takes none.
	/// </summary>
	public static void GetTryWithResourcesLayout(List<string> lines, int lineIndex, out int openBraceIndex, out int endTryIndex, out int nextLineIndex, out bool requiresGeneratedCode, out bool isSynchronized)
	{
		isSynchronized = false;
		requiresGeneratedCode = false;
		nextLineIndex = -1;
		endTryIndex = -1;
		openBraceIndex = BlockHelper.NextCodeLine(lines, lineIndex + 1);
		if (openBraceIndex == -1 || lines[openBraceIndex].Trim() != "{")
		{
			return;
		}

		endTryIndex = FindBlockEnd(lines, openBraceIndex);
		if (endTryIndex == -1)
		{
			return;
		}

		nextLineIndex = BlockHelper.NextCodeLine(lines, endTryIndex + 1);
		requiresGeneratedCode = nextLineIndex > -1 && (CodeText.MatchesAt(lines[nextLineIndex], 0, Keyword.Catch, true, true) || CodeText.MatchesAt(lines[nextLineIndex], 0, Keyword.Finally, true, true));
	}

	/// <summary>
	/// Records a single-type import: importedTypes gets the simple name, and an import of a nested
	/// type maps its name to "Outer.Inner" in importedMembers. An import from the Java library is
	/// skipped, since Python has no such module.
	/// </summary>
	public static void RecordImport(string line, Dictionary<string, string> importedTypes, Dictionary<string, string> importedMembers, out bool skip)
	{
		var importName = Identifiers.QualifiedNameEndingAt(line.Trim().TrimEnd(';', ' '), -1);
		skip = StringHelper.StartsWith(importName, "java.") || StringHelper.StartsWith(importName, "javax.");
		var parts = importName.Split('.');
		if (skip || parts.Length < 2)
		{
			return;
		}

		var simpleName = parts[parts.Length - 1];
		importedTypes[simpleName] = simpleName;
		if (char.IsUpper(parts[parts.Length - 2][0]))
		{
			importedMembers[simpleName] = parts[parts.Length - 2] + "." + simpleName;
		}
	}

	/// <summary>
	/// Returns true for the line kinds that the interface-member conversion leaves alone (all but
	/// methods, fields and plain lines).
	/// </summary>
	public static bool IsLeftAloneInInterface(LineKind lineKind)
	{
		return lineKind != LineKind.MethodHeader && lineKind != LineKind.FieldDeclaration && lineKind != LineKind.Other;
	}

	/// <summary>
	/// Returns true when typeName is a list-like collection type.
	/// </summary>
	public static bool IsListType(string typeName)
	{
		var name = typeName.Trim();
		if (name.IndexOf('<') > -1)
		{
			name = name.Substring(0, name.IndexOf('<')).TrimEnd();
		}

		if (StringHelper.StartsWith(name, "java.util."))
		{
			name = name.Substring("java.util.".Length);
		}

		return ListTypes.Contains(name);
	}

	/// <summary>
	/// Reads the generic type parameters of a class or interface header and their constraints (the
	/// bound after extends, "" for none); both are null when there are none.
	/// </summary>
	public static void GetTypeParameters(string headerLine, out List<string> typeParameters, out List<string> constraints)
	{
		typeParameters = null;
		constraints = null;
		var text = SkipAnnotations(headerLine.Trim());
		var words = Words(text, out _, out _);
		if (words.Count < 2)
		{
			return;
		}

		var nameIndex = StringHelper.IndexOfOrdinal(text, words[1], StringHelper.IndexOfOrdinal(text, words[0]) + words[0].Length);
		var openIndex = nameIndex + Identifiers.IdentifierStartingAt(text, nameIndex).Length;
		while (openIndex < text.Length && text[openIndex] == ' ')
		{
			openIndex++;
		}

		if (openIndex >= text.Length || text[openIndex] != '<')
		{
			return;
		}

		typeParameters = new List<string>();
		constraints = new List<string>();
		foreach (var parameter in CodeText.SplitOutsideBrackets(Brackets.GetEnclosedTextUntrimmed(text, openIndex), ',', true))
		{
			var name = Identifiers.IdentifierStartingAt(parameter.Trim(), 0);
			var extendsIndex = CodeText.IndexOfWord(parameter, Keyword.Extends, 0, true);
			typeParameters.Add(name);
			constraints.Add(extendsIndex == -1 ? "" : parameter.Substring(extendsIndex + Keyword.Extends.Length).Trim());
		}
	}

	/// <summary>
	/// Enters a type whose body opens in the context, which registers it; the third pass also
	/// registers its base types, the extended class first.
	/// </summary>
	private static void EnterType(string header, BlockKind kind, ConversionPass pass, BlockKind outerKind)
	{
		var name = kind == BlockKind.ClassBlock ? GetClassName(header) : kind == BlockKind.EnumBlock ? GetEnumName(header) : GetInterfaceName(header);
		GetTypeParameters(header, out var typeParameters, out var constraints);
		var isStatic = CodeText.IndexOfWord(header, Keyword.Static, 0, true) > -1;
		var isAbstract = kind == BlockKind.InterfaceBlock || CodeText.IndexOfWord(header, Keyword.Abstract, 0, true) > -1;
		var typeKind = kind == BlockKind.ClassBlock ? TypeDeclarationKind.ClassType : kind == BlockKind.EnumBlock ? TypeDeclarationKind.EnumType : TypeDeclarationKind.InterfaceType;
		ConversionContext.Instance.EnterType(name, typeParameters, constraints, typeKind, isAbstract, isStatic, false, new HashSet<BaseTypeDescriptor>());
		var info = DeclarationSymbolTable.Instance.CurrentTypeInfo;
		if (pass == ConversionPass.TypesAndStaticMembers && info != null && info.Outer == null)
		{
			info.Module = HelperClassManager.CurrentModuleName;
		}

		if (pass == ConversionPass.TypesAndStaticMembers && info != null && kind == BlockKind.ClassBlock && !isStatic && outerKind == BlockKind.ClassBlock)
		{
			// a class nested in a class, without static, is an inner class
			info.IsInnerClass = true;
		}
		else if (pass == ConversionPass.BaseClasses)
		{
			var key = SymbolTableBase.CurrentTypeKey;
			var baseTypes = new HashSet<BaseTypeDescriptor>();
			var interfaces = new List<string>();
			foreach (var baseType in BaseTypeNames(header, kind, out var extendedClass))
			{
				ExpressionParser.SplitGenericType(baseType, out var hintBefore, out var hintAfter);
				baseTypes.Add(new BaseTypeDescriptor(ExpressionParser.SimpleTypeName(hintBefore), hintBefore, hintBefore, hintAfter));
				if (baseType == extendedClass)
				{
					ConversionContext.Instance.RecordBaseType(hintBefore, hintAfter);
				}
				else
				{
					interfaces.Add(baseType);
				}
			}

			DeclarationSymbolTable.Instance.RegisterType(key, typeParameters == null ? 0 : typeParameters.Count, baseTypes);
			ConversionContext.Instance.RecordBaseTypeNames(interfaces);
		}
	}

	/// <summary>
	/// On the fourth pass, registers a method or constructor of the current type; a constructor is
	/// counted in the type's information once.
	/// </summary>
	private static void RegisterMethod(string header, ConversionPass pass, string typeName, bool isInterface)
	{
		if (pass != ConversionPass.Members || typeName.Length == 0)
		{
			return;
		}

		var methodName = GetMethodName(header);
		var head = Words(header.Substring(0, CodeText.IndexOfOutsideLiterals(header, '(', 0)), out _, out _);
		var isStatic = CodeText.IndexOfWord(header.Substring(0, CodeText.IndexOfOutsideLiterals(header, '(', 0)), Keyword.Static, 0, true) > -1;
		var info = DeclarationSymbolTable.Instance.CurrentTypeInfo;
		var constructorCount = info == null ? 0 : info.ConstructorCount;
		DeclarationSymbolTable.Instance.AddMemberDeclaration(header, methodName, typeName, false, false, ConversionContext.Instance.TypeDepth > 1, isInterface, isStatic);
		if (info != null && head.Count == 1 && head[0] == typeName && info.ConstructorCount == constructorCount)
		{
			info.MarkHasConstructor();
		}
	}

	/// <summary>
	/// Hands a field to AnalyzeField on the passes that read fields: the fourth registers it, the
	/// sixth applies renames and the seventh queues instance-field initialisers. Interface fields
	/// are constants and read as static. Extra names of the declaration are inserted as lines of
	/// their own and read in turn.
	/// </summary>
	private static void RegisterField(string line, ConversionPass pass, string typeName, bool isInterface, List<string> lines, int lineIndex)
	{
		if (typeName.Length == 0 || pass != ConversionPass.Members && pass != ConversionPass.Body && pass != ConversionPass.FieldInitializers)
		{
			return;
		}

		var field = CodeText.LeadingWhiteSpace(lines[lineIndex]) + line;
		if (isInterface && CodeText.IndexOfWord(field, Keyword.Static, 0, true) == -1)
		{
			field = CodeText.LeadingWhiteSpace(field) + Keyword.Static + " " + field.TrimStart();
		}

		var fieldIndex = lineIndex;
		AnalyzeField.FieldAnalyze(ref field, typeName, pass, false, lines, ref fieldIndex, null, out _, out _, out _);
	}

	/// <summary>
	/// The base types of a class (extends, then implements) or of an interface (extends), with
	/// their type arguments; extendedClass is the class's base class.
	/// </summary>
	private static List<string> BaseTypeNames(string header, BlockKind kind, out string extendedClass)
	{
		extendedClass = "";
		var baseTypes = new List<string>();
		foreach (var clause in new[] { Keyword.Extends, "implements" })
		{
			var clauseIndex = CodeText.IndexOfWord(header, clause, 0, true);
			while (clauseIndex > -1 && Brackets.IsInsideBrackets(header, clauseIndex, BracketKind.Angle))
			{
				clauseIndex = CodeText.IndexOfWord(header, clause, clauseIndex + 1, true);
			}

			if (clauseIndex == -1 || kind == BlockKind.EnumBlock)
			{
				continue;
			}

			var clauseText = header.Substring(clauseIndex + clause.Length);
			var nextClause = CodeText.IndexOfWord(clauseText, clause == Keyword.Extends ? "implements" : "permits", 0, true);
			if (nextClause > -1)
			{
				clauseText = clauseText.Substring(0, nextClause);
			}

			foreach (var baseType in CodeText.SplitOutsideBrackets(clauseText, ',', true))
			{
				baseTypes.Add(baseType.Trim());
			}

			if (clause == Keyword.Extends && kind == BlockKind.ClassBlock && baseTypes.Count > 0)
			{
				extendedClass = baseTypes[0];
			}
		}

		return baseTypes;
	}

	/// <summary>
	/// True for the block of a class, interface or enum body.
	/// </summary>
	private static bool IsTypeBlock(BlockKind kind)
	{
		return kind == BlockKind.ClassBlock || kind == BlockKind.InterfaceBlock || kind == BlockKind.EnumBlock;
	}

	/// <summary>
	/// The name that follows word in a header, without its type parameters.
	/// </summary>
	private static string NameAfterWord(string line, string word)
	{
		var wordIndex = CodeText.IndexOfWord(line, word, 0, true);
		return wordIndex == -1 ? "" : Identifiers.IdentifierStartingAt(line, wordIndex + word.Length);
	}

	/// <summary>
	/// Skips the annotations ("@@Name" or "@@Name(...)") that begin text.
	/// </summary>
	private static string SkipAnnotations(string text)
	{
		while (StringHelper.StartsWith(text, "@") && !CodeText.MatchesAt(text, 0, "@interface", false, true))
		{
			var index = 0;
			while (index < text.Length && text[index] == '@')
			{
				index++;
			}

			index += Identifiers.QualifiedNameStartingAt(text, index).Length;
			if (CodeText.NextNonWhiteSpaceChar(text, index) == '(')
			{
				index = Brackets.IndexOfClosingBracket(text, text.IndexOf('(', index)) + 1;
				if (index == 0)
				{
					return text;
				}
			}

			text = text.Substring(index).TrimStart();
		}

		return text;
	}

	/// <summary>
	/// Splits a declaration head into its words, keeping "Map&lt;K, V&gt;" whole, and drops the
	/// leading modifiers and annotations.
	/// </summary>
	private static List<string> Words(string head, out bool isAbstract, out bool isNative)
	{
		isAbstract = false;
		isNative = false;
		var words = new List<string>();
		foreach (var word in CodeText.SplitOutsideBrackets(head, ' ', true))
		{
			var text = word.Trim();
			if (words.Count == 0 && Modifiers.Contains(text))
			{
				isAbstract |= text == Keyword.Abstract;
				isNative |= text == "native";
			}
			else if (words.Count > 0 || !StringHelper.StartsWith(text, "@"))
			{
				words.Add(text);
			}
		}

		return words;
	}

	/// <summary>
	/// True when text can be a type: a (qualified) name with optional type arguments and array
	/// brackets.
	/// </summary>
	private static bool IsTypeName(string text)
	{
		if (StatementWords.Contains(text))
		{
			return false;
		}

		var angleIndex = text.IndexOf('<');
		var name = (angleIndex == -1 ? text : text.Substring(0, angleIndex)).Replace("[]", "").Replace("...", "");
		return name.Length > 0 && Identifiers.IsIdentifierStart(name[0]) && name.Replace(".", "").Length > 0 && Identifiers.IsIdentifier(name.Replace(".", "_")) && (angleIndex == -1 || StringHelper.EndsWithChar(text.Replace("[]", "").Replace("...", ""), '>'));
	}

	/// <summary>
	/// Index of the first assignment '=' outside literals and brackets; -1 when there is none.
	/// </summary>
	private static int AssignmentIndex(string text)
	{
		var inLiteral = CodeText.LiteralMask(text);
		var depth = 0;
		for (var index = 0; index < text.Length; index++)
		{
			if (inLiteral[index])
			{
				continue;
			}

			var character = text[index];
			if (character == '(' || character == '[' || character == '{')
			{
				depth++;
			}
			else if (character == ')' || character == ']' || character == '}')
			{
				depth--;
			}
			else if (character == '=' && depth == 0 && ExpressionParser.IsAssignmentAt(text, index))
			{
				return index;
			}
		}

		return -1;
	}


	/// <summary>
	/// The code of the last code line at or before start, without its trailing comment; "" when
	/// there is none.
	/// </summary>
	private static string PreviousCodeLineText(List<string> lines, int start)
	{
		for (var index = start; index >= 0; index--)
		{
			var text = lines[index];
			Comments.SplitOffTrailingComment(ref text, out _);
			text = text.Trim();
			if (text.Length > 0 && text != "ignore")
			{
				return text;
			}
		}

		return "";
	}

	/// <summary>
	/// True for a line that closes a block: "}", "};", "}," (an enum constant's body) or the "}
	/// while (...);" of a do-while.
	/// </summary>
	private static bool IsClosingLine(string text)
	{
		return text == "}" || text == "};" || text == "}," || StringHelper.StartsWith(text, "}") && StatementHelper.IsWhileLine(text, out _, out _);
	}

	/// <summary>
	/// Index of the line that closes the block opened by the '{' line at openIndex; -1 when it is
	/// not closed.
	/// </summary>
	internal static int FindBlockEnd(List<string> lines, int openIndex)
	{
		var depth = 0;
		for (var index = openIndex; index < lines.Count; index++)
		{
			var text = lines[index];
			Comments.SplitOffTrailingComment(ref text, out _);
			text = text.Trim();
			if (text == "{")
			{
				depth++;
			}
			else if (IsClosingLine(text))
			{
				depth--;
				if (depth == 0)
				{
					return index;
				}
			}
		}

		return -1;
	}
} //End of class LineClassifier
