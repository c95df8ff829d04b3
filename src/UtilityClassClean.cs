internal static class UtilityClassClean
{
	/// <summary>
	/// Returns true when an uninitialised declaration of this type must get "new T()" as its value.
	/// </summary>
	public static bool IsConstructor(string typeName)
	{
		throw new System.NotImplementedException();
	}
}
