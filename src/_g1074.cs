using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class _g1074
{
	/// <summary>
	/// Adds the generic type parameters of the method being entered to the type-parameter set.
	/// </summary>
	public static void _g1079(HashSet<string> typeParameters)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Adds the class or interface type parameters (the list may be null) to the type-parameter set.
	/// </summary>
	public static void _g1080(HashSet<string> typeParameters, List<string> classTypeParameters)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// End-of-file step for a full file, run before the import lines are written.
	/// </summary>
	public static void Copyright_LorriVik_g1081(_g2244 converter, StringBuilder output)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Turns a "switch (x)" header into "match x:".
	/// </summary>
	public static void _g1082(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the Python indentation of the line, computed from the converter's block stack.
	/// </summary>
	public static string _g1083(string line, _g2244 converter)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites a statement or field line after its "new" expressions are converted.
	/// </summary>
	public static void _g1084(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Last rewrite of a statement or field line in the type-aware step.
	/// </summary>
	public static void _g1085(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Type-aware rewrite of a statement or field line, run before the symbol-table passes.
	/// </summary>
	public static void Copyright_LorriVik_g1086(ref string line, bool isDeclaration)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites a statement or field line before its "new" expressions are converted.
	/// </summary>
	public static void _g1088(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// First rewrite of a plain statement line.
	/// </summary>
	public static void _g1089(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites a plain statement line.
	/// </summary>
	public static void _g1093(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// FinalPass: last rewrite of a non-comment line.
	/// </summary>
	public static void _g1094(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites a plain statement line, after _g1093.
	/// </summary>
	public static void _g1095(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Analyses a classic "for" loop for a range loop; when it cannot be one, rewrites it in lines as
	/// a while loop and sets isWhileLoop.
	/// </summary>
	public static void Copyright_LorriVik_g1096(string initializer, string condition, string increment, List<string> lines, int lineIndex, out bool isWhileLoop, out string endValue, out string step, out string loopVariableName, out string startValue, out string loopVariableType, out string collectionName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// FinalPass: rewrites the line after its numeric literals are converted.
	/// </summary>
	public static void _g1097(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// FinalPass: rewrites the line after its lambdas are converted.
	/// </summary>
	public static void _g1099(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Turns an if, else-if or while header condition into Python form before ":" is appended.
	/// </summary>
	public static void _g1100(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Rewrites a statement or field line at the end of the type-aware step, before _g1085.
	/// </summary>
	public static void Copyright_LorriVik_g1101(ref string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Prepares the body of the block whose header is at headerIndex for Python (e.g. an empty body).
	/// </summary>
	public static void _g1102(List<string> lines, int headerIndex, bool isDoBlock)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Returns the Python value of "new T[n]..." from the bracket text and the element default value.
	/// </summary>
	public static string _g1103(string dimensions, string defaultValue)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Converts a plain statement, writing extracted statements to output; followingStatement gets
	/// a statement that followed "} while (...);" on the same line.
	/// </summary>
	public static void _g1105(ref string line, List<string> lines, int lineIndex, StringBuilder output, bool isDoWhileEnd, out string followingStatement, _g2244 converter, string extraText)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Converts a while header; loopTail gets the text to emit at the end of the loop body.
	/// </summary>
	public static void _g1108(ref string line, StringBuilder output, int blockDepth, out string loopTail)
	{
		throw new System.NotImplementedException();
	}
}
