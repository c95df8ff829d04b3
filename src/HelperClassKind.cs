// ReSharper disable once CheckNamespace
/// <summary>
/// The helper code that a conversion can add to its output.
/// </summary>
internal enum HelperClassKind
{
	/// <summary>
	/// The array helper class (contoso_arrays).
	/// </summary>
	ArrayHelper,
	/// <summary>
	/// The Closeable interface (contoso_closeable).
	/// </summary>
	CloseableInterface,
	/// <summary>
	/// The generated main() entry point.
	/// </summary>
	MainFunction
}
