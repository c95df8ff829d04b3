using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Java-specific constructs: annotations, enum constants, initializer blocks and the outer
/// instance of inner classes.
/// </summary>
internal static class _g980
{
	/// <summary>Name of the outer-instance parameter and field added to inner-class constructors.</summary>
	public const string _g984 = "outer_instance";

	/// <summary>Returns the argument text of the super call that passes the outer instance on to the base type.</summary>
	public static string _g985(string typeName, string hintText)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Rewrites a Java-specific construct on a statement line.</summary>
	public static void _g983(ref string line, List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Handles the annotations on line; isAnnotationType is set for an annotation type declaration.</summary>
	public static void _g988(ref string line, bool isFragment, bool inEnumBody, out string annotationText, out bool hasAnnotations, out bool isAnnotationType, out bool otherFlag)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Splits an enum-constant line into its constants; skip means the line was commented out.</summary>
	public static void Copyright_LorriVik_g986(ref string line, List<string> lines, int lineIndex, out string[] constants, out bool skip, out _g995 lineKind, bool constantsEnded)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Rewrites the instance initializer block at lineIndex, collecting the names it assigns in checkedNames.</summary>
	public static void _g989(List<string> lines, int lineIndex, List<string> checkedNames)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Rewrites the static initializer block at lineIndex.</summary>
	public static void _g990(List<string> lines, int lineIndex)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Rewrites a Java-specific construct in a statement or field line.</summary>
	public static void Copyright_LorriVik_g991(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Handles a statement line; true means the line was fully consumed, exitSub means it is emitted without conversion.</summary>
	public static bool _g992(ref string line, List<string> lines, ref int lineIndex, out bool exitSub)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g980
