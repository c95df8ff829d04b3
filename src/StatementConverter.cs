using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

// ReSharper disable once CheckNamespace
internal static class StatementConverter
{
	/// <summary>
	/// An increment or decrement inside an expression: prefix "++x" / "--x" or postfix "x++" /
	/// "x--" on a name, a member chain or an element; a keyword is no operand ("if ++n").
	/// </summary>
	private static readonly Regex IncrementPattern = new Regex(@"(?<op1>\+\+|--)\s*(?<name1>[A-Za-z_$][\w$]*(?:\s*\.\s*[A-Za-z_$][\w$]*|\[[^\[\]]*\])*)|(?<![\w$])(?!(?:return|throw|assert|if|elif|while|case|yield|else)\b)(?<name2>[A-Za-z_$][\w$]*(?:\s*\.\s*[A-Za-z_$][\w$]*|\[[^\[\]]*\])*)\s*(?<op2>\+\+|--)");

	/// <summary>
	/// A parenthesised assignment to a simple name inside an expression: "(x = ".
	/// </summary>
	private static readonly Regex InnerAssignmentPattern = new Regex(@"\(\s*(?<name>[A-Za-z_$][\w$]*)\s*=(?!=)");

	/// <summary>
	/// The modifiers that may stand before a method's own type-parameter list.
	/// </summary>
	private static readonly HashSet<string> MethodModifiers = new HashSet<string> { "public", "protected", "private", "static", "final", "abstract", "synchronized", "native", "default", "strictfp" };

	/// <summary>
	/// The integral types a classic for loop counts with when it becomes a range.
	/// </summary>
	private static readonly HashSet<string> RangeTypes = new HashSet<string> { "int", "long", "short", "byte" };

	/// <summary>
	/// Adds the generic type parameters of the method being entered (the current line, e.g.
	/// "public static &lt;T&gt; T f()") to the type-parameter set.
	/// </summary>
	public static void AddMethodTypeParameters(HashSet<string> typeParameters)
	{
		string header = ConversionState.CurrentLine;
		int lessThanIndex = header.IndexOf('<');
		int parenIndex = header.IndexOf('(');
		if (lessThanIndex == -1 || (parenIndex > -1 && parenIndex < lessThanIndex))
			return;

		// Only a list that follows the modifiers (or annotations) is the method's own.
		foreach (string word in header.Substring(0, lessThanIndex).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (!MethodModifiers.Contains(word) && !StringHelper.StartsWith(word, "@@"))
				return;
		}

		int greaterThanIndex = Brackets.IndexOfClosingAngleBracket(header, lessThanIndex);
		if (greaterThanIndex == -1)
			return;

		foreach (string parameter in CodeText.SplitOutsideBrackets(header.Substring(lessThanIndex + 1, greaterThanIndex - lessThanIndex - 1), ',', true))
		{
			string name = Identifiers.IdentifierStartingAt(parameter, 0);
			if (name.Length > 0)
				typeParameters.Add(name);
		}
	}

	/// <summary>
	/// Adds the class or interface type parameters (the list may be null) to the type-parameter set.
	/// </summary>
	public static void AddClassTypeParameters(HashSet<string> typeParameters, List<string> classTypeParameters)
	{
		if (classTypeParameters == null)
			return;

		foreach (string parameter in classTypeParameters)
		{
			string name = Identifiers.IdentifierStartingAt(parameter, 0);
			if (name.Length > 0)
				typeParameters.Add(name);
		}
	}

	/// <summary>
	/// End-of-file step for a full file, run before the import lines are written: with type hints
	/// on, the type parameters met in the file are declared as TypeVars at the top, since the hints
	/// name them when the definitions are run.
	/// </summary>
	public static void InsertTypeVarDeclarations(MainPass converter, StringBuilder output)
	{
		if (!Options.PythonOutput.IncludeTypeHints || converter.TypeParameterNames.Count == 0)
			return;

		var declarations = new StringBuilder("from typing import TypeVar");
		foreach (string name in converter.TypeParameterNames.OrderBy(name => name, StringComparer.Ordinal))
			declarations.Append("\r\n" + name + " = TypeVar('" + name + "')");

		output.Insert(0, declarations + "\r\n\r\n");
	}

	/// <summary>
	/// Turns a "switch (x)" header into "match x:".
	/// </summary>
	public static void ConvertSwitchToMatch(ref string line)
	{
		int openIndex = line.IndexOf('(');
		if (openIndex == -1)
			return;

		line = CodeText.LeadingWhiteSpace(line) + "match " + Brackets.GetEnclosedText(line, openIndex) + ":";
	}

	/// <summary>
	/// Returns the Python indentation of the line, computed from the converter's block stack: one
	/// unit per open block, none for a free-standing block. A switch opens no level in if/elif form
	/// and one in match form for its case labels; the statements of a case are one level deeper
	/// than its label.
	/// </summary>
	public static string GetIndentation(string line, MainPass converter)
	{
		BlockInfo[] blocks = converter.BlockStack.ToArray();
		SwitchStatementInfo[] switches = converter.SwitchStack.ToArray();
		string trimmed = line.Trim();
		bool isCaseLabel = CodeText.MatchesAt(trimmed, 0, Keyword.Case, false, true) || StringHelper.RemoveWhiteSpace(trimmed) == Keyword.Default + ":";

		int levels = 0;
		int switchCount = 0;
		// Both stacks list the innermost first, so they are walked from the outermost block.
		for (int i = blocks.Length - 1; i >= 0; i--)
		{
			if (blocks[i].BlockType == BlockKind.UnknownBlock)
				continue;

			if (blocks[i].BlockType != BlockKind.SwitchBlock)
			{
				levels++;
				continue;
			}

			int switchIndex = switches.Length - 1 - switchCount;
			switchCount++;
			if (Options.PythonOutput.UseMatchStatement && switchIndex >= 0 && switches[switchIndex].CanUseMatchStatement)
				levels++;

			if (i > 0 || !isCaseLabel)
				levels++;
		}

		return string.Concat(Enumerable.Repeat(OutputText.IndentUnit, levels));
	}

	/// <summary>
	/// Rewrites a statement or field line after its "new" expressions are converted; the
	/// statements the converter handles need no rewrite at this step.
	/// </summary>
	public static void RewriteAfterNewExpressions(ref string line)
	{
	}

	/// <summary>
	/// Last rewrite of a statement or field line in the type-aware step; the statements the
	/// converter handles need no rewrite at this step.
	/// </summary>
	public static void RewriteLastInTypeAwareStep(ref string line)
	{
	}

	/// <summary>
	/// Type-aware rewrite of a statement or field line, run before the symbol-table passes: a
	/// string concatenation gets its other operands wrapped in str() ("n + "a"" gives
	/// "str(n) + "a"", as Java adds the numbers before the first string), and a division of two
	/// integral operands becomes math.trunc(a / float(b)), as does "q /= b" with an integral q; a
	/// division whose operand types are unknown gets a note.
	/// </summary>
	public static void ConvertConcatenationsAndDivisions(ref string line, bool isDeclaration)
	{
		if (line.IndexOf('+') == -1 && line.IndexOf('/') == -1)
			return;

		line = ConvertExpression(line);
	}

	/// <summary>
	/// Rewrites a statement or field line before its "new" expressions are converted: an array
	/// initialiser "{1, 2}" becomes the list "[1, 2]"; "new T[] {...}" is left to the new-expression
	/// conversion.
	/// </summary>
	public static void ConvertArrayInitializers(ref string line)
	{
		int openIndex = -1;
		while ((openIndex = CodeText.IndexOfOutsideLiterals(line, '{', openIndex + 1)) > -1)
		{
			int closeIndex = Brackets.IndexOfClosingBracket(line, openIndex);
			if (closeIndex == -1)
				return;

			if (openIndex > 0 && CodeText.PreviousNonWhiteSpaceChar(line, openIndex - 1) == ']')
			{
				openIndex = closeIndex;
				continue;
			}

			line = line.Substring(0, openIndex) + "[" + line.Substring(openIndex + 1, closeIndex - openIndex - 1) + "]" + line.Substring(closeIndex + 1);
		}
	}

	/// <summary>
	/// First rewrite of a plain statement line: a statement that is only an increment or decrement
	/// ("i++;", "--a[j];") becomes "i += 1" / "a[j] -= 1".
	/// </summary>
	public static void ConvertIncrementStatement(ref string line)
	{
		string statement = line.Trim().TrimEnd(';').TrimEnd();
		Match match = IncrementPattern.Match(statement);
		if (!match.Success || match.Length != statement.Length)
			return;

		bool isPrefix = match.Groups["op1"].Success;
		string operand = isPrefix ? match.Groups["name1"].Value : match.Groups["name2"].Value;
		string op = isPrefix ? match.Groups["op1"].Value : match.Groups["op2"].Value;
		line = CodeText.LeadingWhiteSpace(line) + operand + (op == "++" ? " += 1" : " -= 1");
	}

	/// <summary>
	/// Rewrites a plain statement line; the statements the converter handles need no rewrite at
	/// this step.
	/// </summary>
	public static void RewriteBeforeCallConversion(ref string line)
	{
	}

	/// <summary>
	/// FinalPass: last rewrite of a non-comment line: the Java "!" becomes "not " ("!=" stays).
	/// </summary>
	public static void ConvertNotOperator(ref string line)
	{
		int index = -1;
		while ((index = CodeText.IndexOfOutsideLiterals(line, '!', index + 1)) > -1)
		{
			if (index + 1 < line.Length && line[index + 1] == '=')
				continue;

			string before = line.Substring(0, index);
			if (before.Length > 0 && !char.IsWhiteSpace(before[before.Length - 1]) && before[before.Length - 1] != '(' && before[before.Length - 1] != '[')
				before += " ";

			line = before + "not " + line.Substring(index + 1).TrimStart();
			index = before.Length + "not".Length;
		}
	}

	/// <summary>
	/// Rewrites a plain statement line, after RewriteBeforeCallConversion; the statements the converter handles need no
	/// rewrite at this step.
	/// </summary>
	public static void RewriteJustBeforeCallConversion(ref string line)
	{
	}

	/// <summary>
	/// Analyses a classic "for" loop for a range loop: one integral variable declared with a start
	/// value, a condition comparing it with &lt;, &lt;=, &gt; or &gt;= against an end value, a step
	/// of a constant or a name in the direction of the comparison, and neither the variable nor
	/// the names of the end value assigned in the body. Otherwise isWhileLoop is set and the loop
	/// is prepared in lines for ConvertForToWhile: the increment is inserted at the end of the body and before
	/// each "continue;" of this loop.
	/// </summary>
	public static void AnalyzeForLoop(string initializer, string condition, string increment, List<string> lines, int lineIndex, out bool isWhileLoop, out string endValue, out string step, out string loopVariableName, out string startValue, out string loopVariableType, out string collectionName)
	{
		endValue = "";
		step = "";
		loopVariableName = "";
		startValue = "";
		loopVariableType = "";
		collectionName = "";

		int braceIndex = ExpressionParser.GetNextLineIndex(lines, lineIndex + 1);
		int endIndex = braceIndex > -1 && lines[braceIndex].Trim() == "{" ? BlockHelper.GetEndOfBlock(lines, braceIndex) : -1;
		List<string> body = endIndex > braceIndex ? lines.GetRange(braceIndex + 1, endIndex - braceIndex - 1) : new List<string>();

		isWhileLoop = !TryGetRange(initializer, condition, increment, body, ref endValue, ref step, ref loopVariableName, ref startValue, ref loopVariableType);
		if (!isWhileLoop)
		{
			if (StringHelper.EndsWith(endValue, ".size()"))
				collectionName = endValue.Substring(0, endValue.Length - ".size()".Length);
			return;
		}

		if (endIndex == -1 || increment.Length == 0)
			return;

		// Insert from the bottom up so the recorded indexes stay valid.
		List<int> insertIndexes = FindLoopContinues(lines, braceIndex + 1, endIndex);
		insertIndexes.Add(endIndex);
		insertIndexes.Sort();
		string[] incrementParts = CodeText.SplitOutsideBrackets(increment, ',', true);
		for (int i = insertIndexes.Count - 1; i >= 0; i--)
		{
			int index = insertIndexes[i];
			string indent = index == endIndex ? CodeText.LeadingWhiteSpace(lines[endIndex]) + OutputText.IndentUnit : CodeText.LeadingWhiteSpace(lines[index]);
			for (int j = incrementParts.Length - 1; j >= 0; j--)
				lines.Insert(index, indent + incrementParts[j].Trim() + ";");
		}
	}

	/// <summary>
	/// FinalPass: rewrites the line after its numeric literals are converted: "&amp;&amp;" becomes "and".
	/// </summary>
	public static void ConvertAndOperator(ref string line)
	{
		ReplaceOperator(ref line, "&&", "and");
	}

	/// <summary>
	/// FinalPass: rewrites the line after its lambdas are converted: "||" becomes "or".
	/// </summary>
	public static void ConvertOrOperator(ref string line)
	{
		ReplaceOperator(ref line, "||", "or");
	}

	/// <summary>
	/// Turns an if, elif or while header into Python form before ":" is appended: the parentheses
	/// around the condition are dropped ("if (a &gt; b)" gives "if a &gt; b").
	/// </summary>
	public static void RemoveConditionParentheses(ref string line)
	{
		string text = line.Trim();
		int openIndex = text.IndexOf('(');
		if (openIndex == -1)
			return;

		int closeIndex = Brackets.IndexOfClosingBracket(text, openIndex);
		if (closeIndex != text.Length - 1)
			return;

		line = CodeText.LeadingWhiteSpace(line) + text.Substring(0, openIndex).Trim() + " " + text.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
	}

	/// <summary>
	/// Rewrites a statement or field line at the end of the type-aware step, before RewriteLastInTypeAwareStep; the
	/// statements the converter handles need no rewrite at this step.
	/// </summary>
	public static void RewriteLateInTypeAwareStep(ref string line)
	{
	}

	/// <summary>
	/// Prepares the body of the block whose header is at headerIndex for Python: a body with no
	/// statement (only blank or comment lines, or a labelled break or continue, which the main pass
	/// comments out) gets "pass". For a do block, a closing
	/// "} while (true);" is dropped later, so it does not count as a statement, and each continue
	/// of the loop gets the loop's condition test before it.
	/// </summary>
	public static void PrepareBlockBody(List<string> lines, int headerIndex, bool isDoBlock)
	{
		int braceIndex = ExpressionParser.GetNextLineIndex(lines, headerIndex + 1);
		if (braceIndex == -1 || lines[braceIndex].Trim() != "{")
			return;

		int next = braceIndex + 1;
		while (next < lines.Count && (lines[next].Trim().Length == 0 || StringHelper.StartsWith(lines[next].TrimStart(), Comments.SingleLineCommentStart) || IsLabelledJump(lines[next].Trim())))
			next++;
		if (next == lines.Count)
			return;

		string first = StringHelper.RemoveWhiteSpace(lines[next]);
		if (first == "}" || first == "};" || (isDoBlock && first == "}while(true);"))
			lines.Insert(braceIndex + 1, CodeText.LeadingWhiteSpace(lines[braceIndex]) + OutputText.IndentUnit + "pass");

		// In Java a continue of a do loop tests the condition, which the while form only sets at
		// the end of the body: each continue is preceded by "if (!(condition)) break;".
		int endIndex = isDoBlock ? BlockHelper.GetEndOfBlock(lines, braceIndex) : -1;
		int conditionIndex = endIndex > -1 ? lines[endIndex].IndexOf('(') : -1;
		string condition = conditionIndex > -1 ? Brackets.GetEnclosedText(lines[endIndex], conditionIndex) : "";
		if (condition.Length == 0 || condition == "true")
			return;

		List<int> continues = FindLoopContinues(lines, braceIndex + 1, endIndex);
		for (int i = continues.Count - 1; i >= 0; i--)
		{
			string indent = CodeText.LeadingWhiteSpace(lines[continues[i]]);
			lines.InsertRange(continues[i], new[] { indent + "if (!(" + condition + "))", indent + "{", indent + OutputText.IndentUnit + "break;", indent + "}" });
		}
	}

	/// <summary>
	/// True for "break label;" or "continue label;".
	/// </summary>
	private static bool IsLabelledJump(string line)
	{
		return (CodeText.MatchesAt(line, 0, Keyword.Break + " ", false, true) || CodeText.MatchesAt(line, 0, Keyword.Continue + " ", false, true)) && StringHelper.EndsWithChar(line, ';');
	}

	/// <summary>
	/// Returns the Python value of "new T[n]..." from the bracket text and the element default
	/// value: "[3]" gives "[0] * 3", "[2][3]" gives "[[0] * 3 for _ in range(2)]"; trailing empty
	/// brackets leave the inner arrays None.
	/// </summary>
	public static string BuildArrayValue(string dimensions, string defaultValue)
	{
		var sizes = new List<string>();
		int openIndex;
		int searchIndex = 0;
		while ((openIndex = dimensions.IndexOf('[', searchIndex)) > -1)
		{
			int closeIndex = Brackets.IndexOfClosingSquareBracket(dimensions, openIndex);
			if (closeIndex == -1)
				break;
			sizes.Add(dimensions.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim());
			searchIndex = closeIndex + 1;
		}

		string element = defaultValue;
		int count = sizes.Count;
		while (count > 0 && sizes[count - 1].Length == 0)
		{
			count--;
			element = "None";
		}
		if (count == 0)
			return "[]";

		string size = sizes[count - 1];
		string value = "[" + element + "] * " + (size.IndexOfAny(" +-*/%?:<>&|^".ToCharArray()) > -1 ? "(" + size + ")" : size);
		for (int i = count - 2; i >= 0; i--)
			value = "[" + value + " for _ in range(" + sizes[i] + ")]";
		return value;
	}

	/// <summary>
	/// Converts a plain statement: increments and decrements inside an expression are split out
	/// ("x = a[i++]" gives "x = a[i]" then "i += 1"; a prefix one, or any in a return or throw, is
	/// written before), and a parenthesised assignment inside an expression is written before the
	/// statement or if header. In a while or elif header such an assignment becomes ":="; in an
	/// if, elif or while header, a statement with a condition (?:, &amp;&amp;, ||) or one that
	/// reads a postfix operand again, an increment of a local variable does too. Extracted
	/// statements are converted and written to output.
	/// followingStatement gets a statement that followed "} while (...);" on the same line.
	/// </summary>
	public static void ExtractSideEffects(ref string line, List<string> lines, int lineIndex, StringBuilder output, bool isDoWhileEnd, out string followingStatement, MainPass converter, string extraText)
	{
		followingStatement = "";
		if (isDoWhileEnd)
		{
			string original = lines[lineIndex];
			Comments.SplitOffTrailingComment(ref original, out string _);
			int openIndex = original.IndexOf('(', Math.Max(0, CodeText.IndexOfWord(original, Keyword.While, 0, true)));
			int closeIndex = openIndex > -1 ? Brackets.IndexOfClosingBracket(original, openIndex) : -1;
			if (closeIndex > -1)
				followingStatement = original.Substring(closeIndex + 1).Trim().TrimStart(';').Trim();
			return;
		}

		string trimmed = line.Trim();
		bool isHeader = StringHelper.EndsWithChar(trimmed, ':');
		bool isIf = isHeader && StringHelper.StartsWith(trimmed, "if ");
		bool isLoopOrElif = isHeader && (StringHelper.StartsWith(trimmed, "while ") || StringHelper.StartsWith(trimmed, "elif "));
		if (isHeader && !isIf && !isLoopOrElif)
			return;

		var statementsBefore = new List<string>();
		var incrementsAfter = new List<string>();

		Match assignment;
		while ((assignment = InnerAssignmentPattern.Match(MaskLiterals(line))).Success)
		{
			int closeIndex = Brackets.IndexOfClosingBracket(line, assignment.Index);
			if (closeIndex == -1)
				break;

			string name = assignment.Groups["name"].Value;
			string value = line.Substring(assignment.Index + assignment.Length, closeIndex - assignment.Index - assignment.Length).Trim();
			if (isLoopOrElif)
			{
				line = line.Substring(0, assignment.Index) + "(" + name + " := " + value + ")" + line.Substring(closeIndex + 1);
			}
			else
			{
				statementsBefore.Add(name + " = " + value + ";");
				line = line.Substring(0, assignment.Index) + name + line.Substring(closeIndex + 1);
				ConversionNotes.Add(ConversionNote.ExtractedAssignmentWithinExpression);
			}
		}

		// A header has no place for a statement, a statement may evaluate an increment only on a
		// condition ("c ? i++ : j"), and one that reads a postfix operand again ("j++ + j") must
		// see it incremented: there an increment of a local variable becomes ":=" ("s++ < 3" gives
		// "((s := s + 1) - 1) < 3"); any other, as a field, is left with a note.
		bool isConditional = CodeText.IndexOfOutsideLiterals(line, '?', 0) > -1 || CodeText.IndexOfOutsideLiterals(line, "&&", 0, true) > -1 || CodeText.IndexOfOutsideLiterals(line, "||", 0, true) > -1;
		string masked = MaskLiterals(line);
		MatchCollection increments = IncrementPattern.Matches(masked);
		bool readsAgain = increments.Cast<Match>().Any(increment => increment.Groups["op2"].Success && (CodeText.IndexOfWord(masked, increment.Groups["name2"].Value, 0, true) != increment.Index || CodeText.IndexOfWord(masked, increment.Groups["name2"].Value, increment.Index + 1, true) > -1));
		if (isHeader || isConditional || readsAgain)
		{
			for (int i = increments.Count - 1; i >= 0; i--)
			{
				Match increment = increments[i];
				bool isPrefix = increment.Groups["op1"].Success;
				string operand = increment.Groups[isPrefix ? "name1" : "name2"].Value;
				string op = increment.Groups[isPrefix ? "op1" : "op2"].Value;
				if (!Identifiers.IsIdentifier(operand) || DeclarationSymbolTable.Instance.FindVariable(operand) == null)
				{
					ConversionNotes.Add(ConversionNote.AssignmentsWithinExpressionsNotConverted);
					continue;
				}

				string walrus = "(" + operand + " := " + operand + (op == "++" ? " + 1)" : " - 1)");
				if (!isPrefix)
					walrus = "(" + walrus + (op == "++" ? " - 1)" : " + 1)");
				line = line.Substring(0, increment.Index) + walrus + line.Substring(increment.Index + increment.Length);
			}
		}
		else
		{
			bool endsFlow = CodeText.MatchesAt(trimmed, 0, Keyword.Return, false, true) || CodeText.MatchesAt(trimmed, 0, Keyword.Throw, false, true);
			for (int i = increments.Count - 1; i >= 0; i--)
			{
				Match increment = increments[i];
				if (increment.Groups["op1"].Success)
				{
					string operand = increment.Groups["name1"].Value;
					statementsBefore.Insert(0, increment.Groups["op1"].Value + operand + ";");
					line = line.Substring(0, increment.Index) + operand + line.Substring(increment.Index + increment.Length);
				}
				else if (endsFlow)
				{
					// Nothing runs after a return or throw: the increment goes first and the
					// expression takes the old value.
					string operand = increment.Groups["name2"].Value;
					bool isIncrement = increment.Groups["op2"].Value == "++";
					statementsBefore.Insert(0, operand + increment.Groups["op2"].Value + ";");
					line = line.Substring(0, increment.Index) + "(" + operand + (isIncrement ? " - 1)" : " + 1)") + line.Substring(increment.Index + increment.Length);
				}
				else
				{
					string operand = increment.Groups["name2"].Value;
					incrementsAfter.Insert(0, operand + increment.Groups["op2"].Value);
					line = line.Substring(0, increment.Index) + operand + line.Substring(increment.Index + increment.Length);
				}
			}
		}

		string indent = CodeText.LeadingWhiteSpace(line);
		foreach (string statement in statementsBefore)
			output.Append("\r\n" + indent + MainPass.ConvertFragment(statement, true, converter, false).Trim());

		foreach (string increment in incrementsAfter)
			IncrementHelper.AppendIncrement(ref line, increment);
	}

	/// <summary>
	/// Converts the header of a classic for loop that AnalyzeForLoop found cannot be a range into a while
	/// header: the initialiser statements are converted and written to output before it, and the
	/// condition (True when empty) is kept. loopTail is the text to emit at the end of the loop
	/// body: none, since AnalyzeForLoop has put the increment into the body.
	/// </summary>
	public static void ConvertForToWhile(ref string line, StringBuilder output, int blockDepth, out string loopTail)
	{
		loopTail = "";
		string indent = CodeText.LeadingWhiteSpace(line);
		StatementHelper.SplitForHeader(line, out string initializer, out string condition, out string _);

		string[] declarators = CodeText.SplitOutsideBrackets(initializer, ',', true);
		string typePrefix = "";
		for (int i = 0; i < declarators.Length; i++)
		{
			string declarator = declarators[i].Trim();
			if (declarator.Length == 0)
				continue;
			int equalsIndex = declarator.IndexOf('=');
			// "int i = 0, j = 9": the later declarators take the type of the first one.
			if (i == 0 && equalsIndex > -1)
			{
				string target = declarator.Substring(0, equalsIndex).TrimEnd();
				int spaceIndex = target.LastIndexOf(' ');
				if (spaceIndex > -1)
					typePrefix = target.Substring(0, spaceIndex + 1);
			}
			else
				declarator = typePrefix + declarator;

			output.Append("\r\n" + indent + MainPass.ConvertFragment(declarator + ";", true, null, false).Trim());
		}

		line = indent + "while " + (condition.Length > 0 ? condition : "True") + ":";
	}

	/// <summary>
	/// Fills the range values of a classic for loop; false when it must become a while loop.
	/// </summary>
	private static bool TryGetRange(string initializer, string condition, string increment, List<string> body, ref string endValue, ref string step, ref string loopVariableName, ref string startValue, ref string loopVariableType)
	{
		int equalsIndex = initializer.IndexOf('=');
		if (equalsIndex == -1 || CodeText.SplitOutsideBrackets(initializer, ',', true).Length != 1)
			return false;

		string target = initializer.Substring(0, equalsIndex).Trim();
		int spaceIndex = target.LastIndexOf(' ');
		if (spaceIndex == -1)
			return false;

		string type = target.Substring(0, spaceIndex).Trim();
		if (StringHelper.StartsWith(type, Keyword.Final + " "))
			type = type.Substring(Keyword.Final.Length + 1).Trim();
		string name = target.Substring(spaceIndex + 1);
		if (!RangeTypes.Contains(type) || !Identifiers.IsIdentifier(name))
			return false;

		// The step: "i++", "++i", "i += k", "i = i + k" and the decrements.
		string stepText = Regex.Replace(increment, @"\s+", " ").Trim();
		string amount;
		bool isIncrement;
		Match match;
		if (stepText == name + "++" || stepText == "++" + name)
		{
			amount = "1";
			isIncrement = true;
		}
		else if (stepText == name + "--" || stepText == "--" + name)
		{
			amount = "1";
			isIncrement = false;
		}
		else if ((match = Regex.Match(stepText, "^" + Regex.Escape(name) + @" ?(?:(?<op>[-+])= ?|= ?" + Regex.Escape(name) + @" ?(?<op>[-+]) ?)(?<amount>\d+|[A-Za-z_$][\w$]*)$")).Success)
		{
			amount = match.Groups["amount"].Value;
			isIncrement = match.Groups["op"].Value == "+";
		}
		else
			return false;

		// The condition: the variable on the left of one comparison.
		match = Regex.Match(condition.Trim(), "^" + Regex.Escape(name) + @"\s*(?<op><=|>=|<|>)(?!<|>|=)\s*(?<end>.+)$");
		if (!match.Success)
			return false;
		string end = match.Groups["end"].Value.Trim();
		string comparison = match.Groups["op"].Value;
		if (CodeText.IndexOfOutsideLiterals(end, "&&", 0, true) > -1 || CodeText.IndexOfOutsideLiterals(end, "||", 0, true) > -1 || CodeText.IndexOfOutsideLiterals(end, '?', 0) > -1)
			return false;
		if (isIncrement != (comparison[0] == '<'))
			return false;

		// Python evaluates the range once, so the body must not change what it depends on.
		var dependencies = new List<string> { name, amount };
		foreach (Match word in Regex.Matches(MaskLiterals(end), @"(?<![\w$.])[A-Za-z_$][\w$]*"))
			dependencies.Add(word.Value);
		foreach (string line in body)
		{
			string masked = MaskLiterals(line);
			foreach (string dependency in dependencies)
			{
				string escaped = Regex.Escape(dependency);
				if (Regex.IsMatch(masked, @"(?<![\w$.])" + escaped + @"\s*(?:(?:[-+*/%&|^]|<<|>>>?)?=(?!=)|\+\+|--|\.(?:add|addAll|remove|removeAll|removeIf|clear|push|pop|poll|offer)\s*\()|(?:\+\+|--)\s*" + escaped + @"(?![\w$])"))
					return false;
			}
		}

		loopVariableName = name;
		loopVariableType = type;
		startValue = initializer.Substring(equalsIndex + 1).Trim();
		step = isIncrement ? (amount == "1" ? "+1" : amount) : "-" + amount;
		if (comparison == "<=" || comparison == ">=")
		{
			string sign = comparison == "<=" ? "+" : "-";
			if (int.TryParse(end, out int number))
				end = (sign == "+" ? number + 1 : number - 1).ToString();
			else
				end = end + " " + sign + " 1";
		}
		endValue = end;
		return true;
	}

	/// <summary>
	/// Returns the indexes of the "continue;" lines between start and end that belong to the loop
	/// whose body they are, stepping over the bodies of nested loops.
	/// </summary>
	private static List<int> FindLoopContinues(List<string> lines, int start, int end)
	{
		var indexes = new List<int>();
		for (int i = start; i < end; i++)
		{
			string trimmed = lines[i].Trim();
			if (StringHelper.RemoveWhiteSpace(trimmed) == Keyword.Continue + ";")
			{
				indexes.Add(i);
				continue;
			}

			bool isLoopHeader = StatementHelper.IsForHeader(trimmed) || trimmed == "do" || (StatementHelper.IsWhileLine(trimmed, out bool isWhile, out bool _) && isWhile);
			if (!isLoopHeader)
				continue;

			int braceIndex = ExpressionParser.GetNextLineIndex(lines, i + 1);
			if (braceIndex > -1 && braceIndex < end && lines[braceIndex].Trim() == "{")
			{
				int nestedEnd = BlockHelper.GetEndOfBlock(lines, braceIndex);
				if (nestedEnd > -1)
					i = nestedEnd;
			}
		}
		return indexes;
	}

	/// <summary>
	/// Replaces a binary operator outside literals with a word, one space on each side.
	/// </summary>
	private static void ReplaceOperator(ref string line, string op, string word)
	{
		int index = -1;
		while ((index = CodeText.IndexOfOutsideLiterals(line, op, index + 1, true)) > -1)
		{
			string before = line.Substring(0, index).TrimEnd();
			line = before + " " + word + " " + line.Substring(index + op.Length).TrimStart();
			index = before.Length + word.Length;
		}
	}

	/// <summary>
	/// Returns text with its string and char literals blanked out, so patterns can be matched on
	/// code only; the length and the indexes are kept.
	/// </summary>
	private static string MaskLiterals(string text)
	{
		bool[] inLiteral = CodeText.LiteralMask(text);
		char[] masked = text.ToCharArray();
		for (int i = 0; i < masked.Length; i++)
		{
			if (inLiteral[i])
				masked[i] = ' ';
		}
		return new string(masked);
	}

	/// <summary>
	/// Splits text where separatorLength finds a separator outside brackets and literals; the
	/// separators are returned too, so joining parts and separators gives the text back.
	/// </summary>
	private static List<string> SplitTopLevel(string text, Func<string, int, int> separatorLength, out List<string> separators)
	{
		var parts = new List<string>();
		separators = new List<string>();
		int depth = 0;
		int start = 0;
		bool[] inLiteral = CodeText.LiteralMask(text);
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (inLiteral[i])
				continue;
			else if (c == '(' || c == '[' || c == '{')
				depth++;
			else if (c == ')' || c == ']' || c == '}')
				depth--;
			else if (depth == 0)
			{
				int length = separatorLength(text, i);
				if (length > 0)
				{
					parts.Add(text.Substring(start, i - start));
					separators.Add(text.Substring(i, length));
					i += length - 1;
					start = i + 1;
				}
			}
		}
		parts.Add(text.Substring(start));
		return parts;
	}

	/// <summary>
	/// Joins parts and separators back into text.
	/// </summary>
	private static string Join(List<string> parts, List<string> separators)
	{
		var text = new StringBuilder(parts[0]);
		for (int i = 1; i < parts.Count; i++)
			text.Append(separators[i - 1] + parts[i]);
		return text.ToString();
	}

	/// <summary>
	/// The operators and keywords that bind looser than "+", which end an additive expression.
	/// </summary>
	private static readonly string[] LooserOperators = { ">>>=", "<<=", ">>=", "->", "==", "!=", "<=", ">=", "&&", "||", "+=", "-=", "*=", "/=", "%=", "&=", "|=", "^=", ",", ";", "?", ":", "=", "<", ">", "&", "|", "^" };

	private static readonly string[] StatementKeywords = { "return", "throw", "assert", "if", "elif", "while", "case", "yield", "else" };

	/// <summary>
	/// Length of the looser operator or leading keyword at index, or 0.
	/// </summary>
	private static int LooserOperatorLength(string text, int index)
	{
		foreach (string op in LooserOperators)
		{
			if (string.CompareOrdinal(text, index, op, 0, op.Length) == 0)
				return op.Length;
		}

		if (index == 0 || !Identifiers.IsIdentifierCharacter(text[index - 1]))
		{
			foreach (string keyword in StatementKeywords)
			{
				int end = index + keyword.Length;
				if (end < text.Length && string.CompareOrdinal(text, index, keyword, 0, keyword.Length) == 0 && !Identifiers.IsIdentifierCharacter(text[end]))
					return keyword.Length;
			}
		}
		return 0;
	}

	/// <summary>
	/// Length of a binary "+" or "-" at index, or 0 (unary signs, "++" and "--" are operands).
	/// </summary>
	private static int AdditiveOperatorLength(string text, int index)
	{
		char c = text[index];
		if (c != '+' && c != '-')
			return 0;
		if ((index + 1 < text.Length && text[index + 1] == c) || (index > 0 && text[index - 1] == c))
			return 0;

		string before = text.Substring(0, index).TrimEnd();
		if (before.Length == 0)
			return 0;
		char previous = before[before.Length - 1];
		if (!Identifiers.IsIdentifierCharacter(previous) && previous != ')' && previous != ']' && previous != '"' && previous != '\'')
			return 0;
		// The sign of an exponent: "1e+5".
		if (Regex.IsMatch(before, @"(?<![\w$.])\d[\d.]*[eE]$"))
			return 0;
		return 1;
	}

	/// <summary>
	/// Length of a "*", "/" or "%" at index, or 0.
	/// </summary>
	private static int MultiplicativeOperatorLength(string text, int index)
	{
		return text[index] == '*' || text[index] == '/' || text[index] == '%' ? 1 : 0;
	}

	/// <summary>
	/// Converts the string concatenations and integer divisions of an expression, the bracketed
	/// parts first.
	/// </summary>
	private static string ConvertExpression(string text)
	{
		var converted = new StringBuilder();
		bool[] inLiteral = CodeText.LiteralMask(text);
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			int closeIndex;
			if (inLiteral[i])
				converted.Append(c);
			else if ((c == '(' || c == '[' || c == '{') && (closeIndex = Brackets.IndexOfClosingBracket(text, i)) > -1)
			{
				converted.Append(c + ConvertExpression(text.Substring(i + 1, closeIndex - i - 1)) + text[closeIndex]);
				i = closeIndex;
			}
			else
				converted.Append(c);
		}

		List<string> parts = SplitTopLevel(converted.ToString(), LooserOperatorLength, out List<string> separators);
		for (int i = 0; i < parts.Count; i++)
		{
			// "s += x" with a String s appends x as a string.
			bool appendsToString = i > 0 && separators[i - 1] == "+=" && IsStringOperand(parts[i - 1]);
			parts[i] = ConvertAdditive(parts[i], appendsToString);
			// "q /= n" with an integral q keeps Java's integer result.
			if (i > 0 && separators[i - 1] == "/=" && parts[i].Trim().Length > 0 && IsIntegral(NumericKind(parts[i - 1])))
			{
				separators[i - 1] = "= ";
				parts[i] = "math.trunc(" + parts[i - 1].Trim() + " / float(" + parts[i].Trim() + "))";
			}
		}
		return Join(parts, separators);
	}

	/// <summary>
	/// Converts one additive expression: its divisions, then, when it concatenates strings, its
	/// non-string operands into str() (the operands before the first string together).
	/// </summary>
	private static string ConvertAdditive(string text, bool appendsToString)
	{
		List<string> terms = SplitTopLevel(text, AdditiveOperatorLength, out List<string> operators);
		for (int i = 0; i < terms.Count; i++)
			terms[i] = ConvertDivisions(terms[i]);

		int firstString = -1;
		if (terms.Count > 1 || appendsToString)
		{
			for (int i = 0; i < terms.Count && firstString == -1; i++)
			{
				if ((i == 0 || operators[i - 1] == "+") && IsStringOperand(terms[i]))
					firstString = i;
			}
		}

		string leading = text.Substring(0, text.Length - text.TrimStart().Length);
		string trailing = text.Substring(text.TrimEnd().Length);
		if (firstString == -1)
		{
			string joined = Join(terms, operators);
			return appendsToString && joined.Trim().Length > 0 ? leading + JavaString(joined) + trailing : joined;
		}

		string result = terms[firstString].Trim();
		if (firstString > 0)
			result = JavaString(Join(terms.GetRange(0, firstString), operators)) + " + " + result;
		for (int i = firstString + 1; i < terms.Count; i++)
			result += " " + operators[i - 1] + " " + (IsStringOperand(terms[i]) ? terms[i].Trim() : JavaString(terms[i]));
		return leading + result + trailing;
	}

	/// <summary>
	/// The operand as Java appends it to a string: str(x).
	/// </summary>
	public static string JavaString(string operand)
	{
		return "str(" + operand.Trim() + ")";
	}

	/// <summary>
	/// Turns each division of two integral operands in a multiplicative expression into
	/// math.trunc(a / float(b)); notes a division whose operand types are unknown.
	/// </summary>
	private static string ConvertDivisions(string text)
	{
		List<string> factors = SplitTopLevel(text, MultiplicativeOperatorLength, out List<string> operators);
		if (!operators.Contains("/"))
			return text;

		string result = factors[0].Trim();
		NumericTypeKind kind = NumericKind(factors[0]);
		bool changed = false;
		for (int i = 1; i < factors.Count; i++)
		{
			NumericTypeKind factorKind = NumericKind(factors[i]);
			if (operators[i - 1] == "/" && IsIntegral(kind) && IsIntegral(factorKind))
			{
				result = "math.trunc(" + result + " / float(" + factors[i].Trim() + "))";
				changed = true;
				continue;
			}

			if (operators[i - 1] == "/" && (kind == NumericTypeKind.None || factorKind == NumericTypeKind.None) && !IsFloating(kind) && !IsFloating(factorKind))
				ConversionNotes.Add(ConversionNote.PossibleIntegerDivision);

			result += " " + operators[i - 1] + " " + factors[i].Trim();
			kind = IsIntegral(kind) && IsIntegral(factorKind) ? NumericTypeKind.Int : (kind == NumericTypeKind.None || factorKind == NumericTypeKind.None ? NumericTypeKind.None : NumericTypeKind.Double);
		}

		if (!changed)
			return text;
		return text.Substring(0, text.Length - text.TrimStart().Length) + result + text.Substring(text.TrimEnd().Length);
	}

	private static bool IsFloating(NumericTypeKind kind)
	{
		return kind == NumericTypeKind.Float || kind == NumericTypeKind.Double;
	}

	private static bool IsIntegral(NumericTypeKind kind)
	{
		return kind == NumericTypeKind.Int || kind == NumericTypeKind.Long || kind == NumericTypeKind.Short || kind == NumericTypeKind.Byte;
	}

	/// <summary>
	/// The numeric kind of an operand: Int or Double for literals and converted casts, Int for a
	/// Java size (length, length(), size()), the declared type's kind for a name, None when unknown.
	/// </summary>
	private static NumericTypeKind NumericKind(string operand)
	{
		string text = operand.Trim().TrimStart('-', '+', '~').Trim();
		if (Regex.IsMatch(text, @"^(0[xX][0-9a-fA-F_]+|\d[\d_]*)[lL]?$"))
			return NumericTypeKind.Int;
		if (Regex.IsMatch(text, @"^(\d[\d_]*\.?[\d_]*|\.\d[\d_]*)([eE][-+]?\d+)?[fFdD]?$"))
			return NumericTypeKind.Double;
		// The Java sizes: an array's length, a string's length(), a collection's size().
		if (Regex.IsMatch(text, @"\.\s*(length|length\s*\(\s*\)|size\s*\(\s*\))$"))
			return NumericTypeKind.Int;
		if (text.Length == 0)
			return NumericTypeKind.None;
		char last = text[text.Length - 1];
		if (last != ')' && last != ']' && !Identifiers.IsIdentifierCharacter(last))
			return NumericTypeKind.None;

		int openIndex = last == ')' ? Brackets.IndexOfOpeningBracket(text, text.Length - 1) : -1;
		if (openIndex == 0)
		{
			// A parenthesised expression is integral when all its operands are.
			List<string> operands = SplitTopLevel(text.Substring(1, text.Length - 2), (value, index) => AdditiveOperatorLength(value, index) + MultiplicativeOperatorLength(value, index), out List<string> operators);
			if (operators.Contains("/"))
				return NumericTypeKind.None;
			return operands.All(value => IsIntegral(NumericKind(value))) ? NumericTypeKind.Int : NumericTypeKind.None;
		}
		if (openIndex > 0)
		{
			string function = text.Substring(0, openIndex).Trim();
			if (function == "int" || function == "len" || function == "math.trunc")
				return NumericTypeKind.Int;
			if (function == "float")
				return NumericTypeKind.Double;
		}

		if (ExpressionTypes.TryGetExpressionType(text, out string typeName, out string _, out string arraySuffix, false, false) && arraySuffix.Length == 0)
			return ExpressionTypes.GetNumericKind(typeName);
		return NumericTypeKind.None;
	}

	/// <summary>
	/// True when the operand is a string literal or has the declared type String.
	/// </summary>
	private static bool IsStringOperand(string operand)
	{
		string text = operand.Trim();
		if (text.Length == 0)
			return false;
		if (text[0] == '"')
			return Array.IndexOf(CodeText.LiteralMask(text), false) == -1;
		if (text[0] == '\'' || char.IsDigit(text[0]))
			return false;
		// An exception's message (it becomes str(e)).
		if (Regex.IsMatch(text, @"\.\s*getMessage\s*\(\s*\)$"))
			return true;

		return ExpressionTypes.TryGetExpressionType(text, out string typeName, out string _, out string arraySuffix, false, false) && arraySuffix.Length == 0 && ExpressionTypes.GetNumericKind(typeName) == NumericTypeKind.String;
	}
}
