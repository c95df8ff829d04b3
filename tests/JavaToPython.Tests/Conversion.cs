using System.Diagnostics;
using System.Text;
using Xunit;

/// <summary>
/// The end-to-end helpers: Java sources written into a temporary folder, converted through
/// FolderConverter as the console start runs it, and the Python result run under python3.
/// </summary>
internal static class Conversion
{
	/// <summary>
	/// Reports progress at once, on the converting thread.
	/// </summary>
	private sealed class Callback<T>(Action<T> action) : IProgress<T>
	{
		public void Report(T value) => action(value);
	}

	/// <summary>
	/// UTF-8 without a byte order mark.
	/// </summary>
	internal static readonly Encoding Utf8 = new UTF8Encoding(false);

	/// <summary>
	/// Writes the sources (line breaks as "\r\n") under a new temporary folder, converts them,
	/// giving each status message to onStatus, and returns the target folder.
	/// </summary>
	internal static string Convert(Action<string> onStatus, params (string Path, string Text, Encoding Encoding)[] sources)
	{
		string root = Path.Combine(Path.GetTempPath(), "j2p-" + Guid.NewGuid().ToString("N"));
		string sourceFolder = Path.Combine(root, "java");
		string targetFolder = Path.Combine(root, "python");
		foreach (var source in sources)
		{
			string path = Path.Combine(sourceFolder, source.Path);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, source.Text.Replace("\n", "\r\n"), source.Encoding);
		}

		string[] files = Directory.GetFiles(sourceFolder, "*.java", SearchOption.AllDirectories);
		var converter = new FolderConverter(files, sourceFolder, targetFolder);
		converter.SetProgress(new Callback<string>(onStatus ?? (_ => { })), new Callback<string>(_ => { }),
			new Callback<int>(_ => { }), new Callback<int>(_ => { }));
		converter.Convert();
		return targetFolder;
	}

	/// <summary>
	/// Converts UTF-8 sources (path under the source folder, text) and returns the target folder.
	/// </summary>
	internal static string Convert(params (string Path, string Text)[] sources)
	{
		return Convert(null, sources.Select(source => (source.Path, source.Text, Utf8)).ToArray());
	}

	/// <summary>
	/// Converts one Java class (file name = class name), runs its main and returns what it
	/// printed.
	/// </summary>
	internal static string Run(string className, string java)
	{
		return RunMain(Convert((className + ".java", java)), className);
	}

	/// <summary>
	/// Runs main of the class named like its module ("a.b.Main": Main) in folder under python3.
	/// </summary>
	internal static string RunMain(string folder, string module)
	{
		string className = module.Substring(module.LastIndexOf('.') + 1);
		return RunPython(folder, "-c \"from " + module + " import " + className + "; " + className + ".main([])\"");
	}

	/// <summary>
	/// Runs python3 with the arguments in folder and returns what it printed, lines ended by "\n";
	/// fails if python3 fails or takes more than 20 seconds.
	/// </summary>
	internal static string RunPython(string folder, string arguments)
	{
		var start = new ProcessStartInfo("python3", arguments)
		{
			WorkingDirectory = folder,
			RedirectStandardOutput = true,
			RedirectStandardError = true
		};
		using Process process = Process.Start(start);
		Task<string> output = process.StandardOutput.ReadToEndAsync();
		Task<string> errors = process.StandardError.ReadToEndAsync();
		if (!process.WaitForExit(20000))
		{
			process.Kill();
			Assert.Fail("python3 did not finish in " + folder);
		}
		Assert.True(process.ExitCode == 0, errors.Result + "\nin " + folder);
		return output.Result.Replace("\r\n", "\n");
	}

	/// <summary>
	/// The values as printed lines, each ended by "\n".
	/// </summary>
	internal static string Lines(params object[] values)
	{
		return string.Concat(values.Select(value => value + "\n"));
	}
}
