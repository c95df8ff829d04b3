internal sealed class BraceCounter
{
	/// <summary>
	/// Starts counting at depth zero.
	/// </summary>
	public BraceCounter()
	{
		UnendedBlocks = 0;
	}

	/// <summary>
	/// Starts counting at initialDepth open blocks.
	/// </summary>
	public BraceCounter(int initialDepth)
	{
		UnendedBlocks = initialDepth;
	}

	/// <summary>
	/// The number of blocks opened and not yet closed.
	/// </summary>
	public int UnendedBlocks { get; private set; }

	/// <summary>
	/// Counts the braces of line outside literals; returns true when it holds a brace, and sets
	/// closed when a '}' on it brings the depth back to zero (the depth never goes below zero).
	/// </summary>
	public bool CountBraces(string line, out bool closed)
	{
		closed = false;
		var hasBrace = false;
		var inLiteral = CodeText.LiteralMask(line);
		for (var index = 0; index < line.Length; index++)
		{
			if (inLiteral[index])
			{
				continue;
			}
			if (line[index] == '{')
			{
				hasBrace = true;
				UnendedBlocks++;
			}
			else if (line[index] == '}')
			{
				hasBrace = true;
				if (UnendedBlocks > 0)
				{
					UnendedBlocks--;
				}
				if (UnendedBlocks == 0)
				{
					closed = true;
				}
			}
		}
		return hasBrace;
	}
} //End of class BraceCounter
