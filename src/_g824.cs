using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// Reads and writes source files with their encoding.
/// </summary>
internal static class _g824
{
	/// <summary>Whether generated helper files are written with a byte order mark.</summary>
	public static bool EncodingOutputBOM { get; set; }

	/// <summary>Reads the file at path and detects its encoding.</summary>
	public static void _g837(string path, out string content, out Encoding encoding)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>Writes text to path with the given encoding, creating missing folders.</summary>
	public static void _g838(string path, string text, Encoding encoding)
	{
		throw new System.NotImplementedException();
	}
} //End of class _g824
