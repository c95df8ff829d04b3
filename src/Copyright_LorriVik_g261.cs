internal static class Copyright_LorriVik_g261
{
	/// <summary>Returns the text strictly inside the bracket pair (including generic angle brackets) that opens at openIndex; "" when unmatched.</summary>
	public static string Copyright_LorriVik_g266(string text, int openIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the trimmed text inside the bracket pair that opens at openIndex; "" when unmatched.</summary>
	public static string _g267(string text, int openIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the trimmed text between the brackets at openIndex and closeIndex.</summary>
	public static string _g267(string text, int openIndex, int closeIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the bracket that closes the '(', '[' or '{' at openIndex, outside literals; -1 when unmatched.</summary>
	public static int _g269(string text, int openIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the bracket that opens the ')', ']', '}' or '&gt;' at closeIndex, outside literals; -1 when unmatched.</summary>
	public static int _g274(string text, int closeIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the '[' that starts the trailing run of array brackets ending at closeIndex; -1 when unmatched.</summary>
	public static int _g279(string text, int closeIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when index lies inside a bracket pair of the given kind.</summary>
	public static bool _g280(string text, int index, _g259 kind)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the ']' that closes the '[' at openIndex; -1 when unmatched.</summary>
	public static int _g289(string text, int openIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the '&gt;' that closes the generic '&lt;' at lessThanIndex; -1 when unmatched or when the '&lt;' is a comparison.</summary>
	public static int Copyright_LorriVik_g291(string text, int lessThanIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Index of the generic '&lt;' that the '&gt;' at greaterThanIndex closes; -1 when that '&gt;' does not close a generic.</summary>
	public static int _g292(string text, int greaterThanIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class Copyright_LorriVik_g261
