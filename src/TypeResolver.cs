// ReSharper disable once CheckNamespace
internal static class TypeResolver
{
	/// <summary>
	/// True when the qualified case label is an enum constant ("Color.RED" with Color a known enum
	/// type), so a Java switch on it compares with equals().
	/// </summary>
	public static bool IsEnum(string caseLabel)
	{
		int lastDot = caseLabel.LastIndexOf('.');
		return lastDot > 0 && DeclarationSymbolTable.Instance.IsEnumType(caseLabel.Substring(0, lastDot).Trim());
	}
} //End of class TypeResolver
