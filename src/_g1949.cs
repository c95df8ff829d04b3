// ReSharper disable once CheckNamespace
internal static class _g1949
{
	/// <summary>
	/// Infers the static type of an expression (variable, member chain, element access, "new T(..)")
	/// and splits it into name, type arguments and array suffix; false when it is unknown.
	/// </summary>
	public static bool Copyright_LorriVik_g1611(string expression, out string typeName, out string typeArguments, out string arraySuffix, bool optionA, bool optionB)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns true when the type is an integral numeric type, primitive or boxed.
	/// </summary>
	public static bool _g2003(string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the numeric kind of the type.
	/// </summary>
	public static Copyright_LorriVik_g341 _g2012(string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns true when the type, by simple and qualified name, needs no Python import.
	/// </summary>
	public static bool _g2052(string simpleName, string qualifiedName)
	{
		throw new System.NotImplementedException();
	}
}
