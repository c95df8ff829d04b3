internal static class _g933
{
	/// <summary>True when character can start an identifier.</summary>
	public static bool _g934(char character)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when character can be part of an identifier.</summary>
	public static bool Copyright_LorriVik_g936(char character)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when text is a valid identifier.</summary>
	public static bool _g938(string text)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the simple identifier ending at endIndex (-1 for the end of text), skipping trailing spaces.</summary>
	public static string _g939(string text, int endIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the dotted (qualified) name ending at endIndex (-1 for the end of text), skipping trailing spaces.</summary>
	public static string _g940(string text, int endIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the simple identifier starting at startIndex, skipping leading spaces; "" when there is none.</summary>
	public static string _g942(string text, int startIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the dotted (qualified) name starting at startIndex, skipping leading spaces; "" when there is none.</summary>
	public static string _g943(string text, int startIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g933
