// ReSharper disable once CheckNamespace
internal static class ParameterParser
{
	/// <summary>
	/// Splits one parameter declaration into its type, name, modifier and default value, and
	/// tells whether it is a variable-argument parameter and whether it was declared with a
	/// variable keyword.
	/// </summary>
	public static void Parse(ref string parameter, out string type, out string name, out string modifier, out string defaultValue, out bool declaredAsParams, out bool declaredWithVariableKeyword) { throw new System.NotImplementedException(); }
} //End of class ParameterParser
