using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Line classification and the analysis passes two to seven.
/// </summary>
internal static class _g997
{
	/// <summary>Unboxing calls, searched as "." + key, and the numeric kind each one gives.</summary>
	public static readonly Dictionary<string, Copyright_LorriVik_g341> _g998 = new Dictionary<string, Copyright_LorriVik_g341>
	{
		{ "intValue()", Copyright_LorriVik_g341.Int },
		{ "longValue()", Copyright_LorriVik_g341.Long },
		{ "doubleValue()", Copyright_LorriVik_g341.Double },
		{ "floatValue()", Copyright_LorriVik_g341.Float },
		{ "shortValue()", Copyright_LorriVik_g341.Short },
		{ "byteValue()", Copyright_LorriVik_g341.Byte }
	};

	/// <summary>Runs one analysis pass over code, filling the symbol tables for that pass.</summary>
	public static string _g1002(string code, _g994 pass, bool flag, string fileName, string extraText)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Classifies a line that only opens or closes a block ('{', '}', else, try, finally, do, break).</summary>
	public static void _g1005(string line, bool inEnumBody, out bool isBlockLine, out bool isTry, out bool isFinally, out bool isElse, out bool isDo, out bool isOpeningBrace, out bool isClosingBrace, out bool isBreak, out bool isIfBlockEnd)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the interface method header at lineIndex has a body (a default method).</summary>
	public static bool _g1009(string line, List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Classifies a type-level line.</summary>
	public static _g995 _g1012(string line, bool statementEnds, string currentTypeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when line is a header whose single statement body follows without braces.</summary>
	public static bool _g1020(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the '{' at lineIndex begins an initializer block that _g980._g989 or _g980._g990 must rewrite.</summary>
	public static bool Copyright_LorriVik_g1021(List<string> lines, int lineIndex, bool inMethodOrInterfaceOrEnum)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the class name from a class header.</summary>
	public static string _g1022(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the enum name from an enum header.</summary>
	public static string _g1023(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the interface name from an interface header.</summary>
	public static string _g1024(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the method name from a method header.</summary>
	public static string _g1025(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the access-modifier word of line, or "" when it has none.</summary>
	public static string Copyright_LorriVik_g1026(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Statement test used by _g608._g617 on the previous statement of a case.</summary>
	public static bool _g1030(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns the package name from a package statement.</summary>
	public static string _g1033(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Finds the layout of the try-with-resources statement at lineIndex and whether a plain with statement is not enough.</summary>
	public static void _g1037(List<string> lines, int lineIndex, out int firstIndex, out int endTryIndex, out int thirdIndex, out bool requiresGeneratedCode, out bool isSynchronized)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Records a single-type import in the imported-types and imported-members maps; skip means drop the line.</summary>
	public static void _g1040(string line, Dictionary<string, string> importedTypes, Dictionary<string, string> importedMembers, out bool skip)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true for the line kinds that the interface-member conversion leaves alone.</summary>
	public static bool _g1042(_g995 lineKind)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when typeName is a list-like collection type.</summary>
	public static bool _g1045(string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Reads the generic type parameters of a class or interface header and their constraints.</summary>
	public static void Copyright_LorriVik_g1046(string headerLine, out List<string> typeParameters, out List<string> constraints)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g997
