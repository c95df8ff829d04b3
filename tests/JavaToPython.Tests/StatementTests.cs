/*
 * Checks statement conversion two ways: whole Java programs go through Conversion.Run and their
 * printed lines are compared with Conversion.Lines, and single helpers of StatementConverter are
 * called directly on short text. The switch tests flip the global
 * Options.PythonOutput.UseMatchStatement flag and always put it back to false in a finally block,
 * because other tests read that flag. AnalyzeForLoop is given a list of lines and edits it in
 * place; the test inspects that list afterwards.
 */
using Xunit;

/// <summary>
/// Statements and control flow: Java programs converted through FolderConverter and run under
/// python3, and the rules of the statement steps they rest on.
/// </summary>
public class StatementTests
{
	/// <summary>
	/// Traced: the first loop adds 2 and 3 (1 is skipped, and 4 breaks), giving 5. The first
	/// do-while reaches k = 8, where continue must still test k &lt; 7 and leave the loop, so 8 is
	/// printed. Then k counts up to the break at 9.
	/// </summary>
	[Fact]
	public void LoopsAndConditionsRun()
	{
		string java = @"import java.util.ArrayList;
import java.util.List;

public class Flow {
    public static void main(String[] args) {
        int total = 0;
        for (int i = 0; i < 5; i++) {
            if (i == 1) {
                continue;
            } else if (i == 4) {
                break;
            } else {
                total += i;
            }
        }
        System.out.println(total);
        int n = 3;
        while (n > 0)
            n--;
        System.out.println(n);
        int k = 0;
        do {
            k += 2;
            if (k > 6) {
                continue;
            }
        } while (k < 7);
        System.out.println(k);
        do {
            k++;
            if (k == 9)
                break;
        } while (true); // stops at 9
        System.out.println(k);
        List<Integer> items = new ArrayList<>();
        items.add(4);
        items.add(5);
        for (int i = 0; i < items.size(); i++) {
            System.out.println(i);
        }
        for (int item : items) {
            System.out.println(item);
        }
        for (int j = 10; j >= 0; j -= 5) {
            System.out.println(j);
        }
        for (int a = 1; a < 100; a *= 3) {
            if (a == 3) {
                continue;
            }
            System.out.println(a);
        }
    }
}
";
		// The last loop prints 1, 9, 27 and 81: 3 is skipped by continue, and the multiply step
		// must still run after it, or the loop would never end.
		Assert.Equal(Conversion.Lines(5, 0, 8, 9, 0, 1, 4, 5, 10, 5, 0, 1, 9, 27, 81), Conversion.Run("Flow", java));
	}

	/// <summary>
	/// Traced for fall: 1 falls into case 2 (1 + 10 = 11), 2 gives 10, 3 falls into default (100 +
	/// 1000 = 1100), and 4 gives 1000. name groups 2 and 3 under one body.
	/// </summary>
	private const string SwitchProgram = @"public class Sw {
    static String name(int d) {
        String result = """";
        switch (d) {
            case 1:
                result = ""one"";
                break;
            case 2:
            case 3:
                result = ""few"";
                break;
            default:
                result = ""many"";
        }
        return result;
    }

    static int fall(int d) {
        int r = 0;
        switch (d) {
            case 1:
                r += 1;
            case 2:
                r += 10;
                break;
            case 3:
                r += 100;
            default:
                r += 1000;
        }
        return r;
    }

    static String day(String s) {
        String r = """";
        switch (s) {
            case ""sat"":
            case ""sun"":
                r = ""weekend"";
                break;
            default:
                r = ""weekday"";
        }
        return r;
    }

    public static void main(String[] args) {
        for (int i = 1; i <= 4; i++) {
            System.out.println(name(i));
            System.out.println(fall(i));
        }
        System.out.println(day(""sun""));
        System.out.println(day(""mon""));
    }
}
";

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SwitchRunsAsIfChainAndAsMatch(bool useMatch)
	{
		// The flag is global, so the finally block restores the default even when the assertion
		// fails.
		Options.PythonOutput.UseMatchStatement = useMatch;
		try
		{
			Assert.Equal(Conversion.Lines("one", 11, "few", 10, "few", 1100, "many", 1000, "weekend", "weekday"), Conversion.Run("Sw", SwitchProgram));
		}
		finally
		{
			Options.PythonOutput.UseMatchStatement = false;
		}
	}

	[Fact]
	public void ExceptionsRun()
	{
		// Each loop pass prints "done" from finally whether check throws or not. The multi-catch
		// and the "final" modifier on a catch parameter must both convert, and the assert with a
		// message must pass for x = 5.
		string java = @"class AppError extends Exception {
    public AppError(String message) {
        super(message);
    }
}

class OtherError extends Exception {
    public OtherError(String message) {
        super(message);
    }
}

public class Ex {
    static void check(int v) throws AppError, OtherError {
        if (v < 0) {
            throw new AppError(""negative"");
        }
        if (v == 0) {
            throw new OtherError(""zero"");
        }
    }

    public static void main(String[] args) {
        for (int v = -1; v <= 1; v++) {
            try {
                check(v);
                System.out.println(""ok"");
            } catch (AppError e) {
                System.out.println(""app"");
            } catch (final OtherError e) {
                System.out.println(""other"");
            } finally {
                System.out.println(""done"");
            }
        }
        try {
            check(0);
        } catch (AppError | OtherError e) {
            System.out.println(""either"");
        }
        int x = 5;
        assert x > 0 : ""positive"";
        System.out.println(x);
    }
}
";
		Assert.Equal(Conversion.Lines("app", "done", "other", "done", "ok", "done", "either", 5), Conversion.Run("Ex", java));
	}

	[Fact]
	public void TryWithResourcesRunsAsWith()
	{
		// "closed" must follow "body", so close runs when the resource block ends.
		string java = @"class Res implements AutoCloseable {
    public void close() {
        System.out.println(""closed"");
    }
}

public class Tw {
    public static void main(String[] args) {
        try (Res r = new Res()) {
            System.out.println(""body"");
        }
    }
}
";
		Assert.Equal(Conversion.Lines("body", "closed"), Conversion.Run("Tw", java));
	}

	[Fact]
	public void ExpressionStatementsRun()
	{
		// Traced: bump adds 1 and then 2, giving count 3. a[i++] = 4 writes a[0] while i is still
		// 0, so the sum is 4 + 7 + 0 = 11 and i becomes 1. 7 / 2 must print 3, which is integer
		// division, and "n=" + i + 1 joins left to right into "n=11".
		string java = @"public class Expr {
    private int count;
    private String label = null;

    void bump() {
        this.count++;
        count += 2;
    }

    public static void main(String[] args) {
        Expr e = new Expr();
        e.bump();
        System.out.println(e.count);
        if (e.label == null && !false) {
            System.out.println(""none"");
        }
        int[] a = new int[3];
        a[1] = 7;
        int i = 0;
        a[i++] = 4;
        System.out.println(a[0] + a[1] + a[2]);
        System.out.println(i);
        int[][] grid = new int[2][3];
        grid[1][2] = 5;
        System.out.println(grid[1][2] + grid[0][0]);
        int[] b = {1, 2, 3};
        System.out.println(b[2]);
        int seven = 7;
        System.out.println(seven / 2);
        System.out.println(""n="" + i + 1);
        boolean flag = true;
        if (flag || e == null) {
            System.out.println(""yes"");
        }
    }
}
";
		Assert.Equal(Conversion.Lines(3, "none", 11, 1, 5, 3, 3, "n=11", "yes"), Conversion.Run("Expr", java));
	}

	[Fact]
	public void AssignmentsAndIncrementsInsideExpressionsRun()
	{
		// Traced: arr[idx++] writes arr[0] and arr[++idx] writes arr[2], so 1 + 0 * 10 + 2 * 100 =
		// 201 and idx is 2. next() + next() is 0 + 1. The while with an assignment prints 3, 6 and
		// 9. s++ < 3 leaves s at 4. x-- yields 16 and leaves x at 15.
		string java = @"public class Inc {
    static int counter = 0;

    static int next() {
        return counter++;
    }

    public static void main(String[] args) {
        int[] arr = new int[4];
        int idx = 0;
        arr[idx++] = 1;
        arr[++idx] = 2;
        System.out.println(arr[0] + arr[1] * 10 + arr[2] * 100);
        System.out.println(idx);
        System.out.println(next() + next());
        int w = 0;
        while ((w = w + 3) < 10) {
            System.out.println(w);
        }
        int s = 0;
        while (s++ < 3);
        System.out.println(s);
        int x = 16;
        int y = x > 5 ? x-- : ++x;
        System.out.println(y);
        System.out.println(x);
    }
}
";
		Assert.Equal(Conversion.Lines(201, 2, 1, 3, 6, 9, 4, 16, 15), Conversion.Run("Inc", java));
	}

	[Fact]
	public void ArraySizesBecomeListsOfDefaults()
	{
		// With the second dimension left open, each outer slot holds None instead of the default
		// "0".
		Assert.Equal("[None] * (n + 1)", StatementConverter.BuildArrayValue("[n + 1][]", "0"));
	}

	[Fact]
	public void ClassicForBecomesRangeOnlyWhenItCan()
	{
		var lines = new List<string> { "for (int i = 0; i <= 10; i += 2)", "{", "    f(i);", "}" };
		// An inclusive bound becomes an exclusive range end: i <= 10 gives end 11, so the range
		// with step 2 still yields 10.
		StatementConverter.AnalyzeForLoop("int i = 0", "i <= 10", "i += 2", lines, 0, out bool isWhile, out string end, out string step, out string name, out string start, out string _, out string _);
		Assert.False(isWhile);
		Assert.Equal(("i", "0", "11", "2"), (name, start, end, step));

		// The body changes the variable: a while loop, the increment at the end and before continue.
		lines = new List<string> { "for (int i = 9; i > 0; i--)", "{", "    if (g(i))", "    {", "        continue;", "    }", "    i = h(i);", "}" };
		// Assigning i in the body rules out a range. The Count and the index check show that the
		// decrement is inserted into lines itself, once before continue and once just before the
		// closing brace.
		StatementConverter.AnalyzeForLoop("int i = 9", "i > 0", "i--", lines, 0, out isWhile, out _, out _, out _, out _, out _, out _);
		Assert.True(isWhile);
		Assert.Equal(2, lines.Count(line => line.Trim() == "i--;"));
		Assert.Equal("i--;", lines[lines.Count - 2].Trim());
	}

	[Fact]
	public void IncrementStatementsAndFinalOperators()
	{
		string line = "    --a[j];";
		// The prefix decrement becomes a compound assignment; the indentation is kept and the
		// semicolon is dropped.
		StatementConverter.ConvertIncrementStatement(ref line);
		Assert.Equal("    a[j] -= 1", line);

		// The operators are rewritten only outside literals: the quoted "x && !y" survives, and
		// "!=" is not taken for a not.
		line = "if a&&!b || c != d and \"x && !y\":";
		StatementConverter.ConvertAndOperator(ref line);
		StatementConverter.ConvertOrOperator(ref line);
		StatementConverter.ConvertNotOperator(ref line);
		Assert.Equal("if a and not b or c != d and \"x && !y\":", line);
	}

	[Fact]
	public void PrefixIncrementsInConditionsAndRereadPostfixIncrementsRun()
	{
		// Traced: ++n turns -1 into 0, so the else branch prints "zero 0". ++w < 3 prints 1 and 2.
		// j++ + " " + j must reread the incremented j, giving "0 1". a[p++] + a[p++] is a[0] +
		// a[1] = 3, leaving p at 2.
		string java = @"public class PrePost {
    static int hits = 0;
    static int hit() { return ++hits; }
    public static void main(String[] args) {
        int n = -1;
        if (++n > 0) System.out.println(""pos""); else System.out.println(""zero "" + n);
        int w = 0;
        while (++w < 3) System.out.println(""w "" + w);
        System.out.println(hit());
        int j = 0;
        System.out.println(j++ + "" "" + j);
        int[] a = {1, 2, 3};
        int p = 0;
        int s = a[p++] + a[p++];
        System.out.println(s + "" "" + p);
    }
}
";
		Assert.Equal(Conversion.Lines("zero 0", "w 1", "w 2", 1, "0 1", "3 2"), Conversion.Run("PrePost", java));
	}

	[Fact]
	public void LastCaseAfterDefaultDoesNotFallIntoDefault()
	{
		// case 6 follows the default; f(6) must reach "six" directly, and f(3) must stop at the
		// default's break.
		string java = @"public class Sw {
    static String f(int d) {
        String r = """";
        switch (d) { case 1: r = ""one""; break; default: r = ""other""; break; case 6: r = ""six""; }
        return r;
    }
    public static void main(String[] args) {
        System.out.println(f(1) + "" "" + f(6) + "" "" + f(3));
    }
}
";
		// Both modes run inside one try, so the flag is reset even if either run fails.
		try
		{
			foreach (bool useMatch in new[] { false, true })
			{
				Options.PythonOutput.UseMatchStatement = useMatch;
				Assert.Equal(Conversion.Lines("one six other"), Conversion.Run("Sw", java));
			}
		}
		finally
		{
			Options.PythonOutput.UseMatchStatement = false;
		}
	}

	[Fact]
	public void TryWithResourcesHeaderConvertsLikeAnyLine()
	{
		// id + 1 in the resource header converts like any other expression, so the second resource
		// opens with 8. Both resources open before the body and both close after it.
		string java = @"public class Twr {
    static class R implements AutoCloseable {
        R(int n) { System.out.println(""open "" + n); }
        public void close() { System.out.println(""close""); }
    }
    static void use(int id) {
        try (R a = new R(id); R b = new R(id + 1)) {
            System.out.println(""using "" + id);
        }
    }
    public static void main(String[] args) {
        use(7);
    }
}
";
		Assert.Equal(Conversion.Lines("open 7", "open 8", "using 7", "close", "close"), Conversion.Run("Twr", java));
	}
}
