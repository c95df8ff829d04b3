internal static class _g769
{
	/// <summary>
	/// Applies to the line the increment or decrement of operand ("i++", "a[j]--") that was split
	/// out of its expression: the statement "i += 1" / "a[j] -= 1" follows the line at its indent.
	/// </summary>
	public static void _g770(ref string line, string operand)
	{
		string text = operand.Trim();
		bool isDecrement = text.Contains("--");
		string target = text.Replace("++", "").Replace("--", "").Trim();
		line = line.TrimEnd().TrimEnd(';') + "\r\n" + _g1497._g1518(line) + target + (isDecrement ? " -= 1" : " += 1");
	}
}
