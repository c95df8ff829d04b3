using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Line classification and the analysis passes two to seven.
/// </summary>
internal static class _g997
{
	/// <summary>
	/// Unboxing calls, searched as "." + key, and the numeric kind each one gives.
	/// </summary>
	public static readonly Dictionary<string, Copyright_LorriVik_g341> _g998 = new Dictionary<string, Copyright_LorriVik_g341>
	{
		{ "intValue()", Copyright_LorriVik_g341.Int },
		{ "longValue()", Copyright_LorriVik_g341.Long },
		{ "doubleValue()", Copyright_LorriVik_g341.Double },
		{ "floatValue()", Copyright_LorriVik_g341.Float },
		{ "shortValue()", Copyright_LorriVik_g341.Short },
		{ "byteValue()", Copyright_LorriVik_g341.Byte }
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
	/// read member by member; method bodies and other blocks are skipped. With flag, code is a
	/// fragment read in the current context, which is then not reset. Returns code unchanged.
	/// </summary>
	public static string _g1002(string code, _g994 pass, bool flag, string fileName, string extraText)
	{
		var lines = new List<string>(_g1497._g1522(code));
		if (!flag)
		{
			_g2347._g2348._g1428(false, fileName);
		}

		// The open blocks; a type block stands for a type entered in the context.
		var blocks = new Stack<_g2167>();
		var pending = _g2167.UnknownBlock;
		var pendingHeader = "";
		for (var lineIndex = 0; lineIndex < lines.Count; lineIndex++)
		{
			if (AppCore.Copyright_LorriVik_g216)
			{
				return code;
			}

			var line = lines[lineIndex].TrimEnd('\r');
			_g322.Copyright_LorriVik_g331(ref line, out _);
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
					if (inTypeBody && pending == _g2167.UnknownBlock && pass == _g994.FieldInitializers && blocks.Count > 0 && blocks.Peek() == _g2167.ClassBlock)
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

					var outerBlock = blocks.Count > 0 ? blocks.Peek() : _g2167.UnknownBlock;
					var opened = inTypeBody ? pending : _g2167.UnknownBlock;
					blocks.Push(opened);
					pending = _g2167.UnknownBlock;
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
						_g2347._g2348._g1402();
					}

					pending = _g2167.UnknownBlock;
					continue;
				}

				if (!inTypeBody)
				{
					continue;
				}

				line = SkipAnnotations(line);
				pendingHeader = line;
				pending = _g2167.UnknownBlock;
				if (line == _g662._g580)
				{
					// a static initializer, read like a method body
					pending = _g2167.MethodBlock;
					continue;
				}

				var typeName = _g2347._g2348._g1407();
				var isInterface = blocks.Count > 0 && blocks.Peek() == _g2167.InterfaceBlock;
				switch (_g1497._g1548(line, "@interface", 0, true) > -1 ? _g995.Other : _g1012(line, _g1473._g1480(line, ';'), typeName))
				{
					case _g995.PackageStatement:
						_g2347._g2348._g1404(_g1033(line));
						break;
					case _g995.ClassHeader:
						pending = _g2167.ClassBlock;
						break;
					case _g995.InterfaceHeader:
						pending = _g2167.InterfaceBlock;
						break;
					case _g995.EnumHeader:
						pending = _g2167.EnumBlock;
						break;
					case _g995.MethodHeader:
						pending = _g2167.MethodBlock;
						RegisterMethod(line, pass, typeName, isInterface);
						break;
					case _g995.AbstractMethodHeader:
					case _g995.APIDeclaration:
						RegisterMethod(line, pass, typeName, isInterface);
						break;
					case _g995.FieldDeclaration:
						RegisterField(line, pass, typeName, isInterface, lines, lineIndex);
						break;
					case _g995.Other:
						// An interface method without a body is classified as a plain line.
						if (isInterface && _g1025(line).Length > 0 && _g1473._g1480(line, ';'))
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
	/// break; isIfBlockEnd is a plain continue).
	/// </summary>
	public static void _g1005(string line, bool inEnumBody, out bool isBlockLine, out bool isTry, out bool isFinally, out bool isElse, out bool isDo, out bool isOpeningBrace, out bool isClosingBrace, out bool isBreak, out bool isIfBlockEnd)
	{
		var text = line.Trim();
		isOpeningBrace = text == "{";
		isClosingBrace = text == "}" || text == "};";
		isElse = text == _g662._g674;
		isTry = text == _g662._g713;
		isFinally = text == _g662.Copyright_LorriVik_g681;
		isDo = text == "do";
		isBreak = _g1473._g1474(text) == _g662.Copyright_LorriVik_g666 + ";";
		// A plain continue ends the current pass of the loop; it is written as it is, after any
		// text the loop keeps for its end.
		isIfBlockEnd = _g1473._g1474(text) == _g662.Copyright_LorriVik_g671 + ";";
		isBlockLine = isOpeningBrace || isClosingBrace || isElse || isTry || isFinally || isDo || isBreak || isIfBlockEnd;
	}

	/// <summary>
	/// Returns true when the interface method header at lineIndex has a body (a default method).
	/// </summary>
	public static bool _g1009(string line, List<string> lines, int lineIndex)
	{
		var nextIndex = Copyright_LorriVik_g646.NextCodeLine(lines, lineIndex + 1);
		return !_g1473._g1480(line.TrimEnd(), ';') && nextIndex > -1 && lines[nextIndex].Trim() == "{";
	}

	/// <summary>
	/// Classifies a type-level line. A method declaration without a body is an abstract method
	/// header only with "abstract" and a native declaration with "native"; otherwise (an interface
	/// method) it is a plain line. A one-word head before '(' is a constructor of currentTypeName.
	/// The line's own ';' tells whether a body follows, so statementEnds is not needed.
	/// </summary>
	public static _g995 _g1012(string line, bool statementEnds, string currentTypeName)
	{
		var text = line;
		_g322.Copyright_LorriVik_g331(ref text, out _);
		text = SkipAnnotations(text.Trim());
		if (text.Length == 0)
		{
			return _g995.Other;
		}

		if (_g1497._g1525(text, 0, "package", false, true))
		{
			return _g995.PackageStatement;
		}

		if (_g1497._g1525(text, 0, "import", false, true))
		{
			return _g995.ImportStatement;
		}

		var endsWithSemicolon = _g1473._g1480(text, ';');
		var parenthesisIndex = _g1497.Copyright_LorriVik_g1546(text, '(', 0);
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
					return _g995.ClassHeader;
				case "interface":
					return _g995.InterfaceHeader;
				case "enum":
					return _g995.EnumHeader;
				case "record":
					return _g995.RecordHeader;
			}
		}

		if (headEnd == parenthesisIndex)
		{
			// a generic method's type parameters come first
			if (words.Count > 0 && _g1473._g1478(words[0], "<"))
			{
				words.RemoveAt(0);
			}

			var isConstructor = words.Count == 1 && currentTypeName.Length > 0 && words[0] == currentTypeName;
			var isMethod = words.Count == 2 && IsTypeName(words[0]) && _g933._g938(words[1]);
			if (!isConstructor && !isMethod)
			{
				return _g995.Other;
			}

			if (!endsWithSemicolon)
			{
				return _g995.MethodHeader;
			}

			if (isNative)
			{
				return _g995.APIDeclaration;
			}

			return isAbstract ? _g995.AbstractMethodHeader : _g995.Other;
		}

		if (equalsIndex > -1 || endsWithSemicolon)
		{
			// "int a = 1, b;" is read by its first declarator
			var firstDeclarator = _g1497._g1543(text.Substring(0, headEnd).TrimEnd(';', ' '), ',', false)[0];
			words = Words(firstDeclarator, out _, out _);
			if (words.Count == 2 && IsTypeName(words[0]) && _g933._g938(words[1].TrimEnd('[', ']', ' ')))
			{
				return _g995.FieldDeclaration;
			}
		}

		return _g995.Other;
	}

	/// <summary>
	/// Returns true when line is a header whose single statement body follows without braces.
	/// </summary>
	public static bool _g1020(string line)
	{
		var text = line;
		_g322.Copyright_LorriVik_g331(ref text, out _);
		text = text.Trim();
		if (text == _g662._g674 || text == "do")
		{
			return true;
		}

		var compact = _g1473._g1474(text);
		if (!_g1473._g1478(compact, "if(") && !_g1473._g1478(compact, "elseif(") && !_g1473._g1478(compact, "for(") && !_g1473._g1478(compact, "while("))
		{
			return false;
		}

		// the header ends where its condition closes
		var openIndex = text.IndexOf('(');
		return Copyright_LorriVik_g261._g269(text, openIndex) == text.Length - 1;
	}

	/// <summary>
	/// Returns true when the '{' at lineIndex begins an initializer block that _g980._g989 or
	/// _g980._g990 must rewrite.
	/// </summary>
	public static bool Copyright_LorriVik_g1021(List<string> lines, int lineIndex, bool inMethodOrInterfaceOrEnum)
	{
		if (inMethodOrInterfaceOrEnum || lines[lineIndex].Trim() != "{")
		{
			return false;
		}

		// A block of its own follows a complete statement, another block or "static"; after any
		// other line the brace belongs to that line.
		var previousText = PreviousCodeLineText(lines, lineIndex - 1);
		return previousText.Length == 0 || previousText == _g662._g580 || _g1473._g1480(previousText, ';') || _g1473._g1480(previousText, '{') || _g1473._g1480(previousText, '}');
	}

	/// <summary>
	/// Returns the class name from a class header.
	/// </summary>
	public static string _g1022(string line)
	{
		return NameAfterWord(line, _g662._g669);
	}

	/// <summary>
	/// Returns the enum name from an enum header.
	/// </summary>
	public static string _g1023(string line)
	{
		return NameAfterWord(line, "enum");
	}

	/// <summary>
	/// Returns the interface name from an interface header.
	/// </summary>
	public static string _g1024(string line)
	{
		return NameAfterWord(line, "interface");
	}

	/// <summary>
	/// Returns the method name from a method header: the name before its parameter list.
	/// </summary>
	public static string _g1025(string line)
	{
		var parenthesisIndex = _g1497.Copyright_LorriVik_g1546(line, '(', 0);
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
			endIndex = Copyright_LorriVik_g261._g274(line, endIndex) - 1;
		}

		return endIndex < 0 ? "" : _g933._g939(line, endIndex);
	}

	/// <summary>
	/// Returns the access-modifier word of line, or "" when it has none.
	/// </summary>
	public static string Copyright_LorriVik_g1026(string line)
	{
		foreach (var word in SkipAnnotations(line.Trim()).Split(' '))
		{
			if (word == _g662._g700 || word == _g662.Protected || word == _g662.Private)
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
	/// Statement test used by _g608._g617 on the previous statement of a case: true for a jump out
	/// of the case (break, continue, return, throw).
	/// </summary>
	public static bool _g1030(string line)
	{
		var text = line.Trim();
		return _g1497._g1525(text, 0, _g662.Copyright_LorriVik_g666, false, true) || _g1497._g1525(text, 0, _g662.Copyright_LorriVik_g671, false, true) || _g1497._g1525(text, 0, _g662._g703, false, true) || _g1497._g1525(text, 0, _g662._g710, false, true);
	}

	/// <summary>
	/// Returns the package name from a package statement.
	/// </summary>
	public static string _g1033(string line)
	{
		var text = line.Trim();
		return text.Substring(text.IndexOf("package") + "package".Length).TrimEnd(';', ' ').Trim();
	}

	/// <summary>
	/// Finds the layout of the try-with-resources statement at lineIndex: its opening brace, the
	/// brace that ends its block and the line after it. A catch or finally there needs generated
	/// code, since a with statement takes none.
	/// </summary>
	public static void _g1037(List<string> lines, int lineIndex, out int firstIndex, out int endTryIndex, out int thirdIndex, out bool requiresGeneratedCode, out bool isSynchronized)
	{
		isSynchronized = false;
		requiresGeneratedCode = false;
		thirdIndex = -1;
		endTryIndex = -1;
		firstIndex = Copyright_LorriVik_g646.NextCodeLine(lines, lineIndex + 1);
		if (firstIndex == -1 || lines[firstIndex].Trim() != "{")
		{
			return;
		}

		endTryIndex = FindBlockEnd(lines, firstIndex);
		if (endTryIndex == -1)
		{
			return;
		}

		thirdIndex = Copyright_LorriVik_g646.NextCodeLine(lines, endTryIndex + 1);
		requiresGeneratedCode = thirdIndex > -1 && (_g1497._g1525(lines[thirdIndex], 0, _g662._g668, true, true) || _g1497._g1525(lines[thirdIndex], 0, _g662.Copyright_LorriVik_g681, true, true));
	}

	/// <summary>
	/// Records a single-type import: importedTypes gets the simple name, and an import of a nested
	/// type maps its name to "Outer.Inner" in importedMembers. An import from the Java library is
	/// skipped, since Python has no such module.
	/// </summary>
	public static void _g1040(string line, Dictionary<string, string> importedTypes, Dictionary<string, string> importedMembers, out bool skip)
	{
		var importName = _g933._g940(line.Trim().TrimEnd(';', ' '), -1);
		skip = _g1473._g1478(importName, "java.") || _g1473._g1478(importName, "javax.");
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
	public static bool _g1042(_g995 lineKind)
	{
		return lineKind != _g995.MethodHeader && lineKind != _g995.FieldDeclaration && lineKind != _g995.Other;
	}

	/// <summary>
	/// Returns true when typeName is a list-like collection type.
	/// </summary>
	public static bool _g1045(string typeName)
	{
		var name = typeName.Trim();
		if (name.IndexOf('<') > -1)
		{
			name = name.Substring(0, name.IndexOf('<')).TrimEnd();
		}

		if (_g1473._g1478(name, "java.util."))
		{
			name = name.Substring("java.util.".Length);
		}

		return ListTypes.Contains(name);
	}

	/// <summary>
	/// Reads the generic type parameters of a class or interface header and their constraints (the
	/// bound after extends, "" for none); both are null when there are none.
	/// </summary>
	public static void Copyright_LorriVik_g1046(string headerLine, out List<string> typeParameters, out List<string> constraints)
	{
		typeParameters = null;
		constraints = null;
		var text = SkipAnnotations(headerLine.Trim());
		var words = Words(text, out _, out _);
		if (words.Count < 2)
		{
			return;
		}

		var nameIndex = _g1473._g1483(text, words[1], _g1473._g1483(text, words[0]) + words[0].Length);
		var openIndex = nameIndex + _g933._g942(text, nameIndex).Length;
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
		foreach (var parameter in _g1497._g1543(Copyright_LorriVik_g261.Copyright_LorriVik_g266(text, openIndex), ',', true))
		{
			var name = _g933._g942(parameter.Trim(), 0);
			var extendsIndex = _g1497._g1548(parameter, _g662._g677, 0, true);
			typeParameters.Add(name);
			constraints.Add(extendsIndex == -1 ? "" : parameter.Substring(extendsIndex + _g662._g677.Length).Trim());
		}
	}

	/// <summary>
	/// Enters a type whose body opens in the context, which registers it; the third pass also
	/// registers its base types, the extended class first.
	/// </summary>
	private static void EnterType(string header, _g2167 kind, _g994 pass, _g2167 outerKind)
	{
		var name = kind == _g2167.ClassBlock ? _g1022(header) : kind == _g2167.EnumBlock ? _g1023(header) : _g1024(header);
		Copyright_LorriVik_g1046(header, out var typeParameters, out var constraints);
		var isStatic = _g1497._g1548(header, _g662._g580, 0, true) > -1;
		var isAbstract = kind == _g2167.InterfaceBlock || _g1497._g1548(header, _g662._g663, 0, true) > -1;
		var typeKind = kind == _g2167.ClassBlock ? _g342.ClassType : kind == _g2167.EnumBlock ? _g342.EnumType : _g342.InterfaceType;
		_g2347._g2348._g2357(name, typeParameters, constraints, typeKind, isAbstract, isStatic, false, new HashSet<_g593>());
		var info = DeclarationSymbolTable.Instance._g1593;
		if (pass == _g994.TypesAndStaticMembers && info != null && info.Outer == null)
		{
			info.Module = HelperClassManager.CurrentModuleName;
		}

		if (pass == _g994.TypesAndStaticMembers && info != null && kind == _g2167.ClassBlock && !isStatic && outerKind == _g2167.ClassBlock)
		{
			// a class nested in a class, without static, is an inner class
			info._g1452 = true;
		}
		else if (pass == _g994.BaseClasses)
		{
			var key = SymbolTableBase.CurrentTypeKey;
			var baseTypes = new HashSet<_g593>();
			var interfaces = new List<string>();
			foreach (var baseType in BaseTypeNames(header, kind, out var extendedClass))
			{
				_g1665._g1703(baseType, out var hintBefore, out var hintAfter);
				baseTypes.Add(new _g593(_g1665.Copyright_LorriVik_g1711(hintBefore), hintBefore, hintBefore, hintAfter));
				if (baseType == extendedClass)
				{
					_g2347._g2348._g1429(hintBefore, hintAfter);
				}
				else
				{
					interfaces.Add(baseType);
				}
			}

			DeclarationSymbolTable.Instance._g1602(key, typeParameters == null ? 0 : typeParameters.Count, baseTypes);
			_g2347._g2348._g1437(interfaces);
		}
	}

	/// <summary>
	/// On the fourth pass, registers a method or constructor of the current type; a constructor is
	/// counted in the type's information once.
	/// </summary>
	private static void RegisterMethod(string header, _g994 pass, string typeName, bool isInterface)
	{
		if (pass != _g994.Members || typeName.Length == 0)
		{
			return;
		}

		var methodName = _g1025(header);
		var head = Words(header.Substring(0, _g1497.Copyright_LorriVik_g1546(header, '(', 0)), out _, out _);
		var isStatic = _g1497._g1548(header.Substring(0, _g1497.Copyright_LorriVik_g1546(header, '(', 0)), _g662._g580, 0, true) > -1;
		var info = DeclarationSymbolTable.Instance._g1593;
		var constructorCount = info == null ? 0 : info._g2409;
		DeclarationSymbolTable.Instance.AddMemberDeclaration(header, methodName, typeName, false, false, _g2347._g2348._g1399 > 1, isInterface, isStatic);
		if (info != null && head.Count == 1 && head[0] == typeName && info._g2409 == constructorCount)
		{
			info.Copyright_LorriVik_g2411();
		}
	}

	/// <summary>
	/// Hands a field to AnalyzeField on the passes that read fields: the fourth registers it, the
	/// sixth applies renames and the seventh queues instance-field initialisers. Interface fields
	/// are constants and read as static. Extra names of the declaration are inserted as lines of
	/// their own and read in turn.
	/// </summary>
	private static void RegisterField(string line, _g994 pass, string typeName, bool isInterface, List<string> lines, int lineIndex)
	{
		if (typeName.Length == 0 || pass != _g994.Members && pass != _g994._g769 && pass != _g994.FieldInitializers)
		{
			return;
		}

		var field = _g1497._g1518(lines[lineIndex]) + line;
		if (isInterface && _g1497._g1548(field, _g662._g580, 0, true) == -1)
		{
			field = _g1497._g1518(field) + _g662._g580 + " " + field.TrimStart();
		}

		var fieldIndex = lineIndex;
		AnalyzeField.FieldAnalyze(ref field, typeName, pass, false, lines, ref fieldIndex, null, out _, out _, out _);
	}

	/// <summary>
	/// The base types of a class (extends, then implements) or of an interface (extends), with
	/// their type arguments; extendedClass is the class's base class.
	/// </summary>
	private static List<string> BaseTypeNames(string header, _g2167 kind, out string extendedClass)
	{
		extendedClass = "";
		var baseTypes = new List<string>();
		foreach (var clause in new[] { _g662._g677, "implements" })
		{
			var clauseIndex = _g1497._g1548(header, clause, 0, true);
			while (clauseIndex > -1 && Copyright_LorriVik_g261._g280(header, clauseIndex, _g259.Angle))
			{
				clauseIndex = _g1497._g1548(header, clause, clauseIndex + 1, true);
			}

			if (clauseIndex == -1 || kind == _g2167.EnumBlock)
			{
				continue;
			}

			var clauseText = header.Substring(clauseIndex + clause.Length);
			var nextClause = _g1497._g1548(clauseText, clause == _g662._g677 ? "implements" : "permits", 0, true);
			if (nextClause > -1)
			{
				clauseText = clauseText.Substring(0, nextClause);
			}

			foreach (var baseType in _g1497._g1543(clauseText, ',', true))
			{
				baseTypes.Add(baseType.Trim());
			}

			if (clause == _g662._g677 && kind == _g2167.ClassBlock && baseTypes.Count > 0)
			{
				extendedClass = baseTypes[0];
			}
		}

		return baseTypes;
	}

	/// <summary>
	/// True for the block of a class, interface or enum body.
	/// </summary>
	private static bool IsTypeBlock(_g2167 kind)
	{
		return kind == _g2167.ClassBlock || kind == _g2167.InterfaceBlock || kind == _g2167.EnumBlock;
	}

	/// <summary>
	/// The name that follows word in a header, without its type parameters.
	/// </summary>
	private static string NameAfterWord(string line, string word)
	{
		var wordIndex = _g1497._g1548(line, word, 0, true);
		return wordIndex == -1 ? "" : _g933._g942(line, wordIndex + word.Length);
	}

	/// <summary>
	/// Skips the annotations ("@@Name" or "@@Name(...)") that begin text.
	/// </summary>
	private static string SkipAnnotations(string text)
	{
		while (_g1473._g1478(text, "@") && !_g1497._g1525(text, 0, "@interface", false, true))
		{
			var index = 0;
			while (index < text.Length && text[index] == '@')
			{
				index++;
			}

			index += _g933._g943(text, index).Length;
			if (_g1497._g1562(text, index) == '(')
			{
				index = Copyright_LorriVik_g261._g269(text, text.IndexOf('(', index)) + 1;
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
		foreach (var word in _g1497._g1543(head, ' ', true))
		{
			var text = word.Trim();
			if (words.Count == 0 && Modifiers.Contains(text))
			{
				isAbstract |= text == _g662._g663;
				isNative |= text == "native";
			}
			else if (words.Count > 0 || !_g1473._g1478(text, "@"))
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
		return name.Length > 0 && _g933._g934(name[0]) && name.Replace(".", "").Length > 0 && _g933._g938(name.Replace(".", "_")) && (angleIndex == -1 || _g1473._g1480(text.Replace("[]", "").Replace("...", ""), '>'));
	}

	/// <summary>
	/// Index of the first assignment '=' outside literals and brackets; -1 when there is none.
	/// </summary>
	private static int AssignmentIndex(string text)
	{
		var inLiteral = _g1497.LiteralMask(text);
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
			else if (character == '=' && depth == 0 && _g1665.IsAssignmentAt(text, index))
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
			_g322.Copyright_LorriVik_g331(ref text, out _);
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
		return text == "}" || text == "};" || text == "}," || _g1473._g1478(text, "}") && _g608._g625(text, out _, out _);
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
			_g322.Copyright_LorriVik_g331(ref text, out _);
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
} //End of class _g997
