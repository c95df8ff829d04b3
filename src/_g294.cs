// ReSharper disable once CheckNamespace
/// <summary>
/// Resets the state that is scoped to a file, a class, a method or a line.
/// </summary>
internal static class _g294
{
	/// <summary>
	/// Resets the per-file state: the imports registered for the previous file.
	/// </summary>
	public static void _g295()
	{
		_g797.Clear();
	}

	/// <summary>
	/// Resets the per-class state: the base types recorded for the previous class.
	/// </summary>
	public static void Copyright_LorriVik_g296()
	{
		_g2067.ClearClass();
	}

	/// <summary>
	/// Resets the per-line state; the parts reset here keep none.
	/// </summary>
	public static void _g297()
	{
	}

	/// <summary>
	/// Resets the per-method state; the parts reset here keep none.
	/// </summary>
	public static void Copyright_LorriVik_g301()
	{
	}
} //End of class _g294
