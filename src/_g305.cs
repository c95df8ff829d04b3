// ReSharper disable once CheckNamespace
/// <summary>
/// Records the type and member names referenced by a snippet.
/// </summary>
internal static class _g305
{
	/// <summary>Records a referenced type name that is not declared in the snippet.</summary>
	public static void _g308(string typeName)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Records the names referenced on a statement or field line.</summary>
	public static void Copyright_LorriVik_g311(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Records the names referenced on a plain statement line.</summary>
	public static void _g312(string line)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g305
