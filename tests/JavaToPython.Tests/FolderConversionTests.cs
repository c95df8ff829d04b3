/*
 * Drives whole-folder conversion. Conversion.Convert writes the given sources into a folder,
 * converts it and returns the target folder, and the tests then read the .py files or run them
 * with python3. Two tests instead start the console program as a separate dotnet process. The
 * static switches AppCore.CancelRequested and Options.EntryPoint.GenerateMainFunction are reset in
 * finally blocks.
 */
using System.Text;
using Xunit;

/// <summary>
/// Folder conversion through FolderConverter, as the console start runs it, on Java sources
/// written into a temporary folder.
/// </summary>
public class FolderConversionTests
{
	[Fact]
	public void SubfolderFileLandsAtSameRelativePathWithItsEncoding()
	{
		// No status callback is passed. Each source carries its own encoding, which its output
		// file must keep.
		string target = Conversion.Convert(null,
			("A.java", "// café\npublic class A\n{\n    public int f()\n    {\n        return 1;\n    }\n}\n", new UTF8Encoding(true)),
			(Path.Combine("sub", "B.java"), "// naïve\npublic class B\n{\n    public int g()\n    {\n        return 2;\n    }\n}\n", Encoding.Latin1));

		byte[] first = File.ReadAllBytes(Path.Combine(target, "A.py"));
		// A.java was written with UTF8Encoding(true), so A.py must begin with the same preamble.
		Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, first.Take(3));
		Assert.Contains("# café", Encoding.UTF8.GetString(first));

		byte[] second = File.ReadAllBytes(Path.Combine(target, "sub", "B.py"));
		// B.py gains no preamble and must read back through Latin-1 with its comment and class
		// intact. It stays under sub and converts to the end.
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
			// The callback sees each status in turn. Raising the static cancel flag at "Third
			// pass" must stop the run before any later status and leave no output files.
			target = Conversion.Convert(status =>
			{
				statuses.Add(status);
				if (status == "Third pass")
				{
					AppCore.CancelRequested = true;
				}
			}, ("A.java", "public class A\n{\n}\n", Conversion.Utf8), ("B.java", "public class B\n{\n}\n", Conversion.Utf8));
		}
		finally
		{
			AppCore.CancelRequested = false;
		}

		Assert.Equal("Third pass", statuses.Last());
		Assert.False(Directory.Exists(target) && Directory.EnumerateFiles(target, "*", SearchOption.AllDirectories).Any());
	}

	/// <summary>Runs the built start with the given arguments, its output read through the returned process.</summary>
	private static System.Diagnostics.Process StartCli(string arguments)
	{
		var start = new System.Diagnostics.ProcessStartInfo("dotnet", "JavaToPython.Cli.dll " + arguments)
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardOutput = true
		};
		return System.Diagnostics.Process.Start(start);
	}

	[Fact]
	public void CtrlCStopsTheStartAfterTheFileItIsOn()
	{
		string source = Path.Combine(Path.GetTempPath(), "j2p-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(source);
		// 300 files keep the conversion running long enough for the interrupt to arrive while it
		// is still working.
		for (int i = 0; i < 300; i++)
		{
			File.WriteAllText(Path.Combine(source, "C" + i + ".java"), "public class C" + i + "\n{\n    int f() { return " + i + "; }\n}\n");
		}

		string target = source + "-py";
		using var process = StartCli(source + " " + target);
		// Reading stops at the first "  file number: 1" line, or when the output ends. The
		// interrupt is sent as SIGINT through kill.
		while (process.StandardOutput.ReadLine() is string line && line != "  file number: 1")
		{
		}

		System.Diagnostics.Process.Start("kill", "-INT " + process.Id).WaitForExit();
		string rest = process.StandardOutput.ReadToEnd();
		// After the interrupt, the process must exit with code 0 within 20 seconds, report no
		// "Ninth pass" and leave no target folder.
		Assert.True(process.WaitForExit(20000));
		Assert.Equal(0, process.ExitCode);
		Assert.DoesNotContain("Ninth pass", rest);
		Assert.False(Directory.Exists(target));
	}

	[Fact]
	public void StartTakesSourceFolderWithTrailingSlash()
	{
		string source = Path.Combine(Path.GetTempPath(), "j2p-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(source, "app"));
		File.WriteAllText(Path.Combine(source, "Hello.java"), "import app.Greeter;\npublic class Hello\n{\n    public static void main(String[] args)\n    {\n"
			+ "        System.out.println(new Greeter().greet());\n    }\n}\n");
		File.WriteAllText(Path.Combine(source, "app", "Greeter.java"), "package app;\npublic class Greeter\n{\n    public String greet() { return \"Hello\"; }\n}\n");

		string target = source + "-py";
		using var process = StartCli(source + "/ " + target);
		process.StandardOutput.ReadToEnd();
		Assert.True(process.WaitForExit(20000));
		Assert.Equal(0, process.ExitCode);
		Assert.Equal("Hello\n", Conversion.RunMain(target, "Hello"));
	}

	[Fact]
	public void FileOverLineLimitStopsWithOneCommentLine()
	{
		var body = new StringBuilder();
		// 120 identical statements push the file past the line limit. Between 90 and 99 of them
		// are converted, and the rest, including return total, give way to a single trailing #
		// comment.
		for (int i = 0; i < 120; i++)
		{
			body.Append("        total = total + 1;\n");
		}

		string target = Conversion.Convert(("Long.java", "public class Long\n{\n    public static int count()\n    {\n        int total = 0;\n"
			+ body + "        return total;\n    }\n}\n"));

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
		string target = Conversion.Convert(("Notes.java", "public class Notes\n{\n    private int count;\n\n    public void run(int x)\n    {\n"
			+ "        synchronized (this)\n        {\n            count = x >>> 2;\n        }\n"
			+ "        outer:\n        for (int i = 0; i < 3; i++)\n        {\n            count++;\n        }\n    }\n}\n"));

		string text = File.ReadAllText(Path.Combine(target, "Notes.py"));
		Assert.Contains("#TODO TASK: Synchronized blocks are not converted by", text);
		Assert.Contains("#TODO TASK: There is no Python equivalent to Java's unsigned right shift operator:", text);
		Assert.Contains("#TODO TASK: There is no Python equivalent to Java labels and gotos:", text);
	}

	[Fact]
	public void CommentsComeOutAsPythonComments()
	{
		string target = Conversion.Convert(("Hello.java", "/**\n * Greets.\n */\npublic class Hello\n{\n    private int count = 1; // kept\n    /* block\n       comment */\n"
			+ "    public static void main(String[] args)\n    {\n        // say it\n        System.out.println(\"a // b\"); // prints\n    }\n}\n"));

		string text = File.ReadAllText(Path.Combine(target, "Hello.py"));
		// Javadoc lines keep their leading *, and // kept comes out on its own indented line. The
		// // inside the string literal is left as it is.
		Assert.Contains("# * Greets.\r\n", text);
		Assert.Contains("\n    # kept\r\n", text);
		Assert.Matches("\n    # +block\r\n    # +comment\r\n", text);
		Assert.Contains("        # say it\r\n        print(\"a // b\") # prints", text);
		Assert.Equal("a // b\n", Conversion.RunMain(target, "Hello"));
	}

	[Fact]
	public void EveryNoteKeyHasOneMessage()
	{
		ConversionState.CurrentLine = "    x = 1";
		var output = new StringBuilder();
		foreach (ConversionNote key in Enum.GetValues<ConversionNote>())
		{
			ConversionNotes.Add(key);
		}

		ConversionNotes.WriteFinalPassNotes(output);
		string[] lines = output.ToString().Split("\r\n").Skip(1).ToArray();
		Assert.Equal(Enum.GetValues<ConversionNote>().Length, lines.Length);
		Assert.All(lines, line => Assert.Matches("^    #(TODO TASK|WARNING): .*:", line));
	}

	[Fact]
	public void HelperFileAndMainFunctionFileRunTheProgram()
	{
		string target;
		Options.EntryPoint.GenerateMainFunction = true;
		try
		{
			// Arrays.fill sets values to 7, 7, 7, 7 and then indexes 1 and 2 to 0, so 7 + 0 + 7 =
			// 14. copyOf pads the array to 7, 0, 0, 7, 0, so 5 + 7 + 0 = 12.
			target = Conversion.Convert(("app/Program.java", "package app;\n\nimport java.util.Arrays;\n\npublic class Program\n{\n"
				+ "    public static void main(String[] args)\n    {\n        int[] values = new int[4];\n"
				+ "        Arrays.fill(values, 7);\n        Arrays.fill(values, 1, 3, 0);\n"
				+ "        System.out.println(values[0] + values[1] + values[3]);\n        int[] longer = Arrays.copyOf(values, 5);\n"
				+ "        System.out.println(longer.length + longer[0] + longer[4]);\n    }\n}\n"));
		}
		finally
		{
			Options.EntryPoint.GenerateMainFunction = false;
		}

		Assert.True(File.Exists(Path.Combine(target, "contoso_arrays.py")));
		string mainFile = Assert.Single(Directory.GetFiles(target, "contoso_*_main.py"));
		Assert.Contains("from app.Program import Program", File.ReadAllText(mainFile));
		Assert.Equal("14\n12\n", Conversion.RunPython(target, "\"" + mainFile + "\""));
	}
}
