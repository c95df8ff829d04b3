using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Java-specific constructs: annotations, enum constants, initializer blocks and the outer
/// instance of inner classes.
/// </summary>
internal static class _g980
{
	/// <summary>
	/// Name of the outer-instance parameter and field added to inner-class constructors.
	/// </summary>
	public const string _g984 = "outer_instance";

	/// <summary>
	/// The name of the method a static initializer block becomes.
	/// </summary>
	private const string StaticInitializerName = "_static_initializer";

	/// <summary>
	/// Returns the argument text of the super call that passes the outer instance on to the base
	/// type: the outer instance itself.
	/// </summary>
	public static string _g985(string typeName, string hintText)
	{
		return _g984;
	}

	/// <summary>
	/// Rewrites "Outer.this" on a statement line: it is "this" when Outer is the current type and
	/// "this.outer_instance" when Outer encloses it, with one more outer instance for each further
	/// level. A name that is not one of the enclosing types is left alone.
	/// </summary>
	public static void _g983(ref string line, List<string> lines, int lineIndex)
	{
		var searchIndex = 0;
		int dotIndex;
		while ((dotIndex = _g1497.Copyright_LorriVik_g1546(line, "." + _g662._g709, searchIndex, true)) > 0)
		{
			searchIndex = dotIndex + 1;
			var afterIndex = dotIndex + 1 + _g662._g709.Length;
			if (afterIndex < line.Length && _g933.Copyright_LorriVik_g936(line[afterIndex]))
			{
				continue;
			}

			var typeName = _g933._g939(line, dotIndex - 1);
			var enclosingTypes = _g2347._g2348._g1398.Split('.');
			var levels = System.Array.LastIndexOf(enclosingTypes, typeName);
			if (typeName.Length == 0 || levels == -1)
			{
				continue;
			}

			var replacement = _g662._g709;
			for (levels = enclosingTypes.Length - 1 - levels; levels > 0; levels--)
			{
				replacement += "." + _g984;
			}

			line = line.Substring(0, dotIndex - typeName.Length) + replacement + line.Substring(afterIndex);
			searchIndex = dotIndex - typeName.Length + replacement.Length;
		}
	}

	/// <summary>
	/// Handles the annotations on line: an annotation type declaration sets isAnnotationType;
	/// otherwise the leading annotations are taken off (outside enum bodies, where the constants
	/// keep theirs).
	/// </summary>
	public static void _g988(ref string line, bool isFragment, bool inEnumBody, out string annotationText, out bool hasAnnotations, out bool isAnnotationType, out bool otherFlag)
	{
		annotationText = "";
		hasAnnotations = false;
		otherFlag = false;
		isAnnotationType = _g1497._g1548(line, "@interface", 0, true) > -1;
		if (isAnnotationType || inEnumBody || !_g1473._g1478(line.TrimStart(), "@"))
		{
			return;
		}

		hasAnnotations = true;
		LineCleanup.CleanUpAndExtractAnnotations(ref line, out annotationText, out otherFlag, out _);
	}

	/// <summary>
	/// Splits an enum-constant line into its constants (the last one keeps its ';'). lineKind is
	/// FieldDeclaration for a constant line, RecordHeader for a nested record and Other for any
	/// other line, which has no constants. skip is never set: no constant line is commented out.
	/// </summary>
	public static void Copyright_LorriVik_g986(ref string line, List<string> lines, int lineIndex, out string[] constants, out bool skip, out _g995 lineKind, bool constantsEnded)
	{
		skip = false;
		constants = new string[0];
		lineKind = _g997._g1012(line, true, "");
		if (lineKind == _g995.RecordHeader)
		{
			return;
		}

		lineKind = _g995.Other;
		if (constantsEnded)
		{
			return;
		}

		var pieces = _g1497._g1543(line.Trim(), ',', false);
		foreach (var piece in pieces)
		{
			var constant = piece.Trim().TrimEnd(';', ' ');
			while (_g1473._g1478(constant, "@"))
			{
				// leading annotations, "@@Name" or "@@Name(...)"
				var afterAt = constant.TrimStart('@');
				var rest = afterAt.Substring(_g933._g943(afterAt, 0).Length).TrimStart();
				if (_g1473._g1477(rest, '('))
				{
					var closeIndex = Copyright_LorriVik_g261._g269(rest, 0);
					rest = closeIndex == -1 ? "" : rest.Substring(closeIndex + 1).TrimStart();
				}

				constant = rest;
			}

			// a constant is a name, with or without arguments
			var constantName = _g933._g942(constant, 0);
			var isConstant = constant.Length == 0 || constantName.Length > 0 && (constant == constantName || _g1473._g1480(constant, ')') && _g1473._g1477(constant.Substring(constantName.Length).TrimStart(), '('));
			if (!isConstant)
			{
				return;
			}
		}

		constants = pieces;
		lineKind = _g995.FieldDeclaration;
	}

	/// <summary>
	/// Takes the instance initializer block at lineIndex out of lines, collecting the statements
	/// inside its braces in checkedNames; the caller then reads the line that followed the block.
	/// </summary>
	public static void _g989(List<string> lines, int lineIndex, List<string> checkedNames)
	{
		var endIndex = _g997.FindBlockEnd(lines, lineIndex);
		if (endIndex == -1)
		{
			return;
		}

		for (var index = lineIndex + 1; index < endIndex; index++)
		{
			checkedNames.Add(lines[index].TrimEnd('\r'));
		}

		lines.RemoveRange(lineIndex, endIndex - lineIndex + 1);
	}

	/// <summary>
	/// Rewrites the static initializer block at lineIndex into a static method, whose end calls
	/// it.
	/// </summary>
	public static void _g990(List<string> lines, int lineIndex)
	{
		var indent = _g1497._g1518(lines[lineIndex]);
		lines[lineIndex] = indent + _g662._g580 + " " + _g662.Void + " " + StaticInitializerName + "()";
		lines.Insert(lineIndex + 1, indent + "{");
	}

	/// <summary>
	/// Leaves the method references ("A::b") of a main-pass line as they are: the final pass
	/// converts them with its table of Python callables (_g1665.Copyright_LorriVik_g1696).
	/// </summary>
	public static void Copyright_LorriVik_g991(ref string line)
	{
	}

	/// <summary>
	/// Handles a statement line: a lone "static" before a block starts a static initializer and
	/// becomes the header of the method the block turns into. Nothing is consumed (false) and
	/// exitSub is never set.
	/// </summary>
	public static bool _g992(ref string line, List<string> lines, ref int lineIndex, out bool exitSub)
	{
		exitSub = false;
		if (line.Trim() == _g662._g580 && _g1665._g1715(lines, lineIndex + 1) is var nextIndex && nextIndex > -1 && lines[nextIndex].Trim() == "{")
		{
			line = _g1497._g1518(line) + _g662._g580 + " " + _g662.Void + " " + StaticInitializerName + "()";
		}

		return false;
	}
} //End of class _g980
