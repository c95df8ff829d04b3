internal static class _g1130
{
	/// <summary>True when word is a keyword of the language selected by AppCore._g192.</summary>
	public static bool _g1147(string word)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when word is a keyword of the language selected by AppCore._g188.</summary>
	public static bool _g1149(string word)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when word is a keyword of the language selected by AppCore._g194.</summary>
	public static bool _g1154(string word)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>True when word is a keyword of the source language.</summary>
	public static bool _g1159(string word)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Fixes up keywords in a finished output line, e.g. identifiers that are reserved words in Python.</summary>
	public static void _g1164(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>The object-creation keyword.</summary>
	public const string Copyright_LorriVik_g1166 = "new";

	/// <summary>The return keyword.</summary>
	public const string _g1167 = "return";

	/// <summary>A keyword allowed to start a cast operand (value not known yet).</summary>
	public static string _g1168 { get { throw new System.NotImplementedException(); } }

	/// <summary>A keyword allowed to start a cast operand (value not known yet).</summary>
	public static string _g1169 { get { throw new System.NotImplementedException(); } }

	/// <summary>A keyword allowed to start a cast operand (value not known yet).</summary>
	public static string _g1172 { get { throw new System.NotImplementedException(); } }
} //End of class _g1130
