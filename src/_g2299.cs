// ReSharper disable once CheckNamespace
internal sealed class _g2299
{
	private readonly string typeName;
	private readonly string typeArguments;
	private readonly string typeModifiers;

	/// <summary>
	/// Holds the known static type (name, type arguments, array suffix or modifiers) of a value span.
	/// </summary>
	public _g2299(string typeName, string typeArguments, string typeModifiers)
	{
		this.typeName = typeName;
		this.typeArguments = typeArguments;
		this.typeModifiers = typeModifiers;
	}

	/// <summary>
	/// Converts the typed value span [start, end) of the line (a cast or a "new T(...)" receiver)
	/// and updates both indices.
	/// </summary>
	public static void _g2327(_g2299 castGap, ref string line, ref int start, ref int end)
	{
		throw new System.NotImplementedException();
	}
}
