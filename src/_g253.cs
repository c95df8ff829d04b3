internal sealed class _g253
{
	/// <summary>Starts counting at depth zero.</summary>
	public _g253()
	{
		UnendedBlocks = 0;
	}

	/// <summary>Starts counting at initialDepth open blocks.</summary>
	public _g253(int initialDepth)
	{
		UnendedBlocks = initialDepth;
	}

	/// <summary>The number of blocks opened and not yet closed.</summary>
	public int UnendedBlocks { get; private set; }

	/// <summary>Counts the braces of line outside literals; returns true when it holds a brace, and sets closed when the depth falls back to zero on it.</summary>
	public bool _g257(string line, out bool closed)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g253
