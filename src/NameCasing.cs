// ReSharper disable once CheckNamespace
/// <summary>
/// The casing of names in the converted code: Java and Python are both case-sensitive, so every
/// name keeps the casing it is written with.
/// </summary>
internal static class NameCasing
{
	/// <summary>
	/// Gives the namespace name with the casing used in the converted code (the name as written).
	/// </summary>
	public static void AdjustNamespaceCase(string name, out string caseAdjustedName)
	{
		caseAdjustedName = name;
	}

	/// <summary>
	/// Gives a referenced type or variable name with the casing used in the converted code (the
	/// name as written).
	/// </summary>
	public static string AdjustTypeNameCase(string name, bool preserveCase)
	{
		return name;
	}

	/// <summary>
	/// Gives a declared type name with the casing used in the converted code (the name as
	/// written).
	/// </summary>
	public static string AdjustDeclaredTypeNameCase(string name, bool preserveCase, bool isNested)
	{
		return name;
	}

	/// <summary>
	/// Gives a member name with the casing used in the converted code (the name as written).
	/// </summary>
	public static string AdjustMemberNameCase(string name, bool isLocal)
	{
		return name;
	}
} //End of class NameCasing
