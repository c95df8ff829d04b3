// ReSharper disable once CheckNamespace
internal sealed class _g2328
{
	private readonly string returnType;
	private readonly string typeArguments;
	private readonly string arraySuffix;

	/// <summary>
	/// Holds the declared return type (name, type arguments, array suffix) of the current method.
	/// </summary>
	public _g2328(string returnType, string typeArguments, string arraySuffix)
	{
		this.returnType = returnType;
		this.typeArguments = typeArguments;
		this.arraySuffix = arraySuffix;
	}

	/// <summary>
	/// Converts a return expression to fit the declared return type; true when it changed.
	/// </summary>
	public bool _g2335(ref string expression, bool option)
	{
		throw new System.NotImplementedException();
	}
}
