/*
 * Checks how the symbol table steers the main pass. The Convert helper joins the given lines, runs
 * the analysis passes over them in a fixed order so the shared table holds the types, members and
 * field initializers, then returns MainPass.Execute's output for text searches. The last two tests
 * instead run whole programs through Conversion.Run and compare their printed output.
 */
using Xunit;

/// <summary>
/// The symbol table and the context, seen through the analysis passes and the main pass on Java
/// text in pass-1 form (one statement a line, braces on their own lines).
/// </summary>
public class SymbolTableTests
{
	/// <summary>
	/// Runs passes two to seven and the main pass over one file and returns the main-pass output.
	/// </summary>
	private static string Convert(params string[] lines)
	{
		string code = string.Join("\r\n", lines);
		// All passes get the same text and the same file name "Test.java". The list order is the
		// order in which they fill the table, ahead of the main pass.
		foreach (ConversionPass pass in new[] { ConversionPass.TypesAndStaticMembers, ConversionPass.BaseClasses, ConversionPass.Members, ConversionPass.BaseInterfaceMembers, ConversionPass.Body, ConversionPass.FieldInitializers })
			LineClassifier.RunAnalysisPass(code, pass, false, "Test.java", "");
		return MainPass.Execute(code, false, false, false, "Test.java");
	}

	[Fact]
	public void LocalShadowsFieldOnlyInItsBlock()
	{
		string output = Convert(
			"public class Box",
			"{",
			"    private int x;",
			"    public int test(int y)",
			"    {",
			"        if (y > 0)",
			"        {",
			"            int x = y * 2;",
			"            y = x + 1;",
			"        }",
			"        return x + y;",
			"    }",
			"    public void set(int x)",
			"    {",
			"        this.x = x;",
			"    }",
			"}");
		// Inside the if block, x is the local and stays bare; after the block, x again means the
		// field and gets "self.". The explicit "this.x = x" is left as it stands at this stage,
		// and the parameter x is not qualified.
		Assert.Contains("y = x + 1", output);
		Assert.Contains("return self.x + y", output);
		Assert.Contains("this.x = x", output);
		Assert.DoesNotContain("self.x = self.x", output);
	}

	[Fact]
	public void FieldsAndCallsOfTheClassAreQualified()
	{
		string output = Convert(
			"public class Counter",
			"{",
			"    private int count;",
			"    private static int total = 0;",
			"    public void add(int n)",
			"    {",
			"        count += n;",
			"        total += n;",
			"        log(n);",
			"    }",
			"    private void log(int n)",
			"    {",
			"        print(n, getTotal());",
			"    }",
			"    public static int getTotal()",
			"    {",
			"        return total;",
			"    }",
			"}");
		// The expected strings show the rule: instance fields and methods get "self.", while
		// static fields and static methods get the class name.
		Assert.Contains("self.count += n", output);
		Assert.Contains("Counter.total += n", output);
		Assert.Contains("self.log(n)", output);
		Assert.Contains("print(n, Counter.getTotal())", output);
		Assert.Contains("return Counter.total", output);
	}

	[Fact]
	public void MethodNamedLikeFieldIsRenamed()
	{
		string output = Convert(
			"public class Pile",
			"{",
			"    private int size;",
			"    public int size()",
			"    {",
			"        return size;",
			"    }",
			"    public boolean same(Pile other)",
			"    {",
			"        return size() == other.size();",
			"    }",
			"}");
		// The method size shares a name with the field, so it becomes size_, and calls on other
		// objects are renamed along with it.
		Assert.Contains("def size_(self):", output);
		Assert.Contains("return self.size_() == other.size_()", output);
	}

	[Fact]
	public void EnumValueOfBecomesIndexer()
	{
		string output = Convert(
			"public class Paint",
			"{",
			"    enum Color",
			"    {",
			"        RED, GREEN",
			"    }",
			"    public static void main(String[] args)",
			"    {",
			"        Color c = Color.valueOf(args[0]);",
			"    }",
			"}");
		Assert.Contains("class Color(Enum):", output);
		// valueOf(name) becomes indexing the enum by name, qualified with the enclosing class
		// Paint.
		Assert.Contains("c = Paint.Color[args[0]]", output);
	}

	[Fact]
	public void ConstructorIsAddedOrShared()
	{
		string single = Convert(
			"public class Point",
			"{",
			"    private int x = 1;",
			"}");
		// A class with a field initializer but no constructor still gets an __init__.
		Assert.Contains("def __init__(self):", single);

		string shared = Convert(
			"public class Pair",
			"{",
			"    private int a = 1;",
			"    public Pair()",
			"    {",
			"        this(2);",
			"    }",
			"    public Pair(int a)",
			"    {",
			"        this.a = a;",
			"    }",
			"}");
		// With two constructors, the field initializers go into a shared method and a note about
		// multiple constructors is written. this(2) becomes a call to __init__.
		Assert.Contains("def " + OutputText.InitializeInstanceFieldsMethodName + "(self):", shared);
		Assert.Contains("multiple constructors", shared);
		Assert.Contains("this.__init__(2)", shared);
	}

	[Fact]
	public void InnerClassTakesAndStoresOuterInstance()
	{
		string output = Convert(
			"public class Shop",
			"{",
			"    private String owner;",
			"    class Item",
			"    {",
			"        int price;",
			"        String describe()",
			"        {",
			"            return owner + price;",
			"        }",
			"    }",
			"    public Item make()",
			"    {",
			"        return new Item();",
			"    }",
			"}");
		// The inner class's constructor takes the outer instance and stores it. The outer field
		// owner is then reached through that stored instance, and the outer class passes self when
		// it creates an Item.
		Assert.Contains("def __init__(self, " + JavaConstructs.OuterInstanceParameter + "):", output);
		Assert.Contains("this." + JavaConstructs.OuterInstanceParameter + " = " + JavaConstructs.OuterInstanceParameter, output);
		Assert.Contains("return self." + JavaConstructs.OuterInstanceParameter + ".owner + ", output);
		Assert.Contains("Shop.Item(self)", output);
	}

	[Fact]
	public void ToStringAndEnumConstantPrintAsInJava()
	{
		// println of an object must use its toString, and an enum constant must print just its
		// name, as in Java.
		Assert.Equal("pet BIG\nSMALL\n", Conversion.Run("Pet", "public class Pet\n{\n    enum Size { SMALL, BIG }\n"
			+ "    @Override\n    public String toString() { return \"pet \" + Size.BIG; }\n"
			+ "    public static void main(String[] args)\n    {\n        System.out.println(new Pet());\n        System.out.println(Size.SMALL);\n    }\n}\n"));
	}

	[Fact]
	public void EnumValuesAreTheConstants()
	{
		// values() yields the constants in declaration order, name() and ordinal() give "MON 0"
		// and "TUE 1", and the array has length 2.
		Assert.Equal("MON 0\nTUE 1\n2\n", Conversion.Run("Week", "public class Week\n{\n    enum Day { MON, TUE }\n"
			+ "    public static void main(String[] args)\n    {\n        for (Day d : Day.values())\n"
			+ "            System.out.println(d.name() + \" \" + d.ordinal());\n        System.out.println(Day.values().length);\n    }\n}\n"));
	}
}
