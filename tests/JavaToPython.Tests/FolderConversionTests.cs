using System.Diagnostics;
using System.Text;
using Xunit;

/// <summary>
/// Folder conversion through FolderConverter, as the console start runs it, on Java sources
/// written into a temporary folder.
/// </summary>
public class FolderConversionTests
{
	/// <summary>Reports progress at once, on the converting thread.</summary>
	private sealed class Callback<T> : IProgress<T>
	{
		private readonly Action<T> action;

		public Callback(Action<T> action)
		{
			this.action = action;
		}

		public void Report(T value)
		{
			action(value);
		}
	}

	/// <summary>Writes the sources under a new temporary folder, converts them and returns the target folder.</summary>
	private static string Convert(Action<string> onStatus, params (string Path, string Text, Encoding Encoding)[] sources)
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

	private static string Convert(params (string Path, string Text, Encoding Encoding)[] sources)
	{
		return Convert(null, sources);
	}

	private static readonly Encoding Utf8 = new UTF8Encoding(false);

	[Fact]
	public void SubfolderFileLandsAtSameRelativePathWithItsEncoding()
	{
		string target = Convert(
			("A.java", "// café\npublic class A\n{\n    public int f()\n    {\n        return 1;\n    }\n}\n", new UTF8Encoding(true)),
			(Path.Combine("sub", "B.java"), "// naïve\npublic class B\n{\n    public int g()\n    {\n        return 2;\n    }\n}\n", Encoding.Latin1));

		byte[] first = File.ReadAllBytes(Path.Combine(target, "A.py"));
		Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, first.Take(3));
		Assert.Contains("# café", Encoding.UTF8.GetString(first));

		byte[] second = File.ReadAllBytes(Path.Combine(target, "sub", "B.py"));
		Assert.NotEqual(0xEF, second[0]);
		Assert.Contains((byte)0xEF, second);
		string secondText = Encoding.Latin1.GetString(second);
		Assert.Contains("# naïve", secondText);
		Assert.Contains("class B", secondText);
		Assert.DoesNotContain("rest of this file was not converted", secondText);
		Assert.False(File.Exists(Path.Combine(target, "B.py")));
	}

	[Fact]
	public void CancelDuringConversionStopsIt()
	{
		var statuses = new List<string>();
		string target;
		try
		{
			target = Convert(status =>
			{
				statuses.Add(status);
				if (status == "Third pass")
				{
					AppCore.Copyright_LorriVik_g216 = true;
				}
			}, ("A.java", "public class A\n{\n}\n", Utf8), ("B.java", "public class B\n{\n}\n", Utf8));
		}
		finally
		{
			AppCore.Copyright_LorriVik_g216 = false;
		}

		Assert.Equal("Third pass", statuses.Last());
		Assert.False(Directory.Exists(target) && Directory.EnumerateFiles(target, "*", SearchOption.AllDirectories).Any());
	}

	[Fact]
	public void FileOverLineLimitStopsWithOneCommentLine()
	{
		var body = new StringBuilder();
		for (int i = 0; i < 120; i++)
		{
			body.Append("        total = total + 1;\n");
		}

		string target = Convert(("Long.java", "public class Long\n{\n    public static int count()\n    {\n        int total = 0;\n"
			+ body + "        return total;\n    }\n}\n", Utf8));

		string[] lines = File.ReadAllLines(Path.Combine(target, "Long.py")).Where(line => line.Trim().Length > 0).ToArray();
		Assert.Single(lines, line => line.Contains("rest of this file was not converted"));
		Assert.StartsWith("#", lines.Last());
		Assert.Contains("rest of this file was not converted", lines.Last());
		int converted = lines.Count(line => line.Trim() == "total = total + 1");
		Assert.InRange(converted, 90, 99);
		Assert.DoesNotContain(lines, line => line.Contains("return total"));
	}

	[Fact]
	public void FlaggedConstructsComeOutWithTheirNotes()
	{
		string target = Convert(("Notes.java", "public class Notes\n{\n    private int count;\n\n    public void run(int x)\n    {\n"
			+ "        synchronized (this)\n        {\n            count = x >>> 2;\n        }\n"
			+ "        outer:\n        for (int i = 0; i < 3; i++)\n        {\n            count++;\n        }\n    }\n}\n", Utf8));

		string text = File.ReadAllText(Path.Combine(target, "Notes.py"));
		Assert.Contains("#TODO TASK: Synchronized blocks are not converted by", text);
		Assert.Contains("#TODO TASK: There is no Python equivalent to Java's unsigned right shift operator:", text);
		Assert.Contains("#TODO TASK: There is no Python equivalent to Java labels and gotos:", text);
	}

	[Fact]
	public void EveryNoteKeyHasOneMessage()
	{
		_g160.Copyright_LorriVik_g161 = "    x = 1";
		var output = new StringBuilder();
		foreach (_g600 key in Enum.GetValues<_g600>())
		{
			Copyright_LorriVik_g1206._g1229(key);
		}

		Copyright_LorriVik_g1206._g1222(output);
		string[] lines = output.ToString().Split("\r\n").Skip(1).ToArray();
		Assert.Equal(Enum.GetValues<_g600>().Length, lines.Length);
		Assert.All(lines, line => Assert.Matches("^    #(TODO TASK|WARNING): .*:", line));
	}

	[Fact]
	public void HelperFileAndMainFunctionFileRunTheProgram()
	{
		string target;
		Options._g2339.Copyright_LorriVik_g2341 = true;
		try
		{
			target = Convert(("app/Program.java", "package app;\n\nimport java.util.Arrays;\n\npublic class Program\n{\n"
				+ "    public static void main(String[] args)\n    {\n        int[] values = new int[4];\n"
				+ "        Arrays.fill(values, 7);\n        Arrays.fill(values, 1, 3, 0);\n"
				+ "        System.out.println(values[0] + values[1] + values[3]);\n    }\n}\n", Utf8));
		}
		finally
		{
			Options._g2339.Copyright_LorriVik_g2341 = false;
		}

		Assert.True(File.Exists(Path.Combine(target, "contoso_arrays.py")));
		string mainFile = Assert.Single(Directory.GetFiles(target, "contoso_*_main.py"));
		Assert.Contains("from app.Program import Program", File.ReadAllText(mainFile));
		Assert.Equal("14", RunPython(mainFile, target));
	}

	/// <summary>Runs a Python file under python3 in folder and returns what it printed.</summary>
	private static string RunPython(string file, string folder)
	{
		var start = new ProcessStartInfo("python3", "\"" + file + "\"")
		{
			WorkingDirectory = folder,
			RedirectStandardOutput = true,
			RedirectStandardError = true
		};
		using Process process = Process.Start(start);
		string output = process.StandardOutput.ReadToEnd();
		string errors = process.StandardError.ReadToEnd();
		process.WaitForExit();
		Assert.True(process.ExitCode == 0, errors);
		return output.Trim();
	}
}
