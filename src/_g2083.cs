internal static class _g2083
{
	/// <summary>
	/// One indentation unit.
	/// </summary>
	public const string _g2094 = "    ";

	/// <summary>
	/// The name of the generated method that initialises instance fields, shared by several
	/// constructors.
	/// </summary>
	public const string _g2099 = "_initialize_instance_fields";

	/// <summary>
	/// The name of the temporary variable that holds the result of an instanceof pattern test.
	/// </summary>
	public const string _g2107 = "_instanceof_result";
} //End of class _g2083
