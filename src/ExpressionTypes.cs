// ReSharper disable once CheckNamespace
/// <summary>
/// The static type of expressions, from the variables and fields in the symbol table, and facts
/// about Java type names.
/// </summary>
internal static class ExpressionTypes
{
	/// <summary>
	/// Infers the static type of an expression (a variable or field, "this.f" / "self.f", a field
	/// chain "a.b" or "Type.f", an element access "a[i]", "new T(..)" / "new T[n]" or a call of a
	/// program method, by its declared return type) and splits it into name, type arguments and
	/// array suffix; false when it is unknown. The two options are not used.
	/// </summary>
	public static bool TryGetExpressionType(string expression, out string typeName, out string typeArguments, out string arraySuffix, bool optionA, bool optionB)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		string text = expression.Trim();
		while (text.Length > 1 && text[0] == '(' && Brackets.IndexOfClosingBracket(text, 0) == text.Length - 1)
			text = text.Substring(1, text.Length - 2).Trim();
		if (text.Length == 0)
			return false;

		if (text.StartsWith("new ", System.StringComparison.Ordinal))
		{
			string created = text.Substring(4).TrimStart();
			int end = created.IndexOfAny(new[] { '(', '[', '{' });
			if (end == -1)
				return false;
			SplitType(created.Substring(0, end), out typeName, out typeArguments, out _);
			if (created[end] != '(')
				arraySuffix = ArraySuffixOf(created.Substring(end));
			return typeName.Length > 0;
		}

		if (text[text.Length - 1] == ']')
		{
			int openBracket = Brackets.IndexOfOpeningBracket(text, text.Length - 1);
			if (openBracket <= 0 || !TryGetExpressionType(text.Substring(0, openBracket), out typeName, out typeArguments, out arraySuffix, optionA, optionB))
				return false;
			if (arraySuffix.Length >= 2)
			{
				arraySuffix = arraySuffix.Substring(2);
				return true;
			}
			// An element of a collection with one type argument has that type.
			string[] arguments = typeArguments.Length > 2 ? CodeText.SplitOutsideBrackets(typeArguments.Substring(1, typeArguments.Length - 2), ',', false) : new string[0];
			if (arguments.Length != 1)
				return false;
			SplitType(arguments[0], out typeName, out typeArguments, out arraySuffix);
			return true;
		}

		if (text[text.Length - 1] == ')')
			return CallType(text, out typeName, out typeArguments, out arraySuffix);

		string[] parts = text.Split('.');
		int first = (parts[0] == Keyword.This || parts[0] == "self") && parts.Length > 1 ? 1 : 0;
		SymbolInfo staticType = parts.Length > 1 && first == 0 && DeclarationSymbolTable.Instance.FindVariable(parts[0]) == null ? DeclarationSymbolTable.Instance.FindSymbol(parts[0]) : null;
		if (staticType != null)
		{
			if (!FieldType(staticType, parts[1].Trim(), out typeName, out typeArguments, out arraySuffix))
				return false;
			first = 1;
		}
		else if (!VariableType(parts[first], first == 0, out typeName, out typeArguments, out arraySuffix))
			return false;
		for (int i = first + 1; i < parts.Length; i++)
		{
			SymbolInfo type = DeclarationSymbolTable.Instance.FindSymbol(typeName);
			if (type == null || arraySuffix.Length > 0 || !FieldType(type, parts[i].Trim(), out typeName, out typeArguments, out arraySuffix))
				return false;
		}
		return true;
	}

	/// <summary>
	/// Returns true when the type is an integral numeric type, primitive or boxed (not char).
	/// </summary>
	public static bool IsIntegralType(string typeName)
	{
		switch (typeName.StartsWith("java.lang.", System.StringComparison.Ordinal) ? typeName.Substring(10) : typeName)
		{
			case "byte":
			case "short":
			case "int":
			case "long":
			case "Byte":
			case "Short":
			case "Integer":
			case "Long":
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// Returns the numeric kind of the type (String for String); None for any other type.
	/// </summary>
	public static NumericTypeKind GetNumericKind(string typeName)
	{
		switch (typeName.StartsWith("java.lang.", System.StringComparison.Ordinal) ? typeName.Substring(10) : typeName)
		{
			case "byte":
			case "Byte":
				return NumericTypeKind.Byte;
			case "short":
			case "Short":
				return NumericTypeKind.Short;
			case "int":
			case "Integer":
				return NumericTypeKind.Int;
			case "long":
			case "Long":
				return NumericTypeKind.Long;
			case "float":
			case "Float":
				return NumericTypeKind.Float;
			case "double":
			case "Double":
				return NumericTypeKind.Double;
			case "String":
				return NumericTypeKind.String;
			default:
				return NumericTypeKind.None;
		}
	}

	/// <summary>
	/// Returns true when the imported type needs no Python import: a type of the Java platform
	/// (java.*, javax.*), which the conversion maps to Python built-ins or helpers.
	/// </summary>
	public static bool IsJavaPlatformImport(string simpleName, string qualifiedName)
	{
		return qualifiedName.StartsWith("java.", System.StringComparison.Ordinal) || qualifiedName.StartsWith("javax.", System.StringComparison.Ordinal);
	}

	/// <summary>
	/// The type of a local variable or parameter (when variablesFirst; not after "this."), else of
	/// a field of the current type or of an outer type.
	/// </summary>
	private static bool VariableType(string name, bool variablesFirst, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = typeArguments = arraySuffix = "";
		if (variablesFirst)
		{
			KnownVariable variable = DeclarationSymbolTable.Instance.FindVariable(name);
			if (variable != null)
			{
				typeName = variable.TypeName;
				typeArguments = variable.TypeArguments;
				arraySuffix = variable.ArraySuffix;
				return typeName.Length > 0;
			}
		}
		for (SymbolInfo type = DeclarationSymbolTable.Instance.CurrentTypeInfo; type != null; type = type.Outer)
		{
			if (FieldType(type, name, out typeName, out typeArguments, out arraySuffix))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Result types of the String and collection methods that programs use most, for a receiver
	/// that is not a type of the program.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, string> LibraryCallTypes = new System.Collections.Generic.Dictionary<string, string>
	{
		{ "length", "int" }, { "size", "int" }, { "indexOf", "int" }, { "lastIndexOf", "int" }, { "compareTo", "int" },
		{ "charAt", "char" }, { "substring", "String" }, { "trim", "String" }, { "toUpperCase", "String" }, { "toLowerCase", "String" }
	};

	/// <summary>
	/// The declared return type of a call "m(..)", "this.m(..)", "Type.m(..)" or "x.m(..)" of a
	/// method of the program, or of a String or collection method on another receiver.
	/// </summary>
	private static bool CallType(string text, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = typeArguments = arraySuffix = "";
		int openIndex = Brackets.IndexOfOpeningBracket(text, text.Length - 1);
		string callee = openIndex > 0 ? text.Substring(0, openIndex).Trim() : "";
		int dotIndex = callee.LastIndexOf('.');
		string receiver = dotIndex == -1 ? "" : callee.Substring(0, dotIndex).Trim();
		string name = callee.Substring(dotIndex + 1).Trim();
		if (!Identifiers.IsIdentifier(name))
			return false;
		if (receiver.IndexOfAny(new[] { '(', '"' }) > -1)
			return LibraryCallTypes.TryGetValue(name, out typeName);
		SymbolInfo type = DeclarationSymbolTable.Instance.CurrentTypeInfo;
		if (receiver.Length > 0 && receiver != Keyword.This && receiver != "self")
		{
			type = DeclarationSymbolTable.Instance.FindVariable(receiver) == null ? DeclarationSymbolTable.Instance.FindSymbol(receiver) : null;
			if (type == null && TryGetExpressionType(receiver, out string receiverType, out string _, out string receiverArray, false, false) && receiverArray.Length == 0)
				type = DeclarationSymbolTable.Instance.FindSymbol(receiverType);
		}
		for (; type != null; type = receiver.Length == 0 ? type.Outer : null)
		{
			DeclarationUC method = type.Declarations.Find(declaration => declaration.Info.IsCallable && declaration.Info.Name == name && declaration.DeclarationType.Length > 0);
			if (method != null)
			{
				SplitType(method.DeclarationType, out typeName, out typeArguments, out arraySuffix);
				return typeName.Length > 0;
			}
		}
		return receiver.Length > 0 && DeclarationSymbolTable.Instance.FindSymbol(receiver) == null && LibraryCallTypes.TryGetValue(name, out typeName);
	}

	/// <summary>
	/// The type of the field name declared in type.
	/// </summary>
	private static bool FieldType(SymbolInfo type, string name, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = typeArguments = arraySuffix = "";
		foreach (KnownVariable field in DeclarationSymbolTable.Instance.FieldsOf(type))
		{
			if (field.Name == name)
			{
				typeName = field.TypeName;
				typeArguments = field.TypeArguments;
				arraySuffix = field.ArraySuffix;
				return typeName.Length > 0;
			}
		}
		foreach (DeclarationUC declaration in type.Declarations)
		{
			if (!declaration.Info.IsCallable && declaration.Info.Name == name)
			{
				SplitType(declaration.DeclarationType, out typeName, out typeArguments, out arraySuffix);
				return typeName.Length > 0;
			}
		}
		return false;
	}

	/// <summary>
	/// Splits a type such as "Map&lt;K, V&gt;[]" into "Map", "&lt;K, V&gt;" and "[]".
	/// </summary>
	private static void SplitType(string type, out string typeName, out string typeArguments, out string arraySuffix)
	{
		type = type.Trim();
		int lessThan = type.IndexOf('<');
		int greaterThan = type.LastIndexOf('>');
		int bracket = type.IndexOf('[', greaterThan + 1);
		arraySuffix = bracket == -1 ? "" : ArraySuffixOf(type.Substring(bracket));
		string withoutArray = bracket == -1 ? type : type.Substring(0, bracket).TrimEnd();
		typeArguments = lessThan == -1 || greaterThan < lessThan ? "" : withoutArray.Substring(lessThan).Trim();
		typeName = lessThan == -1 || greaterThan < lessThan ? withoutArray : withoutArray.Substring(0, lessThan).Trim();
	}

	/// <summary>
	/// "[]" for each dimension of a bracket text such as "[n][]" or "[] {1, 2}".
	/// </summary>
	private static string ArraySuffixOf(string brackets)
	{
		string suffix = "";
		int index = 0;
		while (index < brackets.Length && brackets[index] == '[')
		{
			suffix += "[]";
			int close = Brackets.IndexOfClosingSquareBracket(brackets, index);
			if (close == -1)
				break;
			index = PositionHelper.SkipSpaces(brackets, close + 1);
		}
		return suffix;
	}
}
