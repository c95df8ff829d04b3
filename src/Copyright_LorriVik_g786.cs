using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Converts anonymous inner classes into generated nested classes.
/// </summary>
internal static class Copyright_LorriVik_g786
{
	/// <summary>Marker inside the names of the generated classes; a class name containing it is nested.</summary>
	public const string _g789 = "_Anonymous";

	/// <summary>Resets the anonymous-class state on leaving a class whose name lacks the marker.</summary>
	public static void Copyright_LorriVik_g791()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when line starts an anonymous inner class ("new X(...) {"), giving the text around it and its positions.</summary>
	public static bool _g792(string line, List<string> lines, int lineIndex, out string beforeText, out string afterText, out int outerStartIndex, out int secondIndex, out int thirdIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Inserts the pending generated class lines after index and advances index past them.</summary>
	public static void _g793(List<string> lines, ref int index)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Converts the anonymous inner class found by _g792; false when it could not be converted.</summary>
	public static bool _g794(ref string line, bool inMethod, bool isStaticMethod, Dictionary<string, string> importedTypes, Dictionary<string, string> importedMembers, string beforeText, string afterText, List<string> lines, int lineIndex, int outerStartIndex)
	{
		throw new System.NotImplementedException();
	}
} //End of class Copyright_LorriVik_g786
