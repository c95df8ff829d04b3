// ReSharper disable once CheckNamespace
internal sealed class ReturnValueConverter
{
	private readonly string returnType;
	private readonly string typeArguments;
	private readonly string arraySuffix;

	/// <summary>
	/// Holds the declared return type (name, type arguments, array suffix) of the current method.
	/// </summary>
	public ReturnValueConverter(string returnType, string typeArguments, string arraySuffix)
	{
		this.returnType = returnType;
		this.typeArguments = typeArguments;
		this.arraySuffix = arraySuffix;
	}

	/// <summary>
	/// Converts a return expression to fit the declared return type; true when it changed. An
	/// integral value returned as double or float is made a float ("5" gives "5.0", "a / b" gives
	/// "float(a / b)"), a char returned as an integral type becomes its code ("ord(c)").
	/// </summary>
	public bool ConvertReturnValue(ref string expression, bool option)
	{
		if (arraySuffix.Length > 0 || typeArguments.Length > 0)
		{
			return false;
		}

		switch (returnType)
		{
			case "double":
			case "float":
				if (!TypeConversion.IsIntegralValue(expression))
				{
					return false;
				}

				string value = expression.Trim();
				string digits = value.TrimStart('-', '+');
				bool isDecimalLiteral = digits.Length > 0 && System.Linq.Enumerable.All(digits, character => char.IsDigit(character) || character == '_');
				expression = isDecimalLiteral ? value + ".0" : "float(" + value + ")";
				return true;
			case "int":
			case "long":
			case "short":
			case "byte":
				if (!TypeConversion.IsCharValue(expression))
				{
					return false;
				}

				expression = "ord(" + expression.Trim() + ")";
				return true;
			default:
				return false;
		}
	}
}
