using System;
using System.IO;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// Reads and writes source files with their encoding.
/// </summary>
internal static class FileHelper
{
	/// <summary>
	/// Whether generated helper files are written with a byte order mark.
	/// </summary>
	public static bool EncodingOutputBOM { get; set; }

	/// <summary>
	/// Reads the file at path and detects its encoding: a byte order mark (UTF-8, UTF-16, UTF-32)
	/// gives an encoding that writes the mark again; without one, UTF-8 when the bytes are valid
	/// UTF-8, otherwise Latin-1.
	/// </summary>
	public static void ReadFileText(string path, out string content, out Encoding encoding)
	{
		byte[] bytes = File.ReadAllBytes(path);
		encoding = null;
		// UTF-32 LE goes first: its mark begins with the UTF-16 LE mark.
		foreach (Encoding candidate in new Encoding[] { new UTF32Encoding(false, true), new UTF32Encoding(true, true), new UTF8Encoding(true), new UnicodeEncoding(false, true), new UnicodeEncoding(true, true) })
		{
			byte[] mark = candidate.GetPreamble();
			if (bytes.Length >= mark.Length && new ReadOnlySpan<byte>(bytes, 0, mark.Length).SequenceEqual(mark))
			{
				encoding = candidate;
				content = candidate.GetString(bytes, mark.Length, bytes.Length - mark.Length);
				return;
			}
		}

		try
		{
			encoding = new UTF8Encoding(false, true);
			content = encoding.GetString(bytes);
		}
		catch (DecoderFallbackException)
		{
			encoding = Encoding.Latin1;
			content = encoding.GetString(bytes);
		}
	}

	/// <summary>
	/// Writes text to path with the given encoding (and its byte order mark, if it has one),
	/// creating missing folders.
	/// </summary>
	public static void WriteFileText(string path, string text, Encoding encoding)
	{
		string folder = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(folder))
		{
			Directory.CreateDirectory(folder);
		}

		File.WriteAllText(path, text, encoding);
	}
} //End of class FileHelper
