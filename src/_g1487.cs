internal static class _g1487
{
	/// <summary>Post-processes the whole converted output of a file.</summary>
	public static void _g1493(ref string output)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g1487
