internal static class UtilityClassClean
{
	/// <summary>
	/// Returns true when an uninitialised declaration of this type must get "new T()" as its value.
	/// Java has no value types, so a declaration without a value always gets the default of its
	/// type instead (None for a reference).
	/// </summary>
	public static bool IsConstructor(string typeName)
	{
		return false;
	}
}
