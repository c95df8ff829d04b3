// ReSharper disable once CheckNamespace
internal static class TypeResolver
{
	/// <summary>
	/// True when the (possibly qualified) case label is an enum constant, so a Java switch on it
	/// compares with equals().
	/// </summary>
	public static bool IsEnum(string caseLabel) { throw new System.NotImplementedException(); }
} //End of class TypeResolver
