// ReSharper disable once CheckNamespace
internal static class TypeNameHelper
{
	/// <summary>
	/// Gives the name of the type that encloses typeName, looking from startIndex.
	/// </summary>
	public static string GetOuterTypeName(string typeName, int startIndex) { throw new System.NotImplementedException(); }

	/// <summary>
	/// True when the member accessed as accessedName can be reached from the type typeKey.
	/// </summary>
	public static bool IsAccessibleFrom(string accessedName, string typeKey) { throw new System.NotImplementedException(); }
} //End of class TypeNameHelper
