// ReSharper disable once CheckNamespace
/// <summary>
/// Copyright text for generated helper code.
/// </summary>
internal static class CopyrightInfo
{
	/// <summary>Returns the copyright year range shown for the given product.</summary>
	public static string CopyrightYearRange(string productName)
	{
		throw new System.NotImplementedException();
	}
} //End of class CopyrightInfo
