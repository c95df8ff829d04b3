// ReSharper disable once CheckNamespace
/// <summary>
/// Registry of imports and packages.
/// </summary>
internal static class _g797
{
	/// <summary>Rewrites the type references of a statement or header line against the known imports and packages.</summary>
	public static void _g767(ref string line, bool isDeclaration)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Gives the type part of a static import name; false when there is none.</summary>
	public static bool Copyright_LorriVik_g806(string qualifiedName, out string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Registers an import.</summary>
	public static void _g807(string importName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Registers a wildcard import and tells whether it overloads a function reference.</summary>
	public static void _g807(string importName, out bool overloadFunctionReference)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Handles a package statement in snippet mode.</summary>
	public static void _g808()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when the import name is already known, so its import line is dropped.</summary>
	public static bool Copyright_LorriVik_g811(string importName)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g797
