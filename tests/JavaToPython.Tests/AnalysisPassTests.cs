/*
 * Tests the Java-to-Python converter from its smallest parts to whole programs: single-line
 * classification and header parsing, rewrites of Java constructs, keyword renaming, header
 * cleanup, import and generic rewriting, and finally full conversion and execution. The early
 * tests call static helpers directly on strings and lists. The construct test sets up shared state
 * in the ConversionContext singleton and must reset it. The last two tests push source text
 * through Conversion, which writes Python files to a folder or runs the result.
 */
using Xunit;

/// <summary>
/// The line classifier, the Java-construct rewrites and the analysis passes 2-7, the last through
/// FolderConverter on a small folder.
/// </summary>
public class AnalysisPassTests
{
	/// <summary>
	/// The same semicolon-terminated method shape splits by modifier: "protected abstract int g();"
	/// is AbstractMethodHeader, a bare "double area();" is Other, and a native one is
	/// APIDeclaration.
	/// </summary>
	[Theory]
	[InlineData("package a.b;", "PackageStatement")]
	[InlineData("import java.util.List;", "ImportStatement")]
	[InlineData("public abstract class A<T extends Comparable<T>> extends B implements C, D", "ClassHeader")]
	[InlineData("@@Deprecated public interface I extends J", "InterfaceHeader")]
	[InlineData("enum Color", "EnumHeader")]
	[InlineData("record Point(int x, int y)", "RecordHeader")]
	[InlineData("@@Override public static <T> Map<String, List<T>> f(T a, int b) throws X", "MethodHeader")]
	[InlineData("public A(int x)", "MethodHeader")]
	[InlineData("protected abstract int g();", "AbstractMethodHeader")]
	[InlineData("double area();", "Other")]
	[InlineData("public native int h(int x);", "APIDeclaration")]
	[InlineData("private Map<String, Integer> m = new HashMap<>();", "FieldDeclaration")]
	[InlineData("int a[], b = 2;", "FieldDeclaration")]
	[InlineData("Runnable r = () -> run();", "FieldDeclaration")]
	[InlineData("return t;", "Other")]
	[InlineData("B(int x)", "Other")]
	public void ClassifiesTypeLevelLines(string line, string kind)
	{
		// Each line is indented four spaces, the flag says whether it ends in a semicolon, and "A"
		// is the enclosing class, so "public A(int x)" counts as a constructor header while "B(int
		// x)" stays Other; the enum result is compared by name.
		Assert.Equal(kind, LineClassifier.ClassifyLine("    " + line, line.EndsWith(";"), "A").ToString());
	}

	[Fact]
	public void ReadsNamesFromHeaders()
	{
		Assert.Equal("Box", LineClassifier.GetClassName("public final class Box<T> extends Base"));
		Assert.Equal("Color", LineClassifier.GetEnumName("public enum Color implements I"));
		Assert.Equal("Shape", LineClassifier.GetInterfaceName("interface Shape<T>"));
		Assert.Equal("f", LineClassifier.GetMethodName("public <T> List<T> f(T a)"));
		// The name is found even when type parameters follow it instead of preceding the return
		// type.
		Assert.Equal("f", LineClassifier.GetMethodName("public f<T>(a)"));
		Assert.Equal("protected", LineClassifier.GetAccessModifier("@@Override static protected void f()"));
		// With no access keyword the result is an empty string, not null.
		Assert.Equal("", LineClassifier.GetAccessModifier("void f();"));
		Assert.Equal("a.b", LineClassifier.GetPackageName("package a.b;"));
		LineClassifier.GetTypeParameters("class Box<K extends Comparable<K>, V> extends B", out var parameters, out var constraints);
		Assert.Equal(new[] { "K", "V" }, parameters);
		// Constraints line up with parameters by index, so the unconstrained V gets an empty
		// string.
		Assert.Equal(new[] { "Comparable<K>", "" }, constraints);
		LineClassifier.GetTypeParameters("class Plain extends B", out parameters, out _);
		// A header without type parameters yields null, not an empty array.
		Assert.Null(parameters);
		Assert.True(LineClassifier.IsListType("java.util.ArrayList<String>"));
		Assert.False(LineClassifier.IsListType("HashMap"));
	}

	[Fact]
	public void ClassifiesBlockLines()
	{
		LineClassifier.ClassifyBlockLine("    break;", false, out bool isBlockLine, out _, out _, out _, out _, out _, out _, out bool isBreak, out _);
		Assert.True(isBlockLine && isBreak);
		// a plain continue is a block line, so the main pass never takes it for a label
		LineClassifier.ClassifyBlockLine("  continue;", false, out isBlockLine, out _, out _, out _, out _, out _, out _, out _, out bool isContinue);
		Assert.True(isBlockLine && isContinue);
		// A labelled continue is not a block line, unlike the plain one above.
		LineClassifier.ClassifyBlockLine("  continue outer;", false, out isBlockLine, out _, out _, out _, out _, out _, out _, out _, out _);
		Assert.False(isBlockLine);
		// A closing brace followed by a semicolon still counts as a closing brace.
		LineClassifier.ClassifyBlockLine("  };", false, out _, out _, out _, out _, out _, out _, out bool isClosingBrace, out _, out _);
		Assert.True(isClosingBrace);
		LineClassifier.ClassifyBlockLine(" else", false, out _, out _, out _, out bool isElse, out _, out _, out _, out _, out _);
		Assert.True(isElse);
		Assert.True(LineClassifier.IsBracelessHeader("    else if (a > (b))"));
		// A header with a statement on the same line is not braceless.
		Assert.False(LineClassifier.IsBracelessHeader("if (a) return b;"));
		Assert.True(LineClassifier.IsJumpStatement("    return x;"));
		Assert.False(LineClassifier.IsJumpStatement("    x = 1;"));
	}

	[Fact]
	public void FindsBlocksAndImports()
	{
		var lines = new List<string> { "try (R r = open())", "{", "    if (a)", "    {", "    }", "}", "catch (E e)", "{", "}" };
		LineClassifier.GetTryWithResourcesLayout(lines, 0, out int first, out int endTry, out int third, out bool generated, out _);
		// The nested if braces at indices 3 and 4 do not end the scan: the try body opens at 1,
		// closes at 5, and the catch starts at 6.
		Assert.Equal((1, 5, 6, true), (first, endTry, third, generated));
		Assert.True(LineClassifier.IsInitializerBlockStart(new List<string> { "int a;", "{" }, 1, false));
		// After an expression ending in "new Runnable()" the brace opens an anonymous class body,
		// not an initializer block.
		Assert.False(LineClassifier.IsInitializerBlockStart(new List<string> { "Runnable r = new Runnable()", "{" }, 1, false));
		var types = new Dictionary<string, string>();
		var members = new Dictionary<string, string>();
		LineClassifier.RecordImport("import a.b.Outer.Inner;", types, members, out bool skip);
		Assert.False(skip);
		// A nested-class import is keyed by its simple name and keeps its outer class as a
		// qualifier.
		Assert.Equal("Outer.Inner", members["Inner"]);
		LineClassifier.RecordImport("import java.util.Scanner;", types, members, out skip);
		// Imports of the Scanner class report skip, so they are left out of the output.
		Assert.True(skip);
	}

	[Fact]
	public void RewritesJavaConstructs()
	{
		string line = "    int x = Outer.this.count + Inner.this.count + Other.this.count;";
		ConversionContext.Instance.ResetForFile(false, "");
		// Three nested types are entered on the shared context, making Inner the current type with
		// Middle and Outer above it.
		ConversionContext.Instance.EnterType("Outer", null, null, TypeDeclarationKind.ClassType, false, false, false, new HashSet<BaseTypeDescriptor>());
		ConversionContext.Instance.EnterType("Middle", null, null, TypeDeclarationKind.ClassType, false, false, false, new HashSet<BaseTypeDescriptor>());
		ConversionContext.Instance.EnterType("Inner", null, null, TypeDeclarationKind.ClassType, false, false, false, new HashSet<BaseTypeDescriptor>());
		try
		{
			JavaConstructs.ReplaceQualifiedThis(ref line, new List<string>(), 0);
		}
		finally
		{
			// The singleton keeps its state across tests, so it is cleared even if the rewrite
			// throws.
			ConversionContext.Instance.ResetForFile(false, "");
		}
		// Outer is two levels up from Inner, giving outer_instance twice; Inner is the current
		// type, giving plain this; Other is not enclosing and is left unchanged.
		Assert.Equal("    int x = this.outer_instance.outer_instance.count + this.count + Other.this.count;", line);

		line = "    RED(1), @@Deprecated GREEN(2),";
		JavaConstructs.SplitEnumConstants(ref line, new List<string>(), 0, out var constants, out _, out var kind, false);
		Assert.Equal(LineKind.FieldDeclaration, kind);
		// Two constants followed by a trailing comma give three entries.
		Assert.Equal(3, constants.Length);

		var lines = new List<string> { "{", "    if (a)", "    {", "        b();", "    }", "}", "int c;" };
		var statements = new List<string>();
		JavaConstructs.ExtractInstanceInitializer(lines, 0, statements);
		Assert.Equal(4, statements.Count);
		// The six initializer lines are removed from the list in place; the four lines between its
		// outer braces become statements.
		Assert.Equal(new List<string> { "int c;" }, lines);

		line = "    static";
		int index = 0;
		Assert.False(JavaConstructs.ConvertStaticInitializerHeader(ref line, new List<string> { line, "    {", "    }" }, ref index, out _));
		// The bare static keyword is rewritten as a method header with that name, and the call
		// reports false.
		Assert.Equal("    static void _static_initializer()", line);
	}

	[Fact]
	public void RenamesPythonKeywordsUsedAsNames()
	{
		string line = "for x in items: in_count = in.read(from, is) + self.with";
		KeywordRenamer.RenameInLine(ref line);
		// Only keywords used as names gain an underscore: in, from, is and with; the for and in
		// syntax and the name in_count stay as they are.
		Assert.Equal("for x in items: in_count = in_.read(from_, is_) + self.with_", line);
		line = "from a import b";
		KeywordRenamer.RenameInLine(ref line);
		// A real Python import statement is left alone.
		Assert.Equal("from a import b", line);
		Assert.True(KeywordRenamer.TryGetReplacement("lambda", out string replacement));
		Assert.Equal("lambda_", replacement);
		// Matching is case-sensitive.
		Assert.False(KeywordRenamer.TryGetReplacement("Lambda", out _));
	}

	[Fact]
	public void CleansClassHeaders()
	{
		string header = "    public abstract class Box<T extends Number> extends Base<T> implements java.io.Serializable, Comparable<Box<T>>";
		var bases = new List<string>();
		string baseText = "";
		AnalyzeInterface.FixupClassBase("Box", ref header, bases, null, out string baseType, out bool serializable, out bool isAbstract, out _, ref baseText, null);
		// Modifiers, type parameters, extends and implements are all stripped; the details move
		// into the out values.
		Assert.Equal("    class Box", header);
		Assert.True(serializable && isAbstract);
		Assert.Equal("Base<T>", baseType);
		header = "interface Store<K extends Key> extends Map<K, V>, Base";
		baseText = "";
		AnalyzeInterface.AnalyzeInterfaceHeader(ref header, null, null, ref baseText);
		Assert.Equal("class Store", header);
		// Map as a super-interface becomes dict, its type arguments are dropped, and other bases
		// keep their names.
		Assert.Equal("(dict, Base)", baseText);
		header = "interface Sorted extends java.util.SortedMap<K, V>";
		baseText = "";
		AnalyzeInterface.AnalyzeInterfaceHeader(ref header, null, null, ref baseText);
		// A fully qualified sorted map also maps to dict.
		Assert.Equal("(dict)", baseText);
		header = "  @@Sealed public sealed class Shape permits A, B";
		ClassNameFixer.FixupClass(ref header);
		// The annotation, the sealed modifier and the permits clause are removed.
		Assert.Equal("  class Shape", header);
	}

	[Fact]
	public void RewritesImportsAndGenerics()
	{
		string line = "x = new java.util.ArrayList<String>(); s = \"java.util.List\";";
		ImportRegistry.RemoveKnownPackagePrefixes(ref line, false);
		// The prefix is removed in code but kept inside the string literal.
		Assert.Equal("x = new ArrayList<String>(); s = \"java.util.List\";", line);
		Assert.True(ImportRegistry.TryGetStaticImportType("java.lang.Math.PI", out string typeName));
		// The member name is cut off, leaving the declaring type.
		Assert.Equal("java.lang.Math", typeName);
		var tracker = new StaticImportTracker();
		Assert.True(tracker.TryAddStaticImport("import static java.lang.Math.*;"));
		// Wildcard imports from java.lang.Math are accepted; a static import from an unknown
		// package is refused.
		Assert.False(tracker.TryAddStaticImport("import static com.acme.Util.f;"));
		line = "return Collections.<E>emptyList();";
		GenericTypes.RemoveCallTypeArguments(ref line, false);
		// Explicit type arguments on a call are dropped.
		Assert.Equal("return Collections.emptyList();", line);
		line = "    public f<T>(x)";
		string name = "f";
		GenericTypes.RemoveMethodTypeParameters(ref line, ref name, 1);
		Assert.Equal("    public f(x)", line);
	}

	[Fact]
	public void TwoFilesShareTheirMembers()
	{
		// Convert writes one Python file per Java file and returns the target folder, so members
		// are resolved across files.
		string target = Conversion.Convert(
			("Base.java", "public class Base\n{\n    protected int count = 3;\n    public static final int LIMIT = 10;\n    public static int twice(int x) { return x * 2; }\n    static class Node { int a = 1; }\n}\n"),
			("Derived.java", "public class Derived extends Base implements Shape, java.io.Serializable\n{\n    private String label = \"d\";\n    public double area() { return count * twice(LIMIT); }\n    static class Node { int b = 2; }\n}\n\ninterface Shape\n{\n    double area();\n}\n"));
		string baseText = File.ReadAllText(Path.Combine(target, "Base.py"));
		string derived = File.ReadAllText(Path.Combine(target, "Derived.py"));
		Assert.Contains("self.count = 3", baseText);
		// the two Node classes keep their own fields
		Assert.DoesNotContain("self.b = 2", baseText);
		Assert.DoesNotContain("self.a = 1", derived);
		// Serializable is dropped from the bases, while Shape from the same file is kept.
		Assert.Contains("class Derived(Base, Shape):", derived);
		Assert.Contains("self.label = \"d\"", derived);
		// The inherited field gets self, and the inherited static method and constant are
		// qualified with Base.
		Assert.Contains("return self.count * Base.twice(Base.LIMIT)", derived);
		// The interface's abstract method becomes a stub with pass; line endings are normalized
		// first so the check works on Windows too.
		Assert.Contains("    def area(self):\n        pass", derived.Replace("\r\n", "\n"));
	}

	[Fact]
	public void ConvertedProgramRuns()
	{
		// Output is the concatenated name "cat" plus "!" and then legs() returning 4, which checks
		// the braceless if, the enum comparison and the inherited static call at run time.
		Assert.Equal("cat!\n4\n", Conversion.Run("Prog",
			"import java.util.List;\n\nclass Animal\n{\n    protected String name = \"cat\";\n    static int legs() { return 4; }\n}\n\n" +
			"enum Size { SMALL, LARGE }\n\ninterface Speaker\n{\n    String speak();\n}\n\n" +
			"public class Prog extends Animal implements Speaker\n{\n    public String speak() { return name + \"!\"; }\n\n" +
			"    public static void main(String[] args)\n    {\n        Size size = Size.LARGE;\n        if (size == Size.LARGE) System.out.println(new Prog().speak());\n        System.out.println(legs());\n    }\n}\n"));
	}
}
