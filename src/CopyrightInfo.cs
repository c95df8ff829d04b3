// ReSharper disable once CheckNamespace
/// <summary>
/// Copyright text for generated helper code.
/// </summary>
internal static class CopyrightInfo
{
	/// <summary>
	/// The first year of the copyright range.
	/// </summary>
	private const int FirstYear = 2024;

	/// <summary>
	/// Returns the copyright year range shown in a helper header: the first year to the current
	/// year.
	/// </summary>
	public static string CopyrightYearRange(string productName)
	{
		int currentYear = System.DateTime.Now.Year;
		return currentYear > FirstYear ? FirstYear + " - " + currentYear : FirstYear.ToString();
	}
} //End of class CopyrightInfo
