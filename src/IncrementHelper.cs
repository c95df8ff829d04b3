internal static class IncrementHelper
{
	/// <summary>
	/// Applies to the line the increment or decrement of operand ("i++", "a[j]--") that was split
	/// out of its expression: the statement "i += 1" / "a[j] -= 1" follows the line at its indent.
	/// </summary>
	public static void AppendIncrement(ref string line, string operand)
	{
		string text = operand.Trim();
		bool isDecrement = text.Contains("--");
		string target = text.Replace("++", "").Replace("--", "").Trim();
		line = line.TrimEnd().TrimEnd(';') + "\r\n" + CodeText.LeadingWhiteSpace(line) + target + (isDecrement ? " -= 1" : " += 1");
	}
}
