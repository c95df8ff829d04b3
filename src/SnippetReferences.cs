using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Records the type and member names referenced by a snippet.
/// </summary>
internal static class SnippetReferences
{
	/// <summary>
	/// The type names referenced by the snippet.
	/// </summary>
	private static readonly HashSet<string> ReferencedTypes = new HashSet<string>();

	/// <summary>
	/// The names of the methods the snippet calls without a receiver.
	/// </summary>
	private static readonly HashSet<string> ReferencedMethods = new HashSet<string>();

	/// <summary>
	/// Records a referenced type name that is not declared in the snippet.
	/// </summary>
	public static void RecordType(string typeName)
	{
		if (typeName.Length > 0)
		{
			ReferencedTypes.Add(typeName);
		}
	}

	/// <summary>
	/// Records the names referenced on a statement or field line: the capitalised names before a
	/// '.', which are types.
	/// </summary>
	public static void RecordQualifyingTypes(string line)
	{
		var index = -1;
		while ((index = CodeText.IndexOfOutsideLiterals(line, '.', index + 1)) > 0)
		{
			var name = Identifiers.IdentifierEndingAt(line, index - 1);
			if (name.Length > 0 && char.IsUpper(name[0]) && (index - name.Length == 0 || line[index - name.Length - 1] != '.'))
			{
				RecordType(name);
			}
		}
	}

	/// <summary>
	/// Records the names referenced on a plain statement line: the methods called without a
	/// receiver.
	/// </summary>
	public static void RecordCalledMethods(string line)
	{
		var index = -1;
		while ((index = CodeText.IndexOfOutsideLiterals(line, '(', index + 1)) > 0)
		{
			var name = Identifiers.IdentifierEndingAt(line, index - 1);
			if (name.Length > 0 && (index - name.Length == 0 || line[index - name.Length - 1] != '.'))
			{
				ReferencedMethods.Add(name);
			}
		}
	}
} //End of class SnippetReferences
