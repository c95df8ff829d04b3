internal sealed class _g2244
{
    private bool isStaticMethod;
    private _g2328 returnValueConverter;
    private int doLoopDepth;
    private bool inConstructor;
    private bool inEnumBody;
    // The nesting paths ("Outer.Inner") of the types whose static initializers are to be called.
    private System.Collections.Generic.List<string> staticInitializerTypeNames = new System.Collections.Generic.List<string>();

    private System.Collections.Generic.Dictionary<string, string> importedTypes = new System.Collections.Generic.Dictionary<string, string>();
    private System.Collections.Generic.Dictionary<string, string> importedMembers = new System.Collections.Generic.Dictionary<string, string>();

    private EnumConverter enumConverter = new EnumConverter();
    private _g814 importTracker = new _g814();

    private static _g2244 sourceConverter = null;

    public System.Collections.Generic.Stack<BlockInfo> Copyright_LorriVik_g2256 { get; private set; } = new System.Collections.Generic.Stack<BlockInfo>();

    public System.Collections.Generic.Stack<SwitchStatementInfo> _g2257 { get; private set; } = new System.Collections.Generic.Stack<SwitchStatementInfo>();

    public Copyright_LorriVik_g856 _g2258 { get; private set; } = new Copyright_LorriVik_g856();

    public System.Collections.Generic.HashSet<string> _g2259 { get; private set; } = new System.Collections.Generic.HashSet<string>();

    public bool _g2255 { get; private set; }

    private _g2244()
    {
    }

    private _g2244 DeepCopy
    {
        get
        {
            // MemberwiseClone shares every reference field, so anything mutable that the clone may
            // change has to be replaced below; the value-type flags (depth counter,
            // static/constructor/enum flags) are copied by value already.
            _g2244 theClone = (_g2244)this.MemberwiseClone();

            // MemberwiseClone only copies references, so the collections and nested objects are cloned explicitly:
            theClone.Copyright_LorriVik_g2256 = _g303._g304(this.Copyright_LorriVik_g2256, (BlockInfo c) => { return c.Clone; });
            theClone.importedTypes = _g303._g304(this.importedTypes);
            theClone.importedMembers = _g303._g304(this.importedMembers);
            theClone.enumConverter = this.enumConverter.Clone;
            theClone._g2259 = _g303._g304(this._g2259, (System.Func<string, string>)null);
            theClone._g2257 = _g303._g304(this._g2257, (SwitchStatementInfo s) => { return s.Clone; });

            return theClone;
        }
    }

    public static string Copyright_LorriVik_g2261(string code, bool inMethod = true, _g2244 codeConverter = null, bool trackIndentation = false)
    {
        try
        {
            // The caller's converter is deep-copied so converting a fragment (for example a
            // generated helper statement) can push blocks, record imports and change flags without
            // disturbing the caller's block stack or import state.
            _g2244.sourceConverter = (codeConverter == null ? null : codeConverter.DeepCopy);
            return _g2244._g2184(code, true, trackIndentation, inMethod, "");
        }
        finally
        {
            // The static slot is always cleared, even when conversion throws, so a later full-file
            // conversion never picks up a stale fragment converter.
            _g2244.sourceConverter = null;
        }
    }

    public static string _g2184(string code, bool isFragment, bool trackIndentation, bool inMethod, string fileName)
    {
        int ticksAtStart = System.Environment.TickCount;

        System.Text.StringBuilder output = new System.Text.StringBuilder();

        _g2244 codeConverter;
        // Only fragment conversions reuse the copied converter; a full file always starts from a
        // fresh converter whose in-method flag comes from the caller.
        if (isFragment && _g2244.sourceConverter != null)
            codeConverter = _g2244.sourceConverter;
        else
        {
            codeConverter = new _g2244();
            codeConverter._g2255 = inMethod;
        }

        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(_g1497._g1522(code));

        if (!isFragment)
        {
            _g2347._g2348._g1428(false, fileName);

            _g294._g295();
            _g294.Copyright_LorriVik_g296();
            _g294.Copyright_LorriVik_g301();

            if (_g160._g164 && ForceDeclarationListHelper.FileHasInstanceFields)
            {
                codeConverter._g2255 = false;
                int i = -1;
                // Starting at -1 and pre-incrementing makes each insert land right after the
                // previous one, so the synthesized __init__ header, brace, body and closing brace
                // end up as lines 0, 1, 2.. in order before the source.
                i++;
                lines.Insert(i, _g2083._g2094 + "public void __init__()");
                i++;
                lines.Insert(i, _g2083._g2094 + "{");
                // The helper takes i by reference and advances it past whatever body lines it
                // inserts, so the closing brace inserted next follows the generated body rather
                // than landing inside it.
                ForceDeclarationListHelper.InsertClassDeclarations(lines, ref i, (_g2083._g2094 + _g2083._g2094));
                i++;
                lines.Insert(i, _g2083._g2094 + "}");
            }
        }

        bool trackTime = _g720.Copyright_LorriVik_g736;

        int lineIndex = -1;
        // The condition is rechecked each pass because converters may insert lines into the list
        // or move lineIndex back (for example by decrementing it so a rewritten line is read
        // again), so the count cannot be cached.
        while (lineIndex < lines.Count - 1)
        {
            // A set cancel flag aborts the whole conversion and returns an empty result instead of
            // partial output.
            if (AppCore.Copyright_LorriVik_g216)
                return "";

            lineIndex++;

            string line = lines[lineIndex].TrimEnd('\r');

            // Lines overwritten with "ignore" by earlier steps (a dropped import's trailing blank
            // line, or a do-while ending in "while (true)") are skipped so they never reach the
            // output.
            if (line == "ignore")
                continue;

            if (trackTime)
                _g720._g738(line, "MainPass.Execute", fileName, isFragment);

            codeConverter.ConvertLine(ref line, lines, ref lineIndex, isFragment, trackIndentation, output);
        }

        if (!isFragment)
        {
            _g1074.Copyright_LorriVik_g1081(codeConverter, output);

            codeConverter._g2258.Copyright_LorriVik_g881(output);
        }

        if (trackTime)
            _g720._g737(fileName, System.Environment.TickCount - ticksAtStart, "MP");

        return output.ToString();
    }

    private void ConvertLine(ref string line, System.Collections.Generic.List<string> lines, ref int lineIndex, bool isFragment, bool trackIndentation, System.Text.StringBuilder output)
    {
        // A separate copy of the index is kept because field, var and method-end handlers advance
        // it by reference independently of the main loop index, which other branches may also
        // change.
        int originalIndex = lineIndex;

        if (!isFragment)
        {
            Copyright_LorriVik_g1206._g1220();

            _g160.Copyright_LorriVik_g161 = line;
            _g160._g162 = line;
        }

        if (!isFragment || trackIndentation)
            _g1497.Copyright_LorriVik_g1521 = _g1497._g1518(line);

        string commentStatement = "";
        string baseTypesText = "";

        bool isInitializedField = false;
        bool isVarDeclaration = false;
        bool closesDoWhile = false;

        _g995 lastTypeFound = _g995.Other;

        bool isDoWhileEnd = false;
        string followingStatement = "";
        string tangibleTypeHint = "";

        try
        {
            if (line.Trim().Length != 0)
            {
                // Within a full file, a line not flagged by this check is re-indented: the
                // computed indentation replaces the line's own leading whitespace.
                if (!isFragment && !Copyright_LorriVik_g1206._g1215(line))
                    line = _g1074._g1083(line, this) + line.TrimStart();

                // Blank "pass" lines and whole-line comments skip all statement conversion but
                // still fall through to the output step below.
                if (line.TrimStart() != "pass" && !_g1497._g1525(line, 0, _g322._g324, true, true))
                {
                    _g294._g297();

                    // The trailing comment is split off before any rewriting so the converters see
                    // only code; it is appended again after the converted line when output is
                    // written.
                    _g322.Copyright_LorriVik_g331(ref line, out commentStatement);

                    if (commentStatement.Length > 0 && Options._g899._g908)
                    {
                        // A comment that is the type-hint marker AnalyzeField.FieldAnalyze writes
                        // (one word, then "type hint: ") is not kept as a comment; its remainder is
                        // inserted before the '=' of the converted line at the end of this method,
                        // or appended when there is no '='.
                        int hintMarkerIndex = _g1473._g1483(commentStatement, " type hint: ");
                        if (hintMarkerIndex > 0 && commentStatement.IndexOf(' ') == hintMarkerIndex)
                        {
                            tangibleTypeHint = commentStatement.Substring(hintMarkerIndex + " type hint: ".Length);
                            commentStatement = "";
                        }
                    }

                    DeclarationSymbolTable.Instance._g1117(ref line, importedTypes);
                    DeclarationSymbolTable.Instance._g1117(ref line, importedMembers);

                    if (!isFragment)
                        _g160.Copyright_LorriVik_g161 = line; // record the possibly modified version

                    // Import lines skip these rewrites so the dotted import path stays intact for
                    // the import conversion that follows.
                    if (!_g1497._g1525(line, 0, "import ", true, true))
                    {
                        Copyright_LorriVik_g391.Copyright_LorriVik_g401(ref line, lines, lineIndex);
                        Copyright_LorriVik_g391._g400(ref line);

                        _g2067._g2075(ref line, false);
                    }
                    _g980._g983(ref line, lines, lineIndex);

                    if (!_g2255)
                        _g608._g628(ref line, out bool _);

                    bool isAnnotationType;
                    _g980._g988(ref line, isFragment, inEnumBody, out string _, out bool _, out isAnnotationType, out bool _);
                    if (isAnnotationType)
                    {
                        Copyright_LorriVik_g1206._g1229(_g600.AnnotationInterface);
                        line = _g322._g333(line);
                        Copyright_LorriVik_g646._g650(lines, lineIndex);
                    }
                    else
                    {
                        this.ConvertGenericArguments(ref line);

                        // Braces, else, try, finally, do and break are handled here; when exitLine
                        // is set the line has been fully consumed (for example an opening brace)
                        // and nothing is written for it.
                        this.ConvertBlockLine(ref line, out bool isBlockLine, out bool exitLine, isFragment, output, lines, ref lineIndex, ref originalIndex, ref commentStatement);
                        if (exitLine)
                            return;

                        if (!isBlockLine)
                        {
                            // A line holding only ";" is an empty statement: inside a method it
                            // becomes "pass" to keep the indented block non-empty, outside one it
                            // is dropped.
                            bool isLineWithSoloSemicolon = _g1473._g1480(line, ';');
                            if (isLineWithSoloSemicolon && line.Trim() == ";")
                            {
                                if (_g2255)
                                    line = _g1497._g1518(line) + "pass";
                                else
                                    line = "";
                            }
                            else if (Copyright_LorriVik_g786._g792(line, lines, lineIndex, out string lambdaBeforeText, out string lambdaAfterText, out int lambdaOuterStartIndex, out int _, out int _)
                                && !Copyright_LorriVik_g786._g794(ref line, _g2255, isStaticMethod, importedTypes, importedMembers, lambdaBeforeText, lambdaAfterText, lines, lineIndex, lambdaOuterStartIndex))
                            {
                                Copyright_LorriVik_g646._g649(ref line, lines, lineIndex);
                                Copyright_LorriVik_g1206._g1229(_g600.AnonymousInnerClassCouldNotBeConverted);
                            }
                            else
                            {
                                bool skipConversion = false;
                                bool handledAsInterfaceMember = false;

                                if (inEnumBody)
                                {
                                    this.enumConverter.ConvertConstants(ref line, this, lines, lineIndex, output, ref commentStatement, out bool exitEnumLine, out bool nextLine);
                                    if (exitEnumLine)
                                        return;

                                    skipConversion = nextLine;
                                }
                                else if (_g2347._g2348._g1400 == _g342.InterfaceType && !_g2255)
                                {
                                    this.ConvertInterfaceMember(ref line, lines, lineIndex, out handledAsInterfaceMember);
                                }

                                if (!skipConversion && !handledAsInterfaceMember)
                                {
                                    if (line.Trim().Length == 0)
                                        skipConversion = true;
                                    else
                                    {
                                        _g945._g952(line, lines, lineIndex);

                                        bool exitSub;
                                        if (_g980._g992(ref line, lines, ref lineIndex, out exitSub))
                                            return;

                                        if (exitSub)
                                            skipConversion = true;
                                        else
                                        {
                                            this.ConvertLambdaParameters(ref line);

                                            // When the line ended in a lone ';' the semicolon was
                                            // already checked above, so it is added back here so
                                            // the statement-end test still sees it.
                                            bool endsWithSemicolon = Copyright_LorriVik_g646.Copyright_LorriVik_g651(line + (isLineWithSoloSemicolon ? ";" : ""), (System.Collections.Generic.IReadOnlyList<string>)lines, lineIndex);

                                            // Inside a method every line is treated as a plain
                                            // statement; member classification (field, method,
                                            // class header) only happens at type level.
                                            if (_g2255)
                                                lastTypeFound = _g995.Other;
                                            else
                                            {
                                                lastTypeFound = _g997._g1012(line, endsWithSemicolon, _g2347._g2348._g1407());
                                                switch (lastTypeFound)
                                                {
                                                    case _g995.AbstractMethodHeader:
                                                        this.ConvertAbstractMethodHeader(ref line, lines, lineIndex);
                                                        break;
                                                    case _g995.APIDeclaration:
                                                        Copyright_LorriVik_g1206._g1229(_g600.NativeInterface);
                                                        line = _g322._g333(line);
                                                        skipConversion = true;
                                                        break;
                                                    case _g995.MethodHeader:
                                                        this.ConvertMethodHeader(ref line, lines, lineIndex, output);
                                                        break;
                                                    case _g995.ClassHeader:
                                                        this.ConvertClassHeader(ref line, lines, lineIndex, ref baseTypesText);
                                                        break;
                                                    case _g995.InterfaceHeader:
                                                        this.ConvertInterfaceHeader(ref line, lines, lineIndex, ref baseTypesText);
                                                        skipConversion = true;
                                                        break;
                                                    case _g995.RecordHeader:
                                                        Copyright_LorriVik_g1206._g1229(_g600.RecordsNotConverted);
                                                        Copyright_LorriVik_g646._g649(ref line, lines, lineIndex);
                                                        skipConversion = true;
                                                        break;
                                                    case _g995.EnumHeader:
                                                        this.enumConverter.ConvertHeader(ref line, this, ref lastTypeFound, lines, lineIndex, out bool exitEnumHeader);
                                                        if (exitEnumHeader)
                                                        {
                                                            skipConversion = true;
                                                            break;
                                                        }
                                                        inEnumBody = true;
                                                        this._g2258._g873();
                                                        break;
                                                    case _g995.FieldDeclaration:
                                                        AnalyzeField.FieldAnalyze(ref line, _g2347._g2348._g1407(), _g994.None, false, lines, ref originalIndex, this, out bool _, out bool exitConversion, out tangibleTypeHint);
                                                        if (exitConversion)
                                                        {
                                                            // The field's line emits nothing (its value is set in
                                                            // __init__); its trailing comment stays where it stood.
                                                            if (commentStatement.Length > 0)
                                                                output.Append("\r\n" + _g1497._g1518(line) + _g322._g324 + commentStatement);
                                                            // An anonymous class that sets it is converted in __init__, so
                                                            // the one made from this line is dropped.
                                                            Copyright_LorriVik_g786.Copyright_LorriVik_g791();
                                                            return;
                                                        }
                                                        if (Options._g899._g908)
                                                            _g2258._g869();
                                                        isInitializedField = true;
                                                        // originalIndex may have been advanced by the field
                                                        // handler past continuation lines; this call
                                                        // receives it by reference and uses the updated
                                                        // position.
                                                        Copyright_LorriVik_g786._g793(lines, ref originalIndex);
                                                        break;
                                                    case _g995.ImportStatement:
                                                        this.ConvertImport(ref line, out bool skipLine);
                                                        if (skipLine)
                                                        {
                                                            // When a dropped import sits between two blank
                                                            // lines, the next blank is marked "ignore" so
                                                            // removing the import does not leave a double blank
                                                            // gap.
                                                            if (lineIndex > 0 && lines[lineIndex - 1].Trim().Length == 0 && lineIndex + 1 < lines.Count && lines[lineIndex + 1].Trim().Length == 0)
                                                                lines[lineIndex + 1] = "ignore";

                                                            return;
                                                        }
                                                        break;
                                                    case _g995.PackageStatement:
                                                        // The package statement produces no output line; it
                                                        // only records the current package name used to
                                                        // qualify class names later.
                                                        if (_g160._g164)
                                                            _g797._g808();

                                                        string packageName = _g997._g1033(line);
                                                        _g2347._g2348._g1404(packageName);

                                                        return;
                                                }
                                            }

                                            if (!skipConversion && lastTypeFound == _g995.Other)
                                            {
                                                // Reaching a plain statement at type level means
                                                // code runs outside any member, so the line is
                                                // treated as method-level from here on.
                                                _g2255 = true;

                                                if (_g1497._g1525(line, 0, _g662._g669, true, true))
                                                {
                                                    Copyright_LorriVik_g1206._g1229(_g600.LocalClass);
                                                    Copyright_LorriVik_g646._g649(ref line, lines, lineIndex);
                                                    skipConversion = true;
                                                }
                                                else if (_g1497._g1525(line, 0, "assert", true, true))
                                                {
                                                    this.ConvertAssert(ref line);
                                                }
                                                else if (_g1665._g1732(line))
                                                {
                                                    AnalyzeField.AnalyzeLocalVariable(ref line, lines, ref originalIndex, this, out tangibleTypeHint);
                                                    isVarDeclaration = true;
                                                }
                                                else if (_g608._g623(line))
                                                {
                                                    Copyright_LorriVik_g646.Copyright_LorriVik_g661(lines, lineIndex);
                                                    _g1074._g1100(ref line);
                                                    line = line + ":";
                                                    _g1074._g1102(lines, lineIndex, false);
                                                    this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.IfBlock));
                                                }
                                                else if (_g608._g624(line))
                                                {
                                                    line = _g1497._g1540(line, "else if", "elif", false, true);
                                                    _g1074._g1100(ref line);
                                                    line = line + ":";
                                                    _g1074._g1102(lines, lineIndex, false);
                                                    this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.ElseIfBlock));
                                                }
                                                else if (_g608.Copyright_LorriVik_g626(line))
                                                {
                                                    Copyright_LorriVik_g646.Copyright_LorriVik_g661(lines, lineIndex);

                                                    this.ConvertLoopHeader(ref line, lines, lineIndex, out bool isWhileBlock);
                                                    if (isWhileBlock)
                                                    {
                                                        BlockInfo whileBlock = new BlockInfo(_g2167.WhileBlock);

                                                        string line2;
                                                        _g1074._g1108(ref line, output, this.Copyright_LorriVik_g2256.Count, out line2);
                                                        whileBlock.SetPrefix(line2);
                                                        if (line2.Length == 0)
                                                            _g1074._g1102(lines, lineIndex, false);

                                                        this.Copyright_LorriVik_g2256.Push(whileBlock);
                                                    }
                                                    else
                                                    {
                                                        _g1074._g1102(lines, lineIndex, false);
                                                        this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.ForBlock));
                                                    }
                                                }
                                                else if (_g608._g625(line, out bool isWhileStart, out isDoWhileEnd))
                                                {
                                                    if (isWhileStart)
                                                    {
                                                        // A "while (..);" with an empty body gets an
                                                        // indented ";" inserted on the next line, which
                                                        // later becomes "pass", so the Python while has a
                                                        // body.
                                                        if (_g1473._g1480(line, ';'))
                                                        {
                                                            lines.Insert(lineIndex + 1, (_g1497._g1518(line) + _g2083._g2094 + ";"));
                                                            line = line.TrimEnd(';');
                                                        }

                                                        Copyright_LorriVik_g646.Copyright_LorriVik_g661(lines, lineIndex);
                                                        this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.WhileBlock));

                                                        _g1074._g1100(ref line);
                                                        line = line + ":";
                                                        _g1074._g1102(lines, lineIndex, false);
                                                    }
                                                    else if (isDoWhileEnd && this.Copyright_LorriVik_g2256.Count > 0 && this.Copyright_LorriVik_g2256.Peek().BlockType == _g2167.DoWhileBlock)
                                                    {
                                                        closesDoWhile = true;

                                                        int conditionStartIndex = line.IndexOf('(');
                                                        if (conditionStartIndex > -1)
                                                        {
                                                            string condition = Copyright_LorriVik_g261._g267(line, conditionStartIndex);
                                                            if (condition.Length > 0)
                                                            {
                                                                // With a "true" condition the flag assigned by the
                                                                // loop header stays True, so the closing line can be
                                                                // dropped; it is replaced by "ignore" so no text is
                                                                // emitted for it, or by its trailing comment alone.
                                                                if (condition == "true")
                                                                {
                                                                    line = commentStatement.Length > 0 ? _g1497._g1518(line) + _g322._g324 + commentStatement : "ignore";
                                                                    commentStatement = "";
                                                                    skipConversion = true;
                                                                }
                                                                else if (doLoopDepth > 1)
                                                                {
                                                                    line = _g1497._g1518(line) + "loop_condition" + doLoopDepth.ToString() + " = " + condition;
                                                                }
                                                                else
                                                                {
                                                                    line = _g1497._g1518(line) + "loop_condition = " + condition;
                                                                }
                                                            }
                                                        }
                                                        // The depth is decremented even when no condition
                                                        // could be parsed, so it stays balanced with the
                                                        // increment made when the do line was read.
                                                        doLoopDepth -= 1;
                                                    }
                                                }
                                                else if (_g1497._g1525(line, 0, _g662._g703, true, true))
                                                {
                                                    if (this.returnValueConverter != null)
                                                    {
                                                        int index = _g1473._g1483(line, _g662._g703);
                                                        if (index > -1)
                                                        {
                                                            string statement = line.Substring(index + _g662._g703.Length).TrimStart().TrimEnd(';', ' ');
                                                            // The return value is rewritten only when the
                                                            // converter reports a change; the keyword and
                                                            // trailing ';' are rebuilt around the converted
                                                            // expression.
                                                            if (this.returnValueConverter._g2335(ref statement, false))
                                                                line = _g1497._g1518(line) + _g662._g703 + " " + statement + ";";
                                                        }
                                                    }
                                                }
                                                else if (_g1497._g1525(line, 0, _g662._g668, true, true))
                                                {
                                                    this.ConvertCatch(ref line, lines, lineIndex);
                                                }
                                                else if (!_g1497._g1525(line, 0, _g662._g710, true, true))
                                                {
                                                    // A switch header is recognised here only at the
                                                    // statement's end; its per-switch state is pushed
                                                    // alongside the block so case and default lines can
                                                    // look it up by peeking.
                                                    if (endsWithSemicolon && _g1497._g1525(line, 0, _g662._g708, true, true))
                                                    {
                                                        BlockInfo switchBlock = new BlockInfo(_g2167.SwitchBlock);
                                                        this.Copyright_LorriVik_g2256.Push(switchBlock);

                                                        SwitchStatementInfo switchInfo = new SwitchStatementInfo(line, lines, lineIndex);
                                                        this._g2257.Push(switchInfo);

                                                        // Unless the option is on and the switch qualifies
                                                        // for direct conversion, the header line emits
                                                        // nothing and the cases are handled later through
                                                        // the stored switch info.
                                                        if (Options._g899.Copyright_LorriVik_g906 && switchInfo.CanUseMatchStatement)
                                                            _g1074._g1082(ref line);
                                                        else
                                                            return;
                                                    }
                                                    else if (_g1497._g1525(line, 0, _g662._g667, true, true))
                                                    {
                                                        this.CheckCasePattern(ref line);

                                                        // Case labels that continue past the colon on the
                                                        // same line are left as they are; only a line ending
                                                        // in ':' is handed to the innermost switch.
                                                        if (_g1473._g1480(line, ':') && this._g2257.Count > 0)
                                                        {
                                                            this._g2257.Peek().ConvertCaseLine(ref line, lines, lineIndex, out bool exitCase);
                                                            if (exitCase)
                                                                return;
                                                        }
                                                    }
                                                    else if (_g1473._g1474(line) == (_g662._g672 + ":"))
                                                    {
                                                        if (this._g2257.Count > 0)
                                                        {
                                                            this._g2257.Peek().ConvertDefaultCaseLine(ref line, lines, ref lineIndex, output, out bool exitDefault);
                                                            if (exitDefault)
                                                                return;
                                                        }
                                                        skipConversion = true;
                                                    }
                                                    else if (_g1473._g1480(line, ':') && _g933._g938(line.TrimEnd(':').Trim()))
                                                    {
                                                        Copyright_LorriVik_g1206._g1229(_g600.LabelsOrGotos);
                                                        line = _g322._g333(line);
                                                        skipConversion = true;
                                                    }
                                                    // Only a labelled break or continue is commented out;
                                                    // a plain one stays a statement.
                                                    else if (_g1497._g1525(line, 0, _g662.Copyright_LorriVik_g666, true, true) && _g1473._g1474(line) != _g662.Copyright_LorriVik_g666 + ";")
                                                    {
                                                        Copyright_LorriVik_g1206._g1229(_g600.LabelsOrGotos);
                                                        line = _g322._g333(line);
                                                        skipConversion = true;
                                                    }
                                                    else if (_g1497._g1525(line, 0, _g662.Copyright_LorriVik_g671, true, true) && _g1473._g1474(line) != _g662.Copyright_LorriVik_g671 + ";")
                                                    {
                                                        Copyright_LorriVik_g1206._g1229(_g600.LabelsOrGotos);
                                                        line = _g322._g333(line);
                                                        skipConversion = true;
                                                    }
                                                    else if (_g1497._g1525(line, 0, "synchronized", true, true))
                                                    {
                                                        Copyright_LorriVik_g1206._g1229(_g600.SynchronizedBlock);
                                                        // The body runs as a plain block; the header stays as a comment.
                                                        commentStatement = " " + line.Trim() + commentStatement;
                                                        line = _g1497._g1518(line) + "if True:";
                                                        _g1074._g1102(lines, lineIndex, false);
                                                        this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.SynchronizedBlock));
                                                    }
                                                    else if (endsWithSemicolon && _g1497._g1525(line, 0, _g662._g713, true, true))
                                                    {
                                                        this.ConvertTryWithResources(ref line, lines, ref lineIndex, out bool exitTry);
                                                        if (exitTry)
                                                            return;
                                                    }
                                                }

                                                if (!skipConversion)
                                                {
                                                    _g1074._g1089(ref line);

                                                    _g1074._g1105(ref line, lines, lineIndex, output, isDoWhileEnd, out followingStatement, this, "");

                                                    // A non-empty operand means an increment/decrement
                                                    // was split out of the expression earlier and has to
                                                    // be applied to this line now.
                                                    string incrementOperand = _g2347._g2348._g1432;
                                                    if (incrementOperand.Length > 0)
                                                        _g769._g770(ref line, incrementOperand);

                                                    this.ConvertCastCalls(ref line);

                                                    this.ConvertCasts(ref line);
                                                }
                                            }

                                            if (!skipConversion)
                                            {
                                                // Method and field lines get this step too, because
                                                // their headers can contain the same type
                                                // expressions as statements.
                                                if (lastTypeFound == _g995.Other || lastTypeFound == _g995.FieldDeclaration || lastTypeFound == _g995.AbstractMethodHeader || lastTypeFound == _g995.MethodHeader)
                                                    _g797._g767(ref line, (isVarDeclaration || isInitializedField));

                                                if (lastTypeFound == _g995.Other || lastTypeFound == _g995.FieldDeclaration)
                                                {
                                                    if (_g160._g164)
                                                    {
                                                        _g305.Copyright_LorriVik_g311(line);
                                                        if (lastTypeFound == _g995.Other)
                                                            _g305._g312(line);
                                                    }

                                                    this.CheckUnsignedRightShift(ref line);
                                                    this.ConvertInstanceof(ref line, output, lines, lineIndex);

                                                    // This text replacement runs before the wider type
                                                    // and member rewrites that follow, so the literal
                                                    // ".class.getName()" is still intact when matched.
                                                    line = _g1497._g1540(line, ".class.getName()", ".__name__", true, true);

                                                    _g1074.Copyright_LorriVik_g1086(ref line, (isInitializedField || isVarDeclaration));

                                                    DeclarationSymbolTable.Instance._g1120(ref line, false);
                                                    DeclarationSymbolTable.Instance._g1119(ref line, false);

                                                    _g980.Copyright_LorriVik_g991(ref line);

                                                    string currentTypeName = _g2347._g2348._g1407();
                                                    DeclarationSymbolTable.Instance.ReplaceCurrentNamespaceParents(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceNamespaceParents(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceQualifiedParents(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);

                                                    if (lastTypeFound == _g995.Other)
                                                        DeclarationSymbolTable.Instance.ReplaceReferencedParents(ref line, currentTypeName, isVarDeclaration, this);

                                                    DeclarationSymbolTable.Instance.ReplaceCurrentNamespaceDeclarations(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceNamespaceDeclarations(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceCalls(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceQualifiedDeclarations(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);

                                                    Copyright_LorriVik_g2211._g2215(ref line);

                                                    _g1074.Copyright_LorriVik_g1101(ref line);

                                                    _g1074._g1085(ref line);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (!skipConversion)
                                {
                                    if (lastTypeFound == _g995.Other)
                                    {
                                        if (!isFragment)
                                            DeclarationSymbolTable.Instance.RemoveUnplacedParents();

                                        _g1074._g1093(ref line);

                                        _g1074._g1095(ref line);

                                        _g962.Copyright_LorriVik_g971(ref line, isVarDeclaration);

                                        Copyright_LorriVik_g2211._g2239(ref line);

                                        Copyright_LorriVik_g2211.Copyright_LorriVik_g2221(ref line);

                                        Copyright_LorriVik_g2211._g2214(ref line);

                                        Copyright_LorriVik_g2211._g2223(ref line, this._g2258);

                                        this.ConvertEnumValueCalls(ref line);
                                        Copyright_LorriVik_g2211._g2218(ref line, this.importTracker, this._g2258);

                                        int mathIndex = -1;
                                        // Any "math." use other than math.pow marks the math
                                        // module as needed; one hit is enough, so the scan stops
                                        // there.
                                        while ((mathIndex = _g1497._g1548(line, "math.", mathIndex + 1, true)) > -1)
                                        {
                                            if (!_g1497._g1525(line, mathIndex, "math.pow(", false, true))
                                            {
                                                _g2258.Copyright_LorriVik_g876();
                                                break;
                                            }
                                        }

                                        this.RemoveUnboxingCalls(ref line);

                                        Copyright_LorriVik_g2211._g2219(ref line, this.importTracker);
                                        Copyright_LorriVik_g2211.Copyright_LorriVik_g2216(ref line, this.importTracker);

                                        Copyright_LorriVik_g2211._g2243(ref line);

                                        Copyright_LorriVik_g2211._g2220(ref line);
                                        Copyright_LorriVik_g2211._g2224(ref line, this._g2258);
                                    }

                                    // This rewrite applies to every kind of converted line, not
                                    // only plain statements.
                                    _g407._g465(ref line);

                                    if (lastTypeFound == _g995.Other || lastTypeFound == _g995.FieldDeclaration)
                                    {
                                        _g1074._g1088(ref line);

                                        this.ConvertNewExpressions(ref line);

                                        _g1074._g1084(ref line);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The hint is placed before '=' so "x = 5" with hint ": int" becomes "x: int = 5".
            if (tangibleTypeHint.Length > 0)
            {
                int equalsIndex = line.IndexOf('=');
                if (equalsIndex > -1)
                    line = line.Substring(0, equalsIndex).TrimEnd() + tangibleTypeHint + " = " + line.Substring(equalsIndex + 1).TrimStart();
                else
                    line = line + tangibleTypeHint;
            }

            if (!isFragment)
                Copyright_LorriVik_g1206.Copyright_LorriVik_g1221(output);

            // Base types found by the class or interface header are inserted before the trailing
            // colon, e.g. "class A:" plus "(B)" gives "class A(B):".
            if (baseTypesText.Length > 0)
            {
                _g407._g465(ref baseTypesText);

                line = line.TrimEnd(':') + baseTypesText + ":";
                baseTypesText = "";
            }

            // A line break is added only between lines so the output never starts with an empty
            // line; any trailing ';' is stripped from the Java statement.
            if (output.Length == 0)
                output.Append(line.TrimEnd(';'));
            else
                output.Append("\r\n" + line.TrimEnd(';'));

            if (commentStatement.Length > 0)
                output.Append(" " + _g322._g324 + commentStatement);

            // A statement that shared the line with the do-while's closing brace is converted
            // separately as a fragment and written on the next line at the same indentation.
            if (isDoWhileEnd && followingStatement.Length > 0)
            {
                string extraLine = _g1497._g1518(line) + Copyright_LorriVik_g2261(followingStatement, true, null, false).TrimStart();
                output.Append("\r\n" + extraLine);
            }

            // The do-while block is popped only after its last line has been written, so the
            // condition assignment stays inside the Python while body.
            if (closesDoWhile && this.Copyright_LorriVik_g2256.Count > 0)
            {
                this.PopBlock(false, out bool _, out bool _, out bool _, out bool _);
                DeclarationSymbolTable.Instance._g647(this.Copyright_LorriVik_g2256.Count + 1);
            }

            if (_g2255 && !isFragment && _g160._g164)
            {
                // When no non-blank line follows, the method that top-level statements were
                // wrapped in is closed here, because no closing brace will arrive to close it.
                if (_g1665._g1715(lines, lineIndex + 1) == -1)
                {
                    // last line
                    this.EndMethod(line, lines, ref originalIndex, output);
                }
            }
        }
        catch (System.Exception e)
        {
            // A failing line never stops the file: the exception is reported into the output and
            // the loop continues with the next line.
            Copyright_LorriVik_g1206._g1238(output, isFragment, e);
        }
    }

    /// <summary>
    /// Resets all per-method state so the next method starts clean.
    /// </summary>
    private void EndMethod(string line, System.Collections.Generic.List<string> lines, ref int originalIndex, System.Text.StringBuilder output)
    {
        // The anonymous classes of the methods that set the instance fields, written ahead of the
        // class body, go at the end of the class, where the types they extend stand above them.
        bool setsInstanceFields = inConstructor || _g2347._g2348.MethodName == _g2083._g2099;
        int classEnd = setsInstanceFields ? Copyright_LorriVik_g646.GetEndOfBlock(lines, originalIndex + 1, 1) : -1;
        _g2347._g2348._g1384();

        this._g2255 = false;

        this.inConstructor = false;

        isStaticMethod = false;

        returnValueConverter = null;

        _g294.Copyright_LorriVik_g301();

        if (classEnd > -1)
        {
            int index = classEnd - 1;
            Copyright_LorriVik_g786._g793(lines, ref index);
        }
        else
            Copyright_LorriVik_g786._g793(lines, ref originalIndex);
    }

    private void ConvertMethodHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, System.Text.StringBuilder output)
    {
        _g2255 = true;

        // true if "static" is found
        isStaticMethod = _g1497._g1548(line, _g662._g580, 0, true) > -1;

        _g2347._g2348._g1420(_g1497.Copyright_LorriVik_g1536(lines, lineIndex));

        _g1074._g1079(_g2259);

        string methodName;
        _g589 wrappedNullableType;
        int nameStartIndex;
        bool isConstructor;
        MethodHeaders.ConvertMethodHeader(ref line, _g2347._g2348._g1407(), false, out bool _, out methodName, out wrappedNullableType, true, this, out nameStartIndex, out isConstructor);

        if (isConstructor)
            inConstructor = true;

        if (!inConstructor)
        {
            if (methodName.Length > 0 && DeclarationSymbolTable.Instance.Copyright_LorriVik_g1631(methodName) > 1)
                Copyright_LorriVik_g1206._g1229(_g600.MethodOverloads);
        }

        if (methodName == "_static_initializer")
        {
            staticInitializerTypeNames.Add(_g2347._g2348._g1398);
        }

        if (wrappedNullableType != null)
            returnValueConverter = new _g2328(wrappedNullableType._g590, wrappedNullableType.Copyright_LorriVik_g591, wrappedNullableType._g592);
        else
            returnValueConverter = null;

        if (inConstructor)
        {
            int openBraceIndex = _g1665._g1715(lines, lineIndex + 1);
            if (openBraceIndex > -1 && _g1497._g1525(lines[openBraceIndex], 0, '{', true))
            {
                // Non-static inner classes need the outer instance passed to every constructor and
                // stored on self.
                bool needsOuterInstance = !isStaticMethod && !inEnumBody && _g2347._g2348._g2360;
                int firstStatementIndex = _g1665._g1715(lines, openBraceIndex + 1);
                string firstStatement = lines[firstStatementIndex];
                string indentedLine = _g1497._g1518(line);
                if (_g2347._g2348._g1403 > 0 && indentedLine.Length > _g2083._g2094.Length)
                    indentedLine = indentedLine.Substring(_g2083._g2094.Length);
                // "this(" is checked before "super(" so a constructor chaining to another
                // constructor is never treated as calling the base class.
                bool callsThis = _g1497._g1525(firstStatement, 0, (_g662._g709 + "("), true, true);
                bool callsSuper = !callsThis && _g1497._g1525(firstStatement, 0, (_g662._g707 + "("), true, true);
                if (!callsThis && !callsSuper && DeclarationSymbolTable.Instance.ExtendsFolderClass)
                {
                    // Java's implicit "super()": Python runs the base __init__ only when called.
                    firstStatementIndex = openBraceIndex + 1;
                    lines.Insert(firstStatementIndex, _g1497._g1518(lines[openBraceIndex]) + _g2083._g2094 + _g662._g707 + "();");
                    firstStatement = lines[firstStatementIndex];
                    callsSuper = true;
                }

                int insertIndex;
                if (callsThis || callsSuper)
                {
                    insertIndex = firstStatementIndex;

                    if (needsOuterInstance)
                    {
                        if (callsThis)
                        {
                            int index = firstStatement.IndexOf('(');
                            // With empty call arguments no ", " separator is added, e.g. "this()"
                            // becomes "this(outer)" while "this(a)" becomes "this(outer, a)".
                            if (Copyright_LorriVik_g261.Copyright_LorriVik_g266(firstStatement, index).Length == 0)
                                firstStatement = firstStatement.Insert(index + 1, _g980._g984);
                            else
                                firstStatement = firstStatement.Insert(index + 1, (_g980._g984 + ", "));

                            lines[firstStatementIndex] = firstStatement;
                        }
                        else
                        {
                            _g593 outerType = DeclarationSymbolTable.Instance._g1607(_g2347._g2348.Copyright_LorriVik_g1416, _g2347._g2348._g1398);
                            if (outerType != null)
                            {
                                int leftParenthIndex = firstStatement.IndexOf('(');
                                string methodParams = firstStatement.Substring(leftParenthIndex);
                                if (!_g1497._g1525(methodParams, 1, _g980._g984, true, true))
                                {
                                    // A dummy "x = new ..." expression is built so the shared
                                    // rewrite can qualify the outer type; only the part from its
                                    // '(' on is kept as the new super call arguments.
                                    string superCall = "x = new " + outerType.Copyright_LorriVik_g596 + outerType._g597 + methodParams;
                                    DeclarationSymbolTable.Instance._g1120(ref superCall, false);
                                    int openingParenthIndex = superCall.IndexOf('(');
                                    if (openingParenthIndex > -1)
                                    {
                                        firstStatement = _g1497._g1518(firstStatement) + _g662._g707 + superCall.Substring(openingParenthIndex);
                                        lines[firstStatementIndex] = firstStatement;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (needsOuterInstance)
                {
                    insertIndex = openBraceIndex;

                    _g593 outerType = DeclarationSymbolTable.Instance._g1607(_g2347._g2348.Copyright_LorriVik_g1416, _g2347._g2348._g1398);
                    if (outerType != null)
                    {
                        _g2407 baseTypeInfo = DeclarationSymbolTable.Instance._g1595(outerType.Copyright_LorriVik_g596);
                        // Here the constructor has no explicit this/super call, so when the base
                        // type needs the outer instance a super call with it is inserted as the
                        // first statement.
                        if (baseTypeInfo != null && baseTypeInfo._g1452)
                        {
                            string arguments = _g980._g985(outerType._g594, _g2347._g2348._g1410);
                            insertIndex = firstStatementIndex;
                            lines.Insert(insertIndex, _g662._g707 + "(" + arguments + ");");
                        }
                    }
                }
                else
                {
                    insertIndex = openBraceIndex;
                }

                if (needsOuterInstance)
                {
                    int methodParamsOpenParenthIndex = line.IndexOf('(');
                    string methodParams = Copyright_LorriVik_g261._g267(line, methodParamsOpenParenthIndex);
                    // The parameter is added only once; a constructor that already takes the outer
                    // instance is left alone.
                    if (_g1473._g1483(methodParams, _g980._g984) == -1)
                    {
                        string nestedTypeNumberingText = _g2347._g2348.Copyright_LorriVik_g1436;
                        if (methodParams.Length == 0)
                            line = line.Insert(methodParamsOpenParenthIndex + 1, _g980._g984);
                        else
                            line = line.Insert(methodParamsOpenParenthIndex + 1, (_g980._g984 + ", "));
                        // The assignment goes after the brace or after the chaining call, so
                        // "this(...)" or "super(...)" stays the first statement.
                        insertIndex += 1;

                        lines.Insert(insertIndex, indentedLine + _g2083._g2094 + "this." + _g980._g984 + " = " + _g980._g984 + ";");
                        DeclarationSymbolTable.Instance.AddReferencedParent(_g980._g984, 0, false, nestedTypeNumberingText, "", _g2347._g2348._g1410);
                        if (ForceDeclarationListHelper.ClassHasInstanceFields)
                        {
                            insertIndex += 1;
                            lines.Insert(insertIndex, "");
                        }
                    }
                }

                // Java runs the base constructor before the instance-field initialisers.
                if (callsSuper)
                    openBraceIndex = insertIndex;

                if (!isStaticMethod && ForceDeclarationListHelper.ClassHasInstanceFields)
                {
                    _g2407 currentTypeMethods = DeclarationSymbolTable.Instance._g1593;
                    if (currentTypeMethods != null)
                    {
                        // With a single constructor the shared field initialisers are inlined into
                        // it; with several, each one not chaining via "this(" calls the generated
                        // shared method instead so initialisers run once.
                        if (currentTypeMethods._g2409 == 1)
                        {
                            ForceDeclarationListHelper.InsertClassDeclarations(lines, ref openBraceIndex, indentedLine);
                        }
                        else if (currentTypeMethods._g2409 > 1)
                        {
                            // multiple constructors - call the shared super constructor method:
                            int nextStatementIndex = _g1665._g1715(lines, openBraceIndex + 1);
                            if (nextStatementIndex > -1 && !_g1473._g1478(lines[nextStatementIndex].TrimStart(), "this("))
                            {
                                openBraceIndex += 1;
                                lines.Insert(openBraceIndex, (indentedLine + "this." + _g2083._g2099 + "();"));
                                openBraceIndex += 1;
                                lines.Insert(openBraceIndex, "");
                            }
                        }
                    }
                }
            }
        }

        // remove the final modifier:
        line = _g1497._g1542(line, _g662._g680 + " ", "", false, true);

        bool isMainMethod = false;

        if (isStaticMethod)
        {
            if (methodName == "main")
            {
                // Only a static method named main with exactly one parameter counts as the program
                // entry point.
                if (_g1497._g1525(line, 0, "static main(", true, true))
                {
                    var startOfParameters = line.IndexOf('(');
                    if (Copyright_LorriVik_g261._g269(line, startOfParameters) > -1)
                    {
                        string parameters = Copyright_LorriVik_g261._g267(line, startOfParameters);
                        if (parameters.Length > 0)
                        {
                            if (_g1497._g1543(parameters, ',', false).Length == 1)
                            {
                                isMainMethod = true;
                                if (Options._g2339.Copyright_LorriVik_g2341)
                                {
                                    HelperClassManager.BuildMainFunctionText();
                                }
                            }
                        }
                    }
                }
            }
        }

        // Entry points and constructors keep their names; other methods may be renamed to the hint
        // name, which is then used for the rest of the header conversion.
        if (!isMainMethod && !inConstructor)
        {
            if (DeclarationSymbolTable.Instance._g1628(out var hintText, out var returnValueConversionInfo))
            {
                if (returnValueConversionInfo != _g2364.None)
                    DeclarationSymbolTable.Instance.RegisterTypeKind(methodName, returnValueConversionInfo);

                line = _g1497._g1542(line, methodName, hintText, false, true);
                methodName = hintText;
            }
        }

        if (isStaticMethod)
        {
            // Constructors never get @staticmethod; the decorator is written as a separate output
            // line at the header's indentation.
            if (!inConstructor)
                output.Append("\r\n" + _g1497._g1518(line) + "@staticmethod");

            line = _g1497._g1542(line, "static ", "", false, true);
        }
        else
        {
            if (inConstructor)
            {
                // constructors become __init__:
                string typeName = _g2347._g2348._g1407();
                if (typeName.Length > 0)
                {
                    _g2407 currentTypeMethods = DeclarationSymbolTable.Instance._g1593;
                    if (currentTypeMethods != null && currentTypeMethods._g2409 > 1)
                        Copyright_LorriVik_g1206._g1229(_g600.MultipleConstructors);

                    line = _g1497._g1542(line, typeName, "__init__", false, true);
                }
                else
                {
                    line = _g1497._g1542(line, methodName, "__init__", false, true);
                }
            }
            else
            {
                _g2067._g2082(ref line, ref methodName, nameStartIndex);
            }

            // add self to start of method parameters:
            int startIndex = line.IndexOf('(');
            // "()" becomes "(self)" and "(int a)" becomes "(self, int a)".
            if (startIndex > -1)
            {
                if (_g1497._g1562(line, startIndex + 1) == ')')
                    line = line.Insert(startIndex + 1, "self");
                else
                    line = line.Insert(startIndex + 1, "self, ");
            }
        }

        line = _g1497._g1518(line) + "def " + line.TrimStart() + ":";

        _g1074._g1102(lines, lineIndex, false);

        this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.MethodBlock));
    }

    /// <summary>
    /// Turns a Java for header into a Python for: classic three-part loops become range or
    /// enumerate, or are left for while conversion; enhanced loops become "for x in collection".
    /// </summary>
    private void ConvertLoopHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out bool isWhileLoop)
    {
        isWhileLoop = false;

        int openingParenthIndex = line.IndexOf('(');
        // A ';' inside the parentheses marks a classic for; its absence means the enhanced "for (T
        // x : c)" form.
        if (_g1497.Copyright_LorriVik_g1546(Copyright_LorriVik_g261.Copyright_LorriVik_g266(line, openingParenthIndex), ';', 0) > -1)
        {
            // classic for loop
            _g608._g618(line, out string firstLoopLinePart, out string secondLoopLinePart, out string thirdLoopLinePart);

            _g1074.Copyright_LorriVik_g1096(firstLoopLinePart, secondLoopLinePart, thirdLoopLinePart, lines, lineIndex, out isWhileLoop, out string endValue, out string step, out string loopVariableName, out string startValue, out string loopVariableType, out string collectionName);
            if (isWhileLoop)
                return;

            if (loopVariableType.Length > 0)
            {
                _g1665._g1704(loopVariableType, out string typeName, out string typeArguments, out string typeModifiers);

                DeclarationSymbolTable.Instance.AddReferencedParent(loopVariableName, this.Copyright_LorriVik_g2256.Count + 1, false, typeArguments, typeModifiers, typeName);
            }

            // Counting from 0 to a collection's size in steps of +1 becomes enumerate, e.g. "for
            // (int i = 0; i < list.size(); i++)" gives "for i, _ in enumerate(list):".
            if (collectionName.Length > 0 && step == "+1" && startValue == "0" && _g1473.Copyright_LorriVik_g1481(endValue, ".size()"))
                line = _g1497._g1518(line) + ("for " + loopVariableName + ", _ in enumerate(" + collectionName + "):");
            else
            {
                line = _g1497._g1518(line) + ("for " + loopVariableName + " in range(" + startValue + ", " + endValue);
                // The step is written only when it differs from +1, e.g. start 0, end 10, step 2
                // gives "range(0, 10, 2)".
                if (step != "+1")
                    line = line + (", " + step);
                line = line + "):";
            }
        }
        else
        {
            // enhanced for loop
            int colonIndex = _g1497._g1548(line, ":", 0, true);
            int forParameterStartIndex = openingParenthIndex + 1;
            string forParameterStatement = line.Substring(forParameterStartIndex, colonIndex - forParameterStartIndex).Trim();
            string collection = line.Substring(colonIndex + 1).TrimStart();
            // Drops the closing ')' of the header, leaving only the collection expression.
            collection = collection.Remove(collection.Length - 1, 1).TrimEnd();

            string typeModifiers;
            System.Collections.Generic.List<string> variableNames;
            string typeArguments;
            string typeName;
            bool typeIsInferred;
            if (!AnalyzeField.AnalyzeDeclarationPartsOfTwoKinds(forParameterStatement, false, out string _, out typeModifiers, out variableNames, out bool _, out System.Collections.Generic.List<string> _, out typeArguments, out bool _, out System.Collections.Generic.List<string> _, out bool _, out typeName, out typeIsInferred))
                return;

            string loopVariableName = variableNames[0];

            // For "var" loop variables the element type is derived from the collection: key type
            // for keySet(), value type for values(), Map.Entry for entrySet(), else the Iterable
            // argument or the element type.
            if (typeIsInferred)
            {
                string collectionPart = line.Substring(colonIndex + 1).Trim();
                string collectionText = collectionPart.Substring(0, collectionPart.Length - 1);
                string foundTypeName;
                string foundTypeArguments;
                string foundTypeModifiers;

                if (_g1473.Copyright_LorriVik_g1481(collectionText, ".keySet()"))
                {
                    if (_g1949.Copyright_LorriVik_g1611(collectionText.Substring(0, collectionText.Length - ".keySet()".Length), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                        typeName = _g915.Copyright_LorriVik_g921(foundTypeArguments, 0);
                }
                else if (_g1473.Copyright_LorriVik_g1481(collectionText, ".values()"))
                {
                    if (_g1949.Copyright_LorriVik_g1611(collectionText.Substring(0, collectionText.Length - ".values()".Length), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                        typeName = _g915.Copyright_LorriVik_g921(foundTypeArguments, 1);
                }
                else if (_g1473.Copyright_LorriVik_g1481(collectionText, ".entrySet()"))
                {
                    if (_g1949.Copyright_LorriVik_g1611(collectionText.Substring(0, collectionText.Length - ".entrySet()".Length), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                    {
                        typeName = "java.util.Map.Entry";
                        typeArguments = foundTypeArguments;
                    }
                }
                else
                {
                    string collectionTypeName;
                    string collectionTypeArguments;
                    if (_g1949.Copyright_LorriVik_g1611(collectionText, out collectionTypeName, out collectionTypeArguments, out string _, false, false))
                    {
                        if (collectionTypeArguments.Length > 0 && (collectionTypeName == "Iterable" || collectionTypeName == "java.lang.Iterable"))
                        {
                            _g1665._g1704(_g915._g930(collectionTypeArguments), out foundTypeName, out foundTypeArguments, out foundTypeModifiers);
                            typeName = foundTypeName;
                            typeArguments = foundTypeArguments;
                            typeModifiers = foundTypeModifiers;
                        }
                        else if (_g1949.Copyright_LorriVik_g1611((collectionText + "[0]"), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                        {
                            typeName = foundTypeName;
                            typeArguments = foundTypeArguments;
                            typeModifiers = foundTypeModifiers;
                        }
                    }
                }
            }

            DeclarationSymbolTable.Instance.AddReferencedParent(loopVariableName, this.Copyright_LorriVik_g2256.Count + 1, false, typeArguments, typeModifiers, typeName);

            line = _g1497._g1518(line) + ("for " + loopVariableName + " in " + collection + ":");
        }
    }

    /// <summary>
    /// Converts an import line; skipLine tells the caller to emit nothing for it.
    /// </summary>
    private void ConvertImport(ref string line, out bool skipLine)
    {
        skipLine = false;

        // static import:
        if (_g1497._g1548(line, _g662._g580, 0, true) > -1)
        {
            // Static imports are never translated: the type is recorded for later use and the line
            // is commented out and flagged.
            if (importTracker._g823(line))
            {
                skipLine = true;
                return;
            }

            if (Options._g1048._g1070(line))
            {
                skipLine = true;
                return;
            }

            string importTypeName;
            if (_g797.Copyright_LorriVik_g806(_g933._g940(line.TrimEnd(new char[]{';', '.', '*'}), -1), out importTypeName) && importTypeName.Length > 0)
                if (!_g797.Copyright_LorriVik_g811(importTypeName))
                    _g797._g807(importTypeName);

            Copyright_LorriVik_g1206._g1229(_g600.JavaImportStaticCouldNotBeConverted);
            line = _g322._g333(line);

            return;
        }

        // A type or package of the folder is imported from the modules of the types it gives
        // that the file uses (Copyright_LorriVik_g881).
        string folderImport = line.Trim().TrimEnd(';', ' ').Substring("import".Length).Trim();
        _g2407 folderType = DeclarationSymbolTable.Instance.TypeByKey(folderImport);
        if (folderImport.EndsWith(".*") ? DeclarationSymbolTable.Instance.IsFolderPackage(folderImport.Substring(0, folderImport.Length - 2)) : folderType != null && folderType.Outer == null)
        {
            this._g2258.AddTypeImport(folderImport);
            skipLine = true;
            return;
        }

        if (line.Contains(".*"))
        {
            line = _g1497._g1540(line, ".*", "", false, true);
            string importName = (_g933._g940(line.TrimEnd(';'), -1));
            if (_g797.Copyright_LorriVik_g811(importName))
            {
                skipLine = true;
                return;
            }

            bool overloadFunctionRef;
            _g797._g807(importName, out overloadFunctionRef);

            line = "from " + (importName + " import *");
        }
        else if (line.IndexOf('.') > -1)
        {
            bool skip;
            _g997._g1040(line, importedTypes, importedMembers, out skip);
            if (skip)
            {
                skipLine = true;
                return;
            }

            string importName = (_g933._g940(line.TrimEnd(new char[]{';', ' '}), -1));

            int lastIndex = importName.LastIndexOf('.');
            if (DeclarationSymbolTable.Instance._g1123(importName) && lastIndex > -1)
            {
                string pkg = importName.Substring(0, lastIndex);

                line = _g1497._g1518(line) + "import " + pkg + ";";
            }
            else
            {
                if (_g1949._g2052((_g933._g939(line.TrimEnd(new char[]{';', ' '}), -1)), importName))
                {
                    skipLine = true;
                    return;
                }

                string[] importNameValues = importName.Split('.');
                string module = "";
                string name = "";

                for (int i = 0; i < importNameValues.Length; i++)
                {
                    string current = importNameValues[i].Trim();

                    if (current.Length > 0)
                    {
                        // Leading lower-case segments form the module and the first capitalised
                        // segment starts the imported name, e.g. "a.b.Foo.Bar" gives "from a.b
                        // import Foo.Bar".
                        if (i < importNameValues.Length - 1 && (char.IsLower(current[0]) || (current[0] == '@' && current.Length > 1 && char.IsLower(current[1]))))
                        {
                            if (module.Length > 0)
                                module += ".";
                            module += current;
                        }
                        else
                        {
                            name = importName.Substring(module.Length).TrimStart('.');
                            break;
                        }
                    }
                    else
                    {
                        // An empty segment ("a..b") means the import cannot be split, so the line
                        // is commented out.
                        line = _g322._g333(line);

                        return;
                    }
                }

                if (module.Length > 0)
                    line = ("from " + module + " import " + name);
            }
        }

        if (Options._g1048._g1070(line))
            skipLine = true;
    }

    /// <summary>
    /// Handles lines that only open or close blocks or start else/try/finally/do/break; exitLine
    /// means nothing is written for the line.
    /// </summary>
    private void ConvertBlockLine(ref string line, out bool isBlockLine, out bool exitLine, bool isFragment, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, ref int originalIndex, ref string commentStatement)
    {
        exitLine = false;

        _g997._g1005(line, inEnumBody, out isBlockLine, out bool isTry, out bool isFinally, out bool isElse, out bool isDo, out bool isOpeningBrace, out bool isClosingBrace, out bool isBreak, out bool isIfBlockEnd);

        if (!isBlockLine)
            return;

        if (isOpeningBrace)
        {
            BlockInfo blockInfo;
            if (Copyright_LorriVik_g2256.Count > 0)
                blockInfo = Copyright_LorriVik_g2256.Peek();
            else
                blockInfo = new BlockInfo(_g2167.UnknownBlock);

            // A new brace level is only opened when no block is pending; otherwise the brace
            // belongs to the header just pushed and only marks it as opened.
            if (Copyright_LorriVik_g2256.Count == 0 || blockInfo.State != _g607.None)
            {
                if (_g997.Copyright_LorriVik_g1021(lines, lineIndex, (_g2255 || _g2347._g2348._g1400 == _g342.InterfaceType || inEnumBody)))
                {
                    if (_g2347._g2348._g2359)
                        _g980._g990(lines, lineIndex);
                    else
                    {
                        System.Collections.Generic.List<string> checkedNameValues = new System.Collections.Generic.List<string>();
                        _g980._g989(lines, lineIndex, checkedNameValues);
                    }

                    // The helper rewrites lines starting at this one, so the index is moved back
                    // to reread the rewritten line on the next pass.
                    lineIndex -= 1;
                }
                else
                {
                    Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.UnknownBlock, _g607.WaitingForClosingBrace));
                }
            }
            else
            {
                blockInfo.WaitForClosingBrace();
            }

            exitLine = true;
            return;
        }

        if (isClosingBrace)
        {
            if (Copyright_LorriVik_g2256.Count > 0)
            {
                // remove info for closed switch statements as they are no longer needed:
                if (Copyright_LorriVik_g2256.Peek().BlockType == _g2167.SwitchBlock && this._g2257.Count > 0)
                    this._g2257.Pop();

                // Only blocks waiting for a closing brace are reported as closed; others are
                // popped but yield null.
                BlockInfo closedBlock = this.PopBlock(true, out bool exitsClass, out bool exitsMethod, out bool exitsInterface, out bool exitsEnum);

                if (exitsMethod)
                    EndMethod(line, lines, ref originalIndex, output);

                if (exitsClass)
                {
                    _g294.Copyright_LorriVik_g296();

                    // A static initializer uses its class by name, so it is called once the
                    // top-level class has ended, at that class header's indent.
                    if (staticInitializerTypeNames.Count > 0 && _g2347._g2348._g1399 == 1)
                    {
                        foreach (string typeName in staticInitializerTypeNames)
                            output.Append("\r\n\r\n" + _g1497._g1574(_g1497._g1518(line), _g2083._g2094.Length) + typeName + "._static_initializer()");
                        staticInitializerTypeNames.Clear();
                    }

                    if (_g1473._g1483(_g2347._g2348._g1407(), Copyright_LorriVik_g786._g789) == -1)
                        Copyright_LorriVik_g786.Copyright_LorriVik_g791();
                }

                if (exitsClass || exitsInterface)
                    _g2347._g2348._g1402();

                if (!isFragment)
                    Copyright_LorriVik_g1206.Copyright_LorriVik_g1221(output);

                if (closedBlock != null)
                    closedBlock.AppendLine(line, output, ref commentStatement, _g2255);

                // Variables declared in the scope just left are dropped by passing the depth that
                // scope had.
                DeclarationSymbolTable.Instance._g647(this.Copyright_LorriVik_g2256.Count + 1);

                if (exitsEnum)
                {
                    this.inEnumBody = false;
                    this.enumConverter.Reset();
                }

                exitLine = true;
                return;
            }

            DeclarationSymbolTable.Instance._g647(this.Copyright_LorriVik_g2256.Count + 1);
            return;
        }

        if (isElse)
        {
            line = line + ":";
            _g1074._g1102(lines, lineIndex, false);
            this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.ElseBlock));
            return;
        }

        if (isBreak)
        {
            BlockInfo[] stack = this.Copyright_LorriVik_g2256.ToArray();
            bool isSwitch;
            // A break directly in a switch (or in a braced block of a case), or in a switch whose
            // top entry is a method, is dropped because Python cases need no break.
            int innermost = 0;
            while (innermost < stack.Length - 1 && stack[innermost].BlockType == _g2167.UnknownBlock)
                innermost++;
            if (stack.Length >= 1 && stack[innermost].BlockType == _g2167.SwitchBlock)
                isSwitch = true;
            else if (stack.Length >= 2 && stack[1].BlockType == _g2167.SwitchBlock && stack[0].BlockType == _g2167.MethodBlock)
                isSwitch = true;
            else
                isSwitch = false;
            if (isSwitch)
            {
                exitLine = true;
                return;
            }
        }
        else if (isIfBlockEnd)
        {
            BlockInfo blockInfo = this.FindConditionalBlock();
            if (blockInfo != null && blockInfo.Prefix.Length > 0)
            {
                // When an else-if chain stores text to emit at the end, it is written at this
                // line's indentation instead of the line itself.
                output.Append("\r\n" + (_g1497._g1518(line) + blockInfo.Prefix.TrimStart()));
                return;
            }
        }
        else if (isTry)
        {
            _g2255 = true;
            line = line + ":";
            _g1074._g1102(lines, lineIndex, false);
            this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.TryBlock));
        }
        else if (isFinally)
        {
            line = line + ":";
            _g1074._g1102(lines, lineIndex, false);
            this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.FinallyBlock));
        }
        else if (isDo)
        {
            _g2255 = true;
            Copyright_LorriVik_g646.Copyright_LorriVik_g661(lines, lineIndex);
            doLoopDepth += 1;
            string indentedLine = _g1497._g1518(line);
            // Each do-while becomes a flag-driven while; nested ones are numbered by depth so
            // inner flags do not overwrite outer ones.
            if (doLoopDepth > 1)
            {
                output.Append("\r\n"
                    + indentedLine + "loop_condition" + doLoopDepth.ToString() + " = True");
                line = indentedLine + "while loop_condition" + doLoopDepth.ToString() + ":";
            }
            else
            {
                output.Append("\r\n"
                    + indentedLine + "loop_condition = True");
                line = indentedLine + "while loop_condition:";
            }
            _g1074._g1102(lines, lineIndex, true);
            this.Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.DoWhileBlock));
        }
    }

    /// <summary>
    /// Converts typed lambda parameter lists to Python form; a line ending in "-&gt;" is skipped
    /// because its body continues on the next line.
    /// </summary>
    private void ConvertLambdaParameters(ref string line)
    {
        int startIndex = -1;

        while ((startIndex = _g1497.Copyright_LorriVik_g1546(line, "->", startIndex + 1, true)) > 0)
        {
            if (AppCore.Copyright_LorriVik_g216)
                return;

            if (_g1497._g1564(line, startIndex - 1) == ')')
            {
                int closeParenthIndex = line.LastIndexOf(')', startIndex - 1);
                int openParenthIndex = Copyright_LorriVik_g261._g274(line, closeParenthIndex);
                if (openParenthIndex > -1)
                {
                    string parameterPart = Copyright_LorriVik_g261._g267(line, openParenthIndex, closeParenthIndex);
                    if (parameterPart.Length > 0 && !_g1473.Copyright_LorriVik_g1481(line, "->"))
                    {
                        string parameters = MethodHeaders.ConvertCommaSeparatedParameters(parameterPart, true, true, -1, this);
                        line = _g1473._g1475(line, (openParenthIndex + 1), (closeParenthIndex - openParenthIndex - 1), parameters);
                        startIndex += parameters.Length - parameterPart.Length;
                    }
                }
            }
        }
    }

    private void ConvertCatch(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        int openingParenthIndex = line.IndexOf('(');
        if (openingParenthIndex > -1)
        {
            string statementInParenths = Copyright_LorriVik_g261._g267(line, openingParenthIndex);
            if (statementInParenths.IndexOf('|') > -1)
            {
                // Multi-catch "A | B e" becomes a tuple, "except (A, B) as e:"; the variable name
                // stands after the last type.
                string[] multipleExceptionTypes = _g1497._g1543(statementInParenths, '|', false);
                line = _g1497._g1518(line) + "except (";
                string exceptionVariableName = "";
                for (int i = 0; i < multipleExceptionTypes.Length; i++)
                {
                    if (i > 0)
                        line = line + ", ";

                    string current = multipleExceptionTypes[i].Trim();

                    int firstSpaceIndex = current.IndexOf(' ');
                    if (firstSpaceIndex == -1)
                        line = line + current;
                    else
                    {
                        string currentExceptionType = current.Substring(0, firstSpaceIndex);
                        exceptionVariableName = current.Substring(firstSpaceIndex).Trim();
                        line = line + currentExceptionType;
                    }
                }
                line = line + ")" + (exceptionVariableName.Length > 0 ? " as " + exceptionVariableName : "") + ":";
            }
            else
            {
                if (_g1473._g1478(statementInParenths, _g662._g680 + " "))
                {
                    statementInParenths = statementInParenths.Substring(_g662._g680.Length + 1);
                    line = _g1497._g1540(line, "(final ", "(", false, true);
                    Copyright_LorriVik_g1206._g1229(_g600.FinalCatchParameter);
                }

                if (statementInParenths.Contains(" "))
                {
                    string exceptionName = _g933._g939(statementInParenths, -1);
                    int lastSpaceIndex = statementInParenths.LastIndexOf(' ');
                    string caughtExceptionType;
                    string typeArguments;
                    string typeModifiers;
                    _g1665._g1704(statementInParenths.Substring(0, lastSpaceIndex).TrimEnd(), out caughtExceptionType, out typeArguments, out typeModifiers);

                    int cutNeededIndex;
                    // The exception variable is registered with its type only when it is used
                    // later in the lines that follow.
                    if (Copyright_LorriVik_g646._g653((System.Collections.Generic.IReadOnlyList<string>)lines, exceptionName, lineIndex + 1, false, false, out cutNeededIndex, "", false))
                        DeclarationSymbolTable.Instance.AddReferencedParent(exceptionName, Copyright_LorriVik_g2256.Count, false, typeArguments, typeModifiers, caughtExceptionType);

                    line = _g1497._g1518(line) + ("except " + caughtExceptionType + " as " + exceptionName + ":");
                }
                else
                {
                    line = _g1497._g1518(line) + ("except " + statementInParenths + ":");
                }
            }
        }
        else
        {
            line = _g1497._g1518(line) + "except:";
        }

        _g1074._g1102(lines, lineIndex, false);
        Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.CatchBlock));
    }

    private void ConvertAbstractMethodHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        _g2347._g2348._g1420(_g1497.Copyright_LorriVik_g1536(lines, lineIndex));

        _g1074._g1079(_g2259);

        line = _g1497._g1542(line, "abstract ", "", false, true);

        string methodName;
        MethodHeaders.ConvertMethodHeader(ref line, _g2347._g2348._g1407(), false, out bool _, out methodName, out _g589 _, false, this, out int _, out bool _);
        line = _g1497._g1542(line, (_g662._g680 + " "), "", false, true);
        _g2255 = true;

        line = _g1497._g1518(line) + "def " + line.TrimStart().TrimEnd(';');
        // Three inserts at the same index end up in reverse order, giving "{", indented "pass",
        // "}" so the abstract method gets a body.
        lines.Insert(lineIndex + 1, (_g1497._g1518(line) + "}"));
        lines.Insert(lineIndex + 1, (_g1497._g1518(line) + _g2083._g2094 + "pass"));
        lines.Insert(lineIndex + 1, (_g1497._g1518(line) + "{"));
        _g2347._g2348._g1384();

        // add self to start of method parameters:
        int startIndex = line.IndexOf('(');
        if (startIndex > -1)
        {
            if (_g1497._g1562(line, startIndex + 1) == ')')
                line = line.Insert(startIndex + 1, "self");
            else
                line = line.Insert(startIndex + 1, "self, ");
        }

        line = line + ":";

        string hintText;
        if (DeclarationSymbolTable.Instance._g1628(out hintText))
            line = _g1497._g1542(line, (methodName + "("), (hintText + "("), false, true);

        Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.MethodBlock));
    }

    /// <summary>
    /// Converts a class header, registers the type and its type parameters, and inserts an
    /// outer-instance field and default or shared constructor methods as Java lines for later
    /// passes.
    /// </summary>
    private void ConvertClassHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, ref string baseTypesText)
    {
        _g294.Copyright_LorriVik_g296();

        // non-sealed
        int nonSealedIndex = _g1497._g1548(line, "non-sealed ", 0, true);
        if (nonSealedIndex > -1)
        {
            Copyright_LorriVik_g1206._g1229(_g600.NonSealedClass);
            line = line.Remove(nonSealedIndex, ("non-sealed ".Length));
        }

        _g997.Copyright_LorriVik_g1046(lines[lineIndex], out var typeParameters, out var typeParameterConstraints);
        _g1074._g1080(_g2259, typeParameters);

        string className = _g997._g1022(line);
        string aliasTypeIdentifierString;
        if (_g407._g448(className, out aliasTypeIdentifierString))
            line = _g1497._g1542(line, className, aliasTypeIdentifierString, false, true);

        System.Collections.Generic.List<string> uniqueCombinedTypeHintNames = new System.Collections.Generic.List<string>();

        string typeHint;
        bool isAbstract;
        bool isStatic;
        AnalyzeInterface.FixupClassBase(className, ref line, uniqueCombinedTypeHintNames, this, out typeHint, out bool _, out isAbstract, out isStatic, ref baseTypesText, typeParameters);

        Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.ClassBlock));

        System.Collections.Generic.HashSet<_g593> nestedImplicitAssignmentTypeSet = new System.Collections.Generic.HashSet<_g593>();
        string hintBeforeNestingData;
        string hintAfterNestingData;

        if (className.Contains(Copyright_LorriVik_g786._g789))
        {
            // class is nested
            if (uniqueCombinedTypeHintNames.Count > 0)
            {
                foreach (string uniqueCombinedTypeHintName in uniqueCombinedTypeHintNames)
                {
                    string hintBefore;
                    string hintAfter;
                    _g1665._g1703(uniqueCombinedTypeHintName, out hintBefore, out hintAfter);
                    nestedImplicitAssignmentTypeSet.Add(new _g593(_g1665.Copyright_LorriVik_g1711(hintBefore), hintBefore, hintBefore, hintAfter));
                }
            }
        }
        else
        {
            // class is not nested
            string namespace1 = _g2347._g2348.Copyright_LorriVik_g1416;

            string qualifiedClassName = namespace1.Length == 0 ? className : namespace1 + "." + className;
            int paramCount = typeParameters == null ? 0 : typeParameters.Count;
            DeclarationSymbolTable.Instance._g1602(qualifiedClassName, paramCount, nestedImplicitAssignmentTypeSet);
        }

        _g1665._g1703(typeHint, out hintBeforeNestingData, out hintAfterNestingData);
        _g2347._g2348._g2357(className, typeParameters, typeParameterConstraints, _g342.ClassType, isAbstract, isStatic, className.Contains(Copyright_LorriVik_g786._g789), nestedImplicitAssignmentTypeSet);
        _g2347._g2348._g1429(hintBeforeNestingData, hintAfterNestingData);
        _g2347._g2348._g1439(hintBeforeNestingData, _g915._g924(hintAfterNestingData));
        _g2347._g2348._g1437(uniqueCombinedTypeHintNames);

        _g2067._g2079(className, _g915.Copyright_LorriVik_g916(typeParameters));
        if (typeHint.Length > 0)
            _g2067._g2079(hintBeforeNestingData, hintAfterNestingData);
        if (uniqueCombinedTypeHintNames != null)
            _g2067.Copyright_LorriVik_g2081(uniqueCombinedTypeHintNames);

        bool outerInstanceAdded;
        // Only non-static classes nested below the top level store an outer instance.
        if (!(_g2347._g2348._g1399 == 1) && !isStatic)
        {
            this.AddOuterInstanceField(line, className, lines, lineIndex, typeHint);
            outerInstanceAdded = true;
        }
        else
        {
            outerInstanceAdded = false;
        }

        // insert default constructor or super constructor:
        if (ForceDeclarationListHelper.ClassHasInstanceFields)
        {
            int openBraceIndex = _g1665._g1715(lines, (lineIndex + 1));
            if (openBraceIndex > -1 && _g1497._g1525(lines[openBraceIndex], 0, '{', true))
            {
                var indentedLine = _g1497._g1518(line) + _g2083._g2094;
                if (_g2347._g2348._g1403 > 0 && indentedLine.Length > _g2083._g2094.Length)
                    indentedLine = indentedLine.Substring(_g2083._g2094.Length);
                _g2407 currentTypeMethods = DeclarationSymbolTable.Instance._g1593;
                // A default constructor is added only when the class declares none and no
                // outer-instance field was added, since that path already adds its own
                // constructor.
                if (!outerInstanceAdded && ((currentTypeMethods == null) || !currentTypeMethods._g1457))
                {
                    // add default constructor:
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, "");

                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "public " + (_g2347._g2348._g1407() + "()")));
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "{"));
                    ForceDeclarationListHelper.InsertClassDeclarations(lines, ref openBraceIndex, indentedLine);
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "}"));
                }
                else if (currentTypeMethods != null && currentTypeMethods._g2409 > 1)
                {
                    // multiple constructors - add a super constructor method:
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, "");

                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "public void " + _g2083._g2099 + "()"));
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "{"));
                    ForceDeclarationListHelper.InsertClassDeclarations(lines, ref openBraceIndex, indentedLine);
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "}"));
                }
            }
        }

        _g1074._g1102(lines, lineIndex, false);
    }

    private void ConvertInterfaceHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, ref string baseTypesText)
    {
        // sealed interface
        int sealedInterfaceIndex = _g1497._g1548(line, "sealed interface", 0, true);
        if (sealedInterfaceIndex > -1)
        {
            Copyright_LorriVik_g1206._g1229(_g600.SealedInterface);
            // Removes only "sealed " and drops the permits list, which Python cannot express.
            line = line.Remove(sealedInterfaceIndex, ("sealed ".Length));

            int permitsIndex = _g1497._g1548(line, "permits", 0, true);
            if (permitsIndex > -1)
                line = line.Substring(0, permitsIndex).TrimEnd();
        }

        _g997.Copyright_LorriVik_g1046(lines[lineIndex], out var typeParameters, out var typeParameterConstraints);
        _g1074._g1080(_g2259, typeParameters);

        string interfaceName = _g997._g1024(line);
        string aliasTypeIdentifierString;
        if (_g407._g448(interfaceName, out aliasTypeIdentifierString))
            line = _g1497._g1542(line, interfaceName, aliasTypeIdentifierString, false, true);

        AnalyzeInterface.AnalyzeInterfaceHeader(ref line, typeParameters, this, ref baseTypesText);

        _g2347._g2348._g2357(interfaceName, typeParameters, typeParameterConstraints, _g342.InterfaceType, true, false, false, new System.Collections.Generic.HashSet<_g593>());

        Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.InterfaceBlock));

        _g1074._g1102(lines, lineIndex, false);
    }

    private void ConvertInterfaceMember(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out bool handled)
    {
        handled = false;

        _g995 typeFound = _g997._g1012(line, Copyright_LorriVik_g646.Copyright_LorriVik_g651(line, (System.Collections.Generic.IReadOnlyList<string>)lines, lineIndex), "");

        if (_g997._g1042(typeFound))
            return;

        switch (typeFound)
        {
            case _g995.MethodHeader:
                if (_g997.Copyright_LorriVik_g1026(line).Length == 0)
                    line = _g1497._g1518(line) + (_g662._g700 + " " + line.TrimStart());
                if (_g997._g1009(line, lines, lineIndex))
                {
                    line = _g1497._g1542(line, _g662._g672 + " ", "", false, true);
                    return;
                }
                break;
            case _g995.FieldDeclaration:
                // Interface fields are constants, so final is dropped and static is added when
                // missing.
                line = _g1497._g1542(line, "final ", "", false, true);
                if (_g1497._g1548(line, "static", 0, true) == -1)
                {
                    string typeModifierWord = _g997.Copyright_LorriVik_g1026(line);
                    if (typeModifierWord.Length > 0)
                    {
                        int typeModifierWordIndex = _g1497._g1548(line, typeModifierWord, 0, true);
                        line = _g1473._g1475(line, typeModifierWordIndex, typeModifierWord.Length, (typeModifierWord + " static"));
                    }
                    else
                    {
                        line = (_g1497._g1518(line) + "static " + line.TrimStart());
                    }
                }
                break;
            case _g995.Other:
                handled = true;

                if (line.Contains(_g662._g700))
                    line = _g1497._g1542(line, (_g662._g700 + " "), "", false, true);

                if (line.Contains(_g662._g663))
                    line = _g1497._g1542(line, (_g662._g663 + " "), "", false, true);

                _g2347._g2348._g1420(_g1497.Copyright_LorriVik_g1536(lines, lineIndex));

                _g1074._g1079(_g2259);

                string methodName;
                MethodHeaders.ConvertMethodHeader(ref line, "", true, out bool _, out methodName, out _g589 _, false, this, out int _, out bool _);

                _g2255 = true;
                line = (_g1497._g1518(line) + ("def " + line.TrimStart().TrimEnd(';')));
                lines.Insert((lineIndex + 1), (_g1497._g1518(line) + "}"));
                lines.Insert((lineIndex + 1), (_g1497._g1518(line) + (_g2083._g2094 + "pass")));
                lines.Insert((lineIndex + 1), (_g1497._g1518(line) + "{"));
                _g2347._g2348._g1384();

                // add self to start of method parameters:
                int startIndex = line.IndexOf('(');
                if (startIndex > -1)
                {
                    if (_g1497._g1562(line, startIndex + 1) == ')')
                        line = line.Insert(startIndex + 1, "self");
                    else
                        line = line.Insert(startIndex + 1, "self, ");
                }

                line = line + ":";
                string hintText;
                if (DeclarationSymbolTable.Instance._g1628(out hintText))
                    line = _g1497._g1542(line, methodName + "(", hintText + "(", false, true);

                Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.MethodBlock));
                break;
        }
    }

    private void ConvertTryWithResources(ref string line, System.Collections.Generic.List<string> lines, ref int lineIndex, out bool exitLine)
    {
        exitLine = false;

        _g1074._g1102(lines, lineIndex, false);

        int catchVarIndex;
        if (Copyright_LorriVik_g646.Copyright_LorriVik_g651(line, (System.Collections.Generic.IReadOnlyList<string>)lines, lineIndex, out catchVarIndex))
        {
            int endTry;
            bool requiresGeneratedCode;
            bool isSynchronized;
            _g997._g1037(lines, lineIndex, out int _, out endTry, out int _, out requiresGeneratedCode, out isSynchronized);

            // Resources needing generated code, or synchronized ones, are wrapped in an explicit
            // try block instead of a with statement.
            exitLine = requiresGeneratedCode || isSynchronized;

            if (exitLine)
            {
                int index;
                for (index = lineIndex; index <= endTry; index++)
                {
                    if (lines[index].Length > 0)
                        lines[index] = _g2083._g2094 + lines[index];
                }

                var indent = _g1497._g1518(line);

                lines.Insert(endTry + 1, (indent + "}"));
                lines.Insert(lineIndex, (indent + "{"));
                lines.Insert(lineIndex, (indent + "try"));

                // Moves back one line so the loop's next pass reads the inserted "try" header
                // first.
                lineIndex = lineIndex - 1;
            }
            else
            {
                Copyright_LorriVik_g2256.Push(new BlockInfo(_g2167.TryWithResourceManagementBlock));

                var openParenthIndex = line.IndexOf('(');
                string resourcesValue = Copyright_LorriVik_g261._g267(line, openParenthIndex);
                string[] resources = _g1497._g1543(resourcesValue, ';', false);
                string pythonWithStatement = "";

                for (int i = 0; i < resources.Length; i++)
                {
                    if (i > 0)
                        pythonWithStatement = (pythonWithStatement + ", ");

                    string resource = resources[i].Trim();
                    string varName = _g933._g943(resource, 0);
                    if (resource == varName)
                    {
                        pythonWithStatement = (pythonWithStatement + resource);
                    }
                    else
                    {
                        int index = resource.IndexOf('=');
                        // An '=' inside parentheses is not a declaration, so the resource is kept
                        // as an expression.
                        if (index > -1 && !Copyright_LorriVik_g261._g280(resource, index, _g259.Round))
                        {
                            string resourceVarName = _g933._g940(resource, index - 1);
                            string resourceValue = resource.Substring(index + 1).TrimStart();

                            pythonWithStatement = (pythonWithStatement + resourceValue + " as " + resourceVarName);
                        }
                        else
                        {
                            pythonWithStatement = (pythonWithStatement + resource);
                        }
                    }
                }

                line = _g1497._g1518(line) + ("with " + pythonWithStatement + ":");
            }
        }
    }

    /// <summary>
    /// "assert c : msg" becomes "assert c, msg"; without a message the line is left alone.
    /// </summary>
    private void ConvertAssert(ref string line)
    {
        int colonIndex = _g1497.Copyright_LorriVik_g1546(line, ':', 0);
        if (colonIndex == -1)
            return;

        int startIndex = (_g1473._g1483(line, "assert") + "assert".Length);
        string assertionCondition = (line.Substring(startIndex, (colonIndex - startIndex)).Trim());
        string errorMessage = (line.Substring((colonIndex + 1)).Trim().TrimEnd(';'));
        line = (_g1497._g1518(line) + ("assert " + assertionCondition + ", " + errorMessage));
    }

    private void CheckCasePattern(ref string line)
    {
        int caseLabelStartIndex = _g1473._g1483(line, _g662._g667, 0);
        string caseLabel = line.Substring((caseLabelStartIndex + _g662._g667.Length)).TrimStart().TrimEnd(new char[]{':', ' '});
        if (caseLabel.IndexOf(' ') > -1)
        {
            if (_g1497.Copyright_LorriVik_g1546(line, "&&", 0, true) > -1)
                Copyright_LorriVik_g1206._g1229(_g600.CasePatternVariable);
            else if (_g1665._g1732(caseLabel + ";"))
            {
                // notify if there is anything more than just the pattern variable
                string variableName = _g1665.Copyright_LorriVik_g1726(caseLabel, -1, _g1663.None);
                if (variableName.Length > 0 && caseLabel.Substring(variableName.Length).TrimStart().Length > 0)
                    Copyright_LorriVik_g1206._g1229(_g600.CasePatternVariable);
            }
        }
    }

    private void CheckUnsignedRightShift(ref string line)
    {
        int searchStartIndex = -1;

        while ((searchStartIndex = _g1497.Copyright_LorriVik_g1546(line, ">>>", searchStartIndex + 1, true)) > -1)
        {
            if (AppCore.Copyright_LorriVik_g216)
                return;

            // Only a ">>>" that does not close a generic type is flagged.
            if (Copyright_LorriVik_g261._g292(line, searchStartIndex + 2) <= -1)
            {
                Copyright_LorriVik_g1206._g1229(_g600.UnsignedRightShift);
                break;      // no need to keep checking after one is found
            }
        }
    }

    private void RemoveUnboxingCalls(ref string line)
    {
        foreach (string precisionType in _g997._g998.Keys)
        {
            int searchStartIndex = -1;
            while ((searchStartIndex = _g1497.Copyright_LorriVik_g1546(line, ("." + precisionType), searchStartIndex + 1, true)) > -1)
            {
                if (AppCore.Copyright_LorriVik_g216)
                    return;

                string varDotType = _g1173._g1184(line, (searchStartIndex + 1));
                if (varDotType.Length > 0)
                {
                    string typeName;
                    string typeArguments;
                    string typeModifiers;
                    if (_g1949.Copyright_LorriVik_g1611(varDotType, out typeName, out typeArguments, out typeModifiers, false, false))
                    {
                        Copyright_LorriVik_g341 preciseType = _g997._g998[precisionType];
                        if (_g1949._g2012(typeName) == preciseType || (typeName == "BigInteger" || typeName == "java.math.BigInteger") &&
                            (preciseType == Copyright_LorriVik_g341.Int || preciseType == Copyright_LorriVik_g341.Long))
                        {
                            // An unboxing call such as ".intValue()" is removed when the receiver
                            // already has that numeric type; parentheses left around the receiver
                            // are stripped.
                            line = line.Remove(searchStartIndex, ("." + precisionType).Length);

                            if (_g1473._g1477(varDotType, '(') && Copyright_LorriVik_g261._g269(varDotType, 0) == (varDotType.Length - 1))
                            {
                                int varStartIndex = _g1473.Copyright_LorriVik_g1486(line, varDotType, searchStartIndex);
                                line = _g1473._g1475(line, varStartIndex, varDotType.Length, (varDotType.Substring(1, (varDotType.Length - 2))));
                            }
                        }
                    }
                }
            }
        }
    }

    private void ConvertInstanceof(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        int searchStartIndex = line.Length;
        // Searching backwards keeps earlier matches at their positions while later ones are
        // replaced.
        while (searchStartIndex > 0 && (searchStartIndex = _g1497._g1550(line, "instanceof", searchStartIndex - 1, true)) > -1)
        {
            if (AppCore.Copyright_LorriVik_g216)
                return;

            int startIndex = (searchStartIndex + "instanceof".Length);
            string instanceofTypeName = (_g1665.Copyright_LorriVik_g1726(line, startIndex, _g1663.None));
            if (instanceofTypeName.Length == 0)
                continue;

            if (_g160._g164)
                _g305._g308(instanceofTypeName.Trim());

            int instanceofTypeNameStartIndex = _g1473._g1483(line, instanceofTypeName, startIndex);
            string instanceofVariableName = (_g1665._g1725(line, searchStartIndex, _g1663.None));
            bool handled = false;

            int varNameStartIndex = (instanceofTypeNameStartIndex + instanceofTypeName.Length);
            if (varNameStartIndex < line.Length)
            {
                // pattern matching for instanceof:
                string varName = _g933._g943(line, varNameStartIndex);
                if (varName.Length > 0 && !_g1130._g1159(varName))
                {
                    if (lines != null && lineIndex > -1)
                    {
                        string instanceofVariableNameTrimmed = (_g1665._g1725(line, searchStartIndex, _g1663.None)).Trim();
                        if ((instanceofVariableNameTrimmed.Length > 0) && !_g1497._g1525(line, 0, _g662._g719, true, true))
                        {
                            _g1664 insertionBlock = _g1665._g1744(line);

                            string instanceofResultVarName = _g2083._g2107;
                            // Pattern matching "x instanceof T t" becomes a boolean result
                            // variable plus a conditional cast, both converted as fragments and
                            // inserted before the current line.
                            string instanceofResultVarDeclaration = Copyright_LorriVik_g2261("boolean " + instanceofResultVarName + " = " + (instanceofVariableName.Trim() + " instanceof " + instanceofTypeName + ";"), true, null, false);

                            bool inserted;
                            _g1665._g1745(ref line, insertionBlock, output, instanceofResultVarDeclaration, lines, lineIndex, out inserted, this, "", "");
                            if (inserted)
                                insertionBlock = _g1664.IfBlock;

                            string castConvertedString = (instanceofTypeName + " " + varName + " = " + instanceofResultVarName + " ? (" + (instanceofTypeName.Trim() + ")" + instanceofVariableNameTrimmed) + " : null;");

                            castConvertedString = Copyright_LorriVik_g2261(castConvertedString, true, null, false);
                            _g1665._g1745(ref line, insertionBlock, output, castConvertedString, lines, lineIndex, out inserted, this, "", "");

                            int expressionStartIndex = _g1473.Copyright_LorriVik_g1486(line, instanceofVariableName.Trim(), searchStartIndex);
                            int expressionEndIndex = (_g1473._g1483(line, varName, varNameStartIndex) + varName.Length);
                            line = _g1473._g1475(line, expressionStartIndex, (expressionEndIndex - expressionStartIndex), instanceofResultVarName);

                            string typeName;
                            string typeArguments;
                            string typeModifiers;
                            _g1665._g1704(instanceofTypeName, out typeName, out typeArguments, out typeModifiers);

                            DeclarationSymbolTable.Instance.AddReferencedParent(varName, this.Copyright_LorriVik_g2256.Count, false, typeArguments, typeModifiers, typeName);

                            handled = true;
                        }
                    }

                    if (!handled)
                        Copyright_LorriVik_g1206._g1229(_g600.InstanceOfOperatorPatternVariable);
                }
            }

            if (!handled)
            {
                // Without a pattern variable, "x instanceof T" becomes "isinstance(x, T)".
                int expressionStartIndex = _g1473.Copyright_LorriVik_g1486(line, instanceofVariableName, searchStartIndex);
                line = _g1473._g1475(line, expressionStartIndex, (varNameStartIndex - expressionStartIndex), "isinstance(" + instanceofVariableName.Trim() + ", " + instanceofTypeName + ")");
            }
        }
    }

    private void ConvertEnumValueCalls(ref string line)
    {
        int startIndex = -1;

        // convert .valueOf(...) to an indexer:
        while ((startIndex = _g1497.Copyright_LorriVik_g1546(line, ".valueOf(", startIndex + 1, true)) > -1)
        {
            string varName = _g1173._g1184(line, (startIndex + 1));
            if (varName.Length > 0 && DeclarationSymbolTable.Instance._g1608(varName))
            {
                int openParenthIndex = line.IndexOf('(', startIndex);
                int closeParenthIndex = Copyright_LorriVik_g261._g269(line, openParenthIndex);
                if (closeParenthIndex > -1)
                {
                    string consArg = Copyright_LorriVik_g261._g267(line, openParenthIndex, closeParenthIndex);
                    line = _g1473._g1475(line, startIndex, 1 + closeParenthIndex - startIndex, ("[" + consArg + "]"));
                }
            }
        }

        // convert .values() to a list:
        startIndex = -1;
        while ((startIndex = _g1497.Copyright_LorriVik_g1546(line, ".values()", startIndex + 1, true)) > -1)
        {
            string varName = _g1173._g1184(line, (startIndex + 1));
            if (varName.Length > 0)
            {
                if (DeclarationSymbolTable.Instance._g1608(varName))
                {
                    int expressionStartIndex = _g1473.Copyright_LorriVik_g1486(line, varName, startIndex);
                    int valuesIndex = (startIndex + ".values()".Length);
                    // "E.values().length" becomes len(...) first; both indexes move by the four
                    // characters of "len(" so the list rewrite still finds its span.
                    if (valuesIndex < line.Length && _g1497._g1525(line, valuesIndex, ".length", false, true))
                    {
                        int wholeExpressionEndIndex = (valuesIndex + ".length".Length);
                        string currentExpression = line.Substring(expressionStartIndex, (valuesIndex - expressionStartIndex));
                        line = _g1473._g1475(line, expressionStartIndex, (wholeExpressionEndIndex - expressionStartIndex), "len(" + currentExpression + ")");
                        startIndex += "len(".Length;
                        expressionStartIndex += "len(".Length;
                    }
                    int closingParenthIndex = line.IndexOf(')', startIndex);
                    line = _g1473._g1475(line, expressionStartIndex, 1 + closingParenthIndex - expressionStartIndex, "[e for e in " + varName + "]");
                }
            }
        }
    }

    private void ConvertNewExpressions(ref string line)
    {
        int startIndex = -1;

        while ((startIndex = _g1497._g1548(line, "new ", startIndex + 1, true)) > -1)
        {
            string typeName = line.Substring(startIndex + "new ".Length);
            string className = _g933._g943(typeName, 0);
            // Type arguments are removed before array and constructor handling so "new A<B>[3]"
            // matches the array checks.
            if (typeName.StartsWith(className + "<") || typeName.StartsWith(className + " <"))
            {
                // remove type arguments:
                int lessThanIndex = _g1497.Copyright_LorriVik_g1546(line, '<', startIndex);
                int greaterThanIndex = Copyright_LorriVik_g261.Copyright_LorriVik_g291(line, lessThanIndex);
                if (greaterThanIndex > -1)
                {
                    line = line.Substring(0, lessThanIndex).TrimEnd() + line.Substring(greaterThanIndex + 1).TrimStart();
                    typeName = line.Substring(startIndex + "new ".Length);
                }
            }

            if (typeName.StartsWith(className + "[") || typeName.StartsWith(className + " ["))
            {
                // array creation:
                int openBracketIndex = line.IndexOf('[', startIndex);
                int closeBracketIndex = Copyright_LorriVik_g261._g289(line, openBracketIndex);
                // Every dimension is taken: "new int[2][3]" ends at the last ']'.
                while (closeBracketIndex > -1 && _g1497._g1562(line, closeBracketIndex + 1) == '[')
                    closeBracketIndex = Copyright_LorriVik_g261._g289(line, line.IndexOf('[', closeBracketIndex + 1));
                if (_g1497._g1562(line, closeBracketIndex + 1) == '{')
                {
                    // array with initializer:
                    int curlyBracketOpenIndex = _g1497.Copyright_LorriVik_g1546(line, '{', closeBracketIndex + 1);
                    int curlyBracketCloseIndex = Copyright_LorriVik_g261._g269(line, curlyBracketOpenIndex);
                    if (curlyBracketCloseIndex > -1)
                    {
                        string arrays = Copyright_LorriVik_g261._g267(line, curlyBracketOpenIndex, curlyBracketCloseIndex);
                        if (arrays.Trim().Length > 0)
                        {
                            arrays = _g1497._g1540(arrays, "{", "[", true, true);
                            arrays = _g1497._g1540(arrays, "}", "]", true, true);
                            line = _g1473._g1475(line, curlyBracketOpenIndex, 1 + curlyBracketCloseIndex - curlyBracketOpenIndex, "[" + arrays.Trim() + "]");
                        }
                        else
                        {
                            line = _g1473._g1475(line, curlyBracketOpenIndex, 1 + curlyBracketCloseIndex - curlyBracketOpenIndex, "[]");
                        }
                    }
                    // Everything from "new" up to the initializer is removed, so "new int[]{1, 2}"
                    // becomes "[1, 2]".
                    line = line.Remove(startIndex, (curlyBracketOpenIndex - startIndex));
                    _g1497._g1549(ref line);
                    line = _g1497._g1540(line, "=[", "= [", true, true);
                    line = _g1497._g1540(line, "( [", "([", true, true);
                }
                else
                {
                    string typeForDefault;
                    if (Copyright_LorriVik_g261._g267(line, openBracketIndex).Trim().Length > 0)
                        typeForDefault = _g1074._g1103(line.Substring(openBracketIndex, (1 + closeBracketIndex - openBracketIndex)), PythonTypes.DefaultValue(className));
                    else
                        typeForDefault = "[]";
                    line = _g1473._g1475(line, startIndex, (1 + closeBracketIndex - startIndex), typeForDefault);
                }
            }
            else
            {
                int newWordEndIndex = (startIndex + "new".Length);
                string creationExpression = _g1665.Copyright_LorriVik_g1726(line, newWordEndIndex, _g1663.None);
                string targetTypeName;
                bool isInitializedCollection = false;
                if (_g1473._g1480(creationExpression, ')'))
                {
                    int argumentsOpenParenthIndex = Copyright_LorriVik_g261._g274(creationExpression, (creationExpression.Length - 1));
                    if (argumentsOpenParenthIndex > -1)
                    {
                        targetTypeName = creationExpression.Substring(0, argumentsOpenParenthIndex).TrimEnd();
                        int argumentsCloseParenthIndex = Copyright_LorriVik_g261._g269(creationExpression, argumentsOpenParenthIndex);
                        if (argumentsCloseParenthIndex > -1)
                        {
                            int expressionStartIndex = _g1473._g1483(line, creationExpression, newWordEndIndex);
                            int expressionEndIndex = (expressionStartIndex + creationExpression.Length);
                            if (_g962.Copyright_LorriVik_g976(targetTypeName))
                            {
                                string initialValue = Copyright_LorriVik_g261._g267(creationExpression, argumentsOpenParenthIndex, argumentsCloseParenthIndex);
                                int openParenthIndex = line.IndexOf('(', startIndex);
                                int closeParenthIndex = Copyright_LorriVik_g261._g269(line, openParenthIndex);
                                if (closeParenthIndex > -1)
                                {
                                    line = _g1473._g1475(line, startIndex, (1 + closeParenthIndex - startIndex), initialValue);
                                    continue;
                                }
                            }
                            else if (targetTypeName == "String")
                            {
                                line = _g1473._g1475(line, expressionStartIndex, targetTypeName.Length, "str");
                            }
                            else if (_g997._g1045(targetTypeName))
                            {
                                // A no-argument list or map constructor becomes the literal "[]"
                                // or "{}"; one with arguments keeps its call with the type renamed
                                // to list or dict.
                                if (creationExpression == targetTypeName + "()")
                                {
                                    isInitializedCollection = true;
                                    line = _g1473._g1475(line, startIndex, (expressionEndIndex - startIndex), "[]");
                                }
                                else
                                {
                                    line = _g1473._g1475(line, expressionStartIndex, targetTypeName.Length, "list");
                                }
                            }
                            else if (PythonTypes.IsMapType(targetTypeName))
                            {
                                if (creationExpression == targetTypeName + "()")
                                {
                                    isInitializedCollection = true;
                                    line = _g1473._g1475(line, startIndex, (expressionEndIndex - startIndex), "{}");
                                }
                                else
                                {
                                    line = _g1473._g1475(line, expressionStartIndex, targetTypeName.Length, "dict");
                                }
                            }
                        }
                    }
                    else
                    {
                        targetTypeName = creationExpression;
                    }
                }
                else
                {
                    targetTypeName = creationExpression;
                }

                // A collection already replaced by a literal has no "new" left to remove.
                if (!isInitializedCollection)
                {
                    if (_g1473._g1480(targetTypeName, '>'))
                    {
                        int lessThanIndex = line.IndexOf('<', newWordEndIndex);
                        if (lessThanIndex > -1)
                        {
                            int greaterThanIndex = Copyright_LorriVik_g261.Copyright_LorriVik_g291(line, lessThanIndex);
                            if (greaterThanIndex > -1)
                                line = line.Remove(lessThanIndex, (1 + greaterThanIndex - lessThanIndex));
                        }
                    }
                    line = line.Remove(startIndex, "new ".Length);
                }
            }
        }
    }

    private void ConvertCastCalls(ref string line)
    {
        if (line.IndexOf('.') == -1)
            return;

        int startIndex = -1;

        while ((startIndex = _g1497._g1548(line, _g1130.Copyright_LorriVik_g1166, startIndex + 1, true)) > -1)
        {
            if (AppCore.Copyright_LorriVik_g216)
                return;

            int endIndex = startIndex + _g1130.Copyright_LorriVik_g1166.Length;
            if (endIndex == line.Length)
                continue;

            char currentChar = _g1497._g1562(line, endIndex);

            if (currentChar == '(')
                continue;

            if (currentChar == '=')
                continue;

            string typeName = _g933._g943(line, endIndex + 1);
            if (typeName.Length == 0)
                continue;

            int openParenthIndex = line.IndexOf('(', startIndex);
            if (openParenthIndex == -1)
                continue;

            string typeParameter;

            int typeNameEndIndex = _g1473._g1483(line, typeName, (endIndex + 1)) + typeName.Length;

            char nextCharAfterType = _g1497._g1562(line, typeNameEndIndex);
            int argumentsOpenParenthIndex;
            if (nextCharAfterType == '<')
            {
                int lessThanIndex = line.IndexOf('<', typeNameEndIndex);
                int greaterThanIndex = Copyright_LorriVik_g261.Copyright_LorriVik_g291(line, lessThanIndex);
                if (_g1497._g1562(line, greaterThanIndex + 1) != '(')
                    continue;

                argumentsOpenParenthIndex = line.IndexOf('(', (greaterThanIndex + 1));
                typeParameter = line.Substring(lessThanIndex, 1 + greaterThanIndex - lessThanIndex);
            }
            else
            {
                if (nextCharAfterType != '(')
                    continue;

                argumentsOpenParenthIndex = openParenthIndex;

                typeParameter = "";
            }

            int valueStartIndex;
            int valueEndIndex;
            if (_g1665._g1720(ref line, ref startIndex, ref argumentsOpenParenthIndex, out valueStartIndex, out valueEndIndex))
            {
                _g2299 castGap = new _g2299(typeName, typeParameter, "");
                int indexAfterValue = valueEndIndex + 1;
                _g2299._g2327(castGap, ref line, ref valueStartIndex, ref indexAfterValue);
            }
        }
    }

    private void ConvertCasts(ref string line)
    {
        if (line.IndexOf('(') == -1)
            return;

        int searchStartIndex = -1;

        while ((searchStartIndex = _g1497.Copyright_LorriVik_g1546(line, "((", searchStartIndex + 1, true)) > -1)
        {
            if (AppCore.Copyright_LorriVik_g216)
                return;

            int closeParenthIndex = Copyright_LorriVik_g261._g269(line, searchStartIndex);
            if (closeParenthIndex == -1)
                break;

            string typePart;
            if (_g608._g635(ref line, searchStartIndex + 1, out int _, out typePart, out string _))
            {
                int valueStartIndex = closeParenthIndex + 1;

                string typeName;
                string typeArguments;
                string typeModifiers;
                _g1665._g1704(typePart, out typeName, out typeArguments, out typeModifiers);

                if (typeName.Length > 0 && _g933._g938(typeName))
                    _g2299._g2327(new _g2299(typeName, typeArguments, typeModifiers), ref line, ref searchStartIndex, ref valueStartIndex);
            }
        }
    }

    private void AddOuterInstanceField(string line, string className, System.Collections.Generic.List<string> lines, int lineIndex, string typeHint)
    {
        int initIndex;
        if (Copyright_LorriVik_g646._g653((System.Collections.Generic.IReadOnlyList<string>)lines, "{", lineIndex, true, false, out initIndex, "", false))
        {
            string indentedLine = _g1497._g1518(line);
            if (_g2347._g2348._g1403 > 0 && indentedLine.Length > _g2083._g2094.Length)
                indentedLine = indentedLine.Substring(_g2083._g2094.Length);
            string hintText = _g2347._g2348._g1410;
            string nestedTypeNumberingText = _g2347._g2348.Copyright_LorriVik_g1436;
            DeclarationSymbolTable.Instance.AddDeclaredType(_g980._g984, true, className, false, false, nestedTypeNumberingText, "", hintText, false);
            int index = (initIndex + 1);
            lines.Insert(index, (indentedLine + (_g2083._g2094 + ("private final " + hintText + nestedTypeNumberingText + " " + _g980._g984 + ";"))));
            ++index;
            lines.Insert(index, "");
            _g2407 currentMethodInfo = DeclarationSymbolTable.Instance._g1593;
            if ((currentMethodInfo == null) || !currentMethodInfo._g1457)
            {
                if (currentMethodInfo != null)
                    currentMethodInfo.Copyright_LorriVik_g2411();

                ++index;
                lines.Insert(index, (indentedLine + (_g2083._g2094 + ("public " + className + "()"))));
                ++index;
                lines.Insert(index, (indentedLine + (_g2083._g2094 + "{")));
                if (typeHint.Length > 0)
                {
                    _g2407 constructorInfoBase = DeclarationSymbolTable.Instance._g1594(typeHint);
                    if (constructorInfoBase != null && constructorInfoBase._g1452)
                    {
                        string arguments = _g980._g985(typeHint, hintText);
                        ++index;
                        lines.Insert(index, (indentedLine + (_g2083._g2094 + _g2083._g2094 + ("super(" + arguments + ");"))));
                    }
                }

                ++index;
                lines.Insert(index, (indentedLine + (_g2083._g2094 + "}")));
                ++index;
                lines.Insert(index, "");
            }
        }
    }

    /// <summary>
    /// Simplifies generic arguments: unbounded wildcards are dropped, "? extends T" becomes T,
    /// super bounds are flagged, and any other complex argument leaves the list untouched.
    /// </summary>
    private void ConvertGenericArguments(ref string line)
    {
        int searchStartIndex = -1;

        while ((searchStartIndex = _g1497.Copyright_LorriVik_g1546(line, '<', searchStartIndex + 1)) > -1)
        {
            if (AppCore.Copyright_LorriVik_g216)
                return;

            // A "<<" shift operator is skipped, not taken as a generic bracket.
            if (searchStartIndex + 1 < line.Length && line[searchStartIndex + 1] == '<')
            {
                searchStartIndex += 1;
                continue;
            }

            int toIndex;
            if ((toIndex = Copyright_LorriVik_g261.Copyright_LorriVik_g291(line, searchStartIndex)) > -1)
            {
                string inner = Copyright_LorriVik_g261.Copyright_LorriVik_g266(line, searchStartIndex);

                string conv = "";
                if (inner.Trim().Length > 0)
                {
                    bool unsupported = false;

                    toIndex = Copyright_LorriVik_g261.Copyright_LorriVik_g291(line, searchStartIndex);

                    // split the types inside the <>
                    string[] innerParts = _g1497._g1543(inner, ',', false);

                    for (int i = 0; i < innerParts.Length; i++)
                    {
                        // skip unbounded wildcards:
                        if (innerParts[i].Trim() == "?")
                            continue;

                        // "? extends IC" -> "IC"
                        if (_g1473._g1478(innerParts[i].TrimStart(), "? extends "))
                            innerParts[i] = innerParts[i].TrimStart().Substring("? extends ".Length);

                        if (conv.Length > 0)
                            conv += ", ";

                        string constraint = _g933._g943(innerParts[i], 0);

                        if (_g1473._g1483(innerParts[i], " " + _g662._g707) > -1)
                        {
                            Copyright_LorriVik_g1206._g1229(_g600.GenericSuperConstraint);
                            innerParts[i] = constraint;
                        }

                        if (_g160._g164)
                            _g305._g308(constraint);

                        if (constraint != innerParts[i].Trim())
                        {
                            if (_g1473._g1478(_g1473._g1474(innerParts[i]), (constraint + "[")))
                            {
                                // only plain array types are kept
                                int openIndex = innerParts[i].IndexOf('[');
                                if (Copyright_LorriVik_g261._g289(innerParts[i], openIndex) != (innerParts[i].TrimEnd().Length - 1))
                                {
                                    unsupported = true;
                                    break;
                                }
                            }
                            else if (_g1497._g1525(innerParts[i], 0, (constraint + " " + _g662._g677), true, true))
                            {
                                int index = _g1497._g1548(innerParts[i], _g662._g677, 0, true);
                                innerParts[i] = innerParts[i].Substring(0, index).Trim();
                            }
                            else if (!_g1473._g1478(_g1473._g1474(innerParts[i]), (constraint + "<")))
                            {
                                unsupported = true;
                                break;
                            }
                        }

                        conv += innerParts[i].Trim();
                    }

                    if (unsupported)
                        continue;
                }

                if (conv.Length > 0)
                    line = _g1473._g1475(line, searchStartIndex, 1 + toIndex - searchStartIndex, ("<" + conv + ">"));
            }
        }
    }

    /// <summary>
    /// Pops the top block and reports whether it closed a class, method, interface or enum; with
    /// onlyWaitingBlock the block is still removed even when null is returned.
    /// </summary>
    private BlockInfo PopBlock(bool onlyWaitingBlock, out bool exitsClass, out bool exitsMethod, out bool exitsInterface, out bool exitsEnum)
    {
        exitsClass = false;
        exitsMethod = false;
        exitsInterface = false;
        exitsEnum = false;

        if (this.Copyright_LorriVik_g2256.Count == 0)
            return null;

        BlockInfo theBlockInfo = Copyright_LorriVik_g2256.Pop();

        if (onlyWaitingBlock)
        {
            if (theBlockInfo.State != _g607.WaitingForClosingBrace)
                return null;
        }

        switch (theBlockInfo.BlockType)
        {
            case _g2167.ClassBlock:
                exitsClass = true;
                break;
            case _g2167.MethodBlock:
                exitsMethod = true;
                break;
            case _g2167.InterfaceBlock:
                exitsInterface = true;
                break;
            case _g2167.EnumBlock:
                exitsEnum = true;
                break;
        }

        return theBlockInfo;
    }

    /// <summary>
    /// Returns the innermost if, else-if or else block, searching from the top of the stack.
    /// </summary>
    private BlockInfo FindConditionalBlock()
    {
        if (Copyright_LorriVik_g2256 != null)
        {
            if (Copyright_LorriVik_g2256.Count > 0)
            {
                BlockInfo[] stack = this.Copyright_LorriVik_g2256.ToArray();
                for (int i = 0; i < stack.Length; i++)
                {
                    switch (stack[i].BlockType)
                    {
                        case _g2167.IfBlock:
                        case _g2167.ElseIfBlock:
                        case _g2167.ElseBlock:
                            return stack[i];
                    }
                }
            }
        }
        return null;
    }
}
