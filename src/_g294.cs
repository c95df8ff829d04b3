// ReSharper disable once CheckNamespace
/// <summary>
/// Resets the state that is scoped to a file, a class, a method or a line.
/// </summary>
internal static class _g294
{
	/// <summary>Resets the per-file state.</summary>
	public static void _g295()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Resets the per-class state.</summary>
	public static void Copyright_LorriVik_g296()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Resets the per-line state.</summary>
	public static void _g297()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Resets the per-method state.</summary>
	public static void Copyright_LorriVik_g301()
	{
		throw new System.NotImplementedException();
	}
} //End of class _g294
