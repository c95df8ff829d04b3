// ReSharper disable once CheckNamespace
internal static class Copyright_LorriVik_g2211
{
	/// <summary>
	/// Rewrites Java library calls on a plain statement line.
	/// </summary>
	public static void _g2214(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a statement or field line, after the symbol-table passes.
	/// </summary>
	public static void _g2215(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line, aware of the static imports.
	/// </summary>
	public static void Copyright_LorriVik_g2216(ref string line, _g814 javaImports)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line, aware of the static imports, and
	/// marks the Python imports it needs.
	/// </summary>
	public static void _g2218(ref string line, _g814 javaImports, Copyright_LorriVik_g856 pythonImports)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line, aware of the static imports.
	/// </summary>
	public static void _g2219(ref string line, _g814 javaImports)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line.
	/// </summary>
	public static void _g2220(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line.
	/// </summary>
	public static void Copyright_LorriVik_g2221(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line and marks the Python imports it needs.
	/// </summary>
	public static void _g2223(ref string line, Copyright_LorriVik_g856 pythonImports)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Last library-call rewrite of a plain statement line; marks the Python imports it needs.
	/// </summary>
	public static void _g2224(ref string line, Copyright_LorriVik_g856 pythonImports)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// First library-call rewrite of a plain statement line.
	/// </summary>
	public static void _g2239(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites Java library calls on a plain statement line.
	/// </summary>
	public static void _g2243(ref string line)
	{
		throw new System.NotImplementedException();
	}
}
