internal static class _g1282
{
	/// <summary>True when text is a numeric literal.</summary>
	public static bool _g1285(string text)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Rewrites the Java numeric literals on line into Python syntax.</summary>
	public static void _g1315(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the value that follows value for an implicit enum constant, e.g. "5" gives "6".</summary>
	public static string Copyright_LorriVik_g1321(string value)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g1282
