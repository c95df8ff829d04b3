/*
 * Holds the state of one switch statement while its case and default lines are rewritten, one at a
 * time and in place, into a Python if/elif/else chain or a match statement. The constructor reads
 * the control expression from the switch header and looks ahead to decide whether match form can
 * be used. ConvertCaseLine is then called for each case line in order, and ConvertDefaultCaseLine
 * for default; both can also edit lines further ahead in the shared list. The state carried
 * between calls decides whether a case opens with if or elif, and how fallen-through cases are
 * merged into the next one.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class SwitchStatementInfo
{

    /// <summary>
    /// True when the control expression's type is classified as String; Java cases then compare
    /// with .equals instead of ==.
    /// </summary>
    private readonly bool _boolControlVariable;
    /// <summary>
    /// Enum type name of the control expression, or empty when it is not an enum; used to qualify
    /// bare Java case constants.
    /// </summary>
    private readonly string _enumControlVariable = "";
    private readonly string _controlVariable;
    /// <summary>
    /// Leading whitespace of the switch line; if/elif/else lines take this indentation, while
    /// match-form case lines keep their own.
    /// </summary>
    private readonly string _ts;
    /// <summary>
    /// Becomes true once a case line is completed with its colon; until then the next case opens
    /// with if, and a default line cannot become else.
    /// </summary>
    private bool _firstCaseStatement;

    /// <summary>
    /// Comparison text of every recorded case, in order; the default line negates the entries that
    /// did not fall through.
    /// </summary>
    private List<string> _conditions = new List<string>();
    /// <summary>
    /// Comparisons of cases that ended without break, return, throw or goto, and so fall into the
    /// next case; they are joined into that case's test and cleared once a case ends.
    /// </summary>
    private List<string> _previousUnendedConditions = new List<string>();

    /// <summary>
    /// statement is the switch header, lines holds all source lines, and index is the position of
    /// the switch line within them.
    /// </summary>
    public SwitchStatementInfo(string statement, List<string> lines, int index)
    {
        int parenStart = statement.IndexOf('(');
        // The control variable is the text inside the switch's parentheses.
        _controlVariable = Brackets.GetEnclosedText(statement, parenStart);
        _ts = CodeText.LeadingWhiteSpace(statement);
        _firstCaseStatement = false;

        this.CanUseMatchStatement = IsMatchStatementCompatible(lines, index);

        string s1, s2, s4;
        // Only a plain type result, with both other outputs empty, is classified; anything else
        // leaves both flags unset, so cases compare with ==.
        if (ExpressionTypes.TryGetExpressionType(_controlVariable, out s1, out s2, out s4, false, false) && s4.Length == 0 && s2.Length == 0)
        {
            if (ExpressionTypes.GetNumericKind(s1) == NumericTypeKind.String)
                _boolControlVariable = true;
            else if (DeclarationSymbolTable.Instance.IsEnumType(s1))
                _enumControlVariable = s1;
        }
    }

    public SwitchStatementInfo Clone
    {
        get
        {
            // MemberwiseClone shares the list references, so both lists are replaced with copies;
            // otherwise adding a condition to one instance would change the other.
            SwitchStatementInfo clone = (SwitchStatementInfo)this.MemberwiseClone();

            clone._conditions = CollectionCopier.Copy(_conditions);
            clone._previousUnendedConditions = CollectionCopier.Copy(_previousUnendedConditions);

            return clone;
        }
    }

    /// <summary>
    /// Rewrites a case line in place, then scans forward to see how the case ends. When
    /// startChanges comes back true, the line has been rewritten but has no colon; this happens for
    /// an empty case that falls into the next label. If that next label is default, the case is not
    /// recorded in _conditions.
    /// </summary>
    public void ConvertCaseLine(ref string line, List<string> lines, int index, out bool startChanges)
    {
        startChanges = false;

        // get rid of the : at the end of case

        line = line.TrimEnd(':');

        // get the condition

        int caseStart = line.IndexOf("case");
        string condition = line.Substring(caseStart + "case".Length).Trim();

        // add control variable prefix to constant if constant was declared as an enum member

        if (AppCore.SourceIsJava && _enumControlVariable.Length > 0 && condition.Length > 0 && condition.IndexOf('.') == -1)
            condition = _enumControlVariable + "." + condition;

        // get the case condition comparison (or function call)

        string caseConditionComparison;
        // Examples: a Java String switch on s with case "a" gives s.equals("a"); a case such as ">
        // 5" gives x > 5; case 3 gives x == 3.
        if (AppCore.SourceIsJava && (_boolControlVariable || TypeResolver.IsEnum(condition)))
            caseConditionComparison = _controlVariable + ".equals(" + condition + ")";
        else if (condition.Contains('<') || condition.Contains('>'))
            caseConditionComparison = _controlVariable + " " + condition;
        else
            caseConditionComparison = _controlVariable + " == " + condition;

        // start the new case condition

        if (Options.PythonOutput.UseMatchStatement && this.CanUseMatchStatement)
        {
            line = CodeText.LeadingWhiteSpace(line) + "case ";

            // Match form joins fallen-through values as alternatives, "case a | b"; the value is
            // what a stored comparison holds after the control variable ("x == v", "x.equals(v)").
            if (_previousUnendedConditions.Count > 0)
            {
                foreach (string str in _previousUnendedConditions)
                {
                    // Stripping the control variable leaves "== 1" or ".equals(v)", which reduces
                    // to 1 or v; for example, case 1 falling into case 2 gives "case 1 | 2".
                    string str2 = str.Substring(_controlVariable.Length).Trim();
                    if (StringHelper.StartsWith(str2, ".equals(") && StringHelper.EndsWithChar(str2, ')'))
                        str2 = str2.Substring(".equals(".Length, str2.Length - ".equals(".Length - 1);
                    else if (StringHelper.StartsWith(str2, "=="))
                        str2 = str2.Substring("==".Length).TrimStart();

                    if (ExpressionParser.RequiresParentheses(str2))
                        line += "(" + str2 + ") | ";
                    else
                        line += str2 + " | ";
                }
            }

            line += condition;
        }
        else
        {
            // When every recorded case is still unended, each earlier line was left without a
            // colon, so this line must open a fresh if rather than an elif.
            if (!_firstCaseStatement)
                line = _ts + "if ";
            else if (_previousUnendedConditions.Count > 0 && _previousUnendedConditions.Count == _conditions.Count)
                line = _ts + "if ";
            else
                line = _ts + "elif ";

            // Example: empty cases 1 and 2 falling into case 3 give "if x == 1 or x == 2 or x ==
            // 3".
            if (_previousUnendedConditions.Count > 0)
            {
                foreach (string prevCondition in _previousUnendedConditions)
                {
                    if (ExpressionParser.RequiresParentheses(prevCondition))
                        line += "(" + prevCondition + ") or ";
                    else
                        line += prevCondition + " or ";
                }

                if (ExpressionParser.RequiresParentheses(caseConditionComparison))
                    line += "(" + caseConditionComparison + ")";
                else
                    line += caseConditionComparison;

            }
            else
                line += caseConditionComparison;
        }

        // Forward scan that classifies how this case's body ends. A nested switch block is skipped
        // whole, so its own case and break lines do not count.
        bool lastCaseNotEnded = false;
        bool nextDefaultCaseStarted = false;
        bool endingBreakStatement = false;
        bool statementInCurrentCase = false;
        bool endingReturnStatement = false;
        bool endingThrowStatement = false;
        bool endingGotoStatement = false;
        for (int i = index + 1; i < lines.Count; i++)
        {
            string line2 = lines[i].Trim();

            // skip blank lines, commented lines and conditional statements

            if (line2.Length == 0 || line2.StartsWith(Comments.SingleLineCommentStart))
                continue;

            if (!AppCore.SourceIsJava && line2.Contains('#'))
                continue;

            string comment;
            Comments.SplitOffTrailingComment(ref line2, out comment);

            if (CodeText.MatchesAt(line2, 0, Keyword.Switch, false, true))
            {
                statementInCurrentCase = true;

                int end = BlockHelper.GetEndOfBlock(lines, i + 1);
                if (end > -1)
                    i = end;
            }
            else if (CodeText.MatchesAt(line2, 0, Keyword.Case, false, true))
            {
                // A following case label reached before any break means this case falls through
                // into it.
                lastCaseNotEnded = true;
                break;
            }
            else if (StringHelper.RemoveWhiteSpace(line2) == Keyword.Default + ":")
            {
                nextDefaultCaseStarted = true;
                break;
            }
            else if (line2 == "break;")
            {
                // Only an exact "break;", after trimming and removing any trailing comment, counts
                // as the closing break.
                endingBreakStatement = true;
                break;
            }
            else
            {
                statementInCurrentCase = true;

                // return, throw and, outside Java, goto end the case, yet the scan continues until
                // it reaches break, case or default.
                if (CodeText.MatchesAt(line2, 0, "return", false, true))
                    endingReturnStatement = true;
                else if (CodeText.MatchesAt(line2, 0, "throw", false, true))
                    endingThrowStatement = true;
                else if (!AppCore.SourceIsJava && CodeText.MatchesAt(line2, 0, "goto", false, true))
                    endingGotoStatement = true;
            }
        }

        // An empty case directly followed by default is left out of _conditions entirely.
        if (nextDefaultCaseStarted && !statementInCurrentCase)
        {
            startChanges = true;
            return;
        }

        _conditions.Add(caseConditionComparison);

        if (endingBreakStatement)
        {
            _previousUnendedConditions.Clear();

            // For a case whose only statement is break, that break line becomes "pass", so the
            // Python block is not empty.
            int next = ExpressionParser.GetNextLineIndex(lines, index + 1);
            if (next > -1 && !statementInCurrentCase)
                lines[next] = "pass";
        }
        else if (endingReturnStatement | endingThrowStatement | endingGotoStatement)
            _previousUnendedConditions.Clear();
        else
        {
            // The case falls through, or the lines ran out, so its comparison is carried into the
            // next case's test.
            _previousUnendedConditions.Add(caseConditionComparison);

            // An empty fall-through case gets no colon, and _firstCaseStatement is left unchanged,
            // so the merged test of the next case still opens with if.
            if (lastCaseNotEnded && !statementInCurrentCase)
            {
                startChanges = true;
                return;
            }
        }

        _firstCaseStatement = true;
        line += ":";
    }

    /// <summary>
    /// Rewrites the default line in place. ignoreStatement tells the caller to drop the default,
    /// and index can be moved back so the caller revisits lines moved above it. After cases that
    /// fell through, default becomes an if over the cases that did not; after plain cases it
    /// becomes else or "case other"; before any case only match form can express it.
    /// </summary>
    public void ConvertDefaultCaseLine(ref string line, List<string> lines, ref int index, StringBuilder sb, out bool ignoreStatement)
    {
        ignoreStatement = false;

        int next = ExpressionParser.GetNextLineIndex(lines, index + 1);

        if (next > -1)
        {
            bool ignoreStatementFound = false;
            // Case labels placed directly after default are marked "ignore".
            for (int i = next; CodeText.MatchesAt(lines[i], 0, Keyword.Case, true, true); i++)
            {
                ignoreStatementFound = true;
                lines[i] = "ignore";
            }

            // If cases follow the default, they are moved up to where default stood, and index is
            // set one before the first moved line.
            if (!ignoreStatementFound && EverythingAbovePreviousCaseIsAnIgnoreStatement(lines, index))
            {
                index = index - 1;
                ignoreStatement = true;
                return;
            }
        }

        // A default whose first statement is break does nothing and is dropped.
        if (next > -1 && lines[next].Trim() == "break;")
        {
            ignoreStatement = true;
            return;
        }

        if (_firstCaseStatement)
        {
            if (_previousUnendedConditions.Count > 0)
            {
                string conditions = "";

                // Example: case 1 and case 2 end with break and case 3 falls through, giving "if x
                // != 1 and x != 2:".
                for (int j = 0; j < _conditions.Count; j++)
                {
                    string condition = _conditions[j];

                    if (!_previousUnendedConditions.Contains(condition))
                    {
                        if (j > 0)
                            conditions += " and ";

                        // The default line is not converted further, so a String or enum
                        // comparison "s.equals(v)" is written as the Python "s != v".
                        string equalsCall = _controlVariable + ".equals(";
                        if (StringHelper.StartsWith(condition, equalsCall))
                            conditions += _controlVariable + " != " + condition.Substring(equalsCall.Length, condition.Length - equalsCall.Length - 1);
                        else
                            conditions += condition.Replace("==", "!=");
                    }
                }

                sb.Append("\r\n");

                // Every case fell into default, so no test can separate it; the default body is
                // flagged as not convertible.
                if (conditions.Length == 0)
                {
                    ignoreStatement = true;
                    this.HasStatementsInDefaultCaseNotConvertable = true;
                    return;
                }

                line = _ts + "if " + conditions + ":";
                this.HasNextCaseThatMustBeIf = true;
            }
            else if (Options.PythonOutput.UseMatchStatement && this.CanUseMatchStatement)
                line = CodeText.LeadingWhiteSpace(line) + "case other:";
            else
                line = _ts + "else:";
        }
        else
        {
            // A default before any case cannot become else; only the match form can express it.
            if (Options.PythonOutput.UseMatchStatement && this.CanUseMatchStatement)
                line = CodeText.ReplaceWord(line, "default", "case other", false, true);
            else
            {
                ignoreStatement = true;
                this.HasStatementsInDefaultCaseNotConvertable = true;
            }
        }
    }

    /// <summary>
    /// Scans from the line after default to the switch's closing brace. Once a case label is found
    /// at the switch's own depth, that line and every later line are replaced by "ignore" and
    /// reinserted, in order, starting at index, so they precede the default. Returns true when any
    /// lines were moved.
    /// </summary>
    private static bool EverythingAbovePreviousCaseIsAnIgnoreStatement(List<string> lines, int index)
    {
        // Depth starts at one for the open switch body.
        var stack = new BraceCounter(1);
        List<string> ignoreStatements = new List<string>();
        bool nextCaseFound = false;

        for (int i = index + 1; i < lines.Count; i++)
        {
            string line = lines[i].Trim();

            if (line.Length == 0 || StringHelper.StartsWith(line, Comments.CommentLinePrefix))
                continue;

            string comment;
            Comments.SplitOffTrailingComment(ref line, out comment);

            bool ignoreParens;
            if (stack.CountBraces(line, out ignoreParens))
            {
                // The switch's closing brace, bringing the depth back to zero, stops the scan.
                if (ignoreParens)
                    break;
            }

            // A depth of one means the label belongs to this switch and not to a nested block.
            if (stack.UnendedBlocks == 1 && CodeText.MatchesAt(line, 0, Keyword.Case, false, true))
                nextCaseFound = true;

            if (nextCaseFound)
            {
                ignoreStatements.Add(lines[i]);
                lines[i] = "ignore";
            }
        }

        if (ignoreStatements.Count > 0)
        {
            int insertIndex = index - 1;
            for (int i = 0; i < ignoreStatements.Count; i++)
            {
                insertIndex += 1;
                lines.Insert(insertIndex, ignoreStatements[i]);
            }

            // The last case ended the switch, so it must not fall into the default now after it.
            if (StatementHelper.FallsThrough(lines[insertIndex + 1], lines, insertIndex + 1))
                lines.Insert(insertIndex + 1, CodeText.LeadingWhiteSpace(lines[insertIndex]) + "break;");

            return true;
        }

        return false;
    }

    /// <summary>
    /// Match form cannot express fall-through. This returns false when a non-C# case is entered by
    /// falling through, or when a C# case or default label comes right after a goto statement. It
    /// returns true when the block end is not found.
    /// </summary>
    private static bool IsMatchStatementCompatible(List<string> lines, int index)
    {
        int end = BlockHelper.GetEndOfBlock(lines, index + 1);
        if (end > 0)
        {
            for (int i = index + 1; i < end; i++)
            {
                string line = lines[i].Trim();

                if (line.Length == 0 || StringHelper.StartsWith(line, Comments.SingleLineCommentStart))
                    continue;

                if (!AppCore.SourceIsJava && StringHelper.StartsWith(line, "#"))
                    continue;

                if (CodeText.MatchesAt(line, 0, Keyword.Switch, false, true))
                {
                    int nestedEnd = BlockHelper.GetEndOfBlock(lines, i + 1);
                    if (nestedEnd > -1)
                        i = nestedEnd;
                }
                else if (CodeText.MatchesAt(line, 0, Keyword.Case, false, true) || StringHelper.RemoveWhiteSpace(line) == Keyword.Default + ":")
                {
                    if (AppCore.SourceIsCSharp)
                    {
                        // In C#, the line before each label is checked; a leading '{' means this
                        // is the first label, and for a '}' the line before that brace is checked
                        // instead.
                        int previous = ExpressionParser.GetPreviousLineIndex(lines, i - 1);
                        if (previous > -1 && !CodeText.MatchesAt(lines[previous], 0, '{', true))
                        {
                            if (CodeText.MatchesAt(lines[previous], 0, '}', true))
                                previous = ExpressionParser.GetPreviousLineIndex(lines, previous - 1);

                            if (!CodeText.MatchesAt(lines[previous], 0, Keyword.Case, true, true) && !CodeText.MatchesAt(lines[previous], 0, Keyword.Default, true, true))
                            {
                                string previousLine = lines[previous];
                                string comment;
                                Comments.SplitOffTrailingComment(ref previousLine, out comment);

                                if (CodeText.MatchesAt(previousLine, 0, "goto ", true, true))
                                    return false;
                            }
                        }
                    }
                    else if (StatementHelper.FallsThrough(line, lines, i))
                        return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Fixed at construction; match form is used only when the output option is also on.
    /// </summary>
    public bool CanUseMatchStatement
    {
        get;
    }

    /// <summary>
    /// Set when the default body has no place in the converted output.
    /// </summary>
    public bool HasStatementsInDefaultCaseNotConvertable
    {
        get;
        private set;
    }

    /// <summary>
    /// Set when the default line was turned into an if instead of else.
    /// </summary>
    public bool HasNextCaseThatMustBeIf
    {
        get;
        private set;
    }

}
