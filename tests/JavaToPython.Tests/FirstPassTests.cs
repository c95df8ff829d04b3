/*
 * Checks the first pass, which rewrites Java text into one statement or brace per line, indented
 * four spaces for each block level. It also checks the BlockHelper, LineCleanup and
 * AnonymousClassConverter helpers, which edit lists of lines already in that form. Small cases
 * compare the pass output line by line through Check, and the last three tests run whole programs
 * through Conversion.Run. The anonymous class test fills the shared ConversionContext.Instance and
 * resets it in finally.
 */
using System.Text;
using Xunit;

/// <summary>
/// The first pass (FirstPassFormatter) into the one-statement-a-line form, and the block helpers
/// (BlockHelper, AnonymousClassConverter) the main pass uses on that form.
/// </summary>
public class FirstPassTests
{
	/// <summary>
	/// Runs the first pass on the Java lines and returns its lines.
	/// </summary>
	private static string[] FirstPass(params string[] java)
	{
		// The input is joined with "\n" but the result is split on "\r\n", the line end that the
		// pass writes. The discarded out value is the source line count, which is tested further
		// down.
		return FirstPassFormatter.SplitIntoStatementLines(string.Join("\n", java), out int _, false, false, "A.java", false).Split("\r\n");
	}

	private static void Check(string[] java, params string[] expected)
	{
		Assert.Equal(string.Join("\n", expected), string.Join("\n", FirstPass(java)));
	}

	[Fact]
	public void BracesGoOnTheirOwnLinesAndIndentationFollowsTheBlocks()
	{
		// The input mixes tabs and spaces at uneven depths. Output indentation depends only on
		// brace depth, and "} else if (...) {" and "k(); }" are split so that each brace stands
		// alone.
		Check(new[] { "public class A {", "\t  void f(int x) {", "  if (x > 1) {", "\tg();", "    } else if (x < 0) {", " h();", "} else {", "k(); }", "  }", "}" },
			"public class A", "{", "    void f(int x)", "    {", "        if (x > 1)", "        {", "            g();", "        }", "        else if (x < 0)",
			"        {", "            h();", "        }", "        else", "        {", "            k();", "        }", "    }", "}");
	}

	[Fact]
	public void DoWhileEndStaysOnOneLine()
	{
		Check(new[] { "do {", "  x--;", "} while (x > 0);", "do x++; while (x < 5);" },
			"do", "{", "    x--;", "} while (x > 0);", "do", "{", "    x++;", "} while (x < 5);");
	}

	[Fact]
	public void BracelessBodiesGetBraces()
	{
		// A trailing comment stays with its statement, and a comment line between a header and its
		// body moves into the new block. In the nested if, the first else pairs with if (b) and
		// the second with if (a).
		Check(new[] { "if (a) return b; // why", "for (int i = 0; i < 2; i++)", "    // each", "    f(i);", "if (a) if (b) f(); else g(); else h();", "while (x) x++;" },
			"if (a)", "{", "    return b; // why", "}", "for (int i = 0; i < 2; i++)", "{", "    // each", "    f(i);", "}",
			"if (a)", "{", "    if (b)", "    {", "        f();", "    }", "    else", "    {", "        g();", "    }", "}", "else", "{", "    h();", "}",
			"while (x)", "{", "    x++;", "}");
	}

	[Fact]
	public void StatementsSpanningLinesAreJoinedAndSharedLinesSplit()
	{
		// Continued lines are joined with one space, but with none before a leading dot. Two
		// statements on one line are split, while the commas in int a = 1, b = 2 are not treated
		// as statement ends.
		Check(new[] { "foo(1,", "    2,", "    3);", "int n = list.stream()", "    .count(); int a = 1, b = 2;" },
			"foo(1, 2, 3);", "int n = list.stream().count();", "int a = 1, b = 2;");
	}

	[Fact]
	public void BlockCommentsBecomeLineCommentsAndLiteralsStayWhole()
	{
		// Each line of a block comment becomes a // line. A block comment inside a line is
		// dropped. Braces, semicolons and // inside string or char literals, and the braces of an
		// array initialiser, neither split the line nor open a block.
		Check(new[] { "/* Block", " * before", " */", "class A {", "  int x = 5; /* inline */ int y = f(/* arg */ 1);",
			"  String s = \"x{;//y}\"; char c = '}'; int[] a = {1, 2}; // see here", "}" },
			"// Block", "// * before", "//", "class A", "{", "    int x = 5;", "    int y = f(1);",
			"    String s = \"x{;//y}\";", "    char c = '}';", "    int[] a = {1, 2}; // see here", "}");
	}

	[Fact]
	public void CaseLabelsAndEnumBodies()
	{
		Check(new[] { "switch (x) {", "  case 1: f(); break;", "  default:", "    g();", "}", "enum Color { RED, GREEN }" },
			"switch (x)", "{", "    case 1:", "        f();", "        break;", "    default:", "        g();", "}", "enum Color", "{", "    RED, GREEN", "}");
	}

	[Fact]
	public void AnnotationsAreMarkedAndJoinedToTheirDeclaration()
	{
		// An annotation is joined to the declaration after it and marked with a doubled @. A
		// trailing comment moves to the end of that header, and an @interface declaration gets no
		// mark.
		Check(new[] { "@Override", "public void f() { // note", "}", "@interface Tag { }" },
			"@@Override public void f() // note", "{", "}", "@interface Tag", "{", "}");
	}

	[Fact]
	public void AnonymousClassAndBlockLambdaBodiesOpenOnTheirOwnLines()
	{
		Check(new[] { "Runnable r = new Runnable() {", "  public void run() { }", "};", "list.forEach(v -> {", "  f(v);", "});" },
			"Runnable r = new Runnable()", "{", "    public void run()", "    {", "    }", "};", "list.forEach(v ->", "{", "    f(v);", "});");
	}

	[Fact]
	public void BlockLambdaAfterAMultiLineBlockLambdaIsCommentedOutWithIt()
	{
		// Two block lambdas in one call, each holding two statements, are commented out together,
		// with // placed after each line's indentation. The first two lines of the result are not
		// compared.
		string code = LineCleanup.ConvertBlockLambdas(string.Join("\r\n", FirstPass("f(a -> {", "  g(a); g(a);", "}, b -> {", "  h(b); h(b);", "});")));
		Assert.Equal(new[] { "//f(a ->", "//{", "    //g(a);", "    //g(a);", "//}, b ->", "//{", "    //h(b);", "    //h(b);", "//});" }, code.Split("\r\n").Skip(2));
	}

	[Fact]
	public void LineCountIsTheNumberOfSourceLines()
	{
		// Two source lines followed by a trailing line end count as 2, not 3.
		FirstPassFormatter.SplitIntoStatementLines("class A {\r\n  int x; }\r\n", out int lineCount, false, false, "A.java", false);
		Assert.Equal(2, lineCount);
	}

	[Fact]
	public void FinalPassHookDropsRepeatedBlankLines()
	{
		// A blank line is extra only when the output so far already ends with a line end. A line
		// with text is never extra.
		Assert.True(FirstPassFormatter.IsExtraBlankLine("", new StringBuilder("x = 1\r\n")));
		Assert.False(FirstPassFormatter.IsExtraBlankLine("", new StringBuilder("x = 1")));
		Assert.False(FirstPassFormatter.IsExtraBlankLine("y = 2", new StringBuilder("x = 1\r\n")));
	}

	[Fact]
	public void EndOfBlockAndCommentingOutAConstruct()
	{
		var lines = new List<string> { "class A", "{", "    void f()", "    {", "    }", "}", "x();" };
		// Given the index of a "{" line, GetEndOfBlock returns the index of its matching "}", here
		// 5, passing over the inner block. From a line that opens no block it returns -1.
		// CommentOutStatement then comments the header and its block through index 5 and stops
		// before x().
		Assert.Equal(5, BlockHelper.GetEndOfBlock(lines, 1));
		Assert.Equal(-1, BlockHelper.GetEndOfBlock(lines, 6));
		string line = lines[0];
		BlockHelper.CommentOutStatement(ref line, lines, 0);
		Assert.Equal("//class A", line);
		Assert.Equal(new[] { "//{", "    //void f()", "    //{", "    //}", "//}", "x();" }, lines.Skip(1));
	}

	[Fact]
	public void StatementEndsAtSemicolonOrBeforeItsBlock()
	{
		var lines = new List<string> { "switch (x)", "{", "int a = 1; // c", "public void f()" };
		// switch (x) ends on its own line because the next line opens its block. "public void f()"
		// is the last line, so no brace follows it and it does not end there. A semicolon before a
		// trailing comment still ends the statement.
		Assert.True(BlockHelper.StatementEndsOnLine(lines[0], lines, 0));
		Assert.True(BlockHelper.StatementEndsOnLine(lines[2], lines, 2));
		Assert.False(BlockHelper.StatementEndsOnLine(lines[3], lines, 3));
	}

	[Fact]
	public void LookAheadFindsAWordInTheBlockOrAWholeLine()
	{
		var lines = new List<string> { "catch (Exception e)", "{", "    log(\"e\");", "}", "f(e);" };
		Assert.False(BlockHelper.TryFindLine(lines, "e", 1, false, false, out int _, "", false));
		lines[2] = "    log(e);";
		Assert.True(BlockHelper.TryFindLine(lines, "e", 1, false, false, out int found, "", false));
		Assert.Equal(2, found);
		Assert.True(BlockHelper.TryFindLine(lines, "{", 0, true, false, out found, "", false));
		Assert.Equal(1, found);
	}

	[Fact]
	public void BracesAddedForBracelessBodiesOnlyOnce()
	{
		var lines = new List<string> { "if (a)", "    if (b)", "        f();", "    else", "        g();", "else", "    h();", "x();" };
		// The second call leaves the braced list unchanged, so it adds no second pair of braces.
		BlockHelper.AddMissingBraces(lines, 0);
		string[] expected = { "if (a)", "{", "    if (b)", "    {", "        f();", "    }", "    else", "    {", "        g();", "    }", "}", "else", "{", "    h();", "}", "x();" };
		Assert.Equal(expected, lines);
		BlockHelper.AddMissingBraces(lines, 0);
		Assert.Equal(expected, lines);
	}

	[Fact]
	public void AnonymousClassHeaderIsDetected()
	{
		var lines = new List<string> { "foo(new Comparator<String>()", "{", "    int compare(String a, String b) { }", "});" };
		// before is the text up to new, and after is the text following the closing brace. open
		// and close are the indexes of the body braces, 1 and 3. An array with an initialiser is
		// not a header.
		Assert.True(AnonymousClassConverter.IsAnonymousClassHeader(lines[0], lines, 0, out string before, out string after, out int open, out int close, out int _));
		Assert.Equal(("foo(", ");", 1, 3), (before, after, open, close));
		Assert.False(AnonymousClassConverter.IsAnonymousClassHeader("int[] a = new int[] {1};", lines, 3, out _, out _, out _, out _, out _));
	}

	[Fact]
	public void SelfContainedAnonymousClassBecomesACallableNestedClassWrittenAfterTheMethod()
	{
		// The enclosing type Demo supplies the Demo. prefix of the generated class name.
		ConversionContext.Instance.ResetForFile(false, "Demo.java");
		ConversionContext.Instance.EnterType("Demo", null, null, TypeDeclarationKind.ClassType, false, false, false, new HashSet<BaseTypeDescriptor>());
		try
		{
			var lines = new List<string> { "    void f()", "    {", "        Ticker t = new Ticker()", "        {", "            public void tick(int n)", "            {",
				"                System.out.println(n);", "            }", "        };", "        Ticker u = new Ticker()", "        {", "            void tick() { log(count); }", "        };", "    }" };
			string line = lines[9];
			Assert.True(AnonymousClassConverter.IsAnonymousClassHeader(line, lines, 9, out string before, out string after, out int open, out int _, out int _));
			// The second anonymous class is refused, and the list keeps its lines, as the count of
			// 8 below shows.
			Assert.False(AnonymousClassConverter.ConvertToNestedClass(ref line, true, false, new(), new(), before, after, lines, 9, open));
			line = lines[2];
			Assert.True(AnonymousClassConverter.IsAnonymousClassHeader(line, lines, 2, out before, out after, out open, out int _, out int _));
			// The first class becomes a call to Demo.Ticker_Anonymous, and its six lines from "{"
			// to "};" leave the list, so 14 lines become 8.
			Assert.True(AnonymousClassConverter.ConvertToNestedClass(ref line, true, false, new(), new(), before, after, lines, 2, open));
			Assert.Equal("        Ticker t = new Demo.Ticker_Anonymous();", line);
			Assert.Equal(8, lines.Count);
			int index = 7;
			// Index 7 is the method's closing brace. The pending class goes after it, following a
			// blank line, at member depth. It gains a __call__ that forwards to its one method, so
			// the instance can also be called like a function. index ends at 19, the class's last
			// line.
			AnonymousClassConverter.InsertPendingClasses(lines, ref index);
			Assert.Equal(new[] { "    }", "", "    private static class Ticker_Anonymous", "    {", "        public void tick(int n)", "        {",
				"            System.out.println(n);", "        }", "        public void __call__(int n)", "        {", "            this.tick(n);", "        }", "    }" }, lines.Skip(7));
			Assert.Equal(19, index);
		}
		finally
		{
			ConversionContext.Instance.ResetForFile(false, "");
		}
	}

	[Fact]
	public void JavaInTheUsualStylesConvertsAndRuns()
	{
		// Traced output: sum(1, 2, 3) is 6, and the do loop takes n to 6. For i = 0 the loop
		// prints sign(-5) + n = -1 + 6 = 5, and for i = 1 it prints 1. switch (6) prints six, and
		// r.run() prints run.
		string java = "/* Layout styles\n * of every kind\n */\npublic class Styles\n{\n\tstatic int sign(int x) {\n\t\tif (x > 0) return 1;\n\t\telse if (x < 0)\n\t\t\treturn -1;\n\t\treturn 0;\n\t}\n"
			+ "  static int sum(int a,\n                 int b,\n                 int c) { return a + b + c; } // three\n"
			+ "    @SuppressWarnings(\"unused\")\n    public static void main(String[] args) {\n        int a = 1, b = 2; /* two */ int c = 3;\n"
			+ "        System.out.println(\"a{b;c//d}\" + sum(a,\n            b,\n            c));\n        int n = 0;\n        do { n += 2; } while (n < 5);\n"
			+ "        for (int i = 0; i < 2; i++)\n            if (i == 0) System.out.println(sign(-5) + n); else System.out.println(sign(i));\n"
			+ "        switch (n) {\n            case 6: System.out.println(\"six\"); break;\n            default:\n                System.out.println(\"other\");\n        }\n"
			+ "        Runnable r = new Runnable() {\n            public void run() { System.out.println(\"run\"); }\n        };\n        r.run();\n    }\n}\n";
		Assert.Equal("a{b;c//d}6\n5\n1\nsix\nrun\n", Conversion.Run("Styles", java));
	}

	[Fact]
	public void AnonymousClassKeepsItsOwnFieldAndReachesStaticMembers()
	{
		// Two next() calls leave calls and total at 2, so label() gives "c" + twice(2) = "c4".
		// calls and step belong to the anonymous object, while total and twice stay static members
		// of Anon.
		string java = "public class Anon {\n    interface Counter { int next(); String label(); }\n    static int total = 0;\n    static int twice(int n) { return 2 * n; }\n"
			+ "    public static void main(String[] args) {\n"
			+ "        Counter c = new Counter() {\n            private int calls = 0, step = 1;\n            public int next() { calls += step; total++; return calls; }\n"
			+ "            public String label() { return \"c\" + twice(calls); }\n        };\n        c.next();\n        System.out.println(c.next() + \" \" + c.label() + \" \" + total);\n    }\n}\n";
		Assert.Equal("2 c4 2\n", Conversion.Run("Anon", java));
	}

	[Fact]
	public void ClassBodyCodeRunsOnceTheNamesItUsesExist()
	{
		// A static field and an instance field are each set from an anonymous class, and a nested
		// class fills its list in a static block. The converted code must create each of these
		// only once the names they use exist.
		string java = "import java.util.*;\npublic class Order {\n    interface Namer { String name(int n); }\n"
			+ "    static Namer NAMER = new Namer() {\n        public String name(int n) { return \"n\" + n; }\n    };\n"
			+ "    private Namer own = new Namer() {\n        public String name(int n) { return \"own\" + n; }\n    };\n"
			+ "    static class Registry {\n        static List<String> names = new ArrayList<>();\n        static { names.add(\"first\"); }\n    }\n"
			+ "    public static void main(String[] args) {\n"
			+ "        System.out.println(NAMER.name(3) + \" \" + new Order().own.name(4) + \" \" + Registry.names.get(0));\n    }\n}\n";
		Assert.Equal("n3 own4 first\n", Conversion.Run("Order", java));
	}
}
