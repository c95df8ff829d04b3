internal static class _g1173
{
	/// <summary>Returns the receiver expression before the '.' that precedes memberIndex (possibly parenthesised); "" when there is none.</summary>
	public static string _g1184(string line, int memberIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g1173
