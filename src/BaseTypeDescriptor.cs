// ReSharper disable once CheckNamespace
/// <summary>
/// An outer or base type descriptor of a class. It is kept in a HashSet, so two descriptors with
/// the same four strings are equal.
/// </summary>
internal sealed class BaseTypeDescriptor
{
	/// <summary>
	/// Stores the four parts of the descriptor.
	/// </summary>
	public BaseTypeDescriptor(string shortTypeName, string baseTypeHint, string typeName, string typeArguments)
	{
		SimpleName = shortTypeName;
		BaseTypeHint = baseTypeHint;
		Name = typeName;
		TypeArguments = typeArguments;
	}

	/// <summary>
	/// The type name derived by ExpressionParser.SimpleTypeName, passed to JavaConstructs.OuterInstanceSuperArgument for the
	/// outer-instance argument.
	/// </summary>
	public string SimpleName { get; }

	/// <summary>
	/// The base type hint the descriptor was built from.
	/// </summary>
	public string BaseTypeHint { get; }

	/// <summary>
	/// The type name used in "new T(...)" and for symbol lookups.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// The type-argument text that follows the type name.
	/// </summary>
	public string TypeArguments { get; }

	/// <summary>
	/// True when the other object is a BaseTypeDescriptor with the same four strings (ordinal comparison).
	/// </summary>
	public override bool Equals(object obj)
	{
		return obj is BaseTypeDescriptor other && string.Equals(SimpleName, other.SimpleName, System.StringComparison.Ordinal) && string.Equals(BaseTypeHint, other.BaseTypeHint, System.StringComparison.Ordinal) && string.Equals(Name, other.Name, System.StringComparison.Ordinal) && string.Equals(TypeArguments, other.TypeArguments, System.StringComparison.Ordinal);
	}

	/// <summary>
	/// A hash of the four strings, consistent with Equals.
	/// </summary>
	public override int GetHashCode()
	{
		return System.HashCode.Combine(SimpleName, BaseTypeHint, Name, TypeArguments);
	}
} //End of class BaseTypeDescriptor
