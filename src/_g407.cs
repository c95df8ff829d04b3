// ReSharper disable once CheckNamespace
/// <summary>
/// Table of replacement names for declared identifiers.
/// </summary>
internal static class _g407
{
	/// <summary>Gives the replacement name for a declared name; false when it keeps its name.</summary>
	public static bool _g448(string name, out string replacement)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Applies every name replacement to line.</summary>
	public static void _g465(ref string line)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g407
