using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Block depths of the known variables, and the positions of names in a statement line.
/// </summary>
internal static class PositionHelper
{
	/// <summary>
	/// Updates the entries for a scope change at the given block depth: the entries registered in
	/// the scope just left (at depth or deeper) get the position -1 and no longer apply.
	/// </summary>
	public static void Shift(int depth, List<KnownVariable> allowedParents)
	{
		foreach (KnownVariable allowedParent in allowedParents)
		{
			if (allowedParent.Position >= depth)
				allowedParent.Position = -1;
		}
	}

	/// <summary>
	/// The start indexes of the uses of name (null: of every name) in text: whole identifiers
	/// outside literals that are no member access (after '.' or "::"). With isCall true only calls
	/// "name(" that do not follow "new"; with isCall false no call and no lambda parameter.
	/// </summary>
	public static List<int> FindUses(string text, string name, bool? isCall)
	{
		List<int> uses = new List<int>();
		HashSet<string> lambdaParameters = isCall == false ? LambdaParameters(text) : null;
		string previousWord = "";
		bool[] inLiteral = CodeText.LiteralMask(text);
		for (int index = 0; index < text.Length; index++)
		{
			char character = text[index];
			if (inLiteral[index])
				continue;
			if (char.IsDigit(character))
			{
				while (index + 1 < text.Length && (IsIdentifierPart(text, index + 1) || text[index + 1] == '.'))
					index++;
				continue;
			}
			if (!Identifiers.IsIdentifierStart(character))
				continue;
			string word = IdentifierAt(text, index);
			int before = index - 1;
			while (before >= 0 && text[before] == ' ')
				before--;
			int after = SkipSpaces(text, index + word.Length);
			bool isMemberAccess = before >= 0 && (text[before] == '.' || text[before] == ':' && before > 0 && text[before - 1] == ':');
			bool calls = after < text.Length && text[after] == '(';
			if ((name == null || word == name) && !isMemberAccess &&
				(isCall == null || (isCall.Value ? calls && previousWord != "new" : !calls && !lambdaParameters.Contains(word))))
				uses.Add(index);
			previousWord = word;
			index += word.Length - 1;
		}
		return uses;
	}

	/// <summary>
	/// The identifier that starts at index ("" when none starts there).
	/// </summary>
	public static string IdentifierAt(string text, int index)
	{
		int end = index;
		while (end < text.Length && IsIdentifierPart(text, end))
			end++;
		return text.Substring(index, end - index);
	}

	/// <summary>
	/// The dotted name ("a.b.C") that starts at index ("" when none starts there).
	/// </summary>
	public static string QualifiedNameAt(string text, int index)
	{
		string name = IdentifierAt(text, index);
		while (name.Length > 0 && index + name.Length + 1 < text.Length && text[index + name.Length] == '.' && char.IsLetter(text[index + name.Length + 1]))
			name += "." + IdentifierAt(text, index + name.Length + 1);
		return name;
	}

	/// <summary>
	/// The first index at or after index that is not a space (text.Length when there is none).
	/// </summary>
	public static int SkipSpaces(string text, int index)
	{
		while (index < text.Length && text[index] == ' ')
			index++;
		return index;
	}

	/// <summary>
	/// True when the character at index can be part of an identifier.
	/// </summary>
	public static bool IsIdentifierPart(string text, int index)
	{
		return index < text.Length && Identifiers.IsIdentifierCharacter(text[index]);
	}

	/// <summary>
	/// The names of the lambda parameters on the line: "x -&gt;" and "(a, b) -&gt;".
	/// </summary>
	private static HashSet<string> LambdaParameters(string text)
	{
		HashSet<string> parameters = new HashSet<string>();
		int arrow = -1;
		while ((arrow = CodeText.IndexOfOutsideLiterals(text, "->", arrow + 1, true)) > 0)
		{
			int end = arrow - 1;
			while (end >= 0 && text[end] == ' ')
				end--;
			int start = end;
			if (end >= 0 && text[end] == ')')
				start = Brackets.IndexOfOpeningBracket(text, end);
			else
			{
				while (start >= 0 && IsIdentifierPart(text, start))
					start--;
			}
			foreach (int use in FindUses(text.Substring(start + 1, end - start), null, null))
				parameters.Add(IdentifierAt(text, start + 1 + use));
		}
		return parameters;
	}
} //End of class PositionHelper
