using System;
using System.IO;
using System.Linq;

/// <summary>
/// The console start: converts every .java file under a source folder into a .py file under a target folder.
/// </summary>
internal static class Program
{
	private const string Usage = "usage: JavaToPython.Cli <java folder> <python folder> [--type-hints] [--plain-type-arguments] [--match] [--main] [--trace]";

	/// <summary>
	/// Reports each progress value on the console as soon as it is given.
	/// </summary>
	private sealed class ConsoleProgress<T> : IProgress<T>
	{
		private readonly string label;

		public ConsoleProgress(string label)
		{
			this.label = label;
		}

		public void Report(T value)
		{
			Console.WriteLine(label + value);
		}
	}

	private static int Main(string[] args)
	{
		foreach (string option in args.Where(argument => argument.StartsWith("--")))
		{
			switch (option)
			{
				case "--type-hints":
					Options.PythonOutput.IncludeTypeHints = true;
					break;
				case "--match":
					Options.PythonOutput.UseMatchStatement = true;
					break;
				case "--main":
					Options.EntryPoint.GenerateMainFunction = true;
					break;
				case "--plain-type-arguments":
					Options.PythonOutput.PlainTypeArgumentHints = true;
					break;
				case "--trace":
					TraceLog.Enabled = true;
					break;
				default:
					return Fail("unknown switch " + option);
			}
		}

		string[] folders = args.Where(argument => !argument.StartsWith("--")).ToArray();
		if (folders.Length != 2)
			return Fail("a source folder and a target folder are needed");
		if (!Directory.Exists(folders[0]))
			return Fail("no such folder: " + folders[0]);

		string sourceFolder = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folders[0]));
		string targetFolder = Path.GetFullPath(folders[1]);
		string[] files = Directory.GetFiles(sourceFolder, "*" + AppCore.SourceFileExtension, SearchOption.AllDirectories);
		if (files.Length == 0)
			return Fail("no " + AppCore.SourceFileExtension + " file under " + folders[0]);

		// Ctrl+C sets the cancel flag: the conversion stops after the file it is on and the program ends.
		Console.CancelKeyPress += (sender, e) =>
		{
			e.Cancel = true;
			AppCore.CancelRequested = true;
		};
		var converter = new FolderConverter(files, sourceFolder, targetFolder);
		converter.SetProgress(new ConsoleProgress<string>(""), new ConsoleProgress<string>("  file: "),
			new ConsoleProgress<int>("  file number: "), new ConsoleProgress<int>("  file count: "));
		Console.WriteLine("Files: " + converter.FileCount);
		converter.Convert();
		Console.WriteLine("Lines: " + converter.LineCount);
		return 0;
	}

	private static int Fail(string reason)
	{
		Console.Error.WriteLine(reason);
		Console.Error.WriteLine(Usage);
		return 2;
	}
}
