// ReSharper disable once CheckNamespace
/// <summary>
/// The return type of a converted method header, as split by
/// ExpressionParser.SplitType.
/// </summary>
internal sealed class MethodReturnType
{
	/// <summary>
	/// Stores the three parts of the return type.
	/// </summary>
	public MethodReturnType(string returnType, string typeArguments, string arraySuffix)
	{
		Name = returnType;
		TypeArguments = typeArguments;
		ArraySuffix = arraySuffix;
	}

	/// <summary>
	/// The return type name, without type arguments or array brackets.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// The type-argument text of the return type.
	/// </summary>
	public string TypeArguments { get; }

	/// <summary>
	/// The array-bracket suffix of the return type ("" when it is not an array).
	/// </summary>
	public string ArraySuffix { get; }
} //End of class MethodReturnType
