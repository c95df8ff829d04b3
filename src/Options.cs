using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// User options, grouped in nested static classes.
/// </summary>
internal static partial class Options
{
	/// <summary>
	/// General options: the per-file header text and the last per-line rewrite.
	/// </summary>
	internal static class General
	{
		/// <summary>
		/// Text put before every converted file that has a file name; "" adds nothing.
		/// </summary>
		public static string FileHeader { get; set; } = "";

		/// <summary>
		/// Last per-line rewrite of a non-comment line in FinalPass.
		/// </summary>
		public static void RewriteLine(ref string line, List<string> lines, int lineIndex)
		{
			// No user rewrite is defined: the line stays as it is.
		}
	} //End of class Options.General

	/// <summary>
	/// Python output options.
	/// </summary>
	internal static class PythonOutput
	{
		/// <summary>
		/// Use a Python "match" statement for a switch when the switch allows it.
		/// </summary>
		public static bool UseMatchStatement { get; set; }

		/// <summary>
		/// Emit type hints.
		/// </summary>
		public static bool IncludeTypeHints { get; set; }

		/// <summary>
		/// When on, type arguments and arrays are not wrapped in Optional[...] and a type-argument
		/// array becomes List[x].
		/// </summary>
		public static bool PlainTypeArgumentHints { get; set; }

		/// <summary>
		/// Post-processes a comment that has already been turned from "//" into "#".
		/// </summary>
		public static string AdjustComment(string comment)
		{
			// Comments are kept as they are written.
			return comment;
		}

		/// <summary>
		/// Last per-line hook for a non-comment line in FinalPass.
		/// </summary>
		public static void AdjustLine(ref string line)
		{
			// No further rewrite: the line stays as it is.
		}
	} //End of class Options.PythonOutput

	/// <summary>
	/// Import-line filter and comment-line handling.
	/// </summary>
	internal static class LineFilters
	{
		/// <summary>
		/// Returns true when this import line must be dropped: an import from the Java library
		/// (java., javax.), which has no Python module. A static import is kept for its note.
		/// </summary>
		public static bool ShouldDropImport(string importLine)
		{
			string moduleName = importLine.Trim();
			foreach (string keyword in new[] { "from ", "import " })
			{
				if (moduleName.StartsWith(keyword))
				{
					moduleName = moduleName.Substring(keyword.Length).TrimStart();
				}
			}

			// A static import is commented out with its note instead.
			if (moduleName.StartsWith("static "))
			{
				return false;
			}

			return moduleName.StartsWith("java.") || moduleName.StartsWith("javax.");
		}

		/// <summary>
		/// Handles a "#" comment line in FinalPass; may write to output itself and set skipLine to
		/// drop the line.
		/// </summary>
		public static void HandleCommentLine(string commentLine, StringBuilder output, List<string> lines, int lineIndex, out bool skipLine)
		{
			// Comment lines are written as they are.
			skipLine = false;
		}
	} //End of class Options.LineFilters

	/// <summary>
	/// Entry-point options.
	/// </summary>
	internal static class EntryPoint
	{
		/// <summary>
		/// Add a main() entry point for a static main(String[]) method.
		/// </summary>
		public static bool GenerateMainFunction { get; set; }
	} //End of class Options.EntryPoint

	/// <summary>
	/// The keys under which declared and referenced names are stored in the symbol table.
	/// </summary>
	internal static class SymbolNames
	{
		/// <summary>
		/// Returns the symbol-table key for a referenced type name.
		/// </summary>
		public static string TypeNameForSymbolTable(string name, string caseAdjustedName, bool isPartName)
		{
			return caseAdjustedName;
		}

		/// <summary>
		/// Returns the symbol-table key for a declared type name.
		/// </summary>
		public static string DeclaredTypeNameForSymbolTable(string name, string caseAdjustedName, bool isNested, bool isPartName)
		{
			return caseAdjustedName;
		}

		/// <summary>
		/// Returns the symbol-table key for a declared member name.
		/// </summary>
		public static string MemberNameForSymbolTable(string name, string caseAdjustedName, bool isLocal, bool isPartName)
		{
			return caseAdjustedName;
		}
	} //End of class Options.SymbolNames

	/// <summary>
	/// Documentation-comment options: the tag names to look for and the code-tag conversion.
	/// </summary>
	internal static class DOC_COMMENT_OPTIONS
	{
		/// <summary>
		/// Name of the tag that wraps a documentation block; "" disables it.
		/// </summary>
		public static string DOC_COMMENT_TAG_START { get; set; } = "";

		/// <summary>
		/// Name of the tag that wraps code inside a documentation comment; "" disables it.
		/// </summary>
		public static string CODE_TAG_START { get; set; } = "";

		/// <summary>
		/// Converts a code tag in a documentation comment line.
		/// </summary>
		public static void ConvertDocCommentCodeTag(string line, List<string> lines, int lineIndex, ref int originalLineIndex, ref bool partOfMultiLineStatement)
		{
			// CODE_TAG_START is empty, so there is no code tag to convert.
		}
	} //End of class Options.DOC_COMMENT_OPTIONS
} //End of class Options
