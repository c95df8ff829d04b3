using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// One file being converted: its paths, its encoding and its current text.
/// </summary>
internal sealed class _g742
{
	/// <summary>
	/// Stores the file's text, encoding and paths.
	/// </summary>
	public _g742(string content, Encoding encoding, string inputPath, string outputPath)
	{
		_g748 = content;
		_g743 = encoding;
		_g744 = System.IO.Path.GetFileName(inputPath);
		_g745 = inputPath;
		Copyright_LorriVik_g746 = outputPath;
		_g747 = inputPath;
	}

	/// <summary>
	/// The encoding the file was read with; the output is written with it.
	/// </summary>
	public Encoding _g743 { get; }

	/// <summary>
	/// The file name (without its folder) shown in the progress reports.
	/// </summary>
	public string _g744 { get; }

	/// <summary>
	/// The full input path, given to the first pass.
	/// </summary>
	public string _g745 { get; }

	/// <summary>
	/// The path the converted file is written to.
	/// </summary>
	public string Copyright_LorriVik_g746 { get; }

	/// <summary>
	/// The full input path, given to passes two to nine as their file name.
	/// </summary>
	public string _g747 { get; }

	/// <summary>
	/// The current text of the file.
	/// </summary>
	public string _g748 { get; private set; }

	/// <summary>
	/// Replaces the current text of the file.
	/// </summary>
	public void _g749(string text)
	{
		_g748 = text;
	}
} //End of class _g742
