// ReSharper disable once CheckNamespace
internal static class NameCasing
{
	/// <summary>
	/// Gives the namespace name with the casing used in the converted code.
	/// </summary>
	public static void AdjustNamespaceCase(string name, out string caseAdjustedName) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Gives a referenced type or variable name with the casing used in the converted code; with
	/// preserveCase the name is kept as written.
	/// </summary>
	public static string AdjustTypeNameCase(string name, bool preserveCase) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Gives a declared type name with the casing used in the converted code, taking into account
	/// whether the type is nested.
	/// </summary>
	public static string AdjustDeclaredTypeNameCase(string name, bool preserveCase, bool isNested) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Gives a member name with the casing used in the converted code; locals may follow a
	/// different rule.
	/// </summary>
	public static string AdjustMemberNameCase(string name, bool isLocal) { throw new System.NotImplementedException(); }
} //End of class NameCasing
