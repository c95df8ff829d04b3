using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Tracks one switch block while its case and default lines are rewritten one at a time as if/elif
/// chains or match cases, carrying fall-through state from one case to the next.
/// </summary>
internal sealed class SwitchStatementInfo
{

    private readonly bool _boolControlVariable;
    private readonly string _enumControlVariable = "";
    private readonly string _controlVariable;
    private readonly string _ts;
    private bool _firstCaseStatement;

    /// <summary>
    /// Every case comparison emitted so far, in order; the default case negates the ones that did
    /// not fall through into it.
    /// </summary>
    private List<string> _conditions = new List<string>();
    /// <summary>
    /// Comparisons of cases that fell through without break, return, throw or goto; they are OR-ed
    /// into the next case's condition and cleared once a case ends.
    /// </summary>
    private List<string> _previousUnendedConditions = new List<string>();

    public SwitchStatementInfo(string statement, List<string> lines, int index)
    {
        int parenStart = statement.IndexOf('(');
        // The control variable is cut at the first parenthesis by StringSlicing.Left.
        _controlVariable = StringSlicing.Left(statement, parenStart);
        _ts = TSHelper.GetTabString(statement);
        _firstCaseStatement = false;

        // Decided once for the whole block, so every case and the default use the same output
        // form.
        this.CanUseMatchStatement = IsMatchStatementCompatible(lines, index);

        string s1, s2, s4;
        // Only a plain identifier, with no member access portions, is typed; String selects
        // equals() comparisons for Java, and an enum type is kept for qualifying bare constants.
        if (TypeResolver.GetMemberAccessPortions(_controlVariable, out s1, out s2, out s4, false, false) && s4.Length == 0 && s2.Length == 0)
        {
            var ifs = TypeResolver.GetIdentifierType(s1);

            if (ifs == IdentifierType.String)
                _boolControlVariable = true;
            else if (ProjectContext.Current.IsValidEnumType(s1))
                _enumControlVariable = s1;
        }
    }

    /// <summary>
    /// The condition lists are copied so the clone and the original do not share them.
    /// </summary>
    public SwitchStatementInfo Clone
    {
        get
        {
            SwitchStatementInfo clone = (SwitchStatementInfo)this.MemberwiseClone();

            clone._conditions = _conditions.CopyList();
            clone._previousUnendedConditions = _previousUnendedConditions.CopyList();

            return clone;
        }
    }

    /// <summary>
    /// Rewrites one case line in place; startChanges is set when the case has no statements of its
    /// own and only merges into the next case or into default, so the caller must not emit it.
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
        if (AppCore.SourceIsJava && (_boolControlVariable || TypeResolver.IsEnum(condition)))
            caseConditionComparison = _controlVariable + ".equals(" + condition + ")";
        else if (condition.Contains('<') || condition.Contains('>'))
            caseConditionComparison = _controlVariable + " " + condition;
        else
            caseConditionComparison = _controlVariable + " == " + condition;

        // start the new case condition

        if (Options.Current.UseMatchStatement && this.CanUseMatchStatement)
        {
            line = TSHelper.GetTabString(line) + "case ";

            // Match form joins fallen-through values as alternatives, "case a | b"; the text after
            // "==" is the value part of a stored comparison.
            if (_previousUnendedConditions.Count > 0)
            {
                foreach (string str in _previousUnendedConditions)
                {
                    string str2;
                    int eq = str.IndexOf("==");
                    if (eq > -1)
                        str2 = str.Substring(eq + "==".Length).TrimStart();
                    else
                        str2 = str;

                    if (ExpressionParser.RequiresParentheses(str2))
                        line += "(" + str2 + ") |";
                    else
                        line += str2 + " | ";
                }
            }

            line += condition;
        }
        else
        {
            if (!_firstCaseStatement)
                line = _ts + "if ";
            else if (_previousUnendedConditions.Count > 0 && _previousUnendedConditions.Count == _conditions.Count)
                line = _ts + "if ";
            else
                line = _ts + "elif ";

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

        bool lastCaseNotEnded = false;
        bool nextDefaultCaseStarted = false;
        bool endingBreakStatement = false;
        bool statementInCurrentCase = false;
        bool endingReturnStatement = false;
        bool endingThrowStatement = false;
        bool endingGotoStatement = false;
        // Scans the case body up to the next case, default, or a bare break to learn how it ends;
        // nested switch blocks are skipped whole.
        for (int i = index + 1; i < lines.Count; i++)
        {
            string line2 = lines[i].Trim();

            // skip blank lines, commented lines and conditional statements

            if (line2.Length == 0 || line2.StartsWith(CommentHelper.CommentStart))
                continue;

            // Outside Java, lines with '#' are taken as preprocessor directives and skipped.
            if (!AppCore.SourceIsJava && line2.Contains('#'))
                continue;

            string comment;
            CommentHelper.RemoveComment(ref line2, out comment);

            if (TSHelper.StartsWithWord(line2, 0, TSConstants.Switch, false, true))
            {
                statementInCurrentCase = true;

                int end = FileConverter.GetSwitchStatementEnd(lines, i + 1);
                if (end > -1)
                    i = end;
            }
            else if (TSHelper.StartsWithWord(line2, 0, TSConstants.Case, false, true))
            {
                lastCaseNotEnded = true;
                break;
            }
            else if (StringHelper.RemoveWhitespace(line2) == TSConstants.DefaultKeyword + ":")
            {
                nextDefaultCaseStarted = true;
                break;
            }
            else if (line2 == "break;")
            {
                endingBreakStatement = true;
                break;
            }
            else
            {
                statementInCurrentCase = true;

                if (TSHelper.StartsWithWord(line2, 0, "return", false, true))
                    endingReturnStatement = true;
                else if (TSHelper.StartsWithWord(line2, 0, "throw", false, true))
                    endingThrowStatement = true;
                else if (!AppCore.SourceIsJava && TSHelper.StartsWithWord(line2, 0, "goto", false, true))
                    endingGotoStatement = true;
            }
        }

        // An empty case directly before default is dropped; default covers its value.
        if (nextDefaultCaseStarted && !statementInCurrentCase)
        {
            startChanges = true;
            return;
        }

        _conditions.Add(caseConditionComparison);

        if (endingBreakStatement)
        {
            _previousUnendedConditions.Clear();

            int next = ExpressionParser.GetNextLineIndex(lines, index + 1);
            // A case holding only break still needs a body, so its next line becomes "pass".
            if (next > -1 && !statementInCurrentCase)
                lines[next] = "pass";
        }
        else if (endingReturnStatement | endingThrowStatement | endingGotoStatement)
            _previousUnendedConditions.Clear();
        else
        {
            // No ending statement means fall-through; the comparison is carried into the next
            // case's condition.
            _previousUnendedConditions.Add(caseConditionComparison);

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
    /// Rewrites "default:"; ignoreStatement tells the caller to drop the line, and index may step
    /// back one when case lines below default are moved above it.
    /// </summary>
    public void ConvertDefaultCaseLine(ref string line, List<string> lines, ref int index, StringBuilder sb, out bool ignoreStatement)
    {
        ignoreStatement = false;

        int next = ExpressionParser.GetNextLineIndex(lines, index + 1);

        if (next > -1)
        {
            bool ignoreStatementFound = false;
            // Case labels directly after default are marked "ignore" since default already covers
            // them.
            for (int i = next; TSHelper.StartsWithWord(lines[i], 0, TSConstants.Case, true, true); i++)
            {
                ignoreStatementFound = true;
                lines[i] = "ignore";
            }

            if (!ignoreStatementFound && EverythingAbovePreviousCaseIsAnIgnoreStatement(lines, index))
            {
                index = index - 1;
                ignoreStatement = true;
                return;
            }
        }

        // A default with only break does nothing and is dropped.
        if (next > -1 && lines[next].Trim() == "break;")
        {
            ignoreStatement = true;
            return;
        }

        if (_firstCaseStatement)
        {
            // With fall-through pending, default becomes an if that excludes every other case,
            // e.g. conditions "x == 1" and "x == 2" with only the second pending give "if x !=
            // 1:".
            if (_previousUnendedConditions.Count > 0)
            {
                string conditions = "";

                for (int j = 0; j < _conditions.Count; j++)
                {
                    string condition = _conditions[j];

                    if (!_previousUnendedConditions.Contains(condition))
                    {
                        if (j > 0)
                            conditions += " and ";

                        conditions += condition.Replace("==", "!=");
                    }
                }

                sb.Append("\r\n");

                // Every earlier case fell into default, so no excluding condition exists and the
                // body cannot be expressed.
                if (conditions.Length == 0)
                {
                    ignoreStatement = true;
                    this.HasStatementsInDefaultCaseNotConvertable = true;
                    return;
                }

                line = _ts + "if " + conditions + ":";
                this.HasNextCaseThatMustBeIf = true;
            }
            else if (Options.Current.UseMatchStatement && this.CanUseMatchStatement)
                line = TSHelper.GetTabString(line) + "case other:";
            else
                line = _ts + "else:";
        }
        else
        {
            if (Options.Current.UseMatchStatement && this.CanUseMatchStatement)
                line = TSHelper.ReplaceFirst(line, "default", "case other", false, true);
            else
            {
                ignoreStatement = true;
                this.HasStatementsInDefaultCaseNotConvertable = true;
            }
        }
    }

    /// <summary>
    /// Moves cases that follow default, from the first case at the switch's block depth on, up to
    /// just before the default line so default comes last; returns whether any were moved.
    /// </summary>
    private static bool EverythingAbovePreviousCaseIsAnIgnoreStatement(List<string> lines, int index)
    {
        var stack = new TSStatementTerminationStack(1);
        List<string> ignoreStatements = new List<string>();
        bool nextCaseFound = false;

        for (int i = index + 1; i < lines.Count; i++)
        {
            string line = lines[i].Trim();

            if (line.Length == 0 || StringHelper.StartsWith(line, CommentHelper.BlockCommentStart))
                continue;

            string comment;
            CommentHelper.RemoveComment(ref line, out comment);

            bool ignoreParens;
            if (stack.IsUnendedParentheses(line, out ignoreParens))
            {
                // Parentheses the stack reports as to be ignored stop the scan.
                if (ignoreParens)
                    break;
            }

            if (stack.UnendedBlocks == 1 && TSHelper.StartsWithWord(line, 0, TSConstants.Case, false, true))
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

            return true;
        }

        return false;
    }

    /// <summary>
    /// Match form is refused when a C# case is reached through a preceding goto, or, in other
    /// sources, when a case falls through, since match cases cannot flow into each other.
    /// </summary>
    private static bool IsMatchStatementCompatible(List<string> lines, int index)
    {
        int end = FileConverter.GetSwitchStatementEnd(lines, index + 1);
        if (end > 0)
        {
            for (int i = index + 1; i < end; i++)
            {
                string line = lines[i].Trim();

                if (line.Length == 0 || StringHelper.StartsWith(line, CommentHelper.CommentStart))
                    continue;

                if (!AppCore.SourceIsJava && StringHelper.StartsWith(line, "#"))
                    continue;

                if (TSHelper.StartsWithWord(line, 0, TSConstants.Switch, false, true))
                {
                    int nestedEnd = FileConverter.GetSwitchStatementEnd(lines, i + 1);
                    if (nestedEnd > -1)
                        i = nestedEnd;
                }
                else if (TSHelper.StartsWithWord(line, 0, TSConstants.Case, false, true) || StringHelper.RemoveWhitespace(line) == TSConstants.DefaultKeyword + ":")
                {
                    if (AppCore.SourceIsCSharp)
                    {
                        int previous = ExpressionParser.GetPreviousLineIndex(lines, i - 1);
                        if (previous > -1 && !TSHelper.StartsWithWord(lines[previous], 0, '{', true))
                        {
                            // A closing brace of the previous case's block is stepped over to
                            // reach its last statement.
                            if (TSHelper.StartsWithWord(lines[previous], 0, '}', true))
                                previous = ExpressionParser.GetPreviousLineIndex(lines, previous - 1);

                            if (!TSHelper.StartsWithWord(lines[previous], 0, TSConstants.Case, true, true) && !TSHelper.StartsWithWord(lines[previous], 0, TSConstants.DefaultKeyword, true, true))
                            {
                                string previousLine = lines[previous];
                                string comment;
                                CommentHelper.RemoveComment(ref previousLine, out comment);

                                if (TSHelper.StartsWithWord(previousLine, 0, "goto ", true, true))
                                    return false;
                            }
                        }
                    }
                    else if (CaseAnalyzer.FallsThrough(line, lines, i))
                        return false;
                }
            }
        }

        return true;
    }

    public bool CanUseMatchStatement
    {
        get;
    }

    /// <summary>
    /// Set when a default body has to be dropped because no condition can express it.
    /// </summary>
    public bool HasStatementsInDefaultCaseNotConvertable
    {
        get;
        private set;
    }

    /// <summary>
    /// Set when default was turned into a standalone if, so the following case must open a new
    /// chain.
    /// </summary>
    public bool HasNextCaseThatMustBeIf
    {
        get;
        private set;
    }

}
