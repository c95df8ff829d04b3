// ReSharper disable once CheckNamespace
internal static class ParameterParser
{
	/// <summary>
	/// Splits one parameter declaration ("final List&lt;T&gt; items", "String... args") into its
	/// type, name and modifier ("final" and annotations); Java has no default value, so it is "".
	/// declaredAsParams is set for a variable-argument parameter, declaredWithVariableKeyword for a
	/// "var" parameter.
	/// </summary>
	public static void Parse(ref string parameter, out string type, out string name, out string modifier, out string defaultValue, out bool declaredAsParams, out bool declaredWithVariableKeyword)
	{
		defaultValue = "";
		string rest = ModifierParser.StripModifiers(parameter, out modifier);
		int nameStart = rest.LastIndexOf(' ');
		name = rest.Substring(nameStart + 1);
		type = nameStart > 0 ? rest.Substring(0, nameStart).Trim() : "";
		declaredAsParams = type.EndsWith("...", System.StringComparison.Ordinal);
		if (declaredAsParams)
			type = type.Substring(0, type.Length - 3).TrimEnd() + "[]";
		declaredWithVariableKeyword = type == "var";
	}
} //End of class ParameterParser
