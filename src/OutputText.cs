internal static class OutputText
{
	/// <summary>
	/// One indentation unit.
	/// </summary>
	public const string IndentUnit = "    ";

	/// <summary>
	/// The name of the generated method that initialises instance fields, shared by several
	/// constructors.
	/// </summary>
	public const string InitializeInstanceFieldsMethodName = "_initialize_instance_fields";

	/// <summary>
	/// The name of the temporary variable that holds the result of an instanceof pattern test.
	/// </summary>
	public const string InstanceofResultVariableName = "_instanceof_result";
} //End of class OutputText
