using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// One file being converted: its paths, its encoding and its current text.
/// </summary>
internal sealed class SourceFile
{
	/// <summary>
	/// Stores the file's text, encoding and paths.
	/// </summary>
	public SourceFile(string content, Encoding encoding, string inputPath, string outputPath)
	{
		Text = content;
		FileEncoding = encoding;
		FileName = System.IO.Path.GetFileName(inputPath);
		InputPath = inputPath;
		OutputPath = outputPath;
		FileNameForPasses = inputPath;
	}

	/// <summary>
	/// The encoding the file was read with; the output is written with it.
	/// </summary>
	public Encoding FileEncoding { get; }

	/// <summary>
	/// The file name (without its folder) shown in the progress reports.
	/// </summary>
	public string FileName { get; }

	/// <summary>
	/// The full input path, given to the first pass.
	/// </summary>
	public string InputPath { get; }

	/// <summary>
	/// The path the converted file is written to.
	/// </summary>
	public string OutputPath { get; }

	/// <summary>
	/// The full input path, given to passes two to nine as their file name.
	/// </summary>
	public string FileNameForPasses { get; }

	/// <summary>
	/// The current text of the file.
	/// </summary>
	public string Text { get; private set; }

	/// <summary>
	/// Replaces the current text of the file.
	/// </summary>
	public void SetText(string text)
	{
		Text = text;
	}
} //End of class SourceFile
