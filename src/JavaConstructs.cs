using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Java-specific constructs: annotations, enum constants, initializer blocks and the outer
/// instance of inner classes.
/// </summary>
internal static class JavaConstructs
{
	/// <summary>
	/// Name of the outer-instance parameter and field added to inner-class constructors.
	/// </summary>
	public const string OuterInstanceParameter = "outer_instance";

	/// <summary>
	/// The name of the method a static initializer block becomes.
	/// </summary>
	private const string StaticInitializerName = "_static_initializer";

	/// <summary>
	/// Returns the argument text of the super call that passes the outer instance on to the base
	/// type: the outer instance itself.
	/// </summary>
	public static string OuterInstanceSuperArgument(string typeName, string hintText)
	{
		return OuterInstanceParameter;
	}

	/// <summary>
	/// Rewrites "Outer.this" on a statement line: it is "this" when Outer is the current type and
	/// "this.outer_instance" when Outer encloses it, with one more outer instance for each further
	/// level. A name that is not one of the enclosing types is left alone.
	/// </summary>
	public static void ReplaceQualifiedThis(ref string line, List<string> lines, int lineIndex)
	{
		var searchIndex = 0;
		int dotIndex;
		while ((dotIndex = CodeText.IndexOfOutsideLiterals(line, "." + Keyword.This, searchIndex, true)) > 0)
		{
			searchIndex = dotIndex + 1;
			var afterIndex = dotIndex + 1 + Keyword.This.Length;
			if (afterIndex < line.Length && Identifiers.IsIdentifierCharacter(line[afterIndex]))
			{
				continue;
			}

			var typeName = Identifiers.IdentifierEndingAt(line, dotIndex - 1);
			var enclosingTypes = ConversionContext.Instance.CurrentTypePath.Split('.');
			var levels = System.Array.LastIndexOf(enclosingTypes, typeName);
			if (typeName.Length == 0 || levels == -1)
			{
				continue;
			}

			var replacement = Keyword.This;
			for (levels = enclosingTypes.Length - 1 - levels; levels > 0; levels--)
			{
				replacement += "." + OuterInstanceParameter;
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
	public static void HandleAnnotations(ref string line, bool isFragment, bool inEnumBody, out string annotationText, out bool hasAnnotations, out bool isAnnotationType, out bool hasOverrideAnnotation)
	{
		annotationText = "";
		hasAnnotations = false;
		hasOverrideAnnotation = false;
		isAnnotationType = CodeText.IndexOfWord(line, "@interface", 0, true) > -1;
		if (isAnnotationType || inEnumBody || !StringHelper.StartsWith(line.TrimStart(), "@"))
		{
			return;
		}

		hasAnnotations = true;
		LineCleanup.CleanUpAndExtractAnnotations(ref line, out annotationText, out hasOverrideAnnotation, out _);
	}

	/// <summary>
	/// Splits an enum-constant line into its constants (the last one keeps its ';'). lineKind is
	/// FieldDeclaration for a constant line, RecordHeader for a nested record and Other for any
	/// other line, which has no constants. skip is never set: no constant line is commented out.
	/// </summary>
	public static void SplitEnumConstants(ref string line, List<string> lines, int lineIndex, out string[] constants, out bool skip, out LineKind lineKind, bool constantsEnded)
	{
		skip = false;
		constants = new string[0];
		lineKind = LineClassifier.ClassifyLine(line, true, "");
		if (lineKind == LineKind.RecordHeader)
		{
			return;
		}

		lineKind = LineKind.Other;
		if (constantsEnded)
		{
			return;
		}

		var pieces = CodeText.SplitOutsideBrackets(line.Trim(), ',', false);
		foreach (var piece in pieces)
		{
			var constant = piece.Trim().TrimEnd(';', ' ');
			while (StringHelper.StartsWith(constant, "@"))
			{
				// leading annotations, "@@Name" or "@@Name(...)"
				var afterAt = constant.TrimStart('@');
				var rest = afterAt.Substring(Identifiers.QualifiedNameStartingAt(afterAt, 0).Length).TrimStart();
				if (StringHelper.StartsWithChar(rest, '('))
				{
					var closeIndex = Brackets.IndexOfClosingBracket(rest, 0);
					rest = closeIndex == -1 ? "" : rest.Substring(closeIndex + 1).TrimStart();
				}

				constant = rest;
			}

			// a constant is a name, with or without arguments
			var constantName = Identifiers.IdentifierStartingAt(constant, 0);
			var isConstant = constant.Length == 0 || constantName.Length > 0 && (constant == constantName || StringHelper.EndsWithChar(constant, ')') && StringHelper.StartsWithChar(constant.Substring(constantName.Length).TrimStart(), '('));
			if (!isConstant)
			{
				return;
			}
		}

		constants = pieces;
		lineKind = LineKind.FieldDeclaration;
	}

	/// <summary>
	/// Takes the instance initializer block at lineIndex out of lines, collecting the statements
	/// inside its braces in statements; the caller then reads the line that followed the block.
	/// </summary>
	public static void ExtractInstanceInitializer(List<string> lines, int lineIndex, List<string> statements)
	{
		var endIndex = LineClassifier.FindBlockEnd(lines, lineIndex);
		if (endIndex == -1)
		{
			return;
		}

		for (var index = lineIndex + 1; index < endIndex; index++)
		{
			statements.Add(lines[index].TrimEnd('\r'));
		}

		lines.RemoveRange(lineIndex, endIndex - lineIndex + 1);
	}

	/// <summary>
	/// Rewrites the static initializer block at lineIndex into a static method, whose end calls
	/// it.
	/// </summary>
	public static void ConvertStaticInitializer(List<string> lines, int lineIndex)
	{
		var indent = CodeText.LeadingWhiteSpace(lines[lineIndex]);
		lines[lineIndex] = indent + Keyword.Static + " " + Keyword.Void + " " + StaticInitializerName + "()";
		lines.Insert(lineIndex + 1, indent + "{");
	}

	/// <summary>
	/// Leaves the method references ("A::b") of a main-pass line as they are: the final pass
	/// converts them with its table of Python callables (ExpressionParser.ConvertMethodReferences).
	/// </summary>
	public static void KeepMethodReferences(ref string line)
	{
	}

	/// <summary>
	/// Handles a statement line: a lone "static" before a block starts a static initializer and
	/// becomes the header of the method the block turns into. Nothing is consumed (false) and
	/// exitSub is never set.
	/// </summary>
	public static bool ConvertStaticInitializerHeader(ref string line, List<string> lines, ref int lineIndex, out bool exitSub)
	{
		exitSub = false;
		if (line.Trim() == Keyword.Static && ExpressionParser.GetNextLineIndex(lines, lineIndex + 1) is var nextIndex && nextIndex > -1 && lines[nextIndex].Trim() == "{")
		{
			line = CodeText.LeadingWhiteSpace(line) + Keyword.Static + " " + Keyword.Void + " " + StaticInitializerName + "()";
		}

		return false;
	}
} //End of class JavaConstructs
