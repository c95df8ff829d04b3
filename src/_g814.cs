// ReSharper disable once CheckNamespace
/// <summary>
/// Tracks the static imports of a file so that later calls to their members can be converted.
/// </summary>
internal sealed class _g814
{
	/// <summary>Takes a static import line it knows; true means the line is dropped.</summary>
	public bool _g823(string line)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g814
