using System.Collections.Generic;

// ReSharper disable once CheckNamespace
public sealed class FolderConverter
{
	/// <summary>
	/// Added to on every Convert call and never reset, so a second Convert on the same instance
	/// adds its first-pass line count to the first.
	/// </summary>
	public int LineCount { get; private set; }
	private System.IProgress<string> statusProgress;
	private System.IProgress<string> fileNameProgress;
	private System.IProgress<int> fileIndexProgress;
	private System.IProgress<int> fileCountProgress;
	private readonly IReadOnlyList<string> inputFiles;
	private readonly string inputFolder;
	private readonly string outputFolder;

	public FolderConverter(IReadOnlyList<string> files, string sourceFolder, string targetFolder)
	{
		inputFolder = sourceFolder;
		outputFolder = targetFolder;
		inputFiles = files;
	}

	public void SetProgress(System.IProgress<string> status, System.IProgress<string> fileName, System.IProgress<int> fileIndex,
		System.IProgress<int> fileCount)
	{
		// Convert calls statusProgress.Report with no null check, so SetProgress must be called
		// before Convert.
		statusProgress = status;
		fileNameProgress = fileName;
		fileIndexProgress = fileIndex;
		fileCountProgress = fileCount;
	}

	public int FileCount => inputFiles.Count;

	/// <summary>
	/// Entries are keyed by output path. Two inputs that map to the same output path leave only the
	/// later one in the dictionary.
	/// </summary>
	private void LoadFiles(Dictionary<string, _g742> files)
	{
		for (var index = 0; index < inputFiles.Count; index++)
		{
			_g824._g837(inputFiles[index], out var content, out var encoding);
			string outputPath =
				_g1497.Copyright_LorriVik_g1541(inputFiles[index], inputFolder, outputFolder, false, true);
			if (_g1497.Copyright_LorriVik_g1526(outputPath, outputPath.Length - 1, AppCore._g247, false,
				    false))
			{
				// Only the trailing AppCore._g247 is cut off, by its length, and AppCore._g248
				// goes in its place.
				outputPath = outputPath.Substring(0, outputPath.Length - AppCore._g247.Length) + AppCore._g248;
			}

			files[outputPath] = new _g742(content, encoding, inputFiles[index], outputPath);
		}
	}

	/// <summary>
	/// The Python module name of an output file: its path under the target folder without the
	/// extension, with dots between the folders ("app/Main.py" gives "app.Main").
	/// </summary>
	private string ModuleName(string outputPath)
	{
		string relativePath = System.IO.Path.GetRelativePath(outputFolder, outputPath);
		return System.IO.Path.ChangeExtension(relativePath, null).Replace(System.IO.Path.DirectorySeparatorChar, '.');
	}

	public void Convert()
	{
		// The tables and helper flags are static: each conversion starts from empty ones.
		DeclarationSymbolTable.Instance.Reset();
		ForceDeclarationListHelper.ResetList();
		HelperClassManager.ResetHelperClasses();
		Dictionary<string, _g742> files = new Dictionary<string, _g742>();
		LoadFiles(files);
		statusProgress.Report("First pass");
		// Starts at -1 and is incremented before use, so the first file reports index 1.
		int index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			// Changes the stored value object, not the dictionary, so enumerating Keys stays
			// valid.
			files[path]._g749(_g945.Copyright_LorriVik_g951(
				files[path]._g748, out var lineCount, false, false, files[path]._g745, false));
			LineCount += lineCount;
			// Works on the text the call above has just stored.
			files[path]._g749(LineCleanup.ConvertBlockLambdas(files[path]._g748));
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Second pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			// Passes two to seven make the same call and differ only in the _g994 kind. Their
			// return value is not stored.
			// The types this pass registers are recorded with their module, for the imports.
			HelperClassManager.CurrentModuleName = ModuleName(path);
			_g997._g1002(files[path]._g748, _g994.TypesAndStaticMembers, false,
				files[path]._g747, "");
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Third pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			_g997._g1002(files[path]._g748, _g994.BaseClasses, false,
				files[path]._g747, "");
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Fourth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			_g997._g1002(files[path]._g748, _g994.Members, false, files[path]._g747, "");
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Fifth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			_g997._g1002(files[path]._g748, _g994.BaseInterfaceMembers, false,
				files[path]._g747, "");
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Sixth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			_g997._g1002(files[path]._g748, _g994._g769, false,
				files[path]._g747, "");
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Seventh pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			_g997._g1002(files[path]._g748, _g994.FieldInitializers, false,
				files[path]._g747, "");
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Eighth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			HelperClassManager.CurrentModuleName = ModuleName(path);
			files[path]._g749(_g2244._g2184(
				files[path]._g748, false, false, false,
				files[path]._g747));
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		statusProgress.Report("Ninth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!_g160.Copyright_LorriVik_g166)
			{
				fileNameProgress.Report(files[path]._g744);
				fileIndexProgress.Report(index + 1);
			}

			// Leading CR and LF are trimmed here and again when the file is written.
			files[path]._g749(FinalPass.Execute(files[path]._g748, files[path]._g747, false).TrimStart(new char[] { '\n', '\r' }));
			if (AppCore.Copyright_LorriVik_g216)
			{
				return;
			}
		}

		foreach (string path in files.Keys)
		{
			_g824._g838(files[path].Copyright_LorriVik_g746, files[path]._g748.TrimStart(new char[] { '\n', '\r' }), files[path]._g743);
		}

		// Runs once, after every file has been written.
		HelperClassManager.WriteHelperClassesToSeparateFiles(outputFolder);
		return;
	}
}
