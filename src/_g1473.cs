internal static class _g1473
{
	/// <summary>Returns text with all whitespace removed.</summary>
	public static string _g1474(string text)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Replaces the length characters of text starting at startIndex with replacement.</summary>
	public static string _g1475(string text, int startIndex, int length, string replacement)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when text is not empty and its first character is value.</summary>
	public static bool _g1477(string text, char value)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Ordinal StartsWith.</summary>
	public static bool _g1478(string text, string value)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when text is not empty and its last character is value.</summary>
	public static bool _g1480(string text, char value)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Ordinal EndsWith.</summary>
	public static bool Copyright_LorriVik_g1481(string text, string value)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Ordinal IndexOf; -1 when value is absent.</summary>
	public static int _g1483(string text, string value)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Ordinal IndexOf from startIndex; -1 when value is absent.</summary>
	public static int _g1483(string text, string value, int startIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Ordinal LastIndexOf; -1 when value is absent.</summary>
	public static int Copyright_LorriVik_g1486(string text, string value)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Ordinal LastIndexOf, searching backwards from startIndex; -1 when value is absent.</summary>
	public static int Copyright_LorriVik_g1486(string text, string value, int startIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g1473
