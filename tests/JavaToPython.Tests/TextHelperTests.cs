/*
 * Each test calls one helper directly on short text. Quoted strings, chars and comments in the
 * inputs check that brackets, semicolons, braces and operators inside them are ignored. The last
 * test runs FinalPass over several lines at once and compares the whole Python result.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

// The text, bracket, word, comment, number and keyword helpers, through the code that uses them.
public class TextHelperTests
{
	[Fact]
	public void ForHeaderSplitsIntoThreeClausesOutsideLiterals()
	{
		// The ';' inside the quoted string in the condition must not split the clauses.
		StatementHelper.SplitForHeader("for (int i = 0; i < s.indexOf(\";\"); i++)", out var initializer, out var condition, out var increment);
		Assert.Equal(("int i = 0", "i < s.indexOf(\";\")", "i++"), (initializer, condition, increment));
		StatementHelper.SplitForHeader("for (;;)", out initializer, out condition, out increment);
		Assert.Equal(("", "", ""), (initializer, condition, increment));
		// An unbalanced header has no contents, so no clauses.
		StatementHelper.SplitForHeader("for (int i = 0; i < n; i++", out initializer, out _, out _);
		Assert.Equal("", initializer);
	}

	[Fact]
	public void AssignmentSplitsIntoVariableTypeAndValue()
	{
		StatementHelper.SplitAssignment("x += 1", false, out var variable, out _, out var value);
		// A compound assignment is expanded, so "x += 1" gives the value "x + 1".
		Assert.Equal(("x", "x + 1"), (variable, value));
		StatementHelper.SplitAssignment("Map<String, Integer> m = f(a, \"=\")", true, out variable, out var type, out value);
		Assert.Equal(("m", "Map<String, Integer>", "f(a, \"=\")"), (variable, type, value));
		// The space inside the generic is not the split point.
		StatementHelper.SplitTypeAndName("Map<a, b> = x", out var name, out type);
		// The first out value receives the whole "Map<a, b>" and the second stays empty.
		Assert.Equal(("Map<a, b>", ""), (name, type));
	}

	[Fact]
	public void ArrayDimensionsAreReadBracketByBracket()
	{
		// An empty pair "[]" reports -1, and a ']' inside a quoted index does not end that
		// dimension.
		Assert.Equal(new[] { "3", "-1" }, StatementHelper.GetArrayDimensions("a[3][]"));
		Assert.Equal(new[] { "s.indexOf(\"]\")" }, StatementHelper.GetArrayDimensions("a[s.indexOf(\"]\")]"));
		// An unmatched '[' ends the scan.
		Assert.Equal(new[] { "2" }, StatementHelper.GetArrayDimensions("a[2][n"));
	}

	[Fact]
	public void SpacingIsNormalisedOutsideLiterals()
	{
		var lines = new List<string>();
		var index = 0;
		var line = "List<String>x = f( a , b ) + \"( a , b )\" + ' ';";
		StatementHelper.NormalizeSpacing(ref line, lines, ref index);
		// Spaces inside the parentheses are trimmed, a single space follows each comma and the
		// generic close, and the quoted "( a , b )" keeps its spacing.
		Assert.Equal("List<String> x = f(a, b) + \"( a , b )\" + ' ';", line);
	}

	[Fact]
	public void SemicolonAfterClosingBraceIsDropped()
	{
		var line = "    };";
		StatementHelper.RemoveSemicolonAfterBrace(ref line, out var removed);
		Assert.Equal((true, "    }"), (removed, line));
		line = "int[] a = {1, 2};";
		StatementHelper.RemoveSemicolonAfterBrace(ref line, out removed);
		// The '}' closes the '{' opened on the same line, so the semicolon of the array
		// initializer stays.
		Assert.False(removed);
		// A '{' in a literal opens nothing.
		line = "s = \"{\" + x};";
		StatementHelper.RemoveSemicolonAfterBrace(ref line, out removed);
		Assert.True(removed);
	}

	[Fact]
	public void DeclarationSplitsIntoTypeGenericsArrayAndName()
	{
		Assert.True(PythonTypes.TrySplitDeclaration("java.util.Map<String, List<Integer>>[] m", out var type, out var generic, out var array, out var rest));
		// The qualified name, the nested generic, the array suffix and the rest (with its leading
		// space) are separated.
		Assert.Equal(("java.util.Map", "<String, List<Integer>>", "[]", " m"), (type, generic, array, rest));
		// No word at the start: no type name.
		Assert.False(PythonTypes.TrySplitDeclaration("1 x", out type, out _, out _, out _));
		Assert.Equal("", type);
	}

	[Fact]
	public void BlockBodiesAreFoundByCountingBracesOutsideLiterals()
	{
		var lines = new[] { "if (a)", "{", "s = \"}\";", "}", "else", "{", "x = '{';", "}", "y();" };
		Assert.Equal(7, StatementHelper.GetEndOfIfChain(lines, 0));
		Assert.Equal(3, StatementHelper.GetEndOfBody(lines, 0, out var singleStatement));
		Assert.False(singleStatement);
		Assert.Equal(1, StatementHelper.GetEndOfBody(new[] { "while (b)", "x(); // {", "y();" }, 0, out singleStatement));
		Assert.True(singleStatement);
	}

	[Fact]
	public void CastNeedsAKeywordOrOperatorBeforeIt()
	{
		// Index 8 is where "int" starts after "return ("; in "f(int)x", the "f(" before it is a
		// call, not a cast.
		Assert.True(StatementHelper.IsCastAt("return (int)x", "int", 8));
		Assert.False(StatementHelper.IsCastAt("f(int)x", "int", 2));
		// "return" must be a whole word.
		Assert.False(StatementHelper.IsCastAt("xreturn (int)x", "int", 9));
		Assert.True(StatementHelper.IsElseIfHeader("  else if (a)"));
		Assert.False(StatementHelper.IsElseIfHeader("  elsewhere if (a)"));
	}

	[Fact]
	public void AppendedLineKeepsItsCommentAsLineComment()
	{
		var output = new StringBuilder();
		var comment = " note";
		new BlockInfo(BlockKind.IfBlock).AppendLine("    x = 1;", output, ref comment, false);
		// The statement's semicolon is dropped and the comment is appended as " // note". Passing
		// the comment by ref lets AppendLine empty it once it has been used.
		Assert.Equal(("\r\n    x = 1 // note", ""), (output.ToString(), comment));
	}

	[Fact]
	public void FinalPassRewritesLambdasSuperNumbersKeywordsAndComments()
	{
		var code = string.Join("\r\n",
			"x = 10L + 1.5f + 2d + 017 + 0xFFL + 1_000 // it's \"10L\"",
			"s = \"http://a -> b 5L\" + super.name + super.f(1) + '/'",
			"g = (int a, int b) -> a + b",
			"h = x -> x * 2",
			"in = this.v == null",
			"super(a)");
		// The expected text shows each rule: number suffixes are dropped (2d becomes 2.0), 017
		// becomes 0o17 and underscores vanish; "//" becomes "#", with text in literals and
		// comments untouched. super.name becomes self.name, super.f becomes super().f, both lambda
		// forms become lambda, "in" becomes in_, and "== null" becomes "is None".
		var python = FinalPass.Execute(code, "", true);
		Assert.Equal(string.Join("\r\n",
			"x = 10 + 1.5 + 2.0 + 0o17 + 0xFF + 1000 # it's \"10L\"",
			"s = \"http://a -> b 5L\" + self.name + super().f(1) + '/'",
			"g = lambda a, b : a + b",
			"h = lambda x : x * 2",
			"in_ = self.v is None",
			"super().__init__(a)"), python);
	}
}
