using System.Collections.Generic;
using System.Text.RegularExpressions;

// ReSharper disable once CheckNamespace
/// <summary>
/// Rewrites the Java library calls of a statement into their Python equivalents. The main pass calls
/// the steps in a fixed order: static members of Math and the wrapper classes plus lengths and sizes
/// (statements and field initialisers), then for statements only: printing and formatting, String
/// methods, equality and membership tests, the Arrays helper class, statically imported members,
/// List and Set calls, Map calls, and last the imports still needed.
/// </summary>
internal static class LibraryCallConverter
{
	/// <summary>
	/// Rewrites one call: gets the receiver ("" for a static call), the arguments and whether the
	/// call is a whole statement; returns the Python text for the call or null to leave it.
	/// </summary>
	private delegate string CallRewrite(string receiver, string[] arguments, bool isStatement);

	private static readonly HashSet<string> listTypes = new HashSet<string> { "List", "ArrayList", "LinkedList", "Vector", "Stack" };
	private static readonly HashSet<string> setTypes = new HashSet<string> { "Set", "HashSet", "LinkedHashSet", "TreeSet", "SortedSet" };
	private static readonly HashSet<string> mapTypes = new HashSet<string> { "Map", "HashMap", "LinkedHashMap", "TreeMap", "SortedMap", "Hashtable", "ConcurrentHashMap" };
	private static readonly HashSet<string> entryTypes = new HashSet<string> { "Map.Entry", "Entry" };

	/// <summary>
	/// Math functions that Python's math module has under the same name.
	/// </summary>
	private static readonly string[] mathFunctions = { "sqrt", "pow", "exp", "log", "log10", "sin", "cos", "tan", "hypot" };

	/// <summary>
	/// Character tests and conversions that become str methods (Java name, Python name).
	/// </summary>
	private static readonly Dictionary<string, string> characterMethods = new Dictionary<string, string>
	{
		{ "isDigit", "isdigit" }, { "isLetter", "isalpha" }, { "isLetterOrDigit", "isalnum" }, { "isUpperCase", "isupper" },
		{ "isLowerCase", "islower" }, { "isWhitespace", "isspace" }, { "toUpperCase", "upper" }, { "toLowerCase", "lower" }
	};

	/// <summary>
	/// String methods that keep their arguments and only change name (Java name, Python name).
	/// </summary>
	private static readonly Dictionary<string, string> renamedStringMethods = new Dictionary<string, string>
	{
		{ "trim", "strip" }, { "toUpperCase", "upper" }, { "toLowerCase", "lower" }, { "startsWith", "startswith" },
		{ "endsWith", "endswith" }, { "indexOf", "find" }, { "lastIndexOf", "rfind" }
	};

	/// <summary>
	/// A Java format specifier: argument index, flags, width, precision, conversion.
	/// </summary>
	private static readonly Regex formatSpecifier = new Regex(@"%(\d+\$|<)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");

	/// <summary>
	/// Statements and field initialisers: Math, Integer, Double, String and Character static
	/// members, "array.length", "s.length()" and "c.size()", the Java exceptions and getMessage.
	/// </summary>
	public static void ConvertStaticMembersAndLengths(ref string line)
	{
		ConvertMath(ref line, "Math.", null);
		PythonTypes.ConvertExceptionNames(ref line);
		ConvertCalls(ref line, ".getMessage", (receiver, arguments, isStatement) => arguments.Length == 0 && !DeclaresMethod(receiver, "getMessage") ? "str(" + receiver + ")" : null);

		ConvertCalls(ref line, "Integer.parseInt", (receiver, arguments, isStatement) => arguments.Length == 1 ? "int(" + arguments[0] + ")" : null);
		ConvertCalls(ref line, "Double.parseDouble", (receiver, arguments, isStatement) => arguments.Length == 1 ? "float(" + arguments[0] + ")" : null);
		ConvertCalls(ref line, "String.valueOf", (receiver, arguments, isStatement) => arguments.Length == 1 ? StatementConverter.JavaString(arguments[0]) : null);
		line = CodeText.ReplaceWord(line, "Integer.MAX_VALUE", "2147483647", true, true);
		line = CodeText.ReplaceWord(line, "Integer.MIN_VALUE", "-2147483648", true, true);

		foreach (KeyValuePair<string, string> method in characterMethods)
		{
			ConvertCalls(ref line, "Character." + method.Key, (receiver, arguments, isStatement) =>
			{
				if (arguments.Length != 1)
					return null;
				if (method.Key == "isLetter")
					ConversionNotes.Add(ConversionNote.JavaIsLetterVsPythonIsAlpha);
				else if (method.Key == "isLetterOrDigit")
					ConversionNotes.Add(ConversionNote.JavaIsLetterOrDigitVsPythonIsAlnum);
				return Primary(arguments[0]) + "." + method.Value + "()";
			});
		}

		// toString() serves str(): a converted class's toString is its __str__.
		ConvertCalls(ref line, ".toString", (receiver, arguments, isStatement) => arguments.Length > 0 ? null : receiver == "super" ? "super.__str__()" : "str(" + receiver + ")");
		ConvertCalls(ref line, "toString", (receiver, arguments, isStatement) => arguments.Length == 0 ? "str(self)" : null);
		ConvertArrayLengths(ref line);
		ConvertCalls(ref line, ".length", (receiver, arguments, isStatement) => arguments.Length == 0 && !IsProgramType(receiver) ? "len(" + receiver + ")" : null);
		ConvertCalls(ref line, ".size", (receiver, arguments, isStatement) => arguments.Length == 0 && !IsProgramType(receiver) ? "len(" + receiver + ")" : null);
	}

	/// <summary>
	/// First step of the statement chain: System.out.println/print/printf/format into print, and
	/// String.format into a '%' expression.
	/// </summary>
	public static void ConvertPrintAndFormatCalls(ref string line)
	{
		ConvertPrinting(ref line, "System.out.", false);
		ConvertPrinting(ref line, "System.out.", true);
		ConvertCalls(ref line, "String.format", (receiver, arguments, isStatement) => arguments.Length > 0 ? FormatExpression(arguments) : null);
	}

	/// <summary>
	/// String methods: charAt and substring into indexing and slices, toCharArray into a list,
	/// split, and the methods that only change name (trim, toUpperCase, startsWith, indexOf, ...).
	/// </summary>
	public static void ConvertStringMethods(ref string line)
	{
		ConvertCalls(ref line, ".charAt", (receiver, arguments, isStatement) => arguments.Length == 1 && !IsProgramType(receiver) ? receiver + "[" + arguments[0] + "]" : null);
		ConvertCalls(ref line, ".substring", (receiver, arguments, isStatement) =>
		{
			if (IsProgramType(receiver) || arguments.Length == 0 || arguments.Length > 2)
				return null;
			return receiver + "[" + arguments[0] + ":" + (arguments.Length == 2 ? arguments[1] : "") + "]";
		});
		ConvertCalls(ref line, ".toCharArray", (receiver, arguments, isStatement) => arguments.Length == 0 && !IsProgramType(receiver) ? "list(" + receiver + ")" : null);
		ConvertCalls(ref line, ".split", (receiver, arguments, isStatement) => arguments.Length == 1 && !IsProgramType(receiver) ? receiver + ".split(" + SplitSeparator(arguments[0]) + ")" : null);
		foreach (KeyValuePair<string, string> method in renamedStringMethods)
		{
			ConvertCalls(ref line, "." + method.Key, (receiver, arguments, isStatement) =>
			{
				// indexOf and lastIndexOf of a List keep their Java names.
				string type = ReceiverType(receiver);
				if (IsProgramType(receiver) || listTypes.Contains(type) || type.EndsWith("]"))
					return null;
				return receiver + "." + method.Value + "(" + string.Join(", ", arguments) + ")";
			});
		}
	}

	/// <summary>
	/// Tests shared by strings, collections and enums: equals and equalsIgnoreCase into '==', contains into
	/// 'in', isEmpty into a length test.
	/// </summary>
	public static void ConvertEqualityAndMembershipTests(ref string line)
	{
		// A program type keeps its own equals, except an enum, whose equals is Java's '=='.
		ConvertCalls(ref line, ".equals", (receiver, arguments, isStatement) => arguments.Length == 1 && (!IsProgramType(receiver) || IsEnumType(receiver)) ? receiver + " == " + Primary(arguments[0]) : null);
		ConvertCalls(ref line, ".name", (receiver, arguments, isStatement) => arguments.Length == 0 && IsEnumType(receiver) ? receiver + ".name" : null);
		ConvertCalls(ref line, ".ordinal", (receiver, arguments, isStatement) => arguments.Length == 0 && IsEnumType(receiver) ? receiver + ".value" : null);
		ConvertCalls(ref line, ".equalsIgnoreCase", (receiver, arguments, isStatement) => arguments.Length == 1 ? receiver + ".lower() == " + Primary(arguments[0]) + ".lower()" : null);
		ConvertCalls(ref line, ".contains", (receiver, arguments, isStatement) => arguments.Length == 1 && !IsProgramType(receiver) ? Primary(arguments[0]) + " in " + receiver : null);
		ConvertCalls(ref line, ".isEmpty", (receiver, arguments, isStatement) => arguments.Length == 0 && !IsProgramType(receiver) ? "len(" + receiver + ") == 0" : null);
	}

	/// <summary>
	/// Arrays calls: asList into a list display; fill and copyOf through the Arrays helper class,
	/// which is then written beside the output.
	/// </summary>
	public static void ConvertArraysCalls(ref string line, PythonImports pythonImports)
	{
		ConvertCalls(ref line, "Arrays.asList", (receiver, arguments, isStatement) => "[" + string.Join(", ", arguments) + "]");
		ConvertCalls(ref line, "Arrays.fill", (receiver, arguments, isStatement) =>
		{
			if (arguments.Length != 2 && arguments.Length != 4)
				return null;
			HelperClassManager.ClassInUse(HelperClassKind.ArrayHelper);
			return HelperClasses.ArrayHelperClassName + ".fill(" + string.Join(", ", arguments) + ")";
		});
		ConvertCalls(ref line, "Arrays.copyOf", (receiver, arguments, isStatement) =>
		{
			if (arguments.Length != 2)
				return null;
			HelperClassManager.ClassInUse(HelperClassKind.ArrayHelper);
			// The new elements get the element type's default; an unknown type is taken as int.
			string defaultValue = "0";
			if (ExpressionTypes.TryGetExpressionType(arguments[0], out string typeName, out string _, out string _, false, false) && typeName.Length > 0)
				defaultValue = PythonTypes.DefaultValue(typeName);
			return HelperClasses.ArrayHelperClassName + "." + HelperClasses.ArrayHelperCopyOfMethodName + "(" + arguments[0] + ", " + arguments[1] + ", " + defaultValue + ")";
		});
	}

	/// <summary>
	/// Statically imported Math members used without their class: "sqrt(x)" into "math.sqrt(x)",
	/// "PI" into "math.pi"; marks "import math" when it writes one.
	/// </summary>
	public static void ConvertStaticallyImportedMath(ref string line, StaticImportTracker javaImports, PythonImports pythonImports)
	{
		string original = line;
		ConvertMath(ref line, "", javaImports);
		if (line != original)
			pythonImports.RequireMath();
	}

	/// <summary>
	/// Statically imported System.out: "out.println(x)" and "out.print(x)" into print.
	/// </summary>
	public static void ConvertStaticallyImportedPrint(ref string line, StaticImportTracker javaImports)
	{
		if (javaImports.IsImported("System", "out"))
			ConvertPrinting(ref line, "out.", false);
	}

	/// <summary>
	/// Statically imported System.out: "out.printf(...)" and "out.format(...)" into print of a '%'
	/// expression.
	/// </summary>
	public static void ConvertStaticallyImportedPrintf(ref string line, StaticImportTracker javaImports)
	{
		if (javaImports.IsImported("System", "out"))
			ConvertPrinting(ref line, "out.", true);
	}

	/// <summary>
	/// List and Set calls: add, get, set and remove (Map.remove too). A receiver of unknown type is
	/// taken as a List; other known types keep their calls.
	/// </summary>
	public static void ConvertListAndSetCalls(ref string line)
	{
		ConvertCalls(ref line, ".add", (receiver, arguments, isStatement) =>
		{
			if (!IsOfType(receiver, listTypes))
				return null;
			if (arguments.Length == 1)
				return receiver + ".append(" + arguments[0] + ")";
			return arguments.Length == 2 ? receiver + ".insert(" + arguments[0] + ", " + arguments[1] + ")" : null;
		});
		// A Map keeps get, which is also the Python dict method.
		ConvertCalls(ref line, ".get", (receiver, arguments, isStatement) => arguments.Length == 1 && IsOfType(receiver, listTypes) ? receiver + "[" + arguments[0] + "]" : null);
		ConvertCalls(ref line, ".set", (receiver, arguments, isStatement) => arguments.Length == 2 && isStatement && IsOfType(receiver, listTypes) ? receiver + "[" + arguments[0] + "] = " + arguments[1] : null);
		ConvertCalls(ref line, ".remove", (receiver, arguments, isStatement) =>
		{
			string type = ReceiverType(receiver);
			if (arguments.Length != 1)
				return null;
			if (setTypes.Contains(type))
				return receiver + ".discard(" + arguments[0] + ")";
			if (mapTypes.Contains(type))
				return receiver + ".pop(" + arguments[0] + ", None)";
			if (!IsOfType(receiver, listTypes))
				return null;
			return receiver + (IsIndex(arguments[0]) ? ".pop(" : ".remove(") + arguments[0] + ")";
		});
	}

	/// <summary>
	/// Map and Map.Entry calls: put, getOrDefault, containsKey, keySet, entrySet,
	/// getKey and getValue. A receiver of unknown type is taken as a Map (or an entry).
	/// </summary>
	public static void ConvertMapCalls(ref string line)
	{
		ConvertCalls(ref line, ".put", (receiver, arguments, isStatement) => arguments.Length == 2 && isStatement && IsOfType(receiver, mapTypes) ? receiver + "[" + arguments[0] + "] = " + arguments[1] : null);
		ConvertCalls(ref line, ".getOrDefault", (receiver, arguments, isStatement) => arguments.Length == 2 && IsOfType(receiver, mapTypes) ? receiver + ".get(" + arguments[0] + ", " + arguments[1] + ")" : null);
		ConvertCalls(ref line, ".containsKey", (receiver, arguments, isStatement) => arguments.Length == 1 && IsOfType(receiver, mapTypes) ? Primary(arguments[0]) + " in " + receiver : null);
		ConvertCalls(ref line, ".keySet", (receiver, arguments, isStatement) => arguments.Length == 0 && IsOfType(receiver, mapTypes) ? receiver + ".keys()" : null);
		ConvertCalls(ref line, ".entrySet", (receiver, arguments, isStatement) => arguments.Length == 0 && IsOfType(receiver, mapTypes) ? receiver + ".items()" : null);
		// An entry of items() is a (key, value) tuple.
		ConvertCalls(ref line, ".getKey", (receiver, arguments, isStatement) => arguments.Length == 0 && IsOfType(receiver, entryTypes) ? receiver + "[0]" : null);
		ConvertCalls(ref line, ".getValue", (receiver, arguments, isStatement) => arguments.Length == 0 && IsOfType(receiver, entryTypes) ? receiver + "[1]" : null);
	}

	/// <summary>
	/// Last step: marks "import math" for math.pow, which the main pass's own check of the line
	/// for "math." leaves out.
	/// </summary>
	public static void MarkMathImportForPow(ref string line, PythonImports pythonImports)
	{
		if (CodeText.IndexOfOutsideLiterals(line, "math.pow(", 0, true) > -1)
			pythonImports.RequireMath();
	}

	/// <summary>
	/// Math functions and constants: prefix "Math." for qualified uses, or "" for the members that
	/// javaImports says were imported statically.
	/// </summary>
	private static void ConvertMath(ref string line, string prefix, StaticImportTracker javaImports)
	{
		foreach (string function in mathFunctions)
		{
			if (javaImports == null || javaImports.IsImported("Math", function))
				ConvertCalls(ref line, prefix + function, (receiver, arguments, isStatement) => "math." + function + "(" + string.Join(", ", arguments) + ")");
		}
		foreach (string function in new[] { "max", "min", "abs" })
		{
			if (javaImports == null)
				ConvertCalls(ref line, prefix + function, (receiver, arguments, isStatement) => function + "(" + string.Join(", ", arguments) + ")");
		}
		// Java's floor and ceil give a double, Python's an int; Math.round rounds halves up.
		if (javaImports == null || javaImports.IsImported("Math", "floor"))
			ConvertCalls(ref line, prefix + "floor", (receiver, arguments, isStatement) => arguments.Length == 1 ? "float(math.floor(" + arguments[0] + "))" : null);
		if (javaImports == null || javaImports.IsImported("Math", "ceil"))
			ConvertCalls(ref line, prefix + "ceil", (receiver, arguments, isStatement) => arguments.Length == 1 ? "float(math.ceil(" + arguments[0] + "))" : null);
		if (javaImports == null || javaImports.IsImported("Math", "round"))
			ConvertCalls(ref line, prefix + "round", (receiver, arguments, isStatement) => arguments.Length == 1 ? "int(math.floor(" + arguments[0] + " + 0.5))" : null);
		if (javaImports == null || javaImports.IsImported("Math", "PI"))
			line = CodeText.ReplaceWord(line, prefix + "PI", "math.pi", true, true);
		if (javaImports == null)
			line = CodeText.ReplaceWord(line, "Math.E", "math.e", true, true);
	}

	/// <summary>
	/// println and print (formatted false) or printf and format (formatted true) called on prefix
	/// ("System.out." or a statically imported "out.") into print.
	/// </summary>
	private static void ConvertPrinting(ref string line, string prefix, bool formatted)
	{
		if (formatted)
		{
			foreach (string method in new[] { "printf", "format" })
				ConvertCalls(ref line, prefix + method, (receiver, arguments, isStatement) => arguments.Length > 0 ? "print(" + FormatExpression(arguments) + ", end=\"\")" : null);
			return;
		}
		ConvertCalls(ref line, prefix + "println", (receiver, arguments, isStatement) => arguments.Length <= 1 ? "print(" + string.Join("", arguments) + ")" : null);
		ConvertCalls(ref line, prefix + "print", (receiver, arguments, isStatement) => arguments.Length == 1 ? "print(" + arguments[0] + ", end=\"\")" : null);
	}

	/// <summary>
	/// Replaces each call of name outside literals with what rewrite gives: name is "Class.member"
	/// (or a bare statically imported "member") for a static call, ".member" for a call on a
	/// receiver. A replacement that is not a primary is put in parentheses next to an operator.
	/// </summary>
	private static void ConvertCalls(ref string line, string name, CallRewrite rewrite)
	{
		bool isMember = name[0] == '.';
		int nameIndex = -1;
		while ((nameIndex = CodeText.IndexOfOutsideLiterals(line, name, nameIndex + 1, true)) > -1)
		{
			int afterName = nameIndex + name.Length;
			if (afterName < line.Length && Identifiers.IsIdentifierCharacter(line[afterName]))
				continue;
			int openIndex = afterName;
			while (openIndex < line.Length && line[openIndex] == ' ')
				openIndex++;
			if (openIndex >= line.Length || line[openIndex] != '(')
				continue;
			int closeIndex = Brackets.IndexOfClosingBracket(line, openIndex);
			if (closeIndex < 0)
				continue;

			string receiver = "";
			int startIndex = nameIndex;
			if (isMember)
			{
				receiver = Receiver(line, nameIndex);
				if (receiver.Length == 0 || IsClassName(receiver))
					continue;
				startIndex = StringHelper.LastIndexOfOrdinal(line, receiver, nameIndex);
				if (startIndex < 0)
					continue;
			}
			else if (nameIndex > 0 && (Identifiers.IsIdentifierCharacter(line[nameIndex - 1]) || line[nameIndex - 1] == '.'))
				continue;

			string argumentText = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
			string[] arguments = argumentText.Length == 0 ? new string[0] : CodeText.SplitOutsideBrackets(argumentText, ',', false);
			// Calls inside the arguments are rewritten first; the search then goes on after the call.
			for (int i = 0; i < arguments.Length; i++)
			{
				arguments[i] = arguments[i].Trim();
				ConvertCalls(ref arguments[i], name, rewrite);
			}
			bool isStatement = line.Substring(0, startIndex).Trim().Length == 0 && line.Substring(closeIndex + 1).Trim().TrimEnd(';').Length == 0;

			string replacement = rewrite(receiver, arguments, isStatement);
			if (replacement == null)
				continue;
			if (!isStatement && !IsPrimary(replacement) && NeedsParentheses(line, startIndex, closeIndex + 1))
				replacement = "(" + replacement + ")";
			line = StringHelper.ReplaceAt(line, startIndex, closeIndex + 1 - startIndex, replacement);
			nameIndex = startIndex + replacement.Length - 1;
		}
	}

	/// <summary>
	/// "a.length" (no call) into "len(a)" where a is an array, of unknown type or in parentheses
	/// (an array cast's).
	/// </summary>
	private static void ConvertArrayLengths(ref string line)
	{
		int nameIndex = -1;
		while ((nameIndex = CodeText.IndexOfOutsideLiterals(line, ".length", nameIndex + 1, true)) > -1)
		{
			int afterName = nameIndex + ".length".Length;
			if (afterName < line.Length && (Identifiers.IsIdentifierCharacter(line[afterName]) || line.Substring(afterName).TrimStart().StartsWith("(")))
				continue;
			string receiver = Receiver(line, nameIndex);
			string type = receiver.Length == 0 ? "" : ReceiverType(receiver);
			if (receiver.Length == 0 || (type.Length > 0 && !type.EndsWith("]") && receiver[0] != '('))
				continue;
			int startIndex = StringHelper.LastIndexOfOrdinal(line, receiver, nameIndex);
			if (startIndex < 0)
				continue;
			line = StringHelper.ReplaceAt(line, startIndex, afterName - startIndex, "len(" + receiver + ")");
			nameIndex = startIndex - 1;
		}
	}

	/// <summary>
	/// The receiver before the '.' at dotIndex: a string literal, or the expression ReceiverReader.GetReceiver
	/// finds.
	/// </summary>
	private static string Receiver(string line, int dotIndex)
	{
		if (dotIndex < 2 || line[dotIndex - 1] != '"')
			return ReceiverReader.GetReceiver(line, dotIndex + 1);
		int quoteIndex = line.LastIndexOf('"', dotIndex - 2);
		while (quoteIndex > 0 && line[quoteIndex - 1] == '\\')
			quoteIndex = quoteIndex > 1 ? line.LastIndexOf('"', quoteIndex - 2) : -1;
		return quoteIndex < 0 ? "" : line.Substring(quoteIndex, dotIndex - quoteIndex);
	}

	/// <summary>
	/// The Python '%' expression for a Java format call; a literal format gets "%n" as "\n", and a
	/// specifier Python's '%' cannot take leaves a note.
	/// </summary>
	private static string FormatExpression(string[] arguments)
	{
		string format = arguments[0];
		int valueCount = arguments.Length - 1;
		if (format.Length > 1 && format[0] == '"')
		{
			format = formatSpecifier.Replace(format, specifier =>
			{
				string conversion = specifier.Groups[5].Value;
				if (conversion == "n")
					return "\\n";
				if (conversion == "%")
					return valueCount == 0 ? "%" : "%%";
				if (specifier.Groups[1].Length > 0 || specifier.Groups[2].Value.IndexOfAny(new[] { ',', '(' }) > -1 || "dsfeEgGxXoc".IndexOf(conversion[0]) < 0)
					ConversionNotes.Add(ConversionNote.JavaFormatSpecifierCannotBeConverted);
				return specifier.Value;
			});
		}
		if (valueCount == 0)
			return format;
		if (valueCount == 1)
			return format + " % " + Primary(arguments[1]);
		string[] values = new string[valueCount];
		System.Array.Copy(arguments, 1, values, 0, valueCount);
		return format + " % (" + string.Join(", ", values) + ")";
	}

	/// <summary>
	/// The separator for str.split from a Java split regex: "\\s+" splits on whitespace runs, an
	/// escaped single character loses its escape; anything else stays.
	/// </summary>
	private static string SplitSeparator(string regex)
	{
		if (regex == "\"\\\\s+\"" || regex == "\" +\"")
			return "";
		if (regex.Length == 5 && regex.StartsWith("\"\\\\") && regex.EndsWith("\""))
			return "\"" + regex[3] + "\"";
		return regex;
	}

	/// <summary>
	/// True when argument, a List.remove argument, is an int index rather than an element.
	/// </summary>
	private static bool IsIndex(string argument)
	{
		if (argument.StartsWith("\"") || argument.StartsWith("'"))
			return false;
		if (ExpressionTypes.TryGetExpressionType(argument, out string typeName, out string _, out string arraySuffix, false, false) && typeName.Length > 0)
			return arraySuffix.Length == 0 && (typeName == "int" || typeName == "short" || typeName == "byte" || typeName == "char");
		return true;
	}

	/// <summary>
	/// Simple name of the expression's type from the symbol table, with its array suffix; "" when
	/// unknown.
	/// </summary>
	private static string ReceiverType(string receiver)
	{
		if (!ExpressionTypes.TryGetExpressionType(receiver, out string typeName, out string _, out string arraySuffix, false, false))
			return "";
		typeName = typeName.Trim();
		int genericIndex = typeName.IndexOf('<');
		if (genericIndex > -1)
			typeName = typeName.Substring(0, genericIndex);
		if (typeName.StartsWith("java.util."))
			typeName = typeName.Substring("java.util.".Length);
		return typeName.Length == 0 ? "" : typeName + arraySuffix;
	}

	/// <summary>
	/// True when the receiver's type is one of types, or unknown (the common case is assumed
	/// then).
	/// </summary>
	private static bool IsOfType(string receiver, HashSet<string> types)
	{
		string type = ReceiverType(receiver);
		return type.Length == 0 || types.Contains(type);
	}

	/// <summary>
	/// True when the receiver's type is a type declared by the program, which keeps its own
	/// methods.
	/// </summary>
	private static bool IsProgramType(string receiver)
	{
		string type = ReceiverType(receiver);
		return type.Length > 0 && !type.EndsWith("]") && DeclarationSymbolTable.Instance.FindSymbol(type) != null;
	}

	/// <summary>
	/// True when the receiver's type is an enum of the program.
	/// </summary>
	private static bool IsEnumType(string receiver)
	{
		string type = ReceiverType(receiver);
		return type.Length > 0 && DeclarationSymbolTable.Instance.IsEnumType(type);
	}

	/// <summary>
	/// True when the receiver's type is a program type that declares the method itself.
	/// </summary>
	private static bool DeclaresMethod(string receiver, string method)
	{
		string type = ReceiverType(receiver);
		SymbolInfo typeInfo = type.Length == 0 ? null : DeclarationSymbolTable.Instance.FindSymbol(type);
		return typeInfo != null && typeInfo.Declarations.Exists(declaration => declaration.Info.IsCallable && declaration.Info.Name == method);
	}

	/// <summary>
	/// True when the receiver is a class name of unknown type (a static call such as "Paths.get").
	/// </summary>
	private static bool IsClassName(string receiver)
	{
		return char.IsUpper(receiver[0]) && receiver.IndexOf('.') < 0 && receiver.ToUpperInvariant() != receiver && ReceiverType(receiver).Length == 0;
	}

	/// <summary>
	/// Returns the expression, put in parentheses when it is not a primary.
	/// </summary>
	private static string Primary(string expression)
	{
		return IsPrimary(expression) ? expression : "(" + expression + ")";
	}

	/// <summary>
	/// True when the expression is a primary: names, calls, indexing and literals only, with no
	/// operator or space outside brackets and literals.
	/// </summary>
	private static bool IsPrimary(string expression)
	{
		int depth = 0;
		for (int i = 0; i < expression.Length; i++)
		{
			char character = expression[i];
			if (character == '"' || character == '\'')
			{
				for (i++; i < expression.Length && expression[i] != character; i++)
				{
					if (expression[i] == '\\')
						i++;
				}
			}
			else if (character == '(' || character == '[')
				depth++;
			else if (character == ')' || character == ']')
				depth--;
			else if (depth == 0 && !Identifiers.IsIdentifierCharacter(character) && character != '.')
				return false;
		}
		return true;
	}

	/// <summary>
	/// True when the text from startIndex to endIndex stands next to an operator that binds tighter
	/// than a comparison, so a comparison put there needs parentheses.
	/// </summary>
	private static bool NeedsParentheses(string line, int startIndex, int endIndex)
	{
		string before = line.Substring(0, startIndex).TrimEnd();
		string after = line.Substring(endIndex).TrimStart();
		bool looseBefore = before.Length == 0 || EndsWithAny(before, "(", ",", "[", "?", ":", "{", "&&", "||", " return", " if", " elif", " while", " and", " or", " not", " else")
			|| before == "return" || before == "if" || before == "while" || (before.EndsWith("=") && !EndsWithAny(before, "==", "!=", "<=", ">="));
		bool looseAfter = after.Length == 0 || after[0] == ')' || after[0] == ',' || after[0] == ']' || after[0] == ';' || after[0] == '?' || after[0] == ':' || after[0] == '}'
			|| after.StartsWith("&&") || after.StartsWith("||") || after.StartsWith("and ") || after.StartsWith("or ") || after.StartsWith("if ") || after.StartsWith("else ");
		return !looseBefore || !looseAfter;
	}

	/// <summary>
	/// True when text ends with one of the endings.
	/// </summary>
	private static bool EndsWithAny(string text, params string[] endings)
	{
		foreach (string ending in endings)
		{
			if (text.EndsWith(ending, System.StringComparison.Ordinal))
				return true;
		}
		return false;
	}
}
