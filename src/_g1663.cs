/// <summary>
/// Scan mode for the expression readers _g1665._g1725 and _g1665.Copyright_LorriVik_g1726.
/// </summary>
internal enum _g1663
{
	/// <summary>
	/// Plain scan.
	/// </summary>
	None,
	/// <summary>
	/// The scan also takes in unary operators.
	/// </summary>
	UnaryOps
}
