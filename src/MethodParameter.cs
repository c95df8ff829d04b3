// ReSharper disable once CheckNamespace
/// <summary>
/// One parameter of a declared method or constructor, as split by ParameterParser.Parse.
/// </summary>
internal sealed class MethodParameter
{
	/// <summary>
	/// Stores the parts of the parameter.
	/// </summary>
	public MethodParameter(string type, string defaultValue, string name, string modifier, bool isParams)
	{
		Type = type;
		DefaultValue = defaultValue;
		Name = name;
		Modifier = modifier;
		IsParams = isParams;
	}

	/// <summary>
	/// The parameter type.
	/// </summary>
	public string Type { get; }

	/// <summary>
	/// The default value ("" when there is none).
	/// </summary>
	public string DefaultValue { get; }

	/// <summary>
	/// The parameter name.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// The modifier written before the parameter ("" when there is none).
	/// </summary>
	public string Modifier { get; }

	/// <summary>
	/// True for a variable-argument parameter.
	/// </summary>
	public bool IsParams { get; }
} //End of class MethodParameter
