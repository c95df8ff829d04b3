// ReSharper disable once CheckNamespace
/// <summary>
/// The return type of a converted method header (readable MethodSignature), as split by
/// _g1665._g1704.
/// </summary>
internal sealed class _g589
{
	/// <summary>
	/// Stores the three parts of the return type.
	/// </summary>
	public _g589(string returnType, string typeArguments, string arraySuffix)
	{
		_g590 = returnType;
		Copyright_LorriVik_g591 = typeArguments;
		_g592 = arraySuffix;
	}

	/// <summary>
	/// The return type name, without type arguments or array brackets.
	/// </summary>
	public string _g590 { get; }

	/// <summary>
	/// The type-argument text of the return type.
	/// </summary>
	public string Copyright_LorriVik_g591 { get; }

	/// <summary>
	/// The array-bracket suffix of the return type ("" when it is not an array).
	/// </summary>
	public string _g592 { get; }
} //End of class _g589
