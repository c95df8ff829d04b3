/// <summary>
/// Scan mode for the expression readers ExpressionParser.ExpressionBefore and ExpressionParser.ExpressionAfter.
/// </summary>
internal enum ExpressionScanMode
{
	/// <summary>
	/// Plain scan.
	/// </summary>
	None,
	/// <summary>
	/// The scan also takes in unary operators.
	/// </summary>
	UnaryOps
}
