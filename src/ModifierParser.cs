// ReSharper disable once CheckNamespace
internal static class ModifierParser
{
	/// <summary>
	/// Gives the access-modifier text that starts the declaration line.
	/// </summary>
	public static string GetAccessModifiers(string line) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Removes the leading modifiers from a declaration line and returns the rest; the removed
	/// modifiers are returned in modifiers.
	/// </summary>
	public static string StripModifiers(string line, out string modifiers) { throw new System.NotImplementedException(); }
} //End of class ModifierParser
