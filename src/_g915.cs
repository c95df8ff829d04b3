using System.Collections.Generic;

internal static class _g915
{
	/// <summary>Joins type parameters into type-argument text such as "&lt;T, U&gt;"; "" for null or none.</summary>
	public static string Copyright_LorriVik_g916(List<string> typeParameters)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the top-level type argument at index of "&lt;K, V&gt;"; "" when absent.</summary>
	public static string Copyright_LorriVik_g921(string typeArguments, int index)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Splits generic argument text such as "&lt;A, B&lt;C&gt;&gt;" into its top-level arguments.</summary>
	public static IReadOnlyList<string> _g923(string genericArguments)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Splits the type-argument text of a base-type hint into the list of its top-level arguments.</summary>
	public static List<string> _g924(string typeArguments)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the text inside the outer angle brackets, e.g. "&lt;T&gt;" gives "T".</summary>
	public static string _g930(string typeArguments)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g915
