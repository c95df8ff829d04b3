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
		beforeName = beforeName.Substring(0, beforeName.Length - _g933._g939(beforeName, -1).Length).TrimEnd();
		foreach (string word in beforeName.Split(' '))
		{
			if (word == _g662._g700 || word == _g662.Private || word == _g662.Protected)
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
				int openIndex = Copyright_LorriVik_g261._g274(beforeName, typeStart - 1);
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
			else if (_g933.Copyright_LorriVik_g936(character) || character == '.')
			{
				typeStart--;
			}
			else
			{
				break;
			}
		}

		string returnType = beforeName.Substring(typeStart);
		string typeName = _g933._g943(returnType, 0);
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
		while (_g1497._g1525(text, position, "@@", true, true))
		{
			position = text.IndexOf("@@", position, System.StringComparison.Ordinal) + 2;
			string name = _g933._g943(text, position);
			if (name.Length == 0)
			{
				break;
			}

			position += name.Length;
			if (_g1497._g1562(text, position) == '(')
			{
				int closeIndex = Copyright_LorriVik_g261._g269(text, text.IndexOf('(', position));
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
