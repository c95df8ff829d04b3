// ReSharper disable once CheckNamespace
/// <summary>
/// Cleans up class and interface headers.
/// </summary>
internal static class ClassNameFixer
{
	/// <summary>Removes the access modifiers and annotations from a class or interface header.</summary>
	public static void FixupClass(ref string header)
	{
		throw new System.NotImplementedException();
	}
} //End of class ClassNameFixer
