/// <summary>
/// Keeps a stack of integer counters, one per nesting level. PushLevel opens a level at zero,
/// Increment and Decrement change only the top level, and PopLevel discards it. With no level open,
/// each call does nothing.
/// </summary>
internal sealed class NestingCounterStack
{

	private sealed class LevelCounter
	{
		public int Count;
	}
	private readonly System.Collections.Generic.Stack<LevelCounter> _levels = new System.Collections.Generic.Stack<LevelCounter>();
	public void PushLevel()
	{
		_levels.Push(new LevelCounter());
	}
	public void PopLevel()
	{
		if (_levels.Count > 0)
		{
			_levels.Pop();
		}
	}
	public void Increment()
	{
		if (_levels.Count > 0)
		{
			_levels.Peek().Count++;
		}
	}
	/// <summary>
	/// Returns false and changes nothing when no level is open.
	/// </summary>
	public bool Decrement()
	{
		if (_levels.Count > 0)
		{
			_levels.Peek().Count--;
			return true;
		}
		return false;
	}
	public bool HasLevels
	{
		get
		{
			return _levels.Count > 0;
		}
	}
	public int CurrentCount
	{
		get
		{
			if (_levels.Count > 0)
			{
				return _levels.Peek().Count;
			}
			else
			{
				// A counter decremented below zero can also read -1, so HasLevels tells the two
				// cases apart.
				return -1;
			}
		}
	}
}
