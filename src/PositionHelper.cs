using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal static class PositionHelper
{
	/// <summary>
	/// Updates the entries for a scope change at the given block depth (the entries registered in
	/// the scope just left no longer apply).
	/// </summary>
	public static void Shift(int depth, List<_g2412> allowedParents) { throw new System.NotImplementedException(); }
} //End of class PositionHelper
