/*
 * Converts a list of files under one folder into files under another. Every file is loaded and
 * keyed by its output path, then nine passes run in a fixed order. Each pass finishes all files
 * before the next one starts, so the tables filled by passes two to seven are complete when passes
 * eight and nine read them. SetProgress must be called before Convert, which reports through those
 * progress objects. Cancellation between files returns before any file is written.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
public sealed class FolderConverter
{
	/// <summary>
	/// Sums the line counts from the first pass. Convert adds to it and never resets it.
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
		statusProgress = status;
		fileNameProgress = fileName;
		fileIndexProgress = fileIndex;
		fileCountProgress = fileCount;
	}

	public int FileCount => inputFiles.Count;

	/// <summary>
	/// The output path is built by replacing the first match of inputFolder with outputFolder. Two
	/// inputs that map to the same output path share one entry, and the later one wins.
	/// </summary>
	private void LoadFiles(Dictionary<string, SourceFile> files)
	{
		for (var index = 0; index < inputFiles.Count; index++)
		{
			// The encoding that was read is kept with the file and used when the output is
			// written.
			FileHelper.ReadFileText(inputFiles[index], out var content, out var encoding);
			string outputPath =
				CodeText.ReplaceFirst(inputFiles[index], inputFolder, outputFolder, false, true);
			if (CodeText.MatchesEndingAt(outputPath, outputPath.Length - 1, AppCore.SourceFileExtension, false,
				    false))
			{
				// Only the trailing AppCore.SourceFileExtension is cut off, by its length, and AppCore.TargetFileExtension
				// goes in its place.
				outputPath = outputPath.Substring(0, outputPath.Length - AppCore.SourceFileExtension.Length) + AppCore.TargetFileExtension;
			}

			// SourceFile holds the current text, which each pass replaces through SetText.
			files[outputPath] = new SourceFile(content, encoding, inputFiles[index], outputPath);
		}
	}

	/// <summary>
	/// The Python module name of an output file: its path under the target folder without the
	/// extension, with dots between the folders ("app/Main.py" gives "app.Main").
	/// </summary>
	private string ModuleName(string outputPath)
	{
		// The path is taken relative to outputFolder, so the output path must lie under that
		// folder for the dotted name to contain only folder and file names.
		string relativePath = System.IO.Path.GetRelativePath(outputFolder, outputPath);
		return System.IO.Path.ChangeExtension(relativePath, null).Replace(System.IO.Path.DirectorySeparatorChar, '.');
	}

	public void Convert()
	{
		// The tables and helper flags are static: each conversion starts from empty ones.
		DeclarationSymbolTable.Instance.Reset();
		ForceDeclarationListHelper.ResetList();
		HelperClassManager.ResetHelperClasses();
		Dictionary<string, SourceFile> files = new Dictionary<string, SourceFile>();
		LoadFiles(files);
		statusProgress.Report("First pass");
		int index = -1;
		// The key set is never changed during the passes, so every pass walks the files in the
		// same order and the progress index counts from 1.
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			// The statement-split text with its block lambdas converted replaces the file text
			// that every later pass reads.
			files[path].SetText(FirstPassFormatter.SplitIntoStatementLines(
				files[path].Text, out var lineCount, false, false, files[path].InputPath, false));
			LineCount += lineCount;
			files[path].SetText(LineCleanup.ConvertBlockLambdas(files[path].Text));
			if (AppCore.CancelRequested)
			{
				// Returning here leaves every output file unwritten.
				return;
			}
		}

		statusProgress.Report("Second pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			// Passes two to seven make the same call and differ only in the ConversionPass kind. Their
			// return value is not stored.
			// The types this pass registers are recorded with their module, for the imports.
			HelperClassManager.CurrentModuleName = ModuleName(path);
			LineClassifier.RunAnalysisPass(files[path].Text, ConversionPass.TypesAndStaticMembers, false,
				files[path].FileNameForPasses, "");
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Third pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			LineClassifier.RunAnalysisPass(files[path].Text, ConversionPass.BaseClasses, false,
				files[path].FileNameForPasses, "");
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Fourth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			LineClassifier.RunAnalysisPass(files[path].Text, ConversionPass.Members, false, files[path].FileNameForPasses, "");
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Fifth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			LineClassifier.RunAnalysisPass(files[path].Text, ConversionPass.BaseInterfaceMembers, false,
				files[path].FileNameForPasses, "");
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Sixth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			LineClassifier.RunAnalysisPass(files[path].Text, ConversionPass.Body, false,
				files[path].FileNameForPasses, "");
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Seventh pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			LineClassifier.RunAnalysisPass(files[path].Text, ConversionPass.FieldInitializers, false,
				files[path].FileNameForPasses, "");
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Eighth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			// The module name is set again because the main pass runs per file after the other
			// files' passes have changed it.
			HelperClassManager.CurrentModuleName = ModuleName(path);
			files[path].SetText(MainPass.Execute(
				files[path].Text, false, false, false,
				files[path].FileNameForPasses));
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		statusProgress.Report("Ninth pass");
		index = -1;
		foreach (string path in files.Keys)
		{
			index++;
			if (!ConversionState.SuppressProgressReports)
			{
				fileNameProgress.Report(files[path].FileName);
				fileIndexProgress.Report(index + 1);
			}

			// Leading CR and LF characters are trimmed so the file does not start with blank
			// lines.
			files[path].SetText(FinalPass.Execute(files[path].Text, files[path].FileNameForPasses, false).TrimStart(new char[] { '\n', '\r' }));
			if (AppCore.CancelRequested)
			{
				return;
			}
		}

		foreach (string path in files.Keys)
		{
			FileHelper.WriteFileText(files[path].OutputPath, files[path].Text.TrimStart(new char[] { '\n', '\r' }), files[path].FileEncoding);
		}

		// Helper classes are written only after every converted file has been written.
		HelperClassManager.WriteHelperClassesToSeparateFiles(outputFolder);
		return;
	}
}
