// ReSharper disable once CheckNamespace
/// <summary>
/// An outer or base type descriptor of a class. It is kept in a HashSet, so two descriptors with
/// the same four strings are equal.
/// </summary>
internal sealed class _g593
{
	/// <summary>
	/// Stores the four parts of the descriptor.
	/// </summary>
	public _g593(string shortTypeName, string baseTypeHint, string typeName, string typeArguments)
	{
		_g594 = shortTypeName;
		_g595 = baseTypeHint;
		Copyright_LorriVik_g596 = typeName;
		_g597 = typeArguments;
	}

	/// <summary>
	/// The type name derived by _g1665.Copyright_LorriVik_g1711, passed to _g980._g985 for the
	/// outer-instance argument.
	/// </summary>
	public string _g594 { get; }

	/// <summary>
	/// The base type hint the descriptor was built from.
	/// </summary>
	public string _g595 { get; }

	/// <summary>
	/// The type name used in "new T(...)" and for symbol lookups.
	/// </summary>
	public string Copyright_LorriVik_g596 { get; }

	/// <summary>
	/// The type-argument text that follows the type name.
	/// </summary>
	public string _g597 { get; }

	/// <summary>
	/// True when the other object is a _g593 with the same four strings (ordinal comparison).
	/// </summary>
	public override bool Equals(object obj)
	{
		return obj is _g593 other && string.Equals(_g594, other._g594, System.StringComparison.Ordinal) && string.Equals(_g595, other._g595, System.StringComparison.Ordinal) && string.Equals(Copyright_LorriVik_g596, other.Copyright_LorriVik_g596, System.StringComparison.Ordinal) && string.Equals(_g597, other._g597, System.StringComparison.Ordinal);
	}

	/// <summary>
	/// A hash of the four strings, consistent with Equals.
	/// </summary>
	public override int GetHashCode()
	{
		return System.HashCode.Combine(_g594, _g595, Copyright_LorriVik_g596, _g597);
	}
} //End of class _g593
