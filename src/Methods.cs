// ReSharper disable once CheckNamespace
/// <summary>
/// Reads parts of a method header.
/// </summary>
internal static class Methods
{
	/// <summary>
	/// The modifiers that may stand before a method's return type.
	/// </summary>
	private static readonly System.Collections.Generic.HashSet<string> Modifiers = new System.Collections.Generic.HashSet<string>
	{
		"public", "protected", "private", "static", "final", "abstract", "synchronized", "native", "default", "strictfp"
	};

	/// <summary>
	/// Returns the return-type text of a method header ("" for a constructor) and gives the access
	/// modifier to strip from it ("public", "protected", "private" or ""): "public static
	/// List&lt;T&gt; f(...)" gives "List&lt;T&gt;" and "public".
	/// </summary>
	public static string GetModifier(string line, out string modifierText)
	{
		modifierText = "";
		string header = line.Trim();
		header = header.Substring(GetLeadingAnnotations(header).Length);
		int parenIndex = header.IndexOf('(');
		string beforeName = (parenIndex == -1 ? header : header.Substring(0, parenIndex)).Trim();
		beforeName = beforeName.Substring(0, beforeName.Length - Identifiers.IdentifierEndingAt(beforeName, -1).Length).TrimEnd();
		foreach (string word in beforeName.Split(' '))
		{
			if (word == Keyword.Public || word == Keyword.Private || word == Keyword.Protected)
			{
				modifierText = word;
				break;
			}
		}

		int typeStart = beforeName.Length;
		while (typeStart > 0)
		{
			char character = beforeName[typeStart - 1];
			if (character == ']' || character == '>')
			{
				int openIndex = Brackets.IndexOfOpeningBracket(beforeName, typeStart - 1);
				if (openIndex == -1)
				{
					break;
				}

				typeStart = openIndex;
			}
			else if (character == ' ' && typeStart > 1 && (beforeName[typeStart - 2] == ']' || beforeName[typeStart - 2] == '>') && beforeName[typeStart] == '[')
			{
				typeStart--;
			}
			else if (Identifiers.IsIdentifierCharacter(character) || character == '.')
			{
				typeStart--;
			}
			else
			{
				break;
			}
		}

		string returnType = beforeName.Substring(typeStart);
		string typeName = Identifiers.QualifiedNameStartingAt(returnType, 0);
		if (typeName.Length == 0 || Modifiers.Contains(typeName))
		{
			return "";
		}

		return returnType;
	}

	/// <summary>
	/// Returns the leading "@@" annotations of line, or "" when there are none.
	/// </summary>
	public static string GetLeadingAnnotations(string line)
	{
		string text = line.TrimStart();
		int end = 0;
		int position = 0;
		while (CodeText.MatchesAt(text, position, "@@", true, true))
		{
			position = text.IndexOf("@@", position, System.StringComparison.Ordinal) + 2;
			string name = Identifiers.QualifiedNameStartingAt(text, position);
			if (name.Length == 0)
			{
				break;
			}

			position += name.Length;
			if (CodeText.NextNonWhiteSpaceChar(text, position) == '(')
			{
				int closeIndex = Brackets.IndexOfClosingBracket(text, text.IndexOf('(', position));
				if (closeIndex == -1)
				{
					break;
				}

				position = closeIndex + 1;
			}

			end = position;
		}

		return text.Substring(0, end);
	}

	/// <summary>
	/// Returns true when the header carries a leading "@@" annotation.
	/// </summary>
	public static bool HasAccessorAnnotation(string line)
	{
		return GetLeadingAnnotations(line).Length > 0;
	}
} //End of class Methods
