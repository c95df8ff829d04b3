using System.Collections.Generic;

internal static class TypedExpressionConversion
{
	/// <summary>
	/// The functional interfaces of java.util.function (and Runnable, Callable, Comparator), each
	/// with the name of its single method.
	/// </summary>
	private static readonly Dictionary<string, string> FunctionalInterfaces = new Dictionary<string, string>
	{
		{ "Runnable", "run" }, { "Callable", "call" }, { "Comparator", "compare" }, { "Supplier", "get" },
		{ "Consumer", "accept" }, { "BiConsumer", "accept" }, { "Function", "apply" }, { "BiFunction", "apply" },
		{ "UnaryOperator", "apply" }, { "BinaryOperator", "apply" }, { "Predicate", "test" }, { "BiPredicate", "test" },
		{ "IntPredicate", "test" }, { "IntFunction", "apply" }, { "IntUnaryOperator", "applyAsInt" },
		{ "IntBinaryOperator", "applyAsInt" }, { "ToIntFunction", "applyAsInt" }, { "ToLongFunction", "applyAsLong" },
		{ "ToDoubleFunction", "applyAsDouble" }, { "IntSupplier", "getAsInt" }, { "DoubleSupplier", "getAsDouble" },
		{ "BooleanSupplier", "getAsBoolean" }, { "IntConsumer", "accept" }, { "DoubleUnaryOperator", "applyAsDouble" },
		{ "DoubleBinaryOperator", "applyAsDouble" }
	};

	/// <summary>
	/// The wrapper and value types whose "new T(value)" is the value itself.
	/// </summary>
	private static readonly HashSet<string> WrapperTypes = new HashSet<string>
	{
		"Integer", "Long", "Short", "Byte", "Double", "Float", "Boolean", "Character"
	};

	/// <summary>
	/// The Python types of the Java wrapper, string and collection types an isinstance test names.
	/// </summary>
	private static readonly Dictionary<string, string> PythonTypeNames = new Dictionary<string, string>
	{
		{ "String", "str" }, { "CharSequence", "str" }, { "Character", "str" }, { "Integer", "int" }, { "Long", "int" },
		{ "Short", "int" }, { "Byte", "int" }, { "Double", "float" }, { "Float", "float" }, { "Number", "(int, float)" },
		{ "Boolean", "bool" }, { "Object", "object" }, { "List", "list" }, { "ArrayList", "list" }, { "LinkedList", "list" },
		{ "Collection", "(list, set)" }, { "Map", "dict" }, { "HashMap", "dict" }, { "TreeMap", "dict" },
		{ "LinkedHashMap", "dict" }, { "Set", "set" }, { "HashSet", "set" }, { "TreeSet", "set" }, { "LinkedHashSet", "set" }
	};

	/// <summary>
	/// Rewrites the statement line for functional-interface, wrapper and number types: calling the
	/// single method of a variable whose type is a functional interface calls the Python callable
	/// itself ("f.apply(x)" gives "f(x)", "r.run()" gives "r()"), a Java wrapper or collection type
	/// in an isinstance test becomes its Python type ("isinstance(o, Integer)" gives
	/// "isinstance(o, int)", an array type gives list), a char in arithmetic becomes its code, and an
	/// integral value assigned to a double becomes a float ("d = 5" gives "d = 5.0").
	/// </summary>
	public static void ConvertLine(ref string line, bool isVarDeclaration)
	{
		ConvertCharArithmetic(ref line);
		ConvertAssignedValue(ref line);
		int testIndex = -1;
		while ((testIndex = CodeText.IndexOfWord(line, "isinstance", testIndex + 1, true)) > -1)
		{
			int openIndex = testIndex + "isinstance".Length;
			int closeIndex = Brackets.IndexOfClosingBracket(line, openIndex);
			string[] arguments = CodeText.SplitOutsideBrackets(Brackets.GetEnclosedText(line, openIndex), ',', false);
			if (closeIndex == -1 || line[openIndex] != '(' || arguments.Length != 2)
			{
				continue;
			}

			ExpressionParser.SplitType(arguments[1], out string typeName, out string _, out string arraySuffix);
			string pythonType;
			if (arraySuffix.Length > 0)
			{
				pythonType = "list";
			}
			else if (!PythonTypeNames.TryGetValue(StringHelper.StartsWith(typeName, "java.") ? SimpleName(typeName) : typeName, out pythonType))
			{
				pythonType = typeName;
			}

			line = line.Substring(0, openIndex) + "(" + arguments[0].Trim() + ", " + pythonType + ")" + line.Substring(closeIndex + 1);
		}

		int dotIndex = -1;
		while ((dotIndex = CodeText.IndexOfOutsideLiterals(line, '.', dotIndex + 1)) > -1)
		{
			string method = Identifiers.IdentifierStartingAt(line, dotIndex + 1);
			if (method.Length == 0 || CodeText.NextNonWhiteSpaceChar(line, dotIndex + 1 + method.Length) != '(')
			{
				continue;
			}

			string receiver = ReceiverReader.GetReceiver(line, dotIndex + 1);
			if (!TypeOf(receiver, out string typeName, out string _, out string arraySuffix) || arraySuffix.Length > 0)
			{
				continue;
			}

			if (IsProgramFunctionalInterface(typeName, method))
			{
				line = line.Substring(0, dotIndex - receiver.Length) + "getattr(" + receiver + ", \"" + method + "\", " + receiver + ")" + line.Substring(dotIndex + 1 + method.Length);
			}
			else if (FunctionalInterfaces.TryGetValue(SimpleName(typeName), out string functionMethod) && functionMethod == method)
			{
				line = line.Remove(dotIndex, 1 + method.Length);
			}
		}
	}

	/// <summary>
	/// True when typeName is an interface of the program whose only method is method, so a lambda
	/// stands for it.
	/// </summary>
	private static bool IsProgramFunctionalInterface(string typeName, string method)
	{
		SymbolInfo type = DeclarationSymbolTable.Instance.FindSymbol(typeName);
		return type != null && type.Kind == TypeDeclarationKind.InterfaceType && type.Declarations.FindAll(declaration => declaration.Info.IsCallable).Count == 1 && type.Declarations.Exists(declaration => declaration.Info.IsCallable && declaration.Info.Name == method);
	}

	/// <summary>
	/// Returns true when the type is a functional interface (hinted as Callable).
	/// </summary>
	public static bool IsFunctionalInterface(string typeName)
	{
		return FunctionalInterfaces.ContainsKey(SimpleName(typeName)) && (typeName.IndexOf('.') == -1 || StringHelper.StartsWith(typeName, "java."));
	}

	/// <summary>
	/// Returns true when "new T(value)" of this wrapper or value type collapses to the value itself.
	/// </summary>
	public static bool IsWrapperType(string typeName)
	{
		return WrapperTypes.Contains(typeName) || StringHelper.StartsWith(typeName, "java.lang.") && WrapperTypes.Contains(typeName.Substring("java.lang.".Length));
	}

	/// <summary>
	/// A char in arithmetic is its code in Java: a char operand of a binary - * / % (or of a + whose
	/// other operand is a number) becomes "ord(c)", and so does a char added to a number with += or
	/// -= ("c - 'a'" gives "ord(c) - ord('a')").
	/// </summary>
	private static void ConvertCharArithmetic(ref string line)
	{
		int operatorIndex = CodeText.LeadingWhiteSpace(line).Length;
		while ((operatorIndex = line.IndexOfAny("+-*/%".ToCharArray(), operatorIndex + 1)) > -1)
		{
			char next = operatorIndex + 1 < line.Length ? line[operatorIndex + 1] : ' ';
			char previous = CodeText.PreviousNonWhiteSpaceChar(line, operatorIndex - 1);
			bool isCompound = next == '=' && (line[operatorIndex] == '+' || line[operatorIndex] == '-');
			if (next == line[operatorIndex] || next == '>' || next == '=' && !isCompound || previous == line[operatorIndex]
				|| !(Identifiers.IsIdentifierCharacter(previous) || previous == ')' || previous == ']' || previous == '\'') || CodeText.LiteralMask(line)[operatorIndex])
			{
				continue;
			}

			int rightIndex = isCompound ? operatorIndex + 1 : operatorIndex;
			string left = ExpressionParser.ExpressionBefore(line, operatorIndex, ExpressionScanMode.None);
			string right = ExpressionParser.ExpressionAfter(line, rightIndex, ExpressionScanMode.None);
			bool leftIsChar = !isCompound && TypeConversion.IsCharValue(left);
			bool rightIsChar = TypeConversion.IsCharValue(right);
			if (line[operatorIndex] == '+' || isCompound)
			{
				bool leftIsNumber = isCompound ? TypeConversion.IsIntegralValue(left) : TypeConversion.IsIntegralValue(left) || leftIsChar;
				bool rightIsNumber = TypeConversion.IsIntegralValue(right) || rightIsChar;
				leftIsChar = leftIsChar && rightIsNumber;
				rightIsChar = rightIsChar && leftIsNumber;
			}

			if (rightIsChar)
			{
				int rightStart = rightIndex + 1 + right.Length - right.TrimStart().Length;
				line = StringHelper.ReplaceAt(line, rightStart, right.Trim().Length, "ord(" + right.Trim() + ")");
			}

			if (leftIsChar)
			{
				int leftStart = operatorIndex - left.Length;
				line = StringHelper.ReplaceAt(line, leftStart, left.TrimEnd().Length, "ord(" + left.TrimEnd() + ")");
				operatorIndex += "ord()".Length;
			}
		}
	}

	/// <summary>
	/// Converts the value of an assignment (or initialised declaration) "x = v" to the declared type
	/// of x, as a return value is: an integral value assigned to a double or float becomes a float.
	/// </summary>
	private static void ConvertAssignedValue(ref string line)
	{
		int equalsIndex = CodeText.IndexOfOutsideLiterals(line, '=', 0);
		if (equalsIndex < 1 || CodeText.NextNonWhiteSpaceChar(line, equalsIndex + 1) == '=' || "=!<>+-*/%&|^".IndexOf(line[equalsIndex - 1]) > -1)
		{
			return;
		}

		string target = line.Substring(0, equalsIndex).Trim();
		if (!TypeOf(target, out string typeName, out string typeArguments, out string arraySuffix))
		{
			return;
		}

		string value = line.Substring(equalsIndex + 1).Trim();
		string semicolon = StringHelper.EndsWithChar(value, ';') ? ";" : "";
		value = value.TrimEnd(';');
		if (new ReturnValueConverter(typeName, typeArguments, arraySuffix).ConvertReturnValue(ref value, false))
		{
			line = line.Substring(0, equalsIndex + 1) + " " + value + semicolon;
		}
	}

	/// <summary>
	/// Returns true when the type of the name or member chain is known; a field reached through
	/// self or the current type's name is looked up as "this.f".
	/// </summary>
	private static bool TypeOf(string expression, out string typeName, out string typeArguments, out string arraySuffix)
	{
		string owner = expression.LastIndexOf('.') > 0 ? expression.Substring(0, expression.LastIndexOf('.')) : "";
		if (owner == "self" || owner == ConversionContext.Instance.CurrentTypeName())
		{
			expression = Keyword.This + expression.Substring(owner.Length);
		}

		typeName = typeArguments = arraySuffix = "";
		return expression.Length > 0 && Identifiers.IsIdentifierStart(expression[0]) && ExpressionTypes.TryGetExpressionType(expression, out typeName, out typeArguments, out arraySuffix, false, false);
	}

	/// <summary>
	/// Returns the last segment of a dotted type name.
	/// </summary>
	private static string SimpleName(string typeName)
	{
		return typeName.Substring(typeName.LastIndexOf('.') + 1);
	}
}
