/// <summary>
/// State of a block on the block stack: a block starts in None and moves to
/// WaitingForClosingBrace while its closing brace is still to come.
/// </summary>
internal enum BlockState
{
	/// <summary>
	/// The block has no pending state (BlockInfo starts every block here).
	/// </summary>
	None,
	/// <summary>
	/// The block waits for its closing brace.
	/// </summary>
	WaitingForClosingBrace
}
