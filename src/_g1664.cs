/// <summary>
/// Kind of line before which _g1665._g1745 inserts extracted statements (the result of
/// _g1665._g1744).
/// </summary>
internal enum _g1664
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
