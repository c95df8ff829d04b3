/// <summary>
/// Kind of line before which ExpressionParser.InsertStatementBefore inserts extracted statements (the result of
/// ExpressionParser.GetInsertionBlock).
/// </summary>
internal enum InsertionLineKind
{
	/// <summary>
	/// A plain statement line.
	/// </summary>
	None,
	/// <summary>
	/// An "if" header.
	/// </summary>
	IfBlock,
	/// <summary>
	/// An "else if" header.
	/// </summary>
	ElseIfBlock,
	/// <summary>
	/// A "while" header.
	/// </summary>
	WhileBlock
}
