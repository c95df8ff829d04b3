internal sealed class _g253
{
	/// <summary>
	/// Starts counting at depth zero.
	/// </summary>
	public _g253()
	{
		UnendedBlocks = 0;
	}

	/// <summary>
	/// Starts counting at initialDepth open blocks.
	/// </summary>
	public _g253(int initialDepth)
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
	public bool _g257(string line, out bool closed)
	{
		closed = false;
		var hasBrace = false;
		var inLiteral = _g1497.LiteralMask(line);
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
} //End of class _g253
