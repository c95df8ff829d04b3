internal static class Copyright_LorriVik_g391
{
	/// <summary>
	/// Late FinalPass rewrite of a converted line.
	/// </summary>
	public static void _g394(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Early main-pass rewrite of a non-import statement line, run after Copyright_LorriVik_g401.
	/// </summary>
	public static void _g400(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Early main-pass rewrite of a non-import statement line that may look at the other lines.
	/// </summary>
	public static void Copyright_LorriVik_g401(ref string line, global::System.Collections.Generic.List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}
}
