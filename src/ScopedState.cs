// ReSharper disable once CheckNamespace
/// <summary>
/// Resets the state that is scoped to a file, a class, a method or a line.
/// </summary>
internal static class ScopedState
{
	/// <summary>
	/// Resets the per-file state: the imports registered for the previous file.
	/// </summary>
	public static void ResetFileState()
	{
		ImportRegistry.Clear();
	}

	/// <summary>
	/// Resets the per-class state: the base types recorded for the previous class.
	/// </summary>
	public static void ResetClassState()
	{
		GenericTypes.ClearClass();
	}

	/// <summary>
	/// Resets the per-line state; the parts reset here keep none.
	/// </summary>
	public static void ResetLineState()
	{
	}

	/// <summary>
	/// Resets the per-method state; the parts reset here keep none.
	/// </summary>
	public static void ResetMethodState()
	{
	}
} //End of class ScopedState
