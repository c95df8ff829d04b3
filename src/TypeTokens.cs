internal static class TypeTokens
{
	/// <summary>
	/// The placeholder type of a declaration whose type is inferred.
	/// </summary>
	public const string TYPE_TOKEN = "var";

	/// <summary>
	/// The placeholder type of an array declaration whose element type is inferred.
	/// </summary>
	public const string ARRAY_TYPE_TOKEN = "var[]";
} //End of class TypeTokens
