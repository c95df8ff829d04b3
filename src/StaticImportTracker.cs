using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Tracks the static imports of a file so that later calls to their members can be converted.
/// </summary>
internal sealed class StaticImportTracker
{
	/// <summary>
	/// The library types whose statically imported members the call conversions know.
	/// </summary>
	private static readonly HashSet<string> KnownTypes = new HashSet<string> { "java.lang.Math", "java.lang.System" };

	/// <summary>
	/// The imported member names ("*" for all) by the simple name of their type.
	/// </summary>
	private readonly Dictionary<string, HashSet<string>> importedMembers = new Dictionary<string, HashSet<string>>();

	/// <summary>
	/// Takes a static import of a known library type ("import static java.lang.Math.*;" or
	/// "import static java.lang.Math.sqrt;"); true means the line is dropped.
	/// </summary>
	public bool TryAddStaticImport(string line)
	{
		var name = Identifiers.QualifiedNameEndingAt(line.Trim().TrimEnd(';', ' ', '*', '.'), -1);
		var isWildcard = StringHelper.EndsWith(line.Trim().TrimEnd(';', ' '), "*");
		var typeName = isWildcard ? name : name.Substring(0, System.Math.Max(name.LastIndexOf('.'), 0));
		if (!KnownTypes.Contains(typeName))
		{
			return false;
		}

		var simpleName = typeName.Substring(typeName.LastIndexOf('.') + 1);
		if (!importedMembers.ContainsKey(simpleName))
		{
			importedMembers[simpleName] = new HashSet<string>();
		}

		importedMembers[simpleName].Add(isWildcard ? "*" : name.Substring(name.LastIndexOf('.') + 1));
		return true;
	}

	/// <summary>
	/// True when memberName of the type typeName ("Math", "System") was imported statically, by
	/// name or by "*".
	/// </summary>
	public bool IsImported(string typeName, string memberName)
	{
		return importedMembers.TryGetValue(typeName, out var members) && (members.Contains("*") || members.Contains(memberName));
	}
} //End of class StaticImportTracker
