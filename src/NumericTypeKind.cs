// ReSharper disable once CheckNamespace
/// <summary>
/// The numeric kind of a type, used to match unboxing calls such as intValue() with the type of
/// the expression they are called on.
/// </summary>
internal enum NumericTypeKind
{
	/// <summary>
	/// Not a numeric type (and not String).
	/// </summary>
	None,
	/// <summary>
	/// byte or Byte.
	/// </summary>
	Byte,
	/// <summary>
	/// short or Short.
	/// </summary>
	Short,
	/// <summary>
	/// int or Integer.
	/// </summary>
	Int,
	/// <summary>
	/// long or Long.
	/// </summary>
	Long,
	/// <summary>
	/// float or Float.
	/// </summary>
	Float,
	/// <summary>
	/// double or Double.
	/// </summary>
	Double,
	/// <summary>
	/// String (java.lang.String).
	/// </summary>
	String
}
