using System.Collections.Generic;
using System.Linq;

internal static class _g915
{
	/// <summary>
	/// Joins type parameters into type-argument text such as "&lt;T, U&gt;"; "" for null or none.
	/// </summary>
	public static string Copyright_LorriVik_g916(List<string> typeParameters)
	{
		return typeParameters == null || typeParameters.Count == 0 ? "" : "<" + string.Join(", ", typeParameters) + ">";
	}

	/// <summary>
	/// Returns the top-level type argument at index of "&lt;K, V&gt;"; "" when absent.
	/// </summary>
	public static string Copyright_LorriVik_g921(string typeArguments, int index)
	{
		var arguments = _g923(typeArguments);
		return index >= 0 && index < arguments.Count ? arguments[index] : "";
	}

	/// <summary>
	/// Splits generic argument text such as "&lt;A, B&lt;C&gt;&gt;" (outer angle brackets
	/// optional) into its trimmed top-level arguments.
	/// </summary>
	public static IReadOnlyList<string> _g923(string genericArguments)
	{
		return _g1497._g1543(_g930(genericArguments), ',', true).Select(argument => argument.Trim()).ToList();
	}

	/// <summary>
	/// Splits the type-argument text of a base-type hint into the list of its top-level arguments.
	/// </summary>
	public static List<string> _g924(string typeArguments)
	{
		return new List<string>(_g923(typeArguments));
	}

	/// <summary>
	/// Returns the text inside the outer angle brackets, e.g. "&lt;T&gt;" gives "T"; text without
	/// them is returned trimmed.
	/// </summary>
	public static string _g930(string typeArguments)
	{
		var text = typeArguments.Trim();
		if (_g1473._g1477(text, '<') && Copyright_LorriVik_g261.Copyright_LorriVik_g291(text, 0) == text.Length - 1)
		{
			return text.Substring(1, text.Length - 2).Trim();
		}
		return text;
	}
} //End of class _g915
