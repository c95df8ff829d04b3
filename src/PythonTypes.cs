using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal static class PythonTypes
{
	/// <summary>
	/// The Java exceptions that have a Python built-in counterpart. RuntimeException is Exception,
	/// so that catching it also catches the unchecked exceptions mapped to ValueError, IndexError...
	/// </summary>
	private static readonly Dictionary<string, string> Exceptions = new Dictionary<string, string>
	{
		{ "Throwable", "BaseException" }, { "Exception", "Exception" }, { "RuntimeException", "Exception" },
		{ "IllegalArgumentException", "ValueError" }, { "NumberFormatException", "ValueError" }, { "IllegalStateException", "RuntimeError" },
		{ "ArithmeticException", "ArithmeticError" }, { "IndexOutOfBoundsException", "IndexError" }, { "ArrayIndexOutOfBoundsException", "IndexError" },
		{ "StringIndexOutOfBoundsException", "IndexError" }, { "NullPointerException", "AttributeError" }, { "ClassCastException", "TypeError" },
		{ "UnsupportedOperationException", "NotImplementedError" }, { "IOException", "IOError" }, { "FileNotFoundException", "FileNotFoundError" },
		{ "InterruptedException", "InterruptedError" }, { "StackOverflowError", "RecursionError" }, { "OutOfMemoryError", "MemoryError" }
	};

	/// <summary>
	/// Replaces the Java exception names used as names on line (not after '.') with their Python
	/// built-ins, leaving the types the program declares itself.
	/// </summary>
	public static void ConvertExceptionNames(ref string line)
	{
		foreach (KeyValuePair<string, string> exception in Exceptions)
		{
			int index = -1;
			while ((index = CodeText.IndexOfWord(line, exception.Key, index + 1, true)) > -1)
			{
				if (CodeText.PreviousNonWhiteSpaceChar(line, index - 1) == '.' || DeclarationSymbolTable.Instance.FindSymbol(exception.Key) != null)
					continue;
				line = line.Remove(index, exception.Key.Length).Insert(index, exception.Value);
			}
		}
	}

	/// <summary>
	/// The ExpressionTypes.IsIntegralType test runs before the switch, so a type that passes it gets "0" even if it
	/// is listed below.
	/// </summary>
	public static string DefaultValue(string javaType)
	{
		if (ExpressionTypes.IsIntegralType(javaType))
		{
			return "0";
		}

		switch (javaType)
		{
			case "String":
				return "None";
			case "boolean":
			case "Boolean":
				return "False";
			case "double":
			case "Double":
			case "BigDecimal":
			case "float":
			case "Float":
				// Floating types get "0", not "0.0".
				return "0";
			case "char":
			case "Character":
				// The C# literal yields the Python text '\0'.
				return "'\\0'";
			case "Object":
				return "None";
			default:
				// For an unlisted type, the result is "0" only when DeclarationSymbolTable.Instance.IsEnumType accepts
				// it. Otherwise it is "None".
				return DeclarationSymbolTable.Instance.IsEnumType(javaType) ? "0" : "None";
		}
	}

	/// <summary>
	/// Primitive Java types get bare hints, while boxed and other types get wrapped in Optional.
	/// Examples: "int" gives "int", "Integer" gives "Optional[int]", and "int" with "[]" gives
	/// "Optional[List[int]]". A null converter is allowed because every converter call is
	/// null-conditional.
	/// </summary>
	public static string TypeHint(string javaType, string genericArguments, string arraySuffix, MainPass converter, bool isTypeArgument = false)
	{
		var isOptional = true;
		string hint;
		switch (javaType)
		{
			case "String":
			case "java.lang.String":
			case "char":
			case "Character":
				hint = "str";
				break;
			case "long":
			case "byte":
			case "int":
			case "short":
				hint = "int";
				isOptional = false;
				break;
			case "Long":
			case "Byte":
			case "Short":
			case "Integer":
				hint = "int";
				break;
			case "double":
			case "float":
				hint = "float";
				isOptional = false;
				break;
			case "Double":
			case "Float":
				hint = "float";
				break;
			case "boolean":
				hint = "bool";
				isOptional = false;
				break;
			case "Boolean":
				hint = "bool";
				break;
			case "?":
				// An unbounded wildcard type argument.
				hint = "object";
				break;
			default:
			{
				var argumentHints = "";
				if (genericArguments.Length > 0)
				{
					// Each generic argument is hinted recursively with isTypeArgument set, so the
					// wrapping rules below see it as a type argument.
					var arguments = TypeArgumentText.SplitTypeArguments(genericArguments);
					for (var argumentIndex = 0; argumentIndex < arguments.Count; argumentIndex++)
					{
						if (argumentIndex > 0)
						{
							argumentHints += ", ";
						}

						ExpressionParser.SplitType(arguments[argumentIndex], out var argumentType, out var argumentGenerics, out var argumentArray);
						argumentHints += TypeHint(argumentType, argumentGenerics, argumentArray, converter, true);
					}
				}

				if (LineClassifier.IsListType(javaType))
				{
					hint = "List";
					converter?.PythonImports.RequireList();
				}
				else if (IsMapType(javaType))
				{
					hint = "Dict";
					converter?.PythonImports.RequireDict();
				}
				else if (javaType == "Optional" || javaType == "java.util.Optional")
				{
					// Optional<T> gives the hint of T alone, with no brackets. The Optional
					// wrapping below then applies to it once.
					hint = argumentHints;
					argumentHints = "";
				}
				else if (TypedExpressionConversion.IsFunctionalInterface(javaType))
				{
					hint = "Callable";
					converter?.PythonImports.RequireCallable();
				}
				else
				{
					hint = javaType;
				}

				if (argumentHints.Length > 0)
				{
					hint = hint + "[" + argumentHints + "]";
				}

				break;
			}
		}

		if (isOptional)
		{
			// When Options.PythonOutput.PlainTypeArgumentHints is off, every optional hint is wrapped. When it is on, type
			// arguments and arrays skip this wrapping.
			if (!isTypeArgument || !Options.PythonOutput.PlainTypeArgumentHints)
			{
				if (arraySuffix.Length == 0 || !Options.PythonOutput.PlainTypeArgumentHints)
				{
					if (!StringHelper.StartsWith(hint, "Optional["))
					{
						hint = "Optional[" + hint + "]";
						converter?.PythonImports.RequireOptional();
					}
				}
			}
		}

		// Any non-empty array suffix becomes a single List level, whatever the number of
		// dimensions.
		if (arraySuffix.Length > 0)
		{
			if (isTypeArgument && Options.PythonOutput.PlainTypeArgumentHints)
			{
				hint = "List[" + hint + "]";
			}
			else
			{
				hint = "Optional[List[" + hint + "]]";
				converter?.PythonImports.RequireOptional();
			}

			converter?.PythonImports.RequireList();
		}

		return hint;
	}

	/// <summary>
	/// Matches exact names only, simple or fully qualified. Other map classes, such as
	/// LinkedHashMap, return false.
	/// </summary>
	public static bool IsMapType(string javaType)
	{
		switch (javaType)
		{
			case "Hashtable":
			case "SortedMap":
			case "java.util.Hashtable":
			case "java.util.SortedMap":
			case "HashMap":
			case "TreeMap":
			case "java.util.HashMap":
			case "java.util.TreeMap":
			case "ConcurrentHashMap":
			case "Map":
			case "java.util.Map":
			case "java.util.concurrent.ConcurrentHashMap":
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// The out strings are set to "" before any return, so a caller gets empty parts on false. The
	/// result is false when there is no leading type name. It is also false when the remainder
	/// neither starts with '[' nor passes the StartsWithChar check on ' '.
	/// </summary>
	public static bool TrySplitDeclaration(string declaration, out string typeName, out string genericPart, out string arrayPart, out string remainder)
	{
		genericPart = "";
		arrayPart = "";
		remainder = "";
		typeName = Identifiers.QualifiedNameStartingAt(declaration, 0);
		if (typeName.Length == 0)
		{
			return false;
		}

		remainder = declaration.Substring(typeName.Length);
		if (CodeText.MatchesAt(remainder, 0, '<', true))
		{
			var lessThan = CodeText.IndexOfOutsideLiterals(remainder, '<', 0);
			if (lessThan > -1)
			{
				var greaterThan = Brackets.IndexOfClosingAngleBracket(remainder, lessThan);
				genericPart = "<" + Brackets.GetEnclosedTextUntrimmed(remainder, lessThan) + ">";
				// A ".member" right after the closing '>' is moved into genericPart and removed
				// from remainder before the generic span is cut.
				if (remainder.Length > greaterThan + 1 && remainder[greaterThan + 1] == '.')
				{
					var memberName =
						ExpressionParser.ExpressionAfter(remainder, greaterThan + 1, ExpressionScanMode.UnaryOps);
					genericPart = genericPart + "." + memberName;
					remainder = remainder.Remove(greaterThan + 1, memberName.Length + 1);
				}

				remainder = remainder.Remove(lessThan, 1 + greaterThan - lessThan);
			}
		}

		if (CodeText.MatchesAt(remainder, 0, '[', true))
		{
			// Every bracket group of the run ("[][]") is taken into arrayPart.
			var bracketStart = remainder.IndexOf('[');
			var bracketEnd = Brackets.IndexOfClosingSquareBracket(remainder, bracketStart);
			while (bracketEnd > -1 && CodeText.NextNonWhiteSpaceChar(remainder, bracketEnd + 1) == '[')
			{
				bracketEnd = Brackets.IndexOfClosingSquareBracket(remainder, remainder.IndexOf('[', bracketEnd + 1));
			}
			if (bracketEnd > -1)
			{
				arrayPart = remainder.Substring(bracketStart, 1 + bracketEnd - bracketStart);
				remainder = remainder.Substring(bracketEnd + 1);
			}
		}
		else if (!StringHelper.StartsWithChar(remainder, ' '))
		{
			return false;
		}

		return true;
	}
}
