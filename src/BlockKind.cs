/// <summary>
/// Kind of a block on the block stack (BlockInfo.BlockType).
/// </summary>
internal enum BlockKind
{
	/// <summary>
	/// An "if" block.
	/// </summary>
	IfBlock,
	/// <summary>
	/// An "else if" block (converted to "elif").
	/// </summary>
	ElseIfBlock,
	/// <summary>
	/// An "else" block.
	/// </summary>
	ElseBlock,
	/// <summary>
	/// A "while" loop block.
	/// </summary>
	WhileBlock,
	/// <summary>
	/// A "for" loop block.
	/// </summary>
	ForBlock,
	/// <summary>
	/// A "do ... while" loop block.
	/// </summary>
	DoWhileBlock,
	/// <summary>
	/// A "switch" block.
	/// </summary>
	SwitchBlock,
	/// <summary>
	/// A "synchronized" block.
	/// </summary>
	SynchronizedBlock,
	/// <summary>
	/// A method body.
	/// </summary>
	MethodBlock,
	/// <summary>
	/// A class body.
	/// </summary>
	ClassBlock,
	/// <summary>
	/// An interface body.
	/// </summary>
	InterfaceBlock,
	/// <summary>
	/// An enum body.
	/// </summary>
	EnumBlock,
	/// <summary>
	/// A "try" block.
	/// </summary>
	TryBlock,
	/// <summary>
	/// A "catch" block.
	/// </summary>
	CatchBlock,
	/// <summary>
	/// A "finally" block.
	/// </summary>
	FinallyBlock,
	/// <summary>
	/// A try-with-resources block.
	/// </summary>
	TryWithResourceManagementBlock,
	/// <summary>
	/// A free-standing or unrecognised block.
	/// </summary>
	UnknownBlock
}
