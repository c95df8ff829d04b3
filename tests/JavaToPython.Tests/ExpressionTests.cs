/*
 * Checks expression conversion in two ways. Whole Java programs go through Conversion.Run or
 * Conversion.Convert, and their python3 output is compared with the lines that Conversion.Lines
 * builds. Single lines are fed straight to ExpressionRewriter, ExpressionParser,
 * TypedExpressionConversion and PythonImports. Tests that switch on the static
 * Options.PythonOutput.IncludeTypeHints turn it off again in a finally block, even when an
 * assertion fails, so that later conversions run without hints.
 */
using System.Text;
using Xunit;

/// <summary>
/// Expressions: Java programs converted through FolderConverter and run under python3 (casts,
/// instanceof, new, lambdas, the conditional operator, locals, return values, type hints), and
/// the expression rules they rest on.
/// </summary>
public class ExpressionTests
{
	/// <summary>
	/// Each printed value checks a Java rule that Python does not follow. (int) 7.9 truncates to 7.
	/// (int) -d + 1 casts before adding, so it gives -7 + 1 = -6. (char) ('a' + 2) prints c, and
	/// counts[2] gets 'c' + 1 = 100. (long) (7.9 * 2) truncates 15.8 to 15. half(5) must divide as
	/// integers, 5 / 2 = 2, yet print 2.0 because it returns double; zero() likewise prints 0.0.
	/// </summary>
	private const string CastProgram = @"public class Casts {
    static double half(int n) {
        return n / 2;
    }

    static double zero() {
        return 0;
    }

    public static void main(String[] args) {
        double d = 7.9;
        int i = (int) d;
        System.out.println(i);
        int a = 7, b = 2;
        System.out.println((double) a / b);
        System.out.println((int) -d + 1);
        char c = (char) ('a' + 2);
        System.out.println(c);
        int[] counts = new int[3];
        counts[c - 'a'] += c + 1;
        System.out.println(counts[2]);
        System.out.println((int) 'A');
        Object o = ""text"";
        String s = (String) o;
        System.out.println(s + ((String) o).length());
        long big = (long) (d * 2);
        System.out.println(big);
        System.out.println(half(5));
        System.out.println(zero());
    }
}
";

	[Fact]
	public void CastsAndReturnValuesRun()
	{
		Assert.Equal(Conversion.Lines(7, 3.5, -6, "c", 100, 65, "text4", 15, "2.0", "0.0"), Conversion.Run("Casts", CastProgram));
	}

	[Fact]
	public void InstanceofNewAndLocalsRun()
	{
		// Expected values traced: describe(str) + str.length() is "string 3" + 3, giving "string
		// 33". Point(-1, 9) fails the p.x > 0 guard and falls through to "other". The array sum is
		// 0 + 5 + 7 + 9 = 21, and the copy's size plus Point(2, 3).y is 1 + 3 = 4. total /= 7
		// turns 30 into 4 by integer division. ratio, declared double, prints 4.0.
		string java = @"import java.util.ArrayList;
import java.util.HashMap;
import java.util.List;
import java.util.Map;

public class Objects {
    static class Point {
        int x;
        int y;

        Point(int x, int y) {
            this.x = x;
            this.y = y;
        }
    }

    static String describe(Object o) {
        if (o instanceof Integer) {
            return ""int"";
        } else if (o instanceof String s) {
            return ""string "" + s.length();
        } else if (o instanceof Point p && p.x > 0) {
            return ""point "" + p.y;
        }
        return ""other"";
    }

    public static void main(String[] args) {
        System.out.println(describe(5));
        String str = ""abc"";
        System.out.println(describe(str) + str.length());
        System.out.println(describe(new Point(1, 9)));
        System.out.println(describe(new Point(-1, 9)));
        int[] zeros = new int[3];
        int[] values = new int[] {4, 5, 6};
        int[] more = {7, 8};
        int deep[][] = {{9}};
        System.out.println(zeros[2] + values[1] + more[0] + deep[0][0]);
        List<String> names = new ArrayList<>();
        names.add(""x"");
        Map<String, Integer> ages = new HashMap<>();
        ages.put(""y"", 3);
        System.out.println(names.size() + ages.size());
        System.out.println(new ArrayList<>(names).size() + new Point(2, 3).y);
        var count = 10;
        final int limit = 20;
        int total;
        total = count + limit;
        total /= 7;
        System.out.println(total);
        double ratio;
        ratio = 2;
        System.out.println(ratio * 2);
    }
}
";
		Assert.Equal(Conversion.Lines("int", "string 33", "point 9", "other", 21, 2, 4, 4, "4.0"), Conversion.Run("Objects", java));
	}

	[Fact]
	public void LambdasAndConditionalsRun()
	{
		// twice.apply(4) + add.apply(1, 2) is 8 + 3 = 11. The chained conditional in sign must
		// keep Java's grouping to give "minuszeroplus". !(7 > 3) makes flag false, which Python
		// prints as False.
		string java = @"import java.util.function.BiFunction;
import java.util.function.Function;
import java.util.function.Supplier;

public class Lambdas {
    interface Op { int apply(int a, int b); }

    static int square(int n) {
        return n * n;
    }

    public static void main(String[] args) {
        Function<Integer, Integer> twice = x -> x * 2;
        BiFunction<Integer, Integer, Integer> add = (a, b) -> a + b;
        Supplier<String> hello = () -> ""hello"";
        Function<Integer, String> sign = n -> n > 0 ? ""plus"" : n < 0 ? ""minus"" : ""zero"";
        Function<Integer, Integer> square = Lambdas::square;
        System.out.println(twice.apply(4) + add.apply(1, 2));
        System.out.println(hello.get());
        System.out.println(sign.apply(-3) + sign.apply(0) + sign.apply(2));
        System.out.println(square.apply(4));
        Op times = (a, b) -> a * b;
        System.out.println(times.apply(3, 5));
        int v = 7;
        String size = v > 5 ? ""big"" : ""small"";
        System.out.println(size + "" "" + (v % 2 == 0 ? ""even"" : ""odd""));
        boolean flag = !(v > 3) ? true : false;
        System.out.println(flag);
    }
}
";
		Assert.Equal(Conversion.Lines(11, "hello", "minuszeroplus", 16, 15, "big odd", "False"), Conversion.Run("Lambdas", java));
	}

	[Fact]
	public void TypeHintsRun()
	{
		string java = @"import java.util.List;
import java.util.ArrayList;

public class Hinted {
    private int count = 2;

    public static <T> T first(List<T> items) {
        return items.get(0);
    }

    public Hinted copy(Hinted other) {
        return other;
    }

    public double scale(int factor) throws Exception {
        return count * factor;
    }

    public static void main(String[] args) throws Exception {
        List<String> names = new ArrayList<>();
        names.add(""n"");
        Hinted h = new Hinted();
        String name = first(names);
        System.out.println(name);
        System.out.println(h.copy(h).scale(3));
    }
}
";
		Options.PythonOutput.IncludeTypeHints = true;
		try
		{
			string target = Conversion.Convert(("Hinted.java", java));
			// The hint follows the Java signature: int factor becomes factor: int, and the double
			// return becomes -> float.
			Assert.Contains("def scale(self, factor: int) -> float:", File.ReadAllText(Path.Combine(target, "Hinted.py")));
			// scale gives count * factor = 2 * 3, printed as 6.0 because the result is a float.
			Assert.Equal(Conversion.Lines("n", "6.0"), Conversion.RunMain(target, "Hinted"));
		}
		finally
		{
			Options.PythonOutput.IncludeTypeHints = false;
		}
	}

	[Fact]
	public void ConditionalOperatorBecomesConditionalExpression()
	{
		// The literals "a?", 'b' and "c:" hold characters that the rewriter must not read as
		// operators, and the colon of lambda y must not be read as part of a conditional. A
		// conditional nested in the false branch chains without parentheses.
		string line = "        print(f(n == 0 ? \"a?\" : n < 0 ? 'b' : \"c:\"), lambda y : y ? 1 : 2)";
		ExpressionRewriter.ConvertConditionalOperator(ref line);
		Assert.Equal("        print(f(\"a?\" if n == 0 else 'b' if n < 0 else \"c:\"), lambda y : 1 if y else 2)", line);

		// A conditional nested in the true branch is wrapped in parentheses, so b ? 1 : 2 becomes
		// (1 if b else 2) ahead of the outer if a else 3.
		line = "        return a ? b ? 1 : 2 : 3";
		ExpressionRewriter.ConvertConditionalOperator(ref line);
		Assert.Equal("        return (1 if b else 2) if a else 3", line);
	}

	[Fact]
	public void ExpressionReadersAndDeclarationTest()
	{
		// ExpressionBefore returns the text that ends just before the index, and ExpressionAfter
		// returns the text that starts just after it, so a space beside the index stays in the
		// result. Calls, indexers, generic arguments and a new expression are read as one operand.
		// Reading stops at an operator or before a following name such as s.
		string line = "if (obj.items[0].get() instanceof List<String> s && new Foo<T>(1).x > 2)";
		int instanceofIndex = line.IndexOf("instanceof", StringComparison.Ordinal);
		Assert.Equal("obj.items[0].get() ", ExpressionParser.ExpressionBefore(line, instanceofIndex, ExpressionScanMode.None));
		Assert.Equal(" List<String>", ExpressionParser.ExpressionAfter(line, instanceofIndex + "instanceof".Length - 1, ExpressionScanMode.None));
		Assert.Equal("new Foo<T>(1).x", ExpressionParser.ExpressionAfter(line, line.IndexOf("&& ", StringComparison.Ordinal) + 2, ExpressionScanMode.None));
		Assert.Equal("new Foo<T>(1).x", ExpressionParser.ExpressionBefore(line, line.IndexOf(" > 2", StringComparison.Ordinal), ExpressionScanMode.None));

		// Declarations are recognised with final, var, nested generics, brackets on the type or on
		// the name, and several declarators. The statements below assign, call, return, throw,
		// compare or increment, or are a bare keyword.
		foreach (string declaration in new[] { "int x;", "final var y = 2;", "Map<String, List<Integer>>[] m = null;", "int a[] = {1}, b;", "String s;" })
			Assert.True(ExpressionParser.IsLocalDeclaration(declaration), declaration);
		foreach (string statement in new[] { "x = 5;", "return x;", "foo(x);", "a.b = c;", "throw e;", "x == y;", "i++;", "new Foo();", "else" })
			Assert.False(ExpressionParser.IsLocalDeclaration(statement), statement);

		// SplitType separates the qualified name, the whole generic argument list with its
		// brackets, and the array suffix, keeping nested arguments such as List<V> in the middle
		// part.
		ExpressionParser.SplitType("java.util.Map<K, List<V>>[][]", out string name, out string arguments, out string array);
		Assert.Equal(("java.util.Map", "<K, List<V>>", "[][]"), (name, arguments, array));
	}

	[Fact]
	public void MethodReferencesAndInstanceTestsUsePythonNames()
	{
		// Qualified references become dotted names, and ::new becomes the class itself.
		// String::valueOf, System.out::println and String::length become the Python built-ins str,
		// print and len.
		string line = "f(String::valueOf, self::run, Point::new, Foo.Bar::baz, System.out::println, String::length)";
		ExpressionParser.ConvertMethodReferences(ref line);
		Assert.Equal("f(str, self.run, Point, Foo.Bar.baz, print, len)", line);

		// Inside isinstance, boxed and qualified Java types become Python built-ins and any array
		// type becomes list, while a user type such as Foo is left as written.
		line = "if isinstance(o, Integer) or isinstance(p, java.lang.String) or isinstance(q, int[]) or isinstance(r, Foo):";
		TypedExpressionConversion.ConvertLine(ref line, false);
		Assert.Equal("if isinstance(o, int) or isinstance(p, str) or isinstance(q, list) or isinstance(r, Foo):", line);
	}

	[Fact]
	public void NeededImportsAreWrittenFirst()
	{
		// The output order does not follow the order of the Require calls. The plain import comes
		// first, then the from-imports, with List ahead of Optional on one typing line. A blank
		// line then separates the imports from the code.
		var imports = new PythonImports();
		imports.RequireOptional();
		imports.RequireMath();
		imports.RequireList();
		imports.RequireEnum();
		var output = new StringBuilder("class A:\r\n    pass");
		imports.AddImportLines(output);
		Assert.Equal("import math\r\nfrom enum import Enum\r\nfrom typing import List, Optional\r\n\r\nclass A:\r\n    pass", output.ToString());
	}

	[Fact]
	public void InterfaceCallsAndArrayCastLengthsRun()
	{
		// run receives a Polite instance once and a lambda once, so the converted g.greet("x")
		// call must work on both. ((int[]) o).length checks that a cast array still gives its
		// length, 3.
		string java = @"public class Iface {
    interface Greeter { String greet(String who); }
    static class Polite implements Greeter { public String greet(String who) { return ""good day "" + who; } }
    static String run(Greeter g) { return g.greet(""x""); }
    public static void main(String[] args) {
        Greeter p = new Polite();
        System.out.println(p.greet(""ann""));
        System.out.println(run(new Polite()) + "" "" + run(w -> ""hey "" + w));
        Object o = new int[] {1, 2, 3};
        System.out.println(((int[]) o).length);
    }
}
";
		Assert.Equal(Conversion.Lines("good day ann", "good day x hey x", 3), Conversion.Run("Iface", java));
	}

	[Fact]
	public void TypeHintedLambdaParametersKeepOnlyTheirNames()
	{
		// With hints on, the typed lambda (int a, int b) -> a * b must keep only its parameter
		// names, because a Python lambda cannot annotate its parameters. Expected outputs are 4 *
		// 2 = 8, 2 + 5 = 7 and 2 * 3 = 6.
		const string java = @"public class HintedLambdas {
    interface Op { int apply(int a); }
    interface Combiner { int combine(int a, int b); }
    static int apply(Combiner c, int x, int y) { return c.combine(x, y); }
    public static void main(String[] args) {
        Op twice = (a) -> a * 2;
        Combiner add = (a, b) -> a + b;
        System.out.println(twice.apply(4));
        System.out.println(add.combine(2, 5));
        System.out.println(apply((int a, int b) -> a * b, 2, 3));
    }
}
";
		Options.PythonOutput.IncludeTypeHints = true;
		try
		{
			Assert.Equal(Conversion.Lines(8, 7, 6), Conversion.Run("HintedLambdas", java));
		}
		finally
		{
			Options.PythonOutput.IncludeTypeHints = false;
		}
	}
}
