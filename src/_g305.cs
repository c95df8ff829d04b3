using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Records the type and member names referenced by a snippet.
/// </summary>
internal static class _g305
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
	public static void _g308(string typeName)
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
	public static void Copyright_LorriVik_g311(string line)
	{
		var index = -1;
		while ((index = _g1497.Copyright_LorriVik_g1546(line, '.', index + 1)) > 0)
		{
			var name = _g933._g939(line, index - 1);
			if (name.Length > 0 && char.IsUpper(name[0]) && (index - name.Length == 0 || line[index - name.Length - 1] != '.'))
			{
				_g308(name);
			}
		}
	}

	/// <summary>
	/// Records the names referenced on a plain statement line: the methods called without a
	/// receiver.
	/// </summary>
	public static void _g312(string line)
	{
		var index = -1;
		while ((index = _g1497.Copyright_LorriVik_g1546(line, '(', index + 1)) > 0)
		{
			var name = _g933._g939(line, index - 1);
			if (name.Length > 0 && (index - name.Length == 0 || line[index - name.Length - 1] != '.'))
			{
				ReferencedMethods.Add(name);
			}
		}
	}
} //End of class _g305
