using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Cleans up class and interface headers.
/// </summary>
internal static class ClassNameFixer
{
	/// <summary>
	/// The words before "class" that Python has no place for.
	/// </summary>
	private static readonly HashSet<string> DroppedWords = new HashSet<string> { "public", "protected", "private", "sealed", "non-sealed" };

	/// <summary>
	/// Removes the access modifiers, sealed and the annotations from a class or interface header,
	/// and the permits clause after it; the indent stays.
	/// </summary>
	public static void FixupClass(ref string header)
	{
		var words = new List<string>(CodeText.SplitOutsideBrackets(header.Trim(), ' ', true));
		var classIndex = words.FindIndex(word => word == Keyword.Class || word == "interface");
		for (var index = classIndex - 1; index >= 0; index--)
		{
			if (DroppedWords.Contains(words[index]) || StringHelper.StartsWith(words[index], "@"))
			{
				words.RemoveAt(index);
			}
		}

		var permitsIndex = words.IndexOf("permits");
		if (permitsIndex > 0)
		{
			words.RemoveRange(permitsIndex, words.Count - permitsIndex);
		}

		header = CodeText.LeadingWhiteSpace(header) + string.Join(" ", words);
	}
} //End of class ClassNameFixer
