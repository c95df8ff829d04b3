// ReSharper disable once CheckNamespace
/// <summary>
/// Reads parts of a method header.
/// </summary>
internal static class Methods
{
	/// <summary>Returns the return-type text of a method header and gives the modifier text to strip from it.</summary>
	public static string GetModifier(string line, out string modifierText)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the leading "@@" annotations of line, or "" when there are none.</summary>
	public static string GetLeadingAnnotations(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the header carries a leading "@@" annotation.</summary>
	public static bool HasAccessorAnnotation(string line)
	{
		throw new System.NotImplementedException();
	}
} //End of class Methods
