internal static class TypeConversion
{
	/// <summary>
	/// Returns true when the expression is a literal or constant expression.
	/// </summary>
	public static bool IsConstantExpression(string expression)
	{
		throw new System.NotImplementedException();
	}
}
