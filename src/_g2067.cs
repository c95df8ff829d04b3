using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Registry of generic types and their type parameters, and the rewrites that use it.
/// </summary>
internal static class _g2067
{
	/// <summary>Rewrites the type-related text of a statement line.</summary>
	public static void _g2075(ref string line, bool flag)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Records a type name with its type-argument text.</summary>
	public static void _g2079(string typeName, string typeArgumentsText)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Records the combined base-type names of the current class.</summary>
	public static void Copyright_LorriVik_g2081(List<string> typeNames)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Adjusts the header and name of a method that is not a constructor.</summary>
	public static void _g2082(ref string line, ref string methodName, int nameStartIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g2067
