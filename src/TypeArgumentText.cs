using System.Collections.Generic;
using System.Linq;

internal static class TypeArgumentText
{
	/// <summary>
	/// Joins type parameters into type-argument text such as "&lt;T, U&gt;"; "" for null or none.
	/// </summary>
	public static string JoinTypeParameters(List<string> typeParameters)
	{
		return typeParameters == null || typeParameters.Count == 0 ? "" : "<" + string.Join(", ", typeParameters) + ">";
	}

	/// <summary>
	/// Returns the top-level type argument at index of "&lt;K, V&gt;"; "" when absent.
	/// </summary>
	public static string GetTypeArgument(string typeArguments, int index)
	{
		var arguments = SplitTypeArguments(typeArguments);
		return index >= 0 && index < arguments.Count ? arguments[index] : "";
	}

	/// <summary>
	/// Splits generic argument text such as "&lt;A, B&lt;C&gt;&gt;" (outer angle brackets
	/// optional) into its trimmed top-level arguments.
	/// </summary>
	public static IReadOnlyList<string> SplitTypeArguments(string genericArguments)
	{
		return CodeText.SplitOutsideBrackets(StripAngleBrackets(genericArguments), ',', true).Select(argument => argument.Trim()).ToList();
	}

	/// <summary>
	/// Splits the type-argument text of a base-type hint into the list of its top-level arguments.
	/// </summary>
	public static List<string> SplitTypeArgumentsIntoList(string typeArguments)
	{
		return new List<string>(SplitTypeArguments(typeArguments));
	}

	/// <summary>
	/// Returns the text inside the outer angle brackets, e.g. "&lt;T&gt;" gives "T"; text without
	/// them is returned trimmed.
	/// </summary>
	public static string StripAngleBrackets(string typeArguments)
	{
		var text = typeArguments.Trim();
		if (StringHelper.StartsWithChar(text, '<') && Brackets.IndexOfClosingAngleBracket(text, 0) == text.Length - 1)
		{
			return text.Substring(1, text.Length - 2).Trim();
		}
		return text;
	}
} //End of class TypeArgumentText
