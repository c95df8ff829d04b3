internal static class ReceiverReader
{
	/// <summary>
	/// Returns the receiver expression before the '.' that precedes memberIndex: a dotted name
	/// with its calls and indexes ("a.get(0)") or a parenthesised expression ("(a + b)"); "" when
	/// there is none or it is a number.
	/// </summary>
	public static string GetReceiver(string line, int memberIndex)
	{
		var dotIndex = memberIndex - 1;
		if (dotIndex < 1 || dotIndex >= line.Length || line[dotIndex] != '.')
		{
			return "";
		}
		var start = dotIndex;
		while (start > 0)
		{
			var character = line[start - 1];
			if (character == ')' || character == ']')
			{
				var openIndex = Brackets.IndexOfOpeningBracket(line, start - 1);
				if (openIndex == -1)
				{
					return "";
				}
				start = openIndex;
			}
			else if (Identifiers.IsIdentifierCharacter(character) || character == '.')
			{
				start--;
			}
			else
			{
				break;
			}
		}
		var receiver = line.Substring(start, dotIndex - start);
		return receiver.Length == 0 || char.IsDigit(receiver[0]) || receiver[0] == '.' ? "" : receiver;
	}
} //End of class ReceiverReader
