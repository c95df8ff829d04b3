/*
 * Checks Java library calls two ways: whole Java programs go through Conversion.Run and their
 * printed output is compared, and single statements go through the Convert helper, which chains
 * the LibraryCallConverter steps on one line. Notes reads what ConversionNotes collects during one
 * such conversion. ReceiverTypeDecidesBetweenListAndMap writes into the shared
 * DeclarationSymbolTable singleton and must undo that before it ends.
 * StaticImportsAreTakenFromTheTracker passes its own trackers so it can inspect them after
 * converting.
 */
using System.Text;
using Xunit;

/// <summary>
/// Java library calls into Python (LibraryCallConverter): programs converted through
/// FolderConverter and run under python3, and the rewrite rules in the main pass's order.
/// </summary>
public class LibraryCallTests
{
	/// <summary>
	/// Runs a statement through the library-call steps in the main pass's order.
	/// </summary>
	private static string Convert(string line, StaticImportTracker javaImports = null, PythonImports pythonImports = null)
	{
		// Fresh trackers by default keep import state from leaking between calls; a test that
		// wants to inspect the imports afterwards passes its own.
		javaImports ??= new StaticImportTracker();
		pythonImports ??= new PythonImports();
		// Each step edits line in place through ref, so every later step sees the earlier
		// rewrites. For example, in CallsBecomePython ".length" on the split result becomes
		// len(...) around the already rewritten s.strip().split().
		LibraryCallConverter.ConvertStaticMembersAndLengths(ref line);
		LibraryCallConverter.ConvertPrintAndFormatCalls(ref line);
		LibraryCallConverter.ConvertStringMethods(ref line);
		LibraryCallConverter.ConvertEqualityAndMembershipTests(ref line);
		LibraryCallConverter.ConvertArraysCalls(ref line, pythonImports);
		LibraryCallConverter.ConvertStaticallyImportedMath(ref line, javaImports, pythonImports);
		LibraryCallConverter.ConvertStaticallyImportedPrint(ref line, javaImports);
		LibraryCallConverter.ConvertStaticallyImportedPrintf(ref line, javaImports);
		LibraryCallConverter.ConvertListAndSetCalls(ref line);
		LibraryCallConverter.ConvertMapCalls(ref line);
		// Runs last, after the Math calls have been rewritten, and records its result only in
		// pythonImports.
		LibraryCallConverter.MarkMathImportForPow(ref line, pythonImports);
		return line;
	}

	/// <summary>
	/// The notes a conversion of line leaves, as the main pass writes them.
	/// </summary>
	private static string Notes(string line)
	{
		// The pending notes are held statically by ConversionNotes, so they are cleared first;
		// otherwise notes from an earlier conversion would show up in this result.
		ConversionNotes.ClearPendingNotes();
		Convert(line);
		var output = new StringBuilder();
		ConversionNotes.WriteMainPassNotes(output);
		return output.ToString();
	}

	/// <summary>
	/// Traced: trim gives "Hello World" (length 11, charAt(4) 'o', indexOf("World") 6), and
	/// substring(6) + substring(0, 5) gives "WorldHello". Integer.parseInt("41") + 1 must print 42,
	/// which is a numeric sum and not a string join.
	/// </summary>
	[Fact]
	public void StringsPrintingAndFormatsRunLikeJava()
	{
		string output = Conversion.Run("Main", @"public class Main {
    public static void main(String[] args) {
        String t = ""  Hello World  "".trim();
        System.out.println(t.length());
        System.out.println(t.charAt(4));
        System.out.println(t.substring(6) + t.substring(0, 5));
        System.out.println(t.indexOf(""World""));
        System.out.println(t.toUpperCase() + t.toLowerCase());
        if (t.startsWith(""Hell"") && t.endsWith(""ld"") && t.contains(""lo W"") && t.equals(""Hello World"") && !t.isEmpty()) {
            System.out.println(""checks"");
        }
        if (""ABC"".equalsIgnoreCase(""abc"")) {
            System.out.println(""same"");
        }
        String[] parts = ""a,b,c"".split("","");
        System.out.println(parts.length);
        System.out.println(parts[2]);
        System.out.println(""a-b"".replace(""-"", ""+""));
        System.out.print(""no newline "");
        System.out.println();
        System.out.printf(""%d items, %.2f avg, %s%n"", 7, 3.14159, ""ok"");
        System.out.println(String.format(""%5s|%-3d|"", ""ab"", 4));
        System.out.println(String.valueOf(12));
        System.out.println(Integer.parseInt(""41"") + 1);
        char c = ""x1"".charAt(1);
        if (Character.isDigit(c) && Character.isLetter(t.charAt(0))) {
            System.out.println(""chars"");
        }
    }
}");
		// "%.2f" of 3.14159 gives "3.14" and "%n" ends the line. "%5s|%-3d|" right-pads "ab" to
		// five characters and left-justifies 4 in three, giving "   ab|4  |".
		Assert.Equal("11\no\nWorldHello\n6\nHELLO WORLDhello world\nchecks\nsame\n3\nc\na+b\nno newline \n7 items, 3.14 avg, ok\n   ab|4  |\n12\n42\nchars\n", output);
	}

	/// <summary>
	/// Traced: add(0, 1) and set(1, 6) turn [5, 7] into [1, 6, 7], so get(1) + size() is 6 + 3 = 9.
	/// remove(0) removes by index and leaves [6, 7]. The map keeps only ann, so 30 + 1 = 31.
	/// </summary>
	[Fact]
	public void CollectionsAndMathRunLikeJava()
	{
		string output = Conversion.Run("Main", @"import java.util.*;

public class Main {
    private List<String> names = new ArrayList<>();

    public static void main(String[] args) {
        List<Integer> list = new ArrayList<>();
        list.add(5);
        list.add(7);
        list.add(0, 1);
        list.set(1, 6);
        System.out.println(list.get(1) + list.size());
        list.remove(0);
        System.out.println(list);
        list.clear();
        if (list.isEmpty() && !list.contains(7)) {
            System.out.println(""empty"");
        }
        Main m = new Main();
        m.names.add(""x"");
        System.out.println(m.names.get(0));
        Map<String, Integer> ages = new HashMap<>();
        ages.put(""ann"", 30);
        ages.put(""bob"", 25);
        ages.remove(""bob"");
        System.out.println(ages.get(""ann"") + ages.size());
        if (ages.containsKey(""ann"")) {
            for (String key : ages.keySet()) {
                System.out.println(key);
            }
        }
        for (int v : ages.values()) {
            System.out.println(v);
        }
        for (Map.Entry<String, Integer> e : ages.entrySet()) {
            System.out.println(e.getKey());
            System.out.println(e.getValue());
        }
        int[] numbers = {3, 1, 2};
        System.out.println(numbers.length);
        int max = Math.max(3, 9);
        System.out.println(Math.max(max, 1) + Math.min(4, 2) + Math.abs(-4));
        System.out.println(Math.sqrt(16.0) + Math.pow(2, 10));
        System.out.println(Math.floor(2.7) + Math.ceil(2.2));
    }
}");
		// The Math line gives max 9 + min 2 + abs 4 = 15. The double results keep Java's printed
		// form: sqrt 4.0 + 1024.0 gives "1028.0", and floor 2.0 + ceil 3.0 gives "5.0".
		Assert.Equal("9\n[6, 7]\nempty\nx\n31\nann\n30\nann\n30\n3\n15\n1028.0\n5.0\n", output);
	}

	/// <summary>
	/// For the values {1, -1, 0, 10}, only -1 reaches the IllegalArgumentException clause. 0
	/// (IllegalStateException) and 10 (MyError) are both caught as RuntimeException, so the catch
	/// order and the user subclass must be kept.
	/// </summary>
	[Fact]
	public void ExceptionsRunLikeJava()
	{
		string output = Conversion.Run("Main", @"public class Main {
    static class MyError extends RuntimeException {
        MyError(String message) { super(message); }
    }
    enum Level { LOW, HIGH }

    static int check(int v) {
        if (v < 0) throw new IllegalArgumentException(""negative "" + v);
        if (v == 0) throw new IllegalStateException(""zero"");
        if (v > 9) throw new MyError(""big"");
        return v;
    }

    public static void main(String[] args) {
        int[] values = {1, -1, 0, 10};
        for (int v : values) {
            try {
                System.out.println(check(v));
            } catch (IllegalArgumentException e) {
                System.out.println(""arg "" + e.getMessage());
            } catch (RuntimeException e) {
                System.out.println(""state "" + e.getMessage());
            }
        }
        try {
            int[] a = new int[1];
            a[Integer.parseInt(""2"")] = 1;
        } catch (ArrayIndexOutOfBoundsException e) {
            System.out.println(""index"");
        }
        try {
            Integer.parseInt(""x"");
        } catch (RuntimeException e) {
            System.out.println(""runtime"");
        }
        try {
            int z = values[2];
            System.out.println(5 / z);
        } catch (ArithmeticException e) {
            System.out.println(""arith"");
        }
        Level level = Level.HIGH;
        if (level.equals(Level.HIGH)) {
            System.out.println(""high"");
        }
    }
}");
		// The last three blocks expect index 2 on a one-element array, parseInt("x") and 5 / 0 to
		// raise exceptions that Java's handlers catch.
		Assert.Equal("1\narg negative -1\nstate zero\nstate big\nindex\nruntime\narith\nhigh\n", output);
	}

	/// <summary>
	/// list.remove with an index expression becomes pop, while remove("x") stays remove. Math.round
	/// becomes floor(x + 0.5), so halves round up as in Java: 2.5 gives 3 and -2.5 gives -2. The
	/// Paths.get case shows that not every .get call is rewritten.
	/// </summary>
	[Theory]
	[InlineData("x = a.equals(b) == false;", "x = (a == b) == false;")]
	[InlineData("b = s.contains(a + b) || s.trim().split(\"\\\\s+\").length > 1;", "b = (a + b) in s || len(s.strip().split()) > 1;")]
	[InlineData("list.remove(list.size() - 1);", "list.pop(len(list) - 1);")]
	[InlineData("list.remove(\"x\");", "list.remove(\"x\");")]
	[InlineData("v = map.getOrDefault(k, 0);", "v = map.get(k, 0);")]
	[InlineData("z = Paths.get(\"a\");", "z = Paths.get(\"a\");")]
	[InlineData("for c in s.toCharArray():", "for c in list(s):")]
	[InlineData("w = new ArrayList<>(Arrays.asList(\"b\", \"a\"));", "w = new ArrayList<>([\"b\", \"a\"]);")]
	[InlineData("r = Math.round(x) + Math.PI;", "r = int(math.floor(x + 0.5)) + math.pi;")]
	public void CallsBecomePython(string java, string python)
	{
		Assert.Equal(python, Convert(java));
	}

	[Fact]
	public void ReceiverTypeDecidesBetweenListAndMap()
	{
		// Registers ages as a Map and seen as a Set at depth 90 in the shared singleton, so the
		// rewrite can follow the receiver's declared type. items is not registered, and its get(0)
		// still becomes indexing.
		DeclarationSymbolTable.Instance.AddReferencedParent("ages", 90, false, "<String, Integer>", "", "Map");
		DeclarationSymbolTable.Instance.AddReferencedParent("seen", 90, false, "<String>", "", "Set");
		try
		{
			Assert.Equal("a = ages.get(k) + items[0];", Convert("a = ages.get(k) + items.get(0);"));
			// Map remove becomes pop with a None default and Set remove becomes discard; in Python
			// neither raises when the key is missing.
			Assert.Equal("ages.pop(k, None);", Convert("ages.remove(k);"));
			Assert.Equal("seen.add(k);", Convert("seen.add(k);"));
			Assert.Equal("seen.discard(k);", Convert("seen.remove(k);"));
		}
		finally
		{
			// Drops everything from depth 90 even when an assertion fails, so later tests never
			// see ages or seen.
			DeclarationSymbolTable.Instance.DropVariablesFromDepth(90);
		}
	}

	[Fact]
	public void StaticImportsAreTakenFromTheTracker()
	{
		var javaImports = new StaticImportTracker();
		var pythonImports = new PythonImports();
		// With no static imports recorded yet, bare sqrt and PI stay unchanged.
		Assert.Equal("sqrt(x) + PI;", Convert("sqrt(x) + PI;", javaImports, pythonImports));
		javaImports.TryAddStaticImport("import static java.lang.Math.*;");
		javaImports.TryAddStaticImport("import static java.lang.System.out;");
		// Once Math.* and System.out are recorded, out.println becomes print and the Math names
		// get a "math." prefix. The math use is also recorded in pythonImports.
		Assert.Equal("print(math.sqrt(x) + math.pi);", Convert("out.println(sqrt(x) + PI);", javaImports, pythonImports));
		var output = new StringBuilder("x = 1");
		pythonImports.AddImportLines(output);
		// The recorded import is written ahead of the existing text "x = 1".
		Assert.StartsWith("import math", output.ToString());
	}

	[Fact]
	public void NotesForLettersAndFormatSpecifiers()
	{
		// Character.isLetter leaves a note naming 'isalpha'. The "%,d" specifier gets a
		// format-specifier note, while "%-5s" and "%05.1f" must pass without one.
		Assert.Contains("'isalpha'", Notes("b = Character.isLetter(c);"));
		Assert.Contains("format specifier", Notes("s = String.format(\"%,d\", n);"));
		Assert.DoesNotContain("format specifier", Notes("s = String.format(\"%-5s|%05.1f\", a, b);"));
	}
}
