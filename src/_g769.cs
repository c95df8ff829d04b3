internal static class _g769
{
	/// <summary>
	/// Applies to the line the increment or decrement of operand that was split out of an
	/// expression earlier.
	/// </summary>
	public static void _g770(ref string line, string operand)
	{
		throw new System.NotImplementedException();
	}
}
