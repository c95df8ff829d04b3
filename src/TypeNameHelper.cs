// ReSharper disable once CheckNamespace
internal static class TypeNameHelper
{
	/// <summary>
	/// Gives the name of the type that encloses the dotted typeName ("Outer" for "Outer.Inner"),
	/// looking at the dots from startIndex on; "" when typeName has none.
	/// </summary>
	public static string GetOuterTypeName(string typeName, int startIndex)
	{
		int lastDot = typeName.LastIndexOf('.');
		return lastDot >= startIndex ? typeName.Substring(0, lastDot) : "";
	}

	/// <summary>
	/// True when the member accessed as accessedName can be reached from the type typeKey: the
	/// receiver's type is not known from the line, so any accessed name is taken as reachable.
	/// </summary>
	public static bool IsAccessibleFrom(string accessedName, string typeKey)
	{
		return accessedName.Length > 0;
	}
} //End of class TypeNameHelper
