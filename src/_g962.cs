internal static class _g962
{
	/// <summary>
	/// Rewrites the statement line for functional-interface or wrapper types.
	/// </summary>
	public static void Copyright_LorriVik_g971(ref string line, bool isVarDeclaration)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns true when the type is a functional interface (hinted as Callable).
	/// </summary>
	public static bool _g973(string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns true when "new T(value)" of this wrapper or value type collapses to the value itself.
	/// </summary>
	public static bool Copyright_LorriVik_g976(string typeName)
	{
		throw new System.NotImplementedException();
	}
}
