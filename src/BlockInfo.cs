/*
 * Holds one open block's kind, state and output prefix, and writes a block's lines to the output
 * with that prefix in front of each.
 */
using System.Text;

// ReSharper disable once CheckNamespace
internal sealed class BlockInfo
{
	public BlockKind BlockType { get; private set; }
	public string Prefix { get; private set; } = "";
	public BlockState State { get; private set; }

	public BlockInfo(BlockKind blockType)
	{
		BlockType = blockType;
		State = BlockState.None;
	}

	public BlockInfo(BlockKind blockType, BlockState state)
	{
		BlockType = blockType;
		State = state;
	}

	/// <summary>
	/// MemberwiseClone copies the three property values, so a later setter call on the copy leaves
	/// the original unchanged.
	/// </summary>
	public BlockInfo Clone => (BlockInfo)MemberwiseClone();

	public void SetPrefix(string prefix)
	{
		Prefix = prefix;
	}

	public void WaitForClosingBrace()
	{
		State = BlockState.WaitingForClosingBrace;
	}

	public void ConvertElseIfToElse()
	{
		if (BlockType == BlockKind.ElseIfBlock)
		{
			BlockType = BlockKind.ElseBlock;
		}
	}

	/// <summary>
	/// A line that trims to "}" or "};" writes nothing but the prefix and any comment. A non-empty
	/// comment is emitted and then cleared through the ref, so it is written only once.
	/// </summary>
	public void AppendLine(string line, StringBuilder output, ref string comment, bool keepSemicolon)
	{
		if (Prefix.Length > 0)
		{
			output.Append(Prefix);
		}

		if (line.Trim() != "}" && line.Trim() != "};")
		{
			if (keepSemicolon)
			{
				output.Append("\r\n" + line);
			}
			else
			{
				output.Append("\r\n" + line.TrimEnd(';'));
			}
		}

		if (comment.Length > 0)
		{
			output.Append(" " + Comments.SingleLineCommentStart + comment);
			comment = "";
		}
	}
}
