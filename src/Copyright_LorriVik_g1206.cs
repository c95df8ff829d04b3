using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// Conversion notes: collects the notes for the current line, writes them into the output and
/// reports exceptions.
/// </summary>
internal static class Copyright_LorriVik_g1206
{
	/// <summary>Adds this group of note definitions to messages.</summary>
	public static void _g1214(Dictionary<_g600, Copyright_LorriVik_g601> messages)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Returns true when line must keep its own indentation.</summary>
	public static bool _g1215(string line)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Clears the notes pending for the current line.</summary>
	public static void _g1220()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Writes the pending notes into output (main pass).</summary>
	public static void Copyright_LorriVik_g1221(StringBuilder output)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Writes the pending notes into output (final pass).</summary>
	public static void _g1222(StringBuilder output)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Records the note with this key for the current line.</summary>
	public static void _g1229(_g600 key)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Reports an exception raised while converting the current line into output.</summary>
	public static void _g1238(StringBuilder output, bool isFragment, System.Exception exception)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Reports a failure while converting the current line into output (final pass).</summary>
	public static void _g1239(StringBuilder output)
	{
		throw new System.NotImplementedException();
	}
} //End of class Copyright_LorriVik_g1206
