internal sealed class MainPass
{
    private bool isStaticMethod;
    /// <summary>
    /// Built from the return type that ConvertMethodHeader reports, and null when the header has
    /// none or after EndMethod. Only plain return statements consult it. Abstract and interface
    /// method headers never assign it; a value left from an earlier method has already been cleared
    /// by EndMethod.
    /// </summary>
    private ReturnValueConverter returnValueConverter;
    /// <summary>
    /// Number of do-while loops currently open: the do line increments it and the matching closing
    /// while line decrements it. It selects the flag name, so depth 1 uses loop_condition while
    /// depth 2 uses loop_condition2, which keeps an inner loop's flag from overwriting the outer
    /// one.
    /// </summary>
    private int doLoopDepth;
    private bool inConstructor;
    /// <summary>
    /// True from an enum header until the enum's closing brace. While it is set, every non-block
    /// line goes to enumConverter.ConvertConstants first, and block-line classification,
    /// initializer detection and the outer-instance test in constructors read it as well.
    /// </summary>
    private bool inEnumBody;
    // The nesting paths ("Outer.Inner") of the types whose static initializers are to be called.
    private System.Collections.Generic.List<string> staticInitializerTypeNames = new System.Collections.Generic.List<string>();

    /// <summary>
    /// Filled by LineClassifier.RecordImport from single-name imports; ConvertLine rewrites the
    /// names held here and in importedMembers in every later line before any other step, and both
    /// dictionaries are handed to the anonymous class converter. DeepCopy gives a fragment its own
    /// copies.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> importedTypes = new System.Collections.Generic.Dictionary<string, string>();
    private System.Collections.Generic.Dictionary<string, string> importedMembers = new System.Collections.Generic.Dictionary<string, string>();

    /// <summary>
    /// Carries the state of the enum being converted, from ConvertHeader through ConvertConstants.
    /// It is cloned for fragments and reset when the enum's closing brace is read.
    /// </summary>
    private EnumConverter enumConverter = new EnumConverter();
    /// <summary>
    /// Records the static imports that ConvertImport accepted; the statically imported math, print
    /// and printf rewrites consult it. DeepCopy does not replace it, so a fragment converter shares
    /// the caller's tracker.
    /// </summary>
    private StaticImportTracker importTracker = new StaticImportTracker();

    /// <summary>
    /// Carries a deep-copied converter from ConvertFragment into Execute. It is non-null only while
    /// a ConvertFragment call runs, and Execute reads it only on the fragment path.
    /// </summary>
    private static MainPass sourceConverter = null;

    /// <summary>
    /// One entry per open block, innermost on top. Headers push entries, opening braces mark them,
    /// closing braces pop them, and the count doubles as the scope depth handed to the symbol table
    /// when loop, catch and pattern variables are registered or dropped.
    /// </summary>
    public System.Collections.Generic.Stack<BlockInfo> BlockStack { get; private set; } = new System.Collections.Generic.Stack<BlockInfo>();

    /// <summary>
    /// One SwitchStatementInfo per open switch whose header was read. Case and default lines use
    /// the top entry, and it is popped when a closing brace ends a SwitchBlock, so it stays in step
    /// with the SwitchBlock entries of BlockStack.
    /// </summary>
    public System.Collections.Generic.Stack<SwitchStatementInfo> SwitchStack { get; private set; } = new System.Collections.Generic.Stack<SwitchStatementInfo>();

    /// <summary>
    /// Collects the Python modules and names the converted code needs, such as enum, math, ClassVar
    /// and the types of the folder; a full-file run writes them to the output after the last line.
    /// DeepCopy keeps this reference, so anything a fragment requires lands on the caller's
    /// collection.
    /// </summary>
    public PythonImports PythonImports { get; private set; } = new PythonImports();

    /// <summary>
    /// Type parameter names gathered from class, interface and method headers. DeepCopy copies the
    /// set, so names a fragment adds stay in the fragment.
    /// </summary>
    public System.Collections.Generic.HashSet<string> TypeParameterNames { get; private set; } = new System.Collections.Generic.HashSet<string>();

    /// <summary>
    /// True while the lines being read are statements rather than type members. When false,
    /// ConvertLine classifies each line as a header, field, import or package; when true every line
    /// is a plain statement. Method headers, try, do and any plain statement reached at type level
    /// set it; EndMethod clears it.
    /// </summary>
    public bool InMethod { get; private set; }

    /// <summary>
    /// Instances come only from Execute and DeepCopy, so every converter starts either with empty
    /// stacks and collections or with a copy of another converter's state.
    /// </summary>
    private MainPass()
    {
    }

    /// <summary>
    /// Used only by ConvertFragment, so a fragment starts with the caller's open blocks, switches,
    /// imports, type parameters and flags but cannot change the caller's collections.
    /// </summary>
    private MainPass DeepCopy
    {
        get
        {
            // MemberwiseClone shares every reference field, so anything mutable that the clone may
            // change has to be replaced below; the value-type flags (depth counter,
            // static/constructor/enum flags) are copied by value already.
            MainPass theClone = (MainPass)this.MemberwiseClone();

            // MemberwiseClone only copies references, so the collections and nested objects are cloned explicitly:
            theClone.BlockStack = CollectionCopier.Copy(this.BlockStack, (BlockInfo c) => { return c.Clone; });
            theClone.importedTypes = CollectionCopier.Copy(this.importedTypes);
            theClone.importedMembers = CollectionCopier.Copy(this.importedMembers);
            theClone.enumConverter = this.enumConverter.Clone;
            theClone.TypeParameterNames = CollectionCopier.Copy(this.TypeParameterNames, null);
            theClone.SwitchStack = CollectionCopier.Copy(this.SwitchStack, (SwitchStatementInfo s) => { return s.Clone; });

            // The fields not replaced above, namely PythonImports, importTracker,
            // returnValueConverter and staticInitializerTypeNames, stay shared with the original
            // converter.
            return theClone;
        }
    }

    /// <summary>
    /// Converts a short piece of Java, such as a statement built while another line is handled, and
    /// returns the Python text without the file-level resets or import lines. With codeConverter
    /// null a new converter is made whose InMethod is the inMethod argument; when a converter is
    /// given, the copy keeps that converter's InMethod and the argument has no effect.
    /// </summary>
    public static string ConvertFragment(string code, bool inMethod = true, MainPass codeConverter = null, bool trackIndentation = false)
    {
        try
        {
            // The caller's converter is deep-copied so converting a fragment (for example a
            // generated helper statement) can push blocks, record imports and change flags without
            // disturbing the caller's block stack or import state.
            MainPass.sourceConverter = (codeConverter == null ? null : codeConverter.DeepCopy);
            // isFragment true skips the file resets, the per-line note handling and the final
            // type-variable and import output; the empty file name is only passed on to tracing.
            return MainPass.Execute(code, true, trackIndentation, inMethod, "");
        }
        finally
        {
            // The static slot is always cleared, even when conversion throws, so a later full-file
            // conversion never picks up a stale fragment converter.
            MainPass.sourceConverter = null;
        }
    }

    /// <summary>
    /// Returns the converted Python text for code, or an empty string as soon as cancellation is
    /// requested. isFragment selects the path that reuses the converter from ConvertFragment;
    /// trackIndentation lets a fragment still update CodeText.CurrentLineIndent; inMethod sets the
    /// starting InMethod of a fresh converter.
    /// </summary>
    public static string Execute(string code, bool isFragment, bool trackIndentation, bool inMethod, string fileName)
    {
        // TickCount is read once here so the pass time logged at the end covers the setup, the
        // line loop and the import output.
        int ticksAtStart = System.Environment.TickCount;

        System.Text.StringBuilder output = new System.Text.StringBuilder();

        MainPass codeConverter;
        // Only fragment conversions reuse the copied converter; a full file always starts from a
        // fresh converter whose in-method flag comes from the caller.
        if (isFragment && MainPass.sourceConverter != null)
            codeConverter = MainPass.sourceConverter;
        else
        {
            codeConverter = new MainPass();
            codeConverter.InMethod = inMethod;
        }

        // The lines are copied into a List because the converters insert, replace and mark lines
        // while the loop runs.
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(CodeText.SplitLines(code));

        if (!isFragment)
        {
            // File-wide, class-wide and method-wide state held outside this instance is cleared
            // only for a full file; a fragment runs inside the caller's context and must see that
            // state unchanged.
            ConversionContext.Instance.ResetForFile(false, fileName);

            ScopedState.ResetFileState();
            ScopedState.ResetClassState();
            ScopedState.ResetMethodState();

            // For snippet text whose file has instance fields, a Java method named __init__
            // holding the class declarations is put in front of the source, so the ordinary
            // method-header path converts it like any other method.
            if (ConversionState.ConvertingSnippetText && ForceDeclarationListHelper.FileHasInstanceFields)
            {
                // InMethod is cleared so the inserted header is classified as a type member, and
                // therefore as a method header, rather than as a statement.
                codeConverter.InMethod = false;
                int i = -1;
                // Starting at -1 and pre-incrementing makes each insert land right after the
                // previous one, so the synthesized __init__ header, brace, body and closing brace
                // end up as lines 0, 1, 2.. in order before the source.
                i++;
                lines.Insert(i, OutputText.IndentUnit + "public void __init__()");
                i++;
                lines.Insert(i, OutputText.IndentUnit + "{");
                // The helper takes i by reference and advances it past whatever body lines it
                // inserts, so the closing brace inserted next follows the generated body rather
                // than landing inside it.
                ForceDeclarationListHelper.InsertClassDeclarations(lines, ref i, (OutputText.IndentUnit + OutputText.IndentUnit));
                i++;
                lines.Insert(i, OutputText.IndentUnit + "}");
            }
        }

        // Read once, so the trace setting cannot change partway through a file.
        bool trackTime = TraceLog.Enabled;

        // Starting at -1 means the first pre-increment reads index 0; the loop ends after the last
        // index of the list as it stands at that moment.
        int lineIndex = -1;
        // The condition is rechecked each pass because converters may insert lines into the list
        // or move lineIndex back (for example by decrementing it so a rewritten line is read
        // again), so the count cannot be cached.
        while (lineIndex < lines.Count - 1)
        {
            // A set cancel flag aborts the whole conversion and returns an empty result instead of
            // partial output.
            if (AppCore.CancelRequested)
                return "";

            lineIndex++;

            // A trailing '\r' is removed so exact comparisons such as the "ignore" test below
            // match.
            string line = lines[lineIndex].TrimEnd('\r');

            // Lines overwritten with "ignore" by earlier steps (a dropped import's trailing blank
            // line, or a do-while ending in "while (true)") are skipped so they never reach the
            // output.
            if (line == "ignore")
                continue;

            if (trackTime)
                TraceLog.LogLine(line, "MainPass.Execute", fileName, isFragment);

            // ConvertLine receives lineIndex by reference and may move it back so a rewritten line
            // is read again, or insert lines after it that later passes read.
            codeConverter.ConvertLine(ref line, lines, ref lineIndex, isFragment, trackIndentation, output);
        }

        if (!isFragment)
        {
            // After all lines, type-variable declarations and then the collected imports are
            // added; fragments skip both so their text can be spliced into the caller's output.
            StatementConverter.InsertTypeVarDeclarations(codeConverter, output);

            codeConverter.PythonImports.AddImportLines(output);
        }

        if (trackTime)
            TraceLog.LogPassTime(fileName, System.Environment.TickCount - ticksAtStart, "MP");

        return output.ToString();
    }

    /// <summary>
    /// Converts one line and appends its Python text to output, or appends nothing when a handler
    /// consumes the line. line, lines and lineIndex may all change: handlers rewrite the line,
    /// insert lines after it and move the index. Any exception is caught at the end and reported
    /// into the output, so one line's failure never ends the loop in Execute.
    /// </summary>
    private void ConvertLine(ref string line, System.Collections.Generic.List<string> lines, ref int lineIndex, bool isFragment, bool trackIndentation, System.Text.StringBuilder output)
    {
        // A separate copy of the index is kept because field, var and method-end handlers advance
        // it by reference independently of the main loop index, which other branches may also
        // change.
        int originalIndex = lineIndex;

        if (!isFragment)
        {
            // Notes are cleared per line only in a full file, so a fragment converted while a line
            // is handled adds its notes to those of the enclosing line.
            ConversionNotes.ClearPendingNotes();

            // Both start as the raw line; CurrentLine is updated after imported names are
            // replaced, while OriginalLine keeps the text as read.
            ConversionState.CurrentLine = line;
            ConversionState.OriginalLine = line;
        }

        // Indentation is recorded for full files and for fragments that ask for it; other
        // fragments leave the enclosing line's indentation in place.
        if (!isFragment || trackIndentation)
            CodeText.CurrentLineIndent = CodeText.LeadingWhiteSpace(line);

        string commentStatement = "";
        string baseTypesText = "";

        // These flags carry what the classification branches found to the later steps:
        // isInitializedField and isVarDeclaration mark declarations for the replacement calls,
        // closesDoWhile asks for the do-while block to be popped after writing, and
        // followingStatement holds code that shared a line with a do-while end.
        bool isInitializedField = false;
        bool isVarDeclaration = false;
        bool closesDoWhile = false;

        // Stays Other for every line inside a method, so only type-level lines are ever classified
        // as headers, fields, imports or packages.
        LineKind lastTypeFound = LineKind.Other;

        bool isDoWhileEnd = false;
        string followingStatement = "";
        // The hint can come from the trailing comment marker, from AnalyzeField.FieldAnalyze for
        // fields or from AnalyzeLocalVariable for locals; whichever assigned it last is inserted
        // into the line just before output.
        string tangibleTypeHint = "";

        try
        {
            // An empty or whitespace-only line skips every conversion step and is written as it
            // stands, so blank lines are kept in the output.
            if (line.Trim().Length != 0)
            {
                // Within a full file, a line not flagged by this check is re-indented: the
                // computed indentation replaces the line's own leading whitespace.
                if (!isFragment && !ConversionNotes.KeepsOwnIndentation(line))
                    line = StatementConverter.GetIndentation(line, this) + line.TrimStart();

                // Blank "pass" lines and whole-line comments skip all statement conversion but
                // still fall through to the output step below.
                if (line.TrimStart() != "pass" && !CodeText.MatchesAt(line, 0, Comments.SingleLineCommentStart, true, true))
                {
                    // Line-scoped state is reset only for lines that will actually be converted;
                    // pass lines and whole-line comments leave it as it was.
                    ScopedState.ResetLineState();

                    // The trailing comment is split off before any rewriting so the converters see
                    // only code; it is appended again after the converted line when output is
                    // written.
                    Comments.SplitOffTrailingComment(ref line, out commentStatement);

                    if (commentStatement.Length > 0 && Options.PythonOutput.IncludeTypeHints)
                    {
                        // A comment that is the type-hint marker AnalyzeField.FieldAnalyze writes
                        // (one word, then "type hint: ") is not kept as a comment; its remainder is
                        // inserted before the '=' of the converted line at the end of this method,
                        // or appended when there is no '='.
                        int hintMarkerIndex = StringHelper.IndexOfOrdinal(commentStatement, " type hint: ");
                        // hintMarkerIndex greater than 0 and equal to the first space means
                        // exactly one word precedes the marker; a comment such as "a b type hint:
                        // x" has its first space before the marker and stays an ordinary comment.
                        if (hintMarkerIndex > 0 && commentStatement.IndexOf(' ') == hintMarkerIndex)
                        {
                            tangibleTypeHint = commentStatement.Substring(hintMarkerIndex + " type hint: ".Length);
                            commentStatement = "";
                        }
                    }

                    // Names brought in by single-name imports are rewritten before anything else,
                    // so every later step sees the replaced form.
                    DeclarationSymbolTable.Instance.ReplaceImportedNames(ref line, importedTypes);
                    DeclarationSymbolTable.Instance.ReplaceImportedNames(ref line, importedMembers);

                    if (!isFragment)
                        ConversionState.CurrentLine = line; // record the possibly modified version

                    // Import lines skip these rewrites so the dotted import path stays intact for
                    // the import conversion that follows.
                    if (!CodeText.MatchesAt(line, 0, "import ", true, true))
                    {
                        ExpressionRewriter.CommentOutSwitchExpression(ref line, lines, lineIndex);
                        ExpressionRewriter.ConvertCastsEarly(ref line);

                        GenericTypes.RemoveCallTypeArguments(ref line, false);
                    }
                    JavaConstructs.ReplaceQualifiedThis(ref line, lines, lineIndex);

                    // The semicolon-after-brace removal is done only at type level; inside methods
                    // such a line is left to the statement steps.
                    if (!InMethod)
                        StatementHelper.RemoveSemicolonAfterBrace(ref line, out bool _);

                    bool isAnnotationType;
                    // HandleAnnotations may rewrite or remove annotations on the line; of its
                    // results only the annotation-type flag is used here.
                    JavaConstructs.HandleAnnotations(ref line, isFragment, inEnumBody, out string _, out bool _, out isAnnotationType, out bool _);
                    // An annotation type declaration has no Python counterpart, so its header is
                    // commented out together with the whole block that follows, and nothing else
                    // is done to the line.
                    if (isAnnotationType)
                    {
                        ConversionNotes.Add(ConversionNote.AnnotationInterface);
                        line = Comments.CommentOut(line);
                        BlockHelper.CommentOutFollowingBlock(lines, lineIndex);
                    }
                    else
                    {
                        // Generic arguments are simplified before block handling, so the block and
                        // header converters see the reduced type lists.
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
                            bool isLineWithSoloSemicolon = StringHelper.EndsWithChar(line, ';');
                            // isLineWithSoloSemicolon is set for every line ending in ';'; only
                            // the extra test that the trimmed line is exactly ";" picks out the
                            // empty statement.
                            if (isLineWithSoloSemicolon && line.Trim() == ";")
                            {
                                if (InMethod)
                                    line = CodeText.LeadingWhiteSpace(line) + "pass";
                                else
                                    line = "";
                            }
                            else if (AnonymousClassConverter.IsAnonymousClassHeader(line, lines, lineIndex, out string lambdaBeforeText, out string lambdaAfterText, out int lambdaOuterStartIndex, out int _, out int _)
                                && !AnonymousClassConverter.ConvertToNestedClass(ref line, InMethod, isStaticMethod, importedTypes, importedMembers, lambdaBeforeText, lambdaAfterText, lines, lineIndex, lambdaOuterStartIndex))
                            {
                                // Reached only when the line opens an anonymous class and
                                // ConvertToNestedClass returned false; when that call succeeds the
                                // condition is false and the rewritten line goes on through the
                                // else branch as an ordinary line.
                                BlockHelper.CommentOutStatement(ref line, lines, lineIndex);
                                ConversionNotes.Add(ConversionNote.AnonymousInnerClassCouldNotBeConverted);
                            }
                            else
                            {
                                bool skipConversion = false;
                                bool handledAsInterfaceMember = false;

                                // Inside an enum the constants are converted first: exitEnumLine
                                // means the line is fully handled and nothing more is written,
                                // nextLine means no further conversion is needed although the line
                                // is still written below.
                                if (inEnumBody)
                                {
                                    this.enumConverter.ConvertConstants(ref line, this, lines, lineIndex, output, ref commentStatement, out bool exitEnumLine, out bool nextLine);
                                    if (exitEnumLine)
                                        return;

                                    skipConversion = nextLine;
                                }
                                else if (ConversionContext.Instance.CurrentTypeKind == TypeDeclarationKind.InterfaceType && !InMethod)
                                {
                                    // At type level in an interface, member lines go through
                                    // ConvertInterfaceMember; when it reports handled, the member
                                    // has become a def with an inserted pass body and the general
                                    // conversion below is skipped.
                                    this.ConvertInterfaceMember(ref line, lines, lineIndex, out handledAsInterfaceMember);
                                }

                                if (!skipConversion && !handledAsInterfaceMember)
                                {
                                    // A line emptied by earlier steps, such as a stray semicolon
                                    // outside a method, skips conversion and is written as an
                                    // empty line.
                                    if (line.Trim().Length == 0)
                                        skipConversion = true;
                                    else
                                    {
                                        FirstPassFormatter.OnStatementLine(line, lines, lineIndex);

                                        bool exitSub;
                                        // A static initializer header for which the call returns
                                        // true has been consumed and writes nothing; exitSub alone
                                        // leaves the line unconverted but still writes it.
                                        if (JavaConstructs.ConvertStaticInitializerHeader(ref line, lines, ref lineIndex, out exitSub))
                                            return;

                                        if (exitSub)
                                            skipConversion = true;
                                        else
                                        {
                                            this.ConvertLambdaParameters(ref line);

                                            // When the line ended in a lone ';' the semicolon was
                                            // already checked above, so it is added back here so
                                            // the statement-end test still sees it.
                                            bool endsWithSemicolon = BlockHelper.StatementEndsOnLine(line + (isLineWithSoloSemicolon ? ";" : ""), lines, lineIndex);

                                            // Inside a method every line is treated as a plain
                                            // statement; member classification (field, method,
                                            // class header) only happens at type level.
                                            if (InMethod)
                                                lastTypeFound = LineKind.Other;
                                            else
                                            {
                                                // ClassifyLine receives endsWithSemicolon and the
                                                // current type name to tell fields, method headers,
                                                // type headers and other members apart.
                                                lastTypeFound = LineClassifier.ClassifyLine(line, endsWithSemicolon, ConversionContext.Instance.CurrentTypeName());
                                                switch (lastTypeFound)
                                                {
                                                    case LineKind.AbstractMethodHeader:
                                                        // An abstract header is turned into a def with a
                                                        // pass body inserted below it.
                                                        this.ConvertAbstractMethodHeader(ref line, lines, lineIndex);
                                                        break;
                                                    case LineKind.APIDeclaration:
                                                        // Native declarations have no Python form, so the
                                                        // line is commented out and converted no further.
                                                        ConversionNotes.Add(ConversionNote.NativeInterface);
                                                        line = Comments.CommentOut(line);
                                                        skipConversion = true;
                                                        break;
                                                    case LineKind.MethodHeader:
                                                        this.ConvertMethodHeader(ref line, lines, lineIndex, output);
                                                        break;
                                                    case LineKind.ClassHeader:
                                                        this.ConvertClassHeader(ref line, lines, lineIndex, ref baseTypesText);
                                                        break;
                                                    case LineKind.InterfaceHeader:
                                                        this.ConvertInterfaceHeader(ref line, lines, lineIndex, ref baseTypesText);
                                                        skipConversion = true;
                                                        break;
                                                    case LineKind.RecordHeader:
                                                        ConversionNotes.Add(ConversionNote.RecordsNotConverted);
                                                        BlockHelper.CommentOutStatement(ref line, lines, lineIndex);
                                                        skipConversion = true;
                                                        break;
                                                    case LineKind.EnumHeader:
                                                        // ConvertHeader may change lastTypeFound through its
                                                        // ref parameter; when it reports exitEnumHeader the
                                                        // line is written as converted so far and inEnumBody
                                                        // stays false.
                                                        this.enumConverter.ConvertHeader(ref line, this, ref lastTypeFound, lines, lineIndex, out bool exitEnumHeader);
                                                        if (exitEnumHeader)
                                                        {
                                                            skipConversion = true;
                                                            break;
                                                        }
                                                        inEnumBody = true;
                                                        this.PythonImports.RequireEnum();
                                                        break;
                                                    case LineKind.FieldDeclaration:
                                                        // FieldAnalyze may advance originalIndex past
                                                        // continuation lines, may return a type hint, and
                                                        // sets exitConversion when the field line itself
                                                        // must emit nothing.
                                                        AnalyzeField.FieldAnalyze(ref line, ConversionContext.Instance.CurrentTypeName(), ConversionPass.None, false, lines, ref originalIndex, this, out bool _, out bool exitConversion, out tangibleTypeHint);
                                                        if (exitConversion)
                                                        {
                                                            // The field's line emits nothing (its value is set in
                                                            // __init__); its trailing comment stays where it stood.
                                                            if (commentStatement.Length > 0)
                                                                output.Append("\r\n" + CodeText.LeadingWhiteSpace(line) + Comments.SingleLineCommentStart + commentStatement);
                                                            // An anonymous class that sets it is converted in __init__, so
                                                            // the one made from this line is dropped.
                                                            AnonymousClassConverter.Reset();
                                                            return;
                                                        }
                                                        if (Options.PythonOutput.IncludeTypeHints)
                                                            PythonImports.RequireClassVar();
                                                        isInitializedField = true;
                                                        // originalIndex may have been advanced by the field
                                                        // handler past continuation lines; this call
                                                        // receives it by reference and uses the updated
                                                        // position.
                                                        AnonymousClassConverter.InsertPendingClasses(lines, ref originalIndex);
                                                        break;
                                                    case LineKind.ImportStatement:
                                                        // skipLine means the import produced no Python line
                                                        // and the method returns without writing anything.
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
                                                    case LineKind.PackageStatement:
                                                        // The package statement produces no output line; it
                                                        // only records the current package name used to
                                                        // qualify class names later.
                                                        if (ConversionState.ConvertingSnippetText)
                                                            ImportRegistry.HandleSnippetPackage();

                                                        string packageName = LineClassifier.GetPackageName(line);
                                                        ConversionContext.Instance.SetNamespace(packageName);

                                                        return;
                                                }
                                            }

                                            if (!skipConversion && lastTypeFound == LineKind.Other)
                                            {
                                                // Reaching a plain statement at type level means
                                                // code runs outside any member, so the line is
                                                // treated as method-level from here on.
                                                InMethod = true;

                                                // A line starting with "class" inside statements is
                                                // a local class, which is commented out together
                                                // with its whole body.
                                                if (CodeText.MatchesAt(line, 0, Keyword.Class, true, true))
                                                {
                                                    ConversionNotes.Add(ConversionNote.LocalClass);
                                                    BlockHelper.CommentOutStatement(ref line, lines, lineIndex);
                                                    skipConversion = true;
                                                }
                                                else if (CodeText.MatchesAt(line, 0, "assert", true, true))
                                                {
                                                    // Only an assert with a message is rewritten;
                                                    // ConvertAssert leaves one without ':' as it is.
                                                    this.ConvertAssert(ref line);
                                                }
                                                else if (ExpressionParser.IsLocalDeclaration(line))
                                                {
                                                    // A local declaration is analysed like a field:
                                                    // AnalyzeLocalVariable may advance originalIndex and
                                                    // yield a type hint, and isVarDeclaration tells the
                                                    // later replacement calls that a declaration is
                                                    // being rewritten.
                                                    AnalyzeField.AnalyzeLocalVariable(ref line, lines, ref originalIndex, this, out tangibleTypeHint);
                                                    isVarDeclaration = true;
                                                }
                                                else if (StatementHelper.IsIfHeader(line))
                                                {
                                                    // An if header without braces gets them first so its
                                                    // body is a block; then the condition's parentheses
                                                    // are removed, ':' added, and an IfBlock pushed for
                                                    // the closing brace to match.
                                                    BlockHelper.AddMissingBraces(lines, lineIndex);
                                                    StatementConverter.RemoveConditionParentheses(ref line);
                                                    line = line + ":";
                                                    StatementConverter.PrepareBlockBody(lines, lineIndex, false);
                                                    this.BlockStack.Push(new BlockInfo(BlockKind.IfBlock));
                                                }
                                                else if (StatementHelper.IsElseIfHeader(line))
                                                {
                                                    // "else if" is replaced by "elif" before the
                                                    // parentheses are stripped, and an ElseIfBlock is
                                                    // pushed so continue lines and closing braces can
                                                    // find it.
                                                    line = CodeText.ReplaceAll(line, "else if", "elif", false, true);
                                                    StatementConverter.RemoveConditionParentheses(ref line);
                                                    line = line + ":";
                                                    StatementConverter.PrepareBlockBody(lines, lineIndex, false);
                                                    this.BlockStack.Push(new BlockInfo(BlockKind.ElseIfBlock));
                                                }
                                                else if (StatementHelper.IsForHeader(line))
                                                {
                                                    BlockHelper.AddMissingBraces(lines, lineIndex);

                                                    // ConvertLoopHeader turns range-style and enhanced
                                                    // loops into Python for headers; isWhileBlock means
                                                    // the loop did not fit that form and is rewritten as
                                                    // a while loop here instead.
                                                    this.ConvertLoopHeader(ref line, lines, lineIndex, out bool isWhileBlock);
                                                    if (isWhileBlock)
                                                    {
                                                        BlockInfo whileBlock = new BlockInfo(BlockKind.WhileBlock);

                                                        string line2;
                                                        // ConvertForToWhile rewrites the line and may append
                                                        // to output; its line2 is stored as the block
                                                        // prefix, and the body is prepared only when line2
                                                        // is empty.
                                                        StatementConverter.ConvertForToWhile(ref line, output, this.BlockStack.Count, out line2);
                                                        whileBlock.SetPrefix(line2);
                                                        if (line2.Length == 0)
                                                            StatementConverter.PrepareBlockBody(lines, lineIndex, false);

                                                        this.BlockStack.Push(whileBlock);
                                                    }
                                                    else
                                                    {
                                                        StatementConverter.PrepareBlockBody(lines, lineIndex, false);
                                                        this.BlockStack.Push(new BlockInfo(BlockKind.ForBlock));
                                                    }
                                                }
                                                else if (StatementHelper.IsWhileLine(line, out bool isWhileStart, out isDoWhileEnd))
                                                {
                                                    if (isWhileStart)
                                                    {
                                                        // A "while (..);" with an empty body gets an
                                                        // indented ";" inserted on the next line, which
                                                        // later becomes "pass", so the Python while has a
                                                        // body.
                                                        if (StringHelper.EndsWithChar(line, ';'))
                                                        {
                                                            lines.Insert(lineIndex + 1, (CodeText.LeadingWhiteSpace(line) + OutputText.IndentUnit + ";"));
                                                            line = line.TrimEnd(';');
                                                        }

                                                        BlockHelper.AddMissingBraces(lines, lineIndex);
                                                        this.BlockStack.Push(new BlockInfo(BlockKind.WhileBlock));

                                                        StatementConverter.RemoveConditionParentheses(ref line);
                                                        line = line + ":";
                                                        StatementConverter.PrepareBlockBody(lines, lineIndex, false);
                                                    }
                                                    else if (isDoWhileEnd && this.BlockStack.Count > 0 && this.BlockStack.Peek().BlockType == BlockKind.DoWhileBlock)
                                                    {
                                                        closesDoWhile = true;

                                                        int conditionStartIndex = line.IndexOf('(');
                                                        if (conditionStartIndex > -1)
                                                        {
                                                            // Example at depth 1: "while (i < 10);" becomes
                                                            // "loop_condition = i < 10", so the while loop tests
                                                            // again the flag it assigns at the end of each pass.
                                                            string condition = Brackets.GetEnclosedText(line, conditionStartIndex);
                                                            if (condition.Length > 0)
                                                            {
                                                                // With a "true" condition the flag assigned by the
                                                                // loop header stays True, so the closing line can be
                                                                // dropped; it is replaced by "ignore" so no text is
                                                                // emitted for it, or by its trailing comment alone.
                                                                if (condition == "true")
                                                                {
                                                                    line = commentStatement.Length > 0 ? CodeText.LeadingWhiteSpace(line) + Comments.SingleLineCommentStart + commentStatement : "ignore";
                                                                    commentStatement = "";
                                                                    skipConversion = true;
                                                                }
                                                                else if (doLoopDepth > 1)
                                                                {
                                                                    // Nested do-while loops number the flag, so at depth
                                                                    // 2 the same line becomes "loop_condition2 = i <
                                                                    // 10".
                                                                    line = CodeText.LeadingWhiteSpace(line) + "loop_condition" + doLoopDepth.ToString() + " = " + condition;
                                                                }
                                                                else
                                                                {
                                                                    line = CodeText.LeadingWhiteSpace(line) + "loop_condition = " + condition;
                                                                }
                                                            }
                                                        }
                                                        // The depth is decremented even when no condition
                                                        // could be parsed, so it stays balanced with the
                                                        // increment made when the do line was read.
                                                        doLoopDepth -= 1;
                                                    }
                                                }
                                                else if (CodeText.MatchesAt(line, 0, Keyword.Return, true, true))
                                                {
                                                    if (this.returnValueConverter != null)
                                                    {
                                                        // The expression after the keyword is cut out
                                                        // without its trailing ';' and spaces, so "return
                                                        // x;" hands "x" to the converter.
                                                        int index = StringHelper.IndexOfOrdinal(line, Keyword.Return);
                                                        if (index > -1)
                                                        {
                                                            string statement = line.Substring(index + Keyword.Return.Length).TrimStart().TrimEnd(';', ' ');
                                                            // The return value is rewritten only when the
                                                            // converter reports a change; the keyword and
                                                            // trailing ';' are rebuilt around the converted
                                                            // expression.
                                                            if (this.returnValueConverter.ConvertReturnValue(ref statement, false))
                                                                line = CodeText.LeadingWhiteSpace(line) + Keyword.Return + " " + statement + ";";
                                                        }
                                                    }
                                                }
                                                else if (CodeText.MatchesAt(line, 0, Keyword.Catch, true, true))
                                                {
                                                    // ConvertCatch rewrites the header as an except
                                                    // clause, prepares the body and pushes a CatchBlock.
                                                    this.ConvertCatch(ref line, lines, lineIndex);
                                                }
                                                else if (!CodeText.MatchesAt(line, 0, Keyword.Throw, true, true))
                                                {
                                                    // A switch header is recognised here only at the
                                                    // statement's end; its per-switch state is pushed
                                                    // alongside the block so case and default lines can
                                                    // look it up by peeking.
                                                    if (endsWithSemicolon && CodeText.MatchesAt(line, 0, Keyword.Switch, true, true))
                                                    {
                                                        // The SwitchBlock is pushed before the header is
                                                        // converted, so the braces and case lines that
                                                        // follow find it on top.
                                                        this.BlockStack.Push(new BlockInfo(BlockKind.SwitchBlock));

                                                        // The switch info is built from the header together
                                                        // with the line list and index, and decides through
                                                        // CanUseMatchStatement whether a match statement is
                                                        // possible.
                                                        SwitchStatementInfo switchInfo = new SwitchStatementInfo(line, lines, lineIndex);
                                                        this.SwitchStack.Push(switchInfo);

                                                        // Unless the option is on and the switch qualifies
                                                        // for direct conversion, the header line emits
                                                        // nothing and the cases are handled later through
                                                        // the stored switch info.
                                                        if (Options.PythonOutput.UseMatchStatement && switchInfo.CanUseMatchStatement)
                                                            StatementConverter.ConvertSwitchToMatch(ref line);
                                                        else
                                                            return;
                                                    }
                                                    else if (CodeText.MatchesAt(line, 0, Keyword.Case, true, true))
                                                    {
                                                        // CheckCasePattern only adds notes; the line itself
                                                        // changes only through ConvertCaseLine.
                                                        this.CheckCasePattern(ref line);

                                                        // Case labels that continue past the colon on the
                                                        // same line are left as they are; only a line ending
                                                        // in ':' is handed to the innermost switch.
                                                        if (StringHelper.EndsWithChar(line, ':') && this.SwitchStack.Count > 0)
                                                        {
                                                            this.SwitchStack.Peek().ConvertCaseLine(ref line, lines, lineIndex, out bool exitCase);
                                                            if (exitCase)
                                                                return;
                                                        }
                                                    }
                                                    else if (StringHelper.RemoveWhiteSpace(line) == (Keyword.Default + ":"))
                                                    {
                                                        // A default label is handed to the innermost switch;
                                                        // whether or not a switch is open, the line is not
                                                        // converted further.
                                                        if (this.SwitchStack.Count > 0)
                                                        {
                                                            this.SwitchStack.Peek().ConvertDefaultCaseLine(ref line, lines, ref lineIndex, output, out bool exitDefault);
                                                            if (exitDefault)
                                                                return;
                                                        }
                                                        skipConversion = true;
                                                    }
                                                    else if (StringHelper.EndsWithChar(line, ':') && Identifiers.IsIdentifier(line.TrimEnd(':').Trim()))
                                                    {
                                                        // A lone identifier followed by ':' is a statement
                                                        // label, which has no Python form, so the line is
                                                        // commented out with a note.
                                                        ConversionNotes.Add(ConversionNote.LabelsOrGotos);
                                                        line = Comments.CommentOut(line);
                                                        skipConversion = true;
                                                    }
                                                    // Only a labelled break or continue is commented out;
                                                    // a plain one stays a statement.
                                                    else if (CodeText.MatchesAt(line, 0, Keyword.Break, true, true) && StringHelper.RemoveWhiteSpace(line) != Keyword.Break + ";")
                                                    {
                                                        ConversionNotes.Add(ConversionNote.LabelsOrGotos);
                                                        line = Comments.CommentOut(line);
                                                        skipConversion = true;
                                                    }
                                                    else if (CodeText.MatchesAt(line, 0, Keyword.Continue, true, true) && StringHelper.RemoveWhiteSpace(line) != Keyword.Continue + ";")
                                                    {
                                                        ConversionNotes.Add(ConversionNote.LabelsOrGotos);
                                                        line = Comments.CommentOut(line);
                                                        skipConversion = true;
                                                    }
                                                    else if (CodeText.MatchesAt(line, 0, "synchronized", true, true))
                                                    {
                                                        // The note flags the synchronized block, since
                                                        // Python has no such statement.
                                                        ConversionNotes.Add(ConversionNote.SynchronizedBlock);
                                                        // The body runs as a plain block; the header stays as a comment.
                                                        commentStatement = " " + line.Trim() + commentStatement;
                                                        line = CodeText.LeadingWhiteSpace(line) + "if True:";
                                                        StatementConverter.PrepareBlockBody(lines, lineIndex, false);
                                                        this.BlockStack.Push(new BlockInfo(BlockKind.SynchronizedBlock));
                                                    }
                                                    else if (endsWithSemicolon && CodeText.MatchesAt(line, 0, Keyword.Try, true, true))
                                                    {
                                                        // ConvertTryWithResources either rewrites the header
                                                        // into a with statement or wraps it in inserted try
                                                        // lines and moves lineIndex back; exitTry means the
                                                        // current line emits nothing on this pass.
                                                        this.ConvertTryWithResources(ref line, lines, ref lineIndex, out bool exitTry);
                                                        if (exitTry)
                                                            return;
                                                    }
                                                }

                                                // Every statement not skipped above, throw
                                                // statements included, gets the increment,
                                                // side-effect and cast rewrites.
                                                if (!skipConversion)
                                                {
                                                    StatementConverter.ConvertIncrementStatement(ref line);

                                                    // ExtractSideEffects may move parts of the line into
                                                    // statements written before it, and returns in
                                                    // followingStatement any code that followed a
                                                    // do-while end on the same line.
                                                    StatementConverter.ExtractSideEffects(ref line, lines, lineIndex, output, isDoWhileEnd, out followingStatement, this, "");

                                                    // A non-empty operand means an increment/decrement
                                                    // was split out of the expression earlier and has to
                                                    // be applied to this line now.
                                                    string incrementOperand = ConversionContext.Instance.PendingIncrement;
                                                    if (incrementOperand.Length > 0)
                                                        IncrementHelper.AppendIncrement(ref line, incrementOperand);

                                                    // Cast calls are converted before parenthesised
                                                    // casts.
                                                    this.ConvertCastCalls(ref line);

                                                    this.ConvertCasts(ref line);
                                                }
                                            }

                                            if (!skipConversion)
                                            {
                                                // Method and field lines get this step too, because
                                                // their headers can contain the same type
                                                // expressions as statements.
                                                if (lastTypeFound == LineKind.Other || lastTypeFound == LineKind.FieldDeclaration || lastTypeFound == LineKind.AbstractMethodHeader || lastTypeFound == LineKind.MethodHeader)
                                                    ImportRegistry.RemoveKnownPackagePrefixes(ref line, (isVarDeclaration || isInitializedField));

                                                // The remaining type-aware rewrites apply to
                                                // statements and field declarations only; method
                                                // headers stop after the package-prefix removal.
                                                if (lastTypeFound == LineKind.Other || lastTypeFound == LineKind.FieldDeclaration)
                                                {
                                                    if (ConversionState.ConvertingSnippetText)
                                                    {
                                                        SnippetReferences.RecordQualifyingTypes(line);
                                                        if (lastTypeFound == LineKind.Other)
                                                            SnippetReferences.RecordCalledMethods(line);
                                                    }

                                                    // Only adds a note; the line stays as it is.
                                                    this.CheckUnsignedRightShift(ref line);
                                                    this.ConvertInstanceof(ref line, output, lines, lineIndex);

                                                    // This text replacement runs before the wider type
                                                    // and member rewrites that follow, so the literal
                                                    // ".class.getName()" is still intact when matched.
                                                    line = CodeText.ReplaceAll(line, ".class.getName()", ".__name__", true, true);

                                                    StatementConverter.ConvertConcatenationsAndDivisions(ref line, (isInitializedField || isVarDeclaration));

                                                    // Object creations and nested type references are
                                                    // rewritten first within this group of symbol-table
                                                    // replacements.
                                                    DeclarationSymbolTable.Instance.RewriteObjectCreations(ref line, false);
                                                    DeclarationSymbolTable.Instance.RewriteNestedTypeReferences(ref line, false);

                                                    JavaConstructs.KeepMethodReferences(ref line);

                                                    string currentTypeName = ConversionContext.Instance.CurrentTypeName();
                                                    // The replacements run in a fixed order, parents
                                                    // first and then declarations and calls; each gets
                                                    // the current type name and whether the line
                                                    // declares something.
                                                    DeclarationSymbolTable.Instance.ReplaceCurrentNamespaceParents(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceNamespaceParents(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceQualifiedParents(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);

                                                    // Referenced parents are replaced only for
                                                    // statements, not for field declarations.
                                                    if (lastTypeFound == LineKind.Other)
                                                        DeclarationSymbolTable.Instance.ReplaceReferencedParents(ref line, currentTypeName, isVarDeclaration, this);

                                                    DeclarationSymbolTable.Instance.ReplaceCurrentNamespaceDeclarations(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceNamespaceDeclarations(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceCalls(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);
                                                    DeclarationSymbolTable.Instance.ReplaceQualifiedDeclarations(ref line, currentTypeName, (isVarDeclaration || isInitializedField), this);

                                                    LibraryCallConverter.ConvertStaticMembersAndLengths(ref line);

                                                    StatementConverter.RewriteLateInTypeAwareStep(ref line);

                                                    StatementConverter.RewriteLastInTypeAwareStep(ref line);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (!skipConversion)
                                {
                                    // The library and call rewrites apply to plain statements
                                    // only; field, method and type header lines go straight to
                                    // keyword renaming.
                                    if (lastTypeFound == LineKind.Other)
                                    {
                                        // RemoveUnplacedParents runs for full files only, so a
                                        // fragment leaves the table entries of the enclosing line
                                        // alone.
                                        if (!isFragment)
                                            DeclarationSymbolTable.Instance.RemoveUnplacedParents();

                                        // The order of the following rewrites is fixed; each one
                                        // works on the text left by the one before.
                                        StatementConverter.RewriteBeforeCallConversion(ref line);

                                        StatementConverter.RewriteJustBeforeCallConversion(ref line);

                                        TypedExpressionConversion.ConvertLine(ref line, isVarDeclaration);

                                        LibraryCallConverter.ConvertPrintAndFormatCalls(ref line);

                                        LibraryCallConverter.ConvertStringMethods(ref line);

                                        LibraryCallConverter.ConvertEqualityAndMembershipTests(ref line);

                                        LibraryCallConverter.ConvertArraysCalls(ref line, this.PythonImports);

                                        this.ConvertEnumValueCalls(ref line);
                                        LibraryCallConverter.ConvertStaticallyImportedMath(ref line, this.importTracker, this.PythonImports);

                                        int mathIndex = -1;
                                        // Any "math." use other than math.pow marks the math
                                        // module as needed; one hit is enough, so the scan stops
                                        // there.
                                        while ((mathIndex = CodeText.IndexOfWord(line, "math.", mathIndex + 1, true)) > -1)
                                        {
                                            if (!CodeText.MatchesAt(line, mathIndex, "math.pow(", false, true))
                                            {
                                                PythonImports.RequireMath();
                                                break;
                                            }
                                        }

                                        // Unboxing calls are removed after the math checks and
                                        // before the statically imported print rewrites.
                                        this.RemoveUnboxingCalls(ref line);

                                        LibraryCallConverter.ConvertStaticallyImportedPrint(ref line, this.importTracker);
                                        LibraryCallConverter.ConvertStaticallyImportedPrintf(ref line, this.importTracker);

                                        LibraryCallConverter.ConvertListAndSetCalls(ref line);

                                        LibraryCallConverter.ConvertMapCalls(ref line);
                                        LibraryCallConverter.MarkMathImportForPow(ref line, this.PythonImports);
                                    }

                                    // This rewrite applies to every kind of converted line, not
                                    // only plain statements.
                                    KeywordRenamer.RenameInLine(ref line);

                                    // Array initializers and new expressions are converted for
                                    // statements and fields only, after keyword renaming.
                                    if (lastTypeFound == LineKind.Other || lastTypeFound == LineKind.FieldDeclaration)
                                    {
                                        StatementConverter.ConvertArrayInitializers(ref line);

                                        this.ConvertNewExpressions(ref line);

                                        StatementConverter.RewriteAfterNewExpressions(ref line);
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
                // Without '=', the hint is appended, so a bare declaration "x" with hint ": int"
                // becomes "x: int".
                if (equalsIndex > -1)
                    line = line.Substring(0, equalsIndex).TrimEnd() + tangibleTypeHint + " = " + line.Substring(equalsIndex + 1).TrimStart();
                else
                    line = line + tangibleTypeHint;
            }

            // Pending notes for the line are written to output before the line itself.
            if (!isFragment)
                ConversionNotes.WriteMainPassNotes(output);

            // Base types found by the class or interface header are inserted before the trailing
            // colon, e.g. "class A:" plus "(B)" gives "class A(B):".
            if (baseTypesText.Length > 0)
            {
                // The base types are renamed the same way as lines before they are inserted.
                KeywordRenamer.RenameInLine(ref baseTypesText);

                line = line.TrimEnd(':') + baseTypesText + ":";
                baseTypesText = "";
            }

            // A line break is added only between lines so the output never starts with an empty
            // line; any trailing ';' is stripped from the Java statement.
            if (output.Length == 0)
                output.Append(line.TrimEnd(';'));
            else
                output.Append("\r\n" + line.TrimEnd(';'));

            // The trailing comment split off earlier is written after the line, one space before
            // the comment marker.
            if (commentStatement.Length > 0)
                output.Append(" " + Comments.SingleLineCommentStart + commentStatement);

            // A statement that shared the line with the do-while's closing brace is converted
            // separately as a fragment and written on the next line at the same indentation.
            if (isDoWhileEnd && followingStatement.Length > 0)
            {
                output.Append("\r\n" + CodeText.LeadingWhiteSpace(line) + ConvertFragment(followingStatement, true, null, false).TrimStart());
            }

            // The do-while block is popped only after its last line has been written, so the
            // condition assignment stays inside the Python while body.
            if (closesDoWhile && this.BlockStack.Count > 0)
            {
                // PopBlock with false pops the do-while whatever its state; variables at the depth
                // the loop body had are then dropped.
                this.PopBlock(false, out bool _, out bool _, out bool _, out bool _);
                DeclarationSymbolTable.Instance.DropVariablesFromDepth(this.BlockStack.Count + 1);
            }

            // For snippet text, top-level statements may have been wrapped in a method that no
            // closing brace in the source will end.
            if (InMethod && !isFragment && ConversionState.ConvertingSnippetText)
            {
                // When no non-blank line follows, the method that top-level statements were
                // wrapped in is closed here, because no closing brace will arrive to close it.
                if (ExpressionParser.GetNextLineIndex(lines, lineIndex + 1) == -1)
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
            ConversionNotes.ReportLineException(output, isFragment, e);
        }
    }

    /// <summary>
    /// Resets all per-method state so the next method starts clean.
    /// </summary>
    private void EndMethod(string line, System.Collections.Generic.List<string> lines, ref int originalIndex, System.Text.StringBuilder output)
    {
        // The anonymous classes of the methods that set the instance fields, written ahead of the
        // class body, go at the end of the class, where the types they extend stand above them.
        bool setsInstanceFields = inConstructor || ConversionContext.Instance.MethodName == OutputText.InitializeInstanceFieldsMethodName;
        // classEnd is the end of the block searched from the line after originalIndex at depth 1,
        // the class that encloses a constructor or the instance-field method; for any other method
        // it is -1.
        int classEnd = setsInstanceFields ? BlockHelper.GetEndOfBlock(lines, originalIndex + 1, 1) : -1;
        // The context ends its method before the flags here are cleared.
        ConversionContext.Instance.EndMethod();

        this.InMethod = false;

        this.inConstructor = false;

        isStaticMethod = false;

        returnValueConverter = null;

        ScopedState.ResetMethodState();

        // Pending anonymous classes are inserted from just before the class end when classEnd was
        // found, otherwise from originalIndex, the method's closing line.
        if (classEnd > -1)
        {
            int index = classEnd - 1;
            AnonymousClassConverter.InsertPendingClasses(lines, ref index);
        }
        else
            AnonymousClassConverter.InsertPendingClasses(lines, ref originalIndex);
    }

    private void ConvertMethodHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, System.Text.StringBuilder output)
    {
        InMethod = true;

        // true if "static" is found
        isStaticMethod = CodeText.IndexOfWord(line, Keyword.Static, 0, true) > -1;

        // The context receives the whole statement text from this line on.
        ConversionContext.Instance.EnterMethod(CodeText.GetStatementText(lines, lineIndex));

        StatementConverter.AddMethodTypeParameters(TypeParameterNames);

        string methodName;
        MethodReturnType returnType;
        int nameStartIndex;
        bool isConstructor;
        // MethodHeaders.ConvertMethodHeader rewrites the header in place and reports the name, the
        // return type, where the name starts and whether it is a constructor.
        MethodHeaders.ConvertMethodHeader(ref line, ConversionContext.Instance.CurrentTypeName(), false, out bool _, out methodName, out returnType, true, this, out nameStartIndex, out isConstructor);

        if (isConstructor)
            inConstructor = true;

        if (!inConstructor)
        {
            // A note is added when a non-constructor name has more than one overload in the symbol
            // table, because Python keeps only the last def of a name.
            if (methodName.Length > 0 && DeclarationSymbolTable.Instance.CountOverloads(methodName) > 1)
                ConversionNotes.Add(ConversionNote.MethodOverloads);
        }

        // A method named _static_initializer is remembered by type path, so a call to it can be
        // written after the top-level class ends.
        if (methodName == "_static_initializer")
        {
            staticInitializerTypeNames.Add(ConversionContext.Instance.CurrentTypePath);
        }

        if (returnType != null)
            returnValueConverter = new ReturnValueConverter(returnType.Name, returnType.TypeArguments, returnType.ArraySuffix);
        else
            returnValueConverter = null;

        if (inConstructor)
        {
            // The constructor rework runs only when the next non-blank line is an opening brace.
            int openBraceIndex = ExpressionParser.GetNextLineIndex(lines, lineIndex + 1);
            if (openBraceIndex > -1 && CodeText.MatchesAt(lines[openBraceIndex], 0, '{', true))
            {
                // Non-static inner classes need the outer instance passed to every constructor and
                // stored on self.
                bool needsOuterInstance = !isStaticMethod && !inEnumBody && ConversionContext.Instance.InInnerClass;
                int firstStatementIndex = ExpressionParser.GetNextLineIndex(lines, openBraceIndex + 1);
                string firstStatement = lines[firstStatementIndex];
                // indentedLine is the header's indentation, one unit less inside a namespace
                // block; the inserted assignment and initialiser lines are built from it.
                string indentedLine = CodeText.LeadingWhiteSpace(line);
                if (ConversionContext.Instance.NamespaceBlockDepth > 0 && indentedLine.Length > OutputText.IndentUnit.Length)
                    indentedLine = indentedLine.Substring(OutputText.IndentUnit.Length);
                // "this(" is checked before "super(" so a constructor chaining to another
                // constructor is never treated as calling the base class.
                bool callsThis = CodeText.MatchesAt(firstStatement, 0, (Keyword.This + "("), true, true);
                bool callsSuper = !callsThis && CodeText.MatchesAt(firstStatement, 0, (Keyword.Super + "("), true, true);
                // With no explicit this( or super( call and a base class from the folder, an
                // explicit super() call is inserted as the first statement of the body.
                if (!callsThis && !callsSuper && DeclarationSymbolTable.Instance.ExtendsFolderClass)
                {
                    // Java's implicit "super()": Python runs the base __init__ only when called.
                    firstStatementIndex = openBraceIndex + 1;
                    // The inserted call takes the brace's indentation plus one unit and becomes
                    // the statement the outer-instance handling starts from.
                    lines.Insert(firstStatementIndex, CodeText.LeadingWhiteSpace(lines[openBraceIndex]) + OutputText.IndentUnit + Keyword.Super + "();");
                    firstStatement = lines[firstStatementIndex];
                    callsSuper = true;
                }

                int insertIndex;
                if (callsThis || callsSuper)
                {
                    // insertIndex starts at the chaining call, so the outer-instance assignment
                    // added later goes right after it.
                    insertIndex = firstStatementIndex;

                    if (needsOuterInstance)
                    {
                        if (callsThis)
                        {
                            int index = firstStatement.IndexOf('(');
                            // With empty call arguments no ", " separator is added, e.g. "this()"
                            // becomes "this(outer)" while "this(a)" becomes "this(outer, a)".
                            if (Brackets.GetEnclosedTextUntrimmed(firstStatement, index).Length == 0)
                                firstStatement = firstStatement.Insert(index + 1, JavaConstructs.OuterInstanceParameter);
                            else
                                firstStatement = firstStatement.Insert(index + 1, (JavaConstructs.OuterInstanceParameter + ", "));

                            lines[firstStatementIndex] = firstStatement;
                        }
                        else
                        {
                            // For a super call in a class that needs the outer instance, the
                            // call's arguments are run through RewriteObjectCreations as if they
                            // created the base type.
                            BaseTypeDescriptor outerType = DeclarationSymbolTable.Instance.FindBaseType(ConversionContext.Instance.CurrentNamespace, ConversionContext.Instance.CurrentTypePath);
                            if (outerType != null)
                            {
                                int leftParenthIndex = firstStatement.IndexOf('(');
                                string methodParams = firstStatement.Substring(leftParenthIndex);
                                // Arguments that already start with the outer-instance parameter
                                // are left as they are.
                                if (!CodeText.MatchesAt(methodParams, 1, JavaConstructs.OuterInstanceParameter, true, true))
                                {
                                    // A dummy "x = new ..." expression is built so the shared
                                    // rewrite can qualify the outer type; only the part from its
                                    // '(' on is kept as the new super call arguments.
                                    string superCall = "x = new " + outerType.Name + outerType.TypeArguments + methodParams;
                                    DeclarationSymbolTable.Instance.RewriteObjectCreations(ref superCall, false);
                                    int openingParenthIndex = superCall.IndexOf('(');
                                    if (openingParenthIndex > -1)
                                    {
                                        firstStatement = CodeText.LeadingWhiteSpace(firstStatement) + Keyword.Super + superCall.Substring(openingParenthIndex);
                                        lines[firstStatementIndex] = firstStatement;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (needsOuterInstance)
                {
                    // Without a chaining call the assignment goes right after the opening brace,
                    // unless a super call is inserted below.
                    insertIndex = openBraceIndex;

                    BaseTypeDescriptor outerType = DeclarationSymbolTable.Instance.FindBaseType(ConversionContext.Instance.CurrentNamespace, ConversionContext.Instance.CurrentTypePath);
                    if (outerType != null)
                    {
                        SymbolInfo baseTypeInfo = DeclarationSymbolTable.Instance.FindQualifiedSymbol(outerType.Name);
                        // Here the constructor has no explicit this/super call, so when the base
                        // type needs the outer instance a super call with it is inserted as the
                        // first statement.
                        if (baseTypeInfo != null && baseTypeInfo.IsInnerClass)
                        {
                            string arguments = JavaConstructs.OuterInstanceSuperArgument(outerType.SimpleName, ConversionContext.Instance.EnclosingTypeName);
                            insertIndex = firstStatementIndex;
                            // The super call is inserted at the first statement, so it precedes
                            // the body's existing statements and insertIndex points at it.
                            lines.Insert(insertIndex, Keyword.Super + "(" + arguments + ");");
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
                    string methodParams = Brackets.GetEnclosedText(line, methodParamsOpenParenthIndex);
                    // The parameter is added only once; a constructor that already takes the outer
                    // instance is left alone.
                    if (StringHelper.IndexOfOrdinal(methodParams, JavaConstructs.OuterInstanceParameter) == -1)
                    {
                        // EnclosingTypeArguments is registered as the type arguments of the
                        // outer-instance parameter once that parameter is added.
                        string nestedTypeNumberingText = ConversionContext.Instance.EnclosingTypeArguments;
                        if (methodParams.Length == 0)
                            line = line.Insert(methodParamsOpenParenthIndex + 1, JavaConstructs.OuterInstanceParameter);
                        else
                            line = line.Insert(methodParamsOpenParenthIndex + 1, (JavaConstructs.OuterInstanceParameter + ", "));
                        // The assignment goes after the brace or after the chaining call, so
                        // "this(...)" or "super(...)" stays the first statement.
                        insertIndex += 1;

                        // A header with no parameters gets the outer-instance parameter alone, one
                        // with parameters gets it followed by ", "; the inserted line then stores
                        // it on this.
                        lines.Insert(insertIndex, indentedLine + OutputText.IndentUnit + "this." + JavaConstructs.OuterInstanceParameter + " = " + JavaConstructs.OuterInstanceParameter + ";");
                        DeclarationSymbolTable.Instance.AddReferencedParent(JavaConstructs.OuterInstanceParameter, 0, false, nestedTypeNumberingText, "", ConversionContext.Instance.EnclosingTypeName);
                        // A blank line separates the assignment from the field initialisers
                        // inserted next.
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

                // Static methods never get the instance-field initialisers.
                if (!isStaticMethod && ForceDeclarationListHelper.ClassHasInstanceFields)
                {
                    SymbolInfo currentTypeInfo = DeclarationSymbolTable.Instance.CurrentTypeInfo;
                    if (currentTypeInfo != null)
                    {
                        // With a single constructor the shared field initialisers are inlined into
                        // it; with several, each one not chaining via "this(" calls the generated
                        // shared method instead so initialisers run once.
                        if (currentTypeInfo.ConstructorCount == 1)
                        {
                            // With one constructor the initialisers are inserted after
                            // openBraceIndex, which after a super call already points past that
                            // call and any outer-instance lines.
                            ForceDeclarationListHelper.InsertClassDeclarations(lines, ref openBraceIndex, indentedLine);
                        }
                        else if (currentTypeInfo.ConstructorCount > 1)
                        {
                            // multiple constructors - call the shared super constructor method:
                            int nextStatementIndex = ExpressionParser.GetNextLineIndex(lines, openBraceIndex + 1);
                            if (nextStatementIndex > -1 && !StringHelper.StartsWith(lines[nextStatementIndex].TrimStart(), "this("))
                            {
                                openBraceIndex += 1;
                                // The call line and a blank line are inserted one after the other,
                                // each after advancing openBraceIndex.
                                lines.Insert(openBraceIndex, (indentedLine + "this." + OutputText.InitializeInstanceFieldsMethodName + "();"));
                                openBraceIndex += 1;
                                lines.Insert(openBraceIndex, "");
                            }
                        }
                    }
                }
            }
        }

        // remove the final modifier:
        line = CodeText.ReplaceWord(line, Keyword.Final + " ", "", false, true);

        bool isMainMethod = false;

        if (isStaticMethod)
        {
            if (methodName == "main")
            {
                // Only a static method named main with exactly one parameter counts as the program
                // entry point.
                if (CodeText.MatchesAt(line, 0, "static main(", true, true))
                {
                    var startOfParameters = line.IndexOf('(');
                    if (Brackets.IndexOfClosingBracket(line, startOfParameters) > -1)
                    {
                        string parameters = Brackets.GetEnclosedText(line, startOfParameters);
                        if (parameters.Length > 0)
                        {
                            if (CodeText.SplitOutsideBrackets(parameters, ',', false).Length == 1)
                            {
                                isMainMethod = true;
                                // With the option on, the main-function text is built as soon as
                                // the entry point is found.
                                if (Options.EntryPoint.GenerateMainFunction)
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
            // A known rename replaces every whole-word use of the old name in the header; a member
            // kind other than None is first registered under the old name.
            if (DeclarationSymbolTable.Instance.TryGetCurrentMethodRename(out var newMethodName, out var memberKind))
            {
                if (memberKind != TypeKind.None)
                    DeclarationSymbolTable.Instance.RegisterTypeKind(methodName, memberKind);

                line = CodeText.ReplaceWord(line, methodName, newMethodName, false, true);
                methodName = newMethodName;
            }
        }

        if (isStaticMethod)
        {
            // Constructors never get @staticmethod; the decorator is written as a separate output
            // line at the header's indentation.
            if (!inConstructor)
                output.Append("\r\n" + CodeText.LeadingWhiteSpace(line) + "@staticmethod");

            // "static " is removed once the decorator decision has been made.
            line = CodeText.ReplaceWord(line, "static ", "", false, true);
        }
        else
        {
            if (inConstructor)
            {
                // constructors become __init__:
                string typeName = ConversionContext.Instance.CurrentTypeName();
                if (typeName.Length > 0)
                {
                    SymbolInfo currentTypeInfo = DeclarationSymbolTable.Instance.CurrentTypeInfo;
                    if (currentTypeInfo != null && currentTypeInfo.ConstructorCount > 1)
                        ConversionNotes.Add(ConversionNote.MultipleConstructors);

                    // The type name is replaced by __init__; when no type name is known the method
                    // name is replaced instead.
                    line = CodeText.ReplaceWord(line, typeName, "__init__", false, true);
                }
                else
                {
                    line = CodeText.ReplaceWord(line, methodName, "__init__", false, true);
                }
            }
            else
            {
                // Method type parameters are removed only for ordinary instance methods; static
                // headers go straight to the def step.
                GenericTypes.RemoveMethodTypeParameters(ref line, ref methodName, nameStartIndex);
            }

            // add self to start of method parameters:
            int startIndex = line.IndexOf('(');
            // "()" becomes "(self)" and "(int a)" becomes "(self, int a)".
            if (startIndex > -1)
            {
                if (CodeText.NextNonWhiteSpaceChar(line, startIndex + 1) == ')')
                    line = line.Insert(startIndex + 1, "self");
                else
                    line = line.Insert(startIndex + 1, "self, ");
            }
        }

        // Example: "foo(self, int a)" becomes "def foo(self, int a):".
        line = CodeText.LeadingWhiteSpace(line) + "def " + line.TrimStart() + ":";

        StatementConverter.PrepareBlockBody(lines, lineIndex, false);

        // The MethodBlock is matched by the method's braces, and its closing brace makes
        // ConvertBlockLine call EndMethod.
        this.BlockStack.Push(new BlockInfo(BlockKind.MethodBlock));
    }

    /// <summary>
    /// Turns a Java for header into a Python for: classic three-part loops become range or
    /// enumerate, or are left for while conversion; enhanced loops become "for x in collection".
    /// </summary>
    private void ConvertLoopHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out bool isWhileLoop)
    {
        isWhileLoop = false;

        // The enclosed text of the header's first '(' decides between the classic and the enhanced
        // form.
        int openingParenthIndex = line.IndexOf('(');
        // A ';' inside the parentheses marks a classic for; its absence means the enhanced "for (T
        // x : c)" form.
        if (CodeText.IndexOfOutsideLiterals(Brackets.GetEnclosedTextUntrimmed(line, openingParenthIndex), ';', 0) > -1)
        {
            // classic for loop
            StatementHelper.SplitForHeader(line, out string firstLoopLinePart, out string secondLoopLinePart, out string thirdLoopLinePart);

            // AnalyzeForLoop splits the three parts into start, end and step values, the loop
            // variable and its type, and a collection name; isWhileLoop means they did not fit a
            // range or enumerate form and the caller rewrites the line as a while loop.
            StatementConverter.AnalyzeForLoop(firstLoopLinePart, secondLoopLinePart, thirdLoopLinePart, lines, lineIndex, out isWhileLoop, out string endValue, out string step, out string loopVariableName, out string startValue, out string loopVariableType, out string collectionName);
            if (isWhileLoop)
                return;

            // The loop variable is registered at BlockStack.Count + 1, the depth its body has once
            // the caller pushes the loop block.
            if (loopVariableType.Length > 0)
            {
                ExpressionParser.SplitType(loopVariableType, out string typeName, out string typeArguments, out string typeModifiers);

                DeclarationSymbolTable.Instance.AddReferencedParent(loopVariableName, this.BlockStack.Count + 1, false, typeArguments, typeModifiers, typeName);
            }

            // Counting from 0 to a collection's size in steps of +1 becomes enumerate, e.g. "for
            // (int i = 0; i < list.size(); i++)" gives "for i, _ in enumerate(list):".
            if (collectionName.Length > 0 && step == "+1" && startValue == "0" && StringHelper.EndsWith(endValue, ".size()"))
                line = CodeText.LeadingWhiteSpace(line) + ("for " + loopVariableName + ", _ in enumerate(" + collectionName + "):");
            else
            {
                // Example: start 0, end n and step +1 give "for i in range(0, n):".
                line = CodeText.LeadingWhiteSpace(line) + ("for " + loopVariableName + " in range(" + startValue + ", " + endValue);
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
            int colonIndex = CodeText.IndexOfWord(line, ":", 0, true);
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
            // When the declaration cannot be analysed the header is returned unchanged and no
            // variable is registered.
            if (!AnalyzeField.AnalyzeDeclarationPartsOfTwoKinds(forParameterStatement, false, out string _, out typeModifiers, out variableNames, out bool _, out System.Collections.Generic.List<string> _, out typeArguments, out bool _, out System.Collections.Generic.List<string> _, out bool _, out typeName, out typeIsInferred))
                return;

            string loopVariableName = variableNames[0];

            // For "var" loop variables the element type is derived from the collection: key type
            // for keySet(), value type for values(), Map.Entry for entrySet(), else the Iterable
            // argument or the element type.
            if (typeIsInferred)
            {
                // collectionText is the collection with the header's closing ')' cut off.
                string collectionPart = line.Substring(colonIndex + 1).Trim();
                string collectionText = collectionPart.Substring(0, collectionPart.Length - 1);
                string foundTypeName;
                string foundTypeArguments;
                string foundTypeModifiers;

                if (StringHelper.EndsWith(collectionText, ".keySet()"))
                {
                    // For keySet() the element type is the map's first type argument, for values()
                    // the second.
                    if (ExpressionTypes.TryGetExpressionType(collectionText.Substring(0, collectionText.Length - ".keySet()".Length), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                        typeName = TypeArgumentText.GetTypeArgument(foundTypeArguments, 0);
                }
                else if (StringHelper.EndsWith(collectionText, ".values()"))
                {
                    if (ExpressionTypes.TryGetExpressionType(collectionText.Substring(0, collectionText.Length - ".values()".Length), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                        typeName = TypeArgumentText.GetTypeArgument(foundTypeArguments, 1);
                }
                else if (StringHelper.EndsWith(collectionText, ".entrySet()"))
                {
                    if (ExpressionTypes.TryGetExpressionType(collectionText.Substring(0, collectionText.Length - ".entrySet()".Length), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                    {
                        typeName = "java.util.Map.Entry";
                        typeArguments = foundTypeArguments;
                    }
                }
                else
                {
                    string collectionTypeName;
                    string collectionTypeArguments;
                    if (ExpressionTypes.TryGetExpressionType(collectionText, out collectionTypeName, out collectionTypeArguments, out string _, false, false))
                    {
                        // An Iterable's element type is its single type argument; any other
                        // collection uses the type of the expression indexed with [0], such as an
                        // array's element type.
                        if (collectionTypeArguments.Length > 0 && (collectionTypeName == "Iterable" || collectionTypeName == "java.lang.Iterable"))
                        {
                            ExpressionParser.SplitType(TypeArgumentText.StripAngleBrackets(collectionTypeArguments), out foundTypeName, out foundTypeArguments, out foundTypeModifiers);
                            typeName = foundTypeName;
                            typeArguments = foundTypeArguments;
                            typeModifiers = foundTypeModifiers;
                        }
                        else if (ExpressionTypes.TryGetExpressionType((collectionText + "[0]"), out foundTypeName, out foundTypeArguments, out foundTypeModifiers, false, false))
                        {
                            typeName = foundTypeName;
                            typeArguments = foundTypeArguments;
                            typeModifiers = foundTypeModifiers;
                        }
                    }
                }
            }

            // The variable is registered at the depth the loop body will have, so it is dropped
            // when that body closes.
            DeclarationSymbolTable.Instance.AddReferencedParent(loopVariableName, this.BlockStack.Count + 1, false, typeArguments, typeModifiers, typeName);

            line = CodeText.LeadingWhiteSpace(line) + ("for " + loopVariableName + " in " + collection + ":");
        }
    }

    /// <summary>
    /// Converts an import line; skipLine tells the caller to emit nothing for it.
    /// </summary>
    private void ConvertImport(ref string line, out bool skipLine)
    {
        skipLine = false;

        // static import:
        if (CodeText.IndexOfWord(line, Keyword.Static, 0, true) > -1)
        {
            // Static imports are never translated: the type is recorded for later use and the line
            // is commented out and flagged.
            if (importTracker.TryAddStaticImport(line))
            {
                skipLine = true;
                return;
            }

            if (Options.LineFilters.ShouldDropImport(line))
            {
                skipLine = true;
                return;
            }

            string importTypeName;
            // The trailing ';', '.' and '*' are removed first, so "import static a.B.*;" yields
            // the qualified name "a.B" to look up.
            if (ImportRegistry.TryGetStaticImportType(Identifiers.QualifiedNameEndingAt(line.TrimEnd(new char[]{';', '.', '*'}), -1), out importTypeName) && importTypeName.Length > 0)
                if (!ImportRegistry.IsKnownOrLibraryImport(importTypeName))
                    ImportRegistry.RegisterImport(importTypeName);

            ConversionNotes.Add(ConversionNote.JavaImportStaticCouldNotBeConverted);
            line = Comments.CommentOut(line);

            return;
        }

        // A type or package of the folder is imported from the modules of the types it gives
        // that the file uses (AddImportLines).
        string folderImport = line.Trim().TrimEnd(';', ' ').Substring("import".Length).Trim();
        // Example: "import a.b.C;" gives folderImport "a.b.C".
        SymbolInfo folderType = DeclarationSymbolTable.Instance.TypeByKey(folderImport);
        // A wildcard import counts when its package belongs to the folder; a single import counts
        // when it names a top-level folder type, one with no Outer.
        if (folderImport.EndsWith(".*") ? DeclarationSymbolTable.Instance.IsFolderPackage(folderImport.Substring(0, folderImport.Length - 2)) : folderType != null && folderType.Outer == null)
        {
            this.PythonImports.AddTypeImport(folderImport);
            skipLine = true;
            return;
        }

        // Example: "import a.b.*;" becomes "from a.b import *", unless the name is a known or
        // library import, in which case the line is dropped.
        if (line.Contains(".*"))
        {
            line = CodeText.ReplaceAll(line, ".*", "", false, true);
            string importName = (Identifiers.QualifiedNameEndingAt(line.TrimEnd(';'), -1));
            if (ImportRegistry.IsKnownOrLibraryImport(importName))
            {
                skipLine = true;
                return;
            }

            bool overloadFunctionRef;
            ImportRegistry.RegisterImport(importName, out overloadFunctionRef);

            line = "from " + (importName + " import *");
        }
        else if (line.IndexOf('.') > -1)
        {
            bool skip;
            // RecordImport stores the imported name in importedTypes or importedMembers for later
            // replacement and may ask for the line to be dropped.
            LineClassifier.RecordImport(line, importedTypes, importedMembers, out skip);
            if (skip)
            {
                skipLine = true;
                return;
            }

            string importName = (Identifiers.QualifiedNameEndingAt(line.TrimEnd(new char[]{';', ' '}), -1));

            int lastIndex = importName.LastIndexOf('.');
            // When the import names a member of a type, the last segment is cut off and the owner
            // is imported, so "a.B.m" gives "import a.B;".
            if (DeclarationSymbolTable.Instance.ImportsTypeMember(importName) && lastIndex > -1)
            {
                string pkg = importName.Substring(0, lastIndex);

                line = CodeText.LeadingWhiteSpace(line) + "import " + pkg + ";";
            }
            else
            {
                // Imports from the Java platform are dropped.
                if (ExpressionTypes.IsJavaPlatformImport((Identifiers.IdentifierEndingAt(line.TrimEnd(new char[]{';', ' '}), -1)), importName))
                {
                    skipLine = true;
                    return;
                }

                string[] importNameValues = importName.Split('.');
                string module = "";
                string name = "";

                // Example with only lower-case segments: for "a.b.c" the segments a and b form the
                // module and the last one always becomes the name, giving "from a.b import c".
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
                        line = Comments.CommentOut(line);

                        return;
                    }
                }

                // When no lower-case segment leads, as in "import Foo.Bar;", module stays empty
                // and the line is left as it was.
                if (module.Length > 0)
                    line = ("from " + module + " import " + name);
            }
        }

        // The filter is applied again to the rewritten line.
        if (Options.LineFilters.ShouldDropImport(line))
            skipLine = true;
    }

    /// <summary>
    /// Handles lines that only open or close blocks or start else/try/finally/do/break; exitLine
    /// means nothing is written for the line.
    /// </summary>
    private void ConvertBlockLine(ref string line, out bool isBlockLine, out bool exitLine, bool isFragment, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, ref int originalIndex, ref string commentStatement)
    {
        exitLine = false;

        // ClassifyBlockLine decides whether the line is a block line at all and of which kind;
        // other lines return at once with exitLine false.
        LineClassifier.ClassifyBlockLine(line, inEnumBody, out isBlockLine, out bool isTry, out bool isFinally, out bool isElse, out bool isDo, out bool isOpeningBrace, out bool isClosingBrace, out bool isBreak, out bool isContinue);

        if (!isBlockLine)
            return;

        if (isOpeningBrace)
        {
            BlockInfo blockInfo;
            // An empty stack is treated as holding an unknown block, so the state test below has a
            // block to read.
            if (BlockStack.Count > 0)
                blockInfo = BlockStack.Peek();
            else
                blockInfo = new BlockInfo(BlockKind.UnknownBlock);

            // A new brace level is only opened when no block is pending; otherwise the brace
            // belongs to the header just pushed and only marks it as opened.
            if (BlockStack.Count == 0 || blockInfo.State != BlockState.None)
            {
                // IsInitializerBlockStart is told whether the code is in a method, an interface or
                // an enum body.
                if (LineClassifier.IsInitializerBlockStart(lines, lineIndex, (InMethod || ConversionContext.Instance.CurrentTypeKind == TypeDeclarationKind.InterfaceType || inEnumBody)))
                {
                    if (ConversionContext.Instance.IsStaticInitializerBlock)
                        JavaConstructs.ConvertStaticInitializer(lines, lineIndex);
                    else
                    {
                        JavaConstructs.ExtractInstanceInitializer(lines, lineIndex, new System.Collections.Generic.List<string>());
                    }

                    // The helper rewrites lines starting at this one, so the index is moved back
                    // to reread the rewritten line on the next pass.
                    lineIndex -= 1;
                }
                else
                {
                    // A brace that follows no pending header opens a plain nested block that is
                    // already waiting for its closing brace.
                    BlockStack.Push(new BlockInfo(BlockKind.UnknownBlock, BlockState.WaitingForClosingBrace));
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
            // A closing brace with open blocks pops the top one and runs the end-of-method,
            // end-of-class and end-of-enum steps it reports, in that order.
            if (BlockStack.Count > 0)
            {
                // remove info for closed switch statements as they are no longer needed:
                if (BlockStack.Peek().BlockType == BlockKind.SwitchBlock && this.SwitchStack.Count > 0)
                    this.SwitchStack.Pop();

                // Only blocks waiting for a closing brace are reported as closed; others are
                // popped but yield null.
                BlockInfo closedBlock = this.PopBlock(true, out bool exitsClass, out bool exitsMethod, out bool exitsInterface, out bool exitsEnum);

                if (exitsMethod)
                    EndMethod(line, lines, ref originalIndex, output);

                if (exitsClass)
                {
                    ScopedState.ResetClassState();

                    // A static initializer uses its class by name, so it is called once the
                    // top-level class has ended, at that class header's indent.
                    if (staticInitializerTypeNames.Count > 0 && ConversionContext.Instance.TypeDepth == 1)
                    {
                        // Example: a remembered path "Outer.Inner" is written as
                        // "Outer.Inner._static_initializer()" after a blank line, at the closing
                        // brace's indentation less one unit.
                        foreach (string typeName in staticInitializerTypeNames)
                            output.Append("\r\n\r\n" + CodeText.RemoveFirstCharacters(CodeText.LeadingWhiteSpace(line), OutputText.IndentUnit.Length) + typeName + "._static_initializer()");
                        staticInitializerTypeNames.Clear();
                    }

                    // Pending anonymous classes are cleared when a class ends, unless that class
                    // is itself a generated one.
                    if (StringHelper.IndexOfOrdinal(ConversionContext.Instance.CurrentTypeName(), AnonymousClassConverter.GeneratedNameMarker) == -1)
                        AnonymousClassConverter.Reset();
                }

                if (exitsClass || exitsInterface)
                    ConversionContext.Instance.LeaveType();

                if (!isFragment)
                    ConversionNotes.WriteMainPassNotes(output);

                // AppendLine writes whatever the closed block adds at its end.
                if (closedBlock != null)
                    closedBlock.AppendLine(line, output, ref commentStatement, InMethod);

                // Variables declared in the scope just left are dropped by passing the depth that
                // scope had.
                DeclarationSymbolTable.Instance.DropVariablesFromDepth(this.BlockStack.Count + 1);

                if (exitsEnum)
                {
                    this.inEnumBody = false;
                    this.enumConverter.Reset();
                }

                exitLine = true;
                return;
            }

            // With no open block the brace is not consumed: exitLine stays false and the caller
            // writes the line.
            DeclarationSymbolTable.Instance.DropVariablesFromDepth(this.BlockStack.Count + 1);
            return;
        }

        if (isElse)
        {
            // "else" becomes "else:" and gets its own ElseBlock.
            line = line + ":";
            StatementConverter.PrepareBlockBody(lines, lineIndex, false);
            this.BlockStack.Push(new BlockInfo(BlockKind.ElseBlock));
            return;
        }

        if (isBreak)
        {
            // ToArray lists entries from the top, so stack[0] is the innermost. Example:
            // UnknownBlock, SwitchBlock, MethodBlock from the top give innermost 1, a switch, so
            // the break is dropped.
            BlockInfo[] stack = this.BlockStack.ToArray();
            bool isSwitch;
            // A break directly in a switch (or in a braced block of a case), or in a switch whose
            // top entry is a method, is dropped because Python cases need no break.
            int innermost = 0;
            while (innermost < stack.Length - 1 && stack[innermost].BlockType == BlockKind.UnknownBlock)
                innermost++;
            if (stack.Length >= 1 && stack[innermost].BlockType == BlockKind.SwitchBlock)
                isSwitch = true;
            else if (stack.Length >= 2 && stack[1].BlockType == BlockKind.SwitchBlock && stack[0].BlockType == BlockKind.MethodBlock)
                isSwitch = true;
            else
                isSwitch = false;
            if (isSwitch)
            {
                exitLine = true;
                return;
            }
        }
        else if (isContinue)
        {
            BlockInfo blockInfo = this.FindConditionalBlock();
            if (blockInfo != null && blockInfo.Prefix.Length > 0)
            {
                // When an else-if chain stores text to emit at the end, it is written at this
                // line's indentation instead of the line itself.
                output.Append("\r\n" + (CodeText.LeadingWhiteSpace(line) + blockInfo.Prefix.TrimStart()));
                return;
            }
        }
        else if (isTry)
        {
            // try only appears among statements, so InMethod is set before the block is pushed.
            InMethod = true;
            line = line + ":";
            StatementConverter.PrepareBlockBody(lines, lineIndex, false);
            this.BlockStack.Push(new BlockInfo(BlockKind.TryBlock));
        }
        else if (isFinally)
        {
            line = line + ":";
            StatementConverter.PrepareBlockBody(lines, lineIndex, false);
            this.BlockStack.Push(new BlockInfo(BlockKind.FinallyBlock));
        }
        else if (isDo)
        {
            InMethod = true;
            BlockHelper.AddMissingBraces(lines, lineIndex);
            // The depth is raised before the flag is named, so the first do loop uses the
            // unnumbered flag; PrepareBlockBody is called with true here, unlike the other
            // callers.
            doLoopDepth += 1;
            string indentedLine = CodeText.LeadingWhiteSpace(line);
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
            StatementConverter.PrepareBlockBody(lines, lineIndex, true);
            this.BlockStack.Push(new BlockInfo(BlockKind.DoWhileBlock));
        }
    }

    /// <summary>
    /// Converts typed lambda parameter lists to Python form; a line ending in "-&gt;" is skipped
    /// because its body continues on the next line.
    /// </summary>
    private void ConvertLambdaParameters(ref string line)
    {
        int startIndex = -1;

        // The loop test is > 0, so an arrow at position 0 ends the search.
        while ((startIndex = CodeText.IndexOfOutsideLiterals(line, "->", startIndex + 1, true)) > 0)
        {
            if (AppCore.CancelRequested)
                return;

            // Only an arrow preceded by ')' has a parameter list to convert; a single
            // unparenthesised parameter is left as it is.
            if (CodeText.PreviousNonWhiteSpaceChar(line, startIndex - 1) == ')')
            {
                int closeParenthIndex = line.LastIndexOf(')', startIndex - 1);
                int openParenthIndex = Brackets.IndexOfOpeningBracket(line, closeParenthIndex);
                if (openParenthIndex > -1)
                {
                    string parameterPart = Brackets.GetEnclosedText(line, openParenthIndex, closeParenthIndex);
                    if (parameterPart.Length > 0 && !StringHelper.EndsWith(line, "->"))
                    {
                        string parameters = MethodHeaders.ConvertCommaSeparatedParameters(parameterPart, true, true, -1, this);
                        line = StringHelper.ReplaceAt(line, (openParenthIndex + 1), (closeParenthIndex - openParenthIndex - 1), parameters);
                        // startIndex shifts by the change in length, so the next search starts
                        // after this arrow.
                        startIndex += parameters.Length - parameterPart.Length;
                    }
                }
            }
        }
    }

    private void ConvertCatch(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        // Without parentheses the line becomes a bare "except:".
        int openingParenthIndex = line.IndexOf('(');
        if (openingParenthIndex > -1)
        {
            string statementInParenths = Brackets.GetEnclosedText(line, openingParenthIndex);
            if (statementInParenths.IndexOf('|') > -1)
            {
                // Multi-catch "A | B e" becomes a tuple, "except (A, B) as e:"; the variable name
                // stands after the last type.
                string[] multipleExceptionTypes = CodeText.SplitOutsideBrackets(statementInParenths, '|', false);
                line = CodeText.LeadingWhiteSpace(line) + "except (";
                string exceptionVariableName = "";
                for (int i = 0; i < multipleExceptionTypes.Length; i++)
                {
                    if (i > 0)
                        line = line + ", ";

                    string current = multipleExceptionTypes[i].Trim();

                    // A part without a space is a bare type; a part with a space supplies the
                    // variable name, and the last such part wins.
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
                // A final parameter loses the modifier in both the parameter text and the line,
                // and a note is added.
                if (StringHelper.StartsWith(statementInParenths, Keyword.Final + " "))
                {
                    statementInParenths = statementInParenths.Substring(Keyword.Final.Length + 1);
                    line = CodeText.ReplaceAll(line, "(final ", "(", false, true);
                    ConversionNotes.Add(ConversionNote.FinalCatchParameter);
                }

                if (statementInParenths.Contains(" "))
                {
                    // The name is the identifier at the end and the type is everything before the
                    // last space, so "IOException e" gives "except IOException as e:".
                    string exceptionName = Identifiers.IdentifierEndingAt(statementInParenths, -1);
                    int lastSpaceIndex = statementInParenths.LastIndexOf(' ');
                    string caughtExceptionType;
                    string typeArguments;
                    string typeModifiers;
                    ExpressionParser.SplitType(statementInParenths.Substring(0, lastSpaceIndex).TrimEnd(), out caughtExceptionType, out typeArguments, out typeModifiers);

                    int cutNeededIndex;
                    // The exception variable is registered with its type only when it is used
                    // later in the lines that follow.
                    if (BlockHelper.TryFindLine(lines, exceptionName, lineIndex + 1, false, false, out cutNeededIndex, "", false))
                        DeclarationSymbolTable.Instance.AddReferencedParent(exceptionName, BlockStack.Count, false, typeArguments, typeModifiers, caughtExceptionType);

                    line = CodeText.LeadingWhiteSpace(line) + ("except " + caughtExceptionType + " as " + exceptionName + ":");
                }
                else
                {
                    // A single word is used as the caught type with no variable.
                    line = CodeText.LeadingWhiteSpace(line) + ("except " + statementInParenths + ":");
                }
            }
        }
        else
        {
            line = CodeText.LeadingWhiteSpace(line) + "except:";
        }

        StatementConverter.PrepareBlockBody(lines, lineIndex, false);
        BlockStack.Push(new BlockInfo(BlockKind.CatchBlock));
    }

    private void ConvertAbstractMethodHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        // The method is entered and ended in the context within this call, since its body is only
        // the inserted pass.
        ConversionContext.Instance.EnterMethod(CodeText.GetStatementText(lines, lineIndex));

        StatementConverter.AddMethodTypeParameters(TypeParameterNames);

        line = CodeText.ReplaceWord(line, "abstract ", "", false, true);

        string methodName;
        MethodHeaders.ConvertMethodHeader(ref line, ConversionContext.Instance.CurrentTypeName(), false, out bool _, out methodName, out MethodReturnType _, false, this, out int _, out bool _);
        line = CodeText.ReplaceWord(line, (Keyword.Final + " "), "", false, true);
        InMethod = true;

        // The trailing ';' is dropped and "def " put in front of the header.
        line = CodeText.LeadingWhiteSpace(line) + "def " + line.TrimStart().TrimEnd(';');
        // Three inserts at the same index end up in reverse order, giving "{", indented "pass",
        // "}" so the abstract method gets a body.
        lines.Insert(lineIndex + 1, (CodeText.LeadingWhiteSpace(line) + "}"));
        lines.Insert(lineIndex + 1, (CodeText.LeadingWhiteSpace(line) + OutputText.IndentUnit + "pass"));
        lines.Insert(lineIndex + 1, (CodeText.LeadingWhiteSpace(line) + "{"));
        ConversionContext.Instance.EndMethod();

        // add self to start of method parameters:
        int startIndex = line.IndexOf('(');
        if (startIndex > -1)
        {
            if (CodeText.NextNonWhiteSpaceChar(line, startIndex + 1) == ')')
                line = line.Insert(startIndex + 1, "self");
            else
                line = line.Insert(startIndex + 1, "self, ");
        }

        line = line + ":";

        string newMethodName;
        if (DeclarationSymbolTable.Instance.TryGetCurrentMethodRename(out newMethodName))
            line = CodeText.ReplaceWord(line, (methodName + "("), (newMethodName + "("), false, true);

        // The MethodBlock is pushed after the inserts, so the inserted "{" on the next line is
        // read against it and the inserted "}" closes it, which runs EndMethod.
        BlockStack.Push(new BlockInfo(BlockKind.MethodBlock));
    }

    /// <summary>
    /// Converts a class header, registers the type and its type parameters, and inserts an
    /// outer-instance field and default or shared constructor methods as Java lines for later
    /// passes.
    /// </summary>
    private void ConvertClassHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, ref string baseTypesText)
    {
        ScopedState.ResetClassState();

        // non-sealed
        int nonSealedIndex = CodeText.IndexOfWord(line, "non-sealed ", 0, true);
        if (nonSealedIndex > -1)
        {
            ConversionNotes.Add(ConversionNote.NonSealedClass);
            line = line.Remove(nonSealedIndex, ("non-sealed ".Length));
        }

        // Type parameters are read from the line as stored in lines, not from the already
        // rewritten line.
        LineClassifier.GetTypeParameters(lines[lineIndex], out var typeParameters, out var typeParameterConstraints);
        StatementConverter.AddClassTypeParameters(TypeParameterNames, typeParameters);

        string className = LineClassifier.GetClassName(line);
        string aliasTypeIdentifierString;
        // A class name that KeywordRenamer has a replacement for is renamed in the header.
        if (KeywordRenamer.TryGetReplacement(className, out aliasTypeIdentifierString))
            line = CodeText.ReplaceWord(line, className, aliasTypeIdentifierString, false, true);

        System.Collections.Generic.List<string> interfaceNames = new System.Collections.Generic.List<string>();

        string baseClassName;
        bool isAbstract;
        bool isStatic;
        // FixupClassBase rewrites the base list in the header, fills interfaceNames and
        // baseTypesText, and reports the base class and whether the class is abstract or static.
        AnalyzeInterface.FixupClassBase(className, ref line, interfaceNames, this, out baseClassName, out bool _, out isAbstract, out isStatic, ref baseTypesText, typeParameters);

        BlockStack.Push(new BlockInfo(BlockKind.ClassBlock));

        System.Collections.Generic.HashSet<BaseTypeDescriptor> baseTypes = new System.Collections.Generic.HashSet<BaseTypeDescriptor>();
        string baseTypeName;
        string baseTypeArguments;

        // A generated anonymous-class name records its interfaces as base types; any other class
        // is registered under its package-qualified name with its type parameter count.
        if (className.Contains(AnonymousClassConverter.GeneratedNameMarker))
        {
            // class is nested
            if (interfaceNames.Count > 0)
            {
                foreach (string interfaceName in interfaceNames)
                {
                    string hintBefore;
                    string hintAfter;
                    ExpressionParser.SplitGenericType(interfaceName, out hintBefore, out hintAfter);
                    baseTypes.Add(new BaseTypeDescriptor(ExpressionParser.SimpleTypeName(hintBefore), hintBefore, hintBefore, hintAfter));
                }
            }
        }
        else
        {
            // class is not nested
            string namespace1 = ConversionContext.Instance.CurrentNamespace;

            // Example: package "a.b" and class "Foo" give "a.b.Foo"; with no package just "Foo".
            string qualifiedClassName = namespace1.Length == 0 ? className : namespace1 + "." + className;
            int paramCount = typeParameters == null ? 0 : typeParameters.Count;
            DeclarationSymbolTable.Instance.RegisterType(qualifiedClassName, paramCount, baseTypes);
        }

        ExpressionParser.SplitGenericType(baseClassName, out baseTypeName, out baseTypeArguments);
        // EnterType makes this class current, so later CurrentTypeName and TypeDepth calls refer
        // to it.
        ConversionContext.Instance.EnterType(className, typeParameters, typeParameterConstraints, TypeDeclarationKind.ClassType, isAbstract, isStatic, className.Contains(AnonymousClassConverter.GeneratedNameMarker), baseTypes);
        ConversionContext.Instance.RecordBaseType(baseTypeName, baseTypeArguments);
        ConversionContext.Instance.RecordParsedBaseType(baseTypeName, TypeArgumentText.SplitTypeArgumentsIntoList(baseTypeArguments));
        ConversionContext.Instance.RecordBaseTypeNames(interfaceNames);

        GenericTypes.RecordTypeArguments(className, TypeArgumentText.JoinTypeParameters(typeParameters));
        if (baseClassName.Length > 0)
            GenericTypes.RecordTypeArguments(baseTypeName, baseTypeArguments);
        if (interfaceNames != null)
            GenericTypes.SetBaseTypeNames(interfaceNames);

        bool outerInstanceAdded;
        // Only non-static classes nested below the top level store an outer instance.
        if (!(ConversionContext.Instance.TypeDepth == 1) && !isStatic)
        {
            this.AddOuterInstanceField(line, className, lines, lineIndex, baseClassName);
            outerInstanceAdded = true;
        }
        else
        {
            outerInstanceAdded = false;
        }

        // insert default constructor or super constructor:
        if (ForceDeclarationListHelper.ClassHasInstanceFields)
        {
            // The constructor inserts happen only when the header is followed by an opening brace;
            // the inserted lines are Java and are converted when the loop reaches them.
            int openBraceIndex = ExpressionParser.GetNextLineIndex(lines, (lineIndex + 1));
            if (openBraceIndex > -1 && CodeText.MatchesAt(lines[openBraceIndex], 0, '{', true))
            {
                var indentedLine = CodeText.LeadingWhiteSpace(line) + OutputText.IndentUnit;
                if (ConversionContext.Instance.NamespaceBlockDepth > 0 && indentedLine.Length > OutputText.IndentUnit.Length)
                    indentedLine = indentedLine.Substring(OutputText.IndentUnit.Length);
                SymbolInfo currentTypeInfo = DeclarationSymbolTable.Instance.CurrentTypeInfo;
                // A default constructor is added only when the class declares none and no
                // outer-instance field was added, since that path already adds its own
                // constructor.
                if (!outerInstanceAdded && ((currentTypeInfo == null) || !currentTypeInfo.HasConstructor))
                {
                    // add default constructor:
                    ++openBraceIndex;
                    // Example for class Foo: a blank line, "public Foo()", "{", the declarations
                    // and "}" are inserted right after the brace.
                    lines.Insert(openBraceIndex, "");

                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "public " + (ConversionContext.Instance.CurrentTypeName() + "()")));
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "{"));
                    ForceDeclarationListHelper.InsertClassDeclarations(lines, ref openBraceIndex, indentedLine);
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "}"));
                }
                else if (currentTypeInfo != null && currentTypeInfo.ConstructorCount > 1)
                {
                    // multiple constructors - add a super constructor method:
                    ++openBraceIndex;
                    // With several constructors a method named by
                    // InitializeInstanceFieldsMethodName holding the declarations is inserted
                    // instead, and ConvertMethodHeader adds a call to it in each constructor.
                    lines.Insert(openBraceIndex, "");

                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "public void " + OutputText.InitializeInstanceFieldsMethodName + "()"));
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "{"));
                    ForceDeclarationListHelper.InsertClassDeclarations(lines, ref openBraceIndex, indentedLine);
                    ++openBraceIndex;
                    lines.Insert(openBraceIndex, (indentedLine + "}"));
                }
            }
        }

        StatementConverter.PrepareBlockBody(lines, lineIndex, false);
    }

    private void ConvertInterfaceHeader(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, ref string baseTypesText)
    {
        // sealed interface
        int sealedInterfaceIndex = CodeText.IndexOfWord(line, "sealed interface", 0, true);
        if (sealedInterfaceIndex > -1)
        {
            ConversionNotes.Add(ConversionNote.SealedInterface);
            // Removes only "sealed " and drops the permits list, which Python cannot express.
            line = line.Remove(sealedInterfaceIndex, ("sealed ".Length));

            // The permits list and everything after it is cut from the header.
            int permitsIndex = CodeText.IndexOfWord(line, "permits", 0, true);
            if (permitsIndex > -1)
                line = line.Substring(0, permitsIndex).TrimEnd();
        }

        LineClassifier.GetTypeParameters(lines[lineIndex], out var typeParameters, out var typeParameterConstraints);
        StatementConverter.AddClassTypeParameters(TypeParameterNames, typeParameters);

        string interfaceName = LineClassifier.GetInterfaceName(line);
        string aliasTypeIdentifierString;
        if (KeywordRenamer.TryGetReplacement(interfaceName, out aliasTypeIdentifierString))
            line = CodeText.ReplaceWord(line, interfaceName, aliasTypeIdentifierString, false, true);

        // AnalyzeInterfaceHeader rewrites the base list and fills baseTypesText for the caller to
        // insert.
        AnalyzeInterface.AnalyzeInterfaceHeader(ref line, typeParameters, this, ref baseTypesText);

        // Interfaces are entered as abstract types with no base types recorded.
        ConversionContext.Instance.EnterType(interfaceName, typeParameters, typeParameterConstraints, TypeDeclarationKind.InterfaceType, true, false, false, new System.Collections.Generic.HashSet<BaseTypeDescriptor>());

        BlockStack.Push(new BlockInfo(BlockKind.InterfaceBlock));

        StatementConverter.PrepareBlockBody(lines, lineIndex, false);
    }

    private void ConvertInterfaceMember(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out bool handled)
    {
        handled = false;

        // The member is classified without a type name.
        LineKind typeFound = LineClassifier.ClassifyLine(line, BlockHelper.StatementEndsOnLine(line, lines, lineIndex), "");

        // Kinds that IsLeftAloneInInterface accepts return with handled false, so the caller
        // converts them as usual.
        if (LineClassifier.IsLeftAloneInInterface(typeFound))
            return;

        switch (typeFound)
        {
            case LineKind.MethodHeader:
                // A method without an access modifier is made public.
                if (LineClassifier.GetAccessModifier(line).Length == 0)
                    line = CodeText.LeadingWhiteSpace(line) + (Keyword.Public + " " + line.TrimStart());
                // A default method with a body only loses "default " and is converted normally;
                // any other method header leaves the switch with handled false.
                if (LineClassifier.InterfaceMethodHasBody(line, lines, lineIndex))
                {
                    line = CodeText.ReplaceWord(line, Keyword.Default + " ", "", false, true);
                    return;
                }
                break;
            case LineKind.FieldDeclaration:
                // Interface fields are constants, so final is dropped and static is added when
                // missing.
                line = CodeText.ReplaceWord(line, "final ", "", false, true);
                if (CodeText.IndexOfWord(line, "static", 0, true) == -1)
                {
                    // Example: "int X = 1;" becomes "static int X = 1;" and "public int X = 1;"
                    // becomes "public static int X = 1;".
                    string typeModifierWord = LineClassifier.GetAccessModifier(line);
                    if (typeModifierWord.Length > 0)
                    {
                        int typeModifierWordIndex = CodeText.IndexOfWord(line, typeModifierWord, 0, true);
                        line = StringHelper.ReplaceAt(line, typeModifierWordIndex, typeModifierWord.Length, (typeModifierWord + " static"));
                    }
                    else
                    {
                        line = (CodeText.LeadingWhiteSpace(line) + "static " + line.TrimStart());
                    }
                }
                break;
            // Other lines here are taken as method declarations: each becomes a def with an
            // inserted pass body and a MethodBlock, as in ConvertAbstractMethodHeader.
            case LineKind.Other:
                handled = true;

                if (line.Contains(Keyword.Public))
                    line = CodeText.ReplaceWord(line, (Keyword.Public + " "), "", false, true);

                if (line.Contains(Keyword.Abstract))
                    line = CodeText.ReplaceWord(line, (Keyword.Abstract + " "), "", false, true);

                ConversionContext.Instance.EnterMethod(CodeText.GetStatementText(lines, lineIndex));

                StatementConverter.AddMethodTypeParameters(TypeParameterNames);

                string methodName;
                MethodHeaders.ConvertMethodHeader(ref line, "", true, out bool _, out methodName, out MethodReturnType _, false, this, out int _, out bool _);

                InMethod = true;
                line = (CodeText.LeadingWhiteSpace(line) + ("def " + line.TrimStart().TrimEnd(';')));
                lines.Insert((lineIndex + 1), (CodeText.LeadingWhiteSpace(line) + "}"));
                lines.Insert((lineIndex + 1), (CodeText.LeadingWhiteSpace(line) + (OutputText.IndentUnit + "pass")));
                lines.Insert((lineIndex + 1), (CodeText.LeadingWhiteSpace(line) + "{"));
                ConversionContext.Instance.EndMethod();

                // add self to start of method parameters:
                int startIndex = line.IndexOf('(');
                if (startIndex > -1)
                {
                    if (CodeText.NextNonWhiteSpaceChar(line, startIndex + 1) == ')')
                        line = line.Insert(startIndex + 1, "self");
                    else
                        line = line.Insert(startIndex + 1, "self, ");
                }

                line = line + ":";
                string newMethodName;
                if (DeclarationSymbolTable.Instance.TryGetCurrentMethodRename(out newMethodName))
                    line = CodeText.ReplaceWord(line, methodName + "(", newMethodName + "(", false, true);

                BlockStack.Push(new BlockInfo(BlockKind.MethodBlock));
                break;
        }
    }

    private void ConvertTryWithResources(ref string line, System.Collections.Generic.List<string> lines, ref int lineIndex, out bool exitLine)
    {
        exitLine = false;

        // The body is prepared before the header is analysed.
        StatementConverter.PrepareBlockBody(lines, lineIndex, false);

        int catchVarIndex;
        // Only a header whose statement ends on this line is converted; otherwise the line is left
        // as it is.
        if (BlockHelper.StatementEndsOnLine(line, lines, lineIndex, out catchVarIndex))
        {
            int endTry;
            bool requiresGeneratedCode;
            bool isSynchronized;
            LineClassifier.GetTryWithResourcesLayout(lines, lineIndex, out int _, out endTry, out int _, out requiresGeneratedCode, out isSynchronized);

            // Resources needing generated code, or synchronized ones, are wrapped in an explicit
            // try block instead of a with statement.
            exitLine = requiresGeneratedCode || isSynchronized;

            if (exitLine)
            {
                int index;
                // Every non-empty line from the header to endTry is indented one unit.
                for (index = lineIndex; index <= endTry; index++)
                {
                    if (lines[index].Length > 0)
                        lines[index] = OutputText.IndentUnit + lines[index];
                }

                var indent = CodeText.LeadingWhiteSpace(line);

                // The closing brace is inserted after endTry first so the later inserts at
                // lineIndex do not shift it; the two inserts at lineIndex end up as "try" then "{"
                // above the header.
                lines.Insert(endTry + 1, (indent + "}"));
                lines.Insert(lineIndex, (indent + "{"));
                lines.Insert(lineIndex, (indent + "try"));

                // Moves back one line so the loop's next pass reads the inserted "try" header
                // first.
                lineIndex = lineIndex - 1;
            }
            else
            {
                BlockStack.Push(new BlockInfo(BlockKind.TryWithResourceManagementBlock));

                var openParenthIndex = line.IndexOf('(');
                string resourcesValue = Brackets.GetEnclosedText(line, openParenthIndex);
                // The resources are split at ';' outside brackets.
                string[] resources = CodeText.SplitOutsideBrackets(resourcesValue, ';', false);
                string pythonWithStatement = "";

                for (int i = 0; i < resources.Length; i++)
                {
                    if (i > 0)
                        pythonWithStatement = (pythonWithStatement + ", ");

                    string resource = resources[i].Trim();
                    string varName = Identifiers.QualifiedNameStartingAt(resource, 0);
                    // A resource that is only a name is used as it is.
                    if (resource == varName)
                    {
                        pythonWithStatement = (pythonWithStatement + resource);
                    }
                    else
                    {
                        int index = resource.IndexOf('=');
                        // An '=' inside parentheses is not a declaration, so the resource is kept
                        // as an expression.
                        if (index > -1 && !Brackets.IsInsideBrackets(resource, index, BracketKind.Round))
                        {
                            // Example: "r = open()" becomes "open() as r".
                            string resourceVarName = Identifiers.QualifiedNameEndingAt(resource, index - 1);
                            string resourceValue = resource.Substring(index + 1).TrimStart();

                            pythonWithStatement = (pythonWithStatement + resourceValue + " as " + resourceVarName);
                        }
                        else
                        {
                            pythonWithStatement = (pythonWithStatement + resource);
                        }
                    }
                }

                // Example: resources "a; r = open()" give "with a, open() as r:".
                line = CodeText.LeadingWhiteSpace(line) + ("with " + pythonWithStatement + ":");
            }
        }
    }

    /// <summary>
    /// "assert c : msg" becomes "assert c, msg"; without a message the line is left alone.
    /// </summary>
    private void ConvertAssert(ref string line)
    {
        // The colon is searched outside literals, so a ':' inside a string message is not taken as
        // the separator.
        int colonIndex = CodeText.IndexOfOutsideLiterals(line, ':', 0);
        if (colonIndex == -1)
            return;

        int startIndex = (StringHelper.IndexOfOrdinal(line, "assert") + "assert".Length);
        string assertionCondition = (line.Substring(startIndex, (colonIndex - startIndex)).Trim());
        string errorMessage = (line.Substring((colonIndex + 1)).Trim().TrimEnd(';'));
        line = (CodeText.LeadingWhiteSpace(line) + ("assert " + assertionCondition + ", " + errorMessage));
    }

    private void CheckCasePattern(ref string line)
    {
        int caseLabelStartIndex = StringHelper.IndexOfOrdinal(line, Keyword.Case, 0);
        // Example: "case String s:" gives the label "String s".
        string caseLabel = line.Substring((caseLabelStartIndex + Keyword.Case.Length)).TrimStart().TrimEnd(new char[]{':', ' '});
        // A label without spaces is a constant and is left alone.
        if (caseLabel.IndexOf(' ') > -1)
        {
            // A guard joined with && is flagged.
            if (CodeText.IndexOfOutsideLiterals(line, "&&", 0, true) > -1)
                ConversionNotes.Add(ConversionNote.CasePatternVariable);
            else if (ExpressionParser.IsLocalDeclaration(caseLabel + ";"))
            {
                // notify if there is anything more than just the pattern variable
                string variableName = ExpressionParser.ExpressionAfter(caseLabel, -1, ExpressionScanMode.None);
                if (variableName.Length > 0 && caseLabel.Substring(variableName.Length).TrimStart().Length > 0)
                    ConversionNotes.Add(ConversionNote.CasePatternVariable);
            }
        }
    }

    private void CheckUnsignedRightShift(ref string line)
    {
        int searchStartIndex = -1;

        while ((searchStartIndex = CodeText.IndexOfOutsideLiterals(line, ">>>", searchStartIndex + 1, true)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            // Only a ">>>" that does not close a generic type is flagged.
            if (Brackets.IndexOfOpeningAngleBracket(line, searchStartIndex + 2) <= -1)
            {
                ConversionNotes.Add(ConversionNote.UnsignedRightShift);
                break;      // no need to keep checking after one is found
            }
        }
    }

    private void RemoveUnboxingCalls(ref string line)
    {
        // Each unboxing call name in the table is searched as "." plus the name, outside literals.
        foreach (string precisionType in LineClassifier.UnboxingCalls.Keys)
        {
            int searchStartIndex = -1;
            while ((searchStartIndex = CodeText.IndexOfOutsideLiterals(line, ("." + precisionType), searchStartIndex + 1, true)) > -1)
            {
                if (AppCore.CancelRequested)
                    return;

                string varDotType = ReceiverReader.GetReceiver(line, (searchStartIndex + 1));
                if (varDotType.Length > 0)
                {
                    string typeName;
                    string typeArguments;
                    string typeModifiers;
                    if (ExpressionTypes.TryGetExpressionType(varDotType, out typeName, out typeArguments, out typeModifiers, false, false))
                    {
                        NumericTypeKind preciseType = LineClassifier.UnboxingCalls[precisionType];
                        // The call is removed when the receiver's numeric kind equals the call's
                        // kind, or when the receiver is a BigInteger and the call gives int or
                        // long.
                        if (ExpressionTypes.GetNumericKind(typeName) == preciseType || (typeName == "BigInteger" || typeName == "java.math.BigInteger") &&
                            (preciseType == NumericTypeKind.Int || preciseType == NumericTypeKind.Long))
                        {
                            // An unboxing call such as ".intValue()" is removed when the receiver
                            // already has that numeric type; parentheses left around the receiver
                            // are stripped.
                            line = line.Remove(searchStartIndex, ("." + precisionType).Length);

                            if (StringHelper.StartsWithChar(varDotType, '(') && Brackets.IndexOfClosingBracket(varDotType, 0) == (varDotType.Length - 1))
                            {
                                // The receiver is found again by searching back from the call's
                                // position.
                                int varStartIndex = StringHelper.LastIndexOfOrdinal(line, varDotType, searchStartIndex);
                                line = StringHelper.ReplaceAt(line, varStartIndex, varDotType.Length, (varDotType.Substring(1, (varDotType.Length - 2))));
                            }
                        }
                    }
                }
            }
        }
    }

    private void ConvertInstanceof(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        // Starting at the line's length, each pass searches before the previous match.
        int searchStartIndex = line.Length;
        // Searching backwards keeps earlier matches at their positions while later ones are
        // replaced.
        while (searchStartIndex > 0 && (searchStartIndex = CodeText.LastIndexOfWord(line, "instanceof", searchStartIndex - 1, true)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            int startIndex = (searchStartIndex + "instanceof".Length);
            string instanceofTypeName = (ExpressionParser.ExpressionAfter(line, startIndex, ExpressionScanMode.None));
            // A match with no type after it is skipped.
            if (instanceofTypeName.Length == 0)
                continue;

            if (ConversionState.ConvertingSnippetText)
                SnippetReferences.RecordType(instanceofTypeName.Trim());

            int instanceofTypeNameStartIndex = StringHelper.IndexOfOrdinal(line, instanceofTypeName, startIndex);
            string instanceofVariableName = (ExpressionParser.ExpressionBefore(line, searchStartIndex, ExpressionScanMode.None));
            bool handled = false;

            int varNameStartIndex = (instanceofTypeNameStartIndex + instanceofTypeName.Length);
            // When text follows the type, a pattern variable may stand there.
            if (varNameStartIndex < line.Length)
            {
                // pattern matching for instanceof:
                string varName = Identifiers.QualifiedNameStartingAt(line, varNameStartIndex);
                // A keyword after the type is not a pattern variable.
                if (varName.Length > 0 && !LanguageKeywords.IsJavaKeyword(varName))
                {
                    if (lines != null && lineIndex > -1)
                    {
                        string instanceofVariableNameTrimmed = (ExpressionParser.ExpressionBefore(line, searchStartIndex, ExpressionScanMode.None)).Trim();
                        // The rewrite needs the line list, a non-empty left operand and a line
                        // that is not a while header.
                        if ((instanceofVariableNameTrimmed.Length > 0) && !CodeText.MatchesAt(line, 0, Keyword.While, true, true))
                        {
                            InsertionLineKind insertionBlock = ExpressionParser.GetInsertionBlock(line);

                            string instanceofResultVarName = OutputText.InstanceofResultVariableName;
                            // Pattern matching "x instanceof T t" becomes a boolean result
                            // variable plus a conditional cast, both converted as fragments and
                            // inserted before the current line.
                            string instanceofResultVarDeclaration = ConvertFragment("boolean " + instanceofResultVarName + " = " + (instanceofVariableName.Trim() + " instanceof " + instanceofTypeName + ";"), true, null, false);

                            bool inserted;
                            // When the first statement was inserted, the second one is inserted in
                            // IfBlock mode.
                            ExpressionParser.InsertStatementBefore(ref line, insertionBlock, output, instanceofResultVarDeclaration, lines, lineIndex, out inserted, this, "", "");
                            if (inserted)
                                insertionBlock = InsertionLineKind.IfBlock;

                            // The built statement declares the pattern variable as the cast
                            // operand when the result variable is true and null otherwise, e.g.
                            // "Foo f = result ? (Foo)o : null;" with result standing for the
                            // result variable's name.
                            string castConvertedString = (instanceofTypeName + " " + varName + " = " + instanceofResultVarName + " ? (" + (instanceofTypeName.Trim() + ")" + instanceofVariableNameTrimmed) + " : null;");

                            castConvertedString = ConvertFragment(castConvertedString, true, null, false);
                            ExpressionParser.InsertStatementBefore(ref line, insertionBlock, output, castConvertedString, lines, lineIndex, out inserted, this, "", "");

                            int expressionStartIndex = StringHelper.LastIndexOfOrdinal(line, instanceofVariableName.Trim(), searchStartIndex);
                            int expressionEndIndex = (StringHelper.IndexOfOrdinal(line, varName, varNameStartIndex) + varName.Length);
                            // The whole "o instanceof Foo f" span is replaced by the result
                            // variable's name.
                            line = StringHelper.ReplaceAt(line, expressionStartIndex, (expressionEndIndex - expressionStartIndex), instanceofResultVarName);

                            string typeName;
                            string typeArguments;
                            string typeModifiers;
                            ExpressionParser.SplitType(instanceofTypeName, out typeName, out typeArguments, out typeModifiers);

                            // The pattern variable is registered at the current depth with its
                            // type.
                            DeclarationSymbolTable.Instance.AddReferencedParent(varName, this.BlockStack.Count, false, typeArguments, typeModifiers, typeName);

                            handled = true;
                        }
                    }

                    if (!handled)
                        ConversionNotes.Add(ConversionNote.InstanceOfOperatorPatternVariable);
                }
            }

            if (!handled)
            {
                // Without a pattern variable, "x instanceof T" becomes "isinstance(x, T)".
                int expressionStartIndex = StringHelper.LastIndexOfOrdinal(line, instanceofVariableName, searchStartIndex);
                line = StringHelper.ReplaceAt(line, expressionStartIndex, (varNameStartIndex - expressionStartIndex), "isinstance(" + instanceofVariableName.Trim() + ", " + instanceofTypeName + ")");
            }
        }
    }

    private void ConvertEnumValueCalls(ref string line)
    {
        int startIndex = -1;

        // convert .valueOf(...) to an indexer:
        while ((startIndex = CodeText.IndexOfOutsideLiterals(line, ".valueOf(", startIndex + 1, true)) > -1)
        {
            // Only a receiver the symbol table knows as an enum type is rewritten.
            string varName = ReceiverReader.GetReceiver(line, (startIndex + 1));
            if (varName.Length > 0 && DeclarationSymbolTable.Instance.IsEnumType(varName))
            {
                int openParenthIndex = line.IndexOf('(', startIndex);
                int closeParenthIndex = Brackets.IndexOfClosingBracket(line, openParenthIndex);
                if (closeParenthIndex > -1)
                {
                    string consArg = Brackets.GetEnclosedText(line, openParenthIndex, closeParenthIndex);
                    // Example: "Color.valueOf(s)" becomes "Color[s]".
                    line = StringHelper.ReplaceAt(line, startIndex, 1 + closeParenthIndex - startIndex, ("[" + consArg + "]"));
                }
            }
        }

        // convert .values() to a list:
        startIndex = -1;
        while ((startIndex = CodeText.IndexOfOutsideLiterals(line, ".values()", startIndex + 1, true)) > -1)
        {
            string varName = ReceiverReader.GetReceiver(line, (startIndex + 1));
            if (varName.Length > 0)
            {
                if (DeclarationSymbolTable.Instance.IsEnumType(varName))
                {
                    // expressionStartIndex is where the enum name starts, searched back from the
                    // call.
                    int expressionStartIndex = StringHelper.LastIndexOfOrdinal(line, varName, startIndex);
                    int valuesIndex = (startIndex + ".values()".Length);
                    // "E.values().length" becomes len(...) first; both indexes move by the four
                    // characters of "len(" so the list rewrite still finds its span.
                    if (valuesIndex < line.Length && CodeText.MatchesAt(line, valuesIndex, ".length", false, true))
                    {
                        int wholeExpressionEndIndex = (valuesIndex + ".length".Length);
                        string currentExpression = line.Substring(expressionStartIndex, (valuesIndex - expressionStartIndex));
                        line = StringHelper.ReplaceAt(line, expressionStartIndex, (wholeExpressionEndIndex - expressionStartIndex), "len(" + currentExpression + ")");
                        startIndex += "len(".Length;
                        expressionStartIndex += "len(".Length;
                    }
                    int closingParenthIndex = line.IndexOf(')', startIndex);
                    // Example: "Color.values()" becomes "[e for e in Color]";
                    // "Color.values().length" first becomes "len(Color.values())" and then "len([e
                    // for e in Color])".
                    line = StringHelper.ReplaceAt(line, expressionStartIndex, 1 + closingParenthIndex - expressionStartIndex, "[e for e in " + varName + "]");
                }
            }
        }
    }

    private void ConvertNewExpressions(ref string line)
    {
        int startIndex = -1;

        while ((startIndex = CodeText.IndexOfWord(line, "new ", startIndex + 1, true)) > -1)
        {
            // typeName is the rest of the line after "new ", from which the qualified class name
            // is read.
            string typeName = line.Substring(startIndex + "new ".Length);
            string className = Identifiers.QualifiedNameStartingAt(typeName, 0);
            // Type arguments are removed before array and constructor handling so "new A<B>[3]"
            // matches the array checks.
            if (typeName.StartsWith(className + "<") || typeName.StartsWith(className + " <"))
            {
                // remove type arguments:
                int lessThanIndex = CodeText.IndexOfOutsideLiterals(line, '<', startIndex);
                int greaterThanIndex = Brackets.IndexOfClosingAngleBracket(line, lessThanIndex);
                if (greaterThanIndex > -1)
                {
                    // The angle-bracket span is cut out and typeName recomputed.
                    line = line.Substring(0, lessThanIndex).TrimEnd() + line.Substring(greaterThanIndex + 1).TrimStart();
                    typeName = line.Substring(startIndex + "new ".Length);
                }
            }

            if (typeName.StartsWith(className + "[") || typeName.StartsWith(className + " ["))
            {
                // array creation:
                int openBracketIndex = line.IndexOf('[', startIndex);
                // The first ']' after "new".
                int closeBracketIndex = Brackets.IndexOfClosingSquareBracket(line, openBracketIndex);
                // Every dimension is taken: "new int[2][3]" ends at the last ']'.
                while (closeBracketIndex > -1 && CodeText.NextNonWhiteSpaceChar(line, closeBracketIndex + 1) == '[')
                    closeBracketIndex = Brackets.IndexOfClosingSquareBracket(line, line.IndexOf('[', closeBracketIndex + 1));
                if (CodeText.NextNonWhiteSpaceChar(line, closeBracketIndex + 1) == '{')
                {
                    // array with initializer:
                    int curlyBracketOpenIndex = CodeText.IndexOfOutsideLiterals(line, '{', closeBracketIndex + 1);
                    int curlyBracketCloseIndex = Brackets.IndexOfClosingBracket(line, curlyBracketOpenIndex);
                    if (curlyBracketCloseIndex > -1)
                    {
                        string arrays = Brackets.GetEnclosedText(line, curlyBracketOpenIndex, curlyBracketCloseIndex);
                        if (arrays.Trim().Length > 0)
                        {
                            // Nested braces become nested brackets, so "{{1, 2}, {3}}" gives "[[1,
                            // 2], [3]]"; an empty initializer gives "[]".
                            arrays = CodeText.ReplaceAll(arrays, "{", "[", true, true);
                            arrays = CodeText.ReplaceAll(arrays, "}", "]", true, true);
                            line = StringHelper.ReplaceAt(line, curlyBracketOpenIndex, 1 + curlyBracketCloseIndex - curlyBracketOpenIndex, "[" + arrays.Trim() + "]");
                        }
                        else
                        {
                            line = StringHelper.ReplaceAt(line, curlyBracketOpenIndex, 1 + curlyBracketCloseIndex - curlyBracketOpenIndex, "[]");
                        }
                    }
                    // Everything from "new" up to the initializer is removed, so "new int[]{1, 2}"
                    // becomes "[1, 2]".
                    line = line.Remove(startIndex, (curlyBracketOpenIndex - startIndex));
                    // The spacing fixes keep "= [" and "([" readable after the removal.
                    CodeText.NormalizeSpacing(ref line);
                    line = CodeText.ReplaceAll(line, "=[", "= [", true, true);
                    line = CodeText.ReplaceAll(line, "( [", "([", true, true);
                }
                else
                {
                    string typeForDefault;
                    // A sized array is built by BuildArrayValue from its dimensions and the
                    // element type's default value; "new int[]" without size or initializer gives
                    // "[]".
                    if (Brackets.GetEnclosedText(line, openBracketIndex).Trim().Length > 0)
                        typeForDefault = StatementConverter.BuildArrayValue(line.Substring(openBracketIndex, (1 + closeBracketIndex - openBracketIndex)), PythonTypes.DefaultValue(className));
                    else
                        typeForDefault = "[]";
                    line = StringHelper.ReplaceAt(line, startIndex, (1 + closeBracketIndex - startIndex), typeForDefault);
                }
            }
            else
            {
                int newWordEndIndex = (startIndex + "new".Length);
                string creationExpression = ExpressionParser.ExpressionAfter(line, newWordEndIndex, ExpressionScanMode.None);
                string targetTypeName;
                bool isInitializedCollection = false;
                if (StringHelper.EndsWithChar(creationExpression, ')'))
                {
                    int argumentsOpenParenthIndex = Brackets.IndexOfOpeningBracket(creationExpression, (creationExpression.Length - 1));
                    if (argumentsOpenParenthIndex > -1)
                    {
                        targetTypeName = creationExpression.Substring(0, argumentsOpenParenthIndex).TrimEnd();
                        int argumentsCloseParenthIndex = Brackets.IndexOfClosingBracket(creationExpression, argumentsOpenParenthIndex);
                        if (argumentsCloseParenthIndex > -1)
                        {
                            int expressionStartIndex = StringHelper.IndexOfOrdinal(line, creationExpression, newWordEndIndex);
                            int expressionEndIndex = (expressionStartIndex + creationExpression.Length);
                            // A wrapper type constructor is replaced by its argument, so "new
                            // Integer(5)" gives "5", and the search continues without removing
                            // "new ".
                            if (TypedExpressionConversion.IsWrapperType(targetTypeName))
                            {
                                string initialValue = Brackets.GetEnclosedText(creationExpression, argumentsOpenParenthIndex, argumentsCloseParenthIndex);
                                int openParenthIndex = line.IndexOf('(', startIndex);
                                int closeParenthIndex = Brackets.IndexOfClosingBracket(line, openParenthIndex);
                                if (closeParenthIndex > -1)
                                {
                                    line = StringHelper.ReplaceAt(line, startIndex, (1 + closeParenthIndex - startIndex), initialValue);
                                    continue;
                                }
                            }
                            else if (targetTypeName == "String")
                            {
                                // A String constructor keeps its call with the type renamed to
                                // str.
                                line = StringHelper.ReplaceAt(line, expressionStartIndex, targetTypeName.Length, "str");
                            }
                            else if (LineClassifier.IsListType(targetTypeName))
                            {
                                // A no-argument list or map constructor becomes the literal "[]"
                                // or "{}"; one with arguments keeps its call with the type renamed
                                // to list or dict.
                                if (creationExpression == targetTypeName + "()")
                                {
                                    isInitializedCollection = true;
                                    line = StringHelper.ReplaceAt(line, startIndex, (expressionEndIndex - startIndex), "[]");
                                }
                                else
                                {
                                    line = StringHelper.ReplaceAt(line, expressionStartIndex, targetTypeName.Length, "list");
                                }
                            }
                            else if (PythonTypes.IsMapType(targetTypeName))
                            {
                                if (creationExpression == targetTypeName + "()")
                                {
                                    isInitializedCollection = true;
                                    line = StringHelper.ReplaceAt(line, startIndex, (expressionEndIndex - startIndex), "{}");
                                }
                                else
                                {
                                    line = StringHelper.ReplaceAt(line, expressionStartIndex, targetTypeName.Length, "dict");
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
                    // Type arguments left on the type are removed with the angle brackets.
                    if (StringHelper.EndsWithChar(targetTypeName, '>'))
                    {
                        int lessThanIndex = line.IndexOf('<', newWordEndIndex);
                        if (lessThanIndex > -1)
                        {
                            int greaterThanIndex = Brackets.IndexOfClosingAngleBracket(line, lessThanIndex);
                            if (greaterThanIndex > -1)
                                line = line.Remove(lessThanIndex, (1 + greaterThanIndex - lessThanIndex));
                        }
                    }
                    // "new " is removed, so "new Foo(a)" becomes "Foo(a)".
                    line = line.Remove(startIndex, "new ".Length);
                }
            }
        }
    }

    private void ConvertCastCalls(ref string line)
    {
        // Lines without '.' are returned at once.
        if (line.IndexOf('.') == -1)
            return;

        int startIndex = -1;

        while ((startIndex = CodeText.IndexOfWord(line, LanguageKeywords.NewKeyword, startIndex + 1, true)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            int endIndex = startIndex + LanguageKeywords.NewKeyword.Length;
            // A keyword at the very end of the line has nothing after it.
            if (endIndex == line.Length)
                continue;

            char currentChar = CodeText.NextNonWhiteSpaceChar(line, endIndex);

            // A keyword followed by '(' or '=' is not followed by a type and is skipped.
            if (currentChar == '(')
                continue;

            if (currentChar == '=')
                continue;

            // The type name is read from one character after the keyword.
            string typeName = Identifiers.QualifiedNameStartingAt(line, endIndex + 1);
            if (typeName.Length == 0)
                continue;

            int openParenthIndex = line.IndexOf('(', startIndex);
            if (openParenthIndex == -1)
                continue;

            string typeParameter;

            int typeNameEndIndex = StringHelper.IndexOfOrdinal(line, typeName, (endIndex + 1)) + typeName.Length;

            char nextCharAfterType = CodeText.NextNonWhiteSpaceChar(line, typeNameEndIndex);
            int argumentsOpenParenthIndex;
            // When type arguments follow the type, '(' must follow the closing '>'; the arguments
            // are kept with their brackets.
            if (nextCharAfterType == '<')
            {
                int lessThanIndex = line.IndexOf('<', typeNameEndIndex);
                int greaterThanIndex = Brackets.IndexOfClosingAngleBracket(line, lessThanIndex);
                if (CodeText.NextNonWhiteSpaceChar(line, greaterThanIndex + 1) != '(')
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
            // FindCreationReceiver may change the line and indexes and locates the value; only
            // then is the cast applied to that span.
            if (ExpressionParser.FindCreationReceiver(ref line, ref startIndex, ref argumentsOpenParenthIndex, out valueStartIndex, out valueEndIndex))
            {
                CastConverter cast = new CastConverter(typeName, typeParameter, "");
                int indexAfterValue = valueEndIndex + 1;
                CastConverter.ConvertCastSpan(cast, ref line, ref valueStartIndex, ref indexAfterValue);
            }
        }
    }

    private void ConvertCasts(ref string line)
    {
        // Lines without '(' are returned at once.
        if (line.IndexOf('(') == -1)
            return;

        int searchStartIndex = -1;

        // Each "((" is a candidate: the inner '(' may start a cast.
        while ((searchStartIndex = CodeText.IndexOfOutsideLiterals(line, "((", searchStartIndex + 1, true)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            int closeParenthIndex = Brackets.IndexOfClosingBracket(line, searchStartIndex);
            // An unbalanced bracket ends the scan.
            if (closeParenthIndex == -1)
                break;

            string typePart;
            if (StatementHelper.TryParseCast(ref line, searchStartIndex + 1, out int _, out typePart, out string _))
            {
                int valueStartIndex = closeParenthIndex + 1;

                string typeName;
                string typeArguments;
                string typeModifiers;
                ExpressionParser.SplitType(typePart, out typeName, out typeArguments, out typeModifiers);

                // Only a type that is a single identifier after splitting is converted.
                if (typeName.Length > 0 && Identifiers.IsIdentifier(typeName))
                    CastConverter.ConvertCastSpan(new CastConverter(typeName, typeArguments, typeModifiers), ref line, ref searchStartIndex, ref valueStartIndex);
            }
        }
    }

    private void AddOuterInstanceField(string line, string className, System.Collections.Generic.List<string> lines, int lineIndex, string typeHint)
    {
        int initIndex;
        // The class's opening brace is searched from the header line.
        if (BlockHelper.TryFindLine(lines, "{", lineIndex, true, false, out initIndex, "", false))
        {
            string indentedLine = CodeText.LeadingWhiteSpace(line);
            if (ConversionContext.Instance.NamespaceBlockDepth > 0 && indentedLine.Length > OutputText.IndentUnit.Length)
                indentedLine = indentedLine.Substring(OutputText.IndentUnit.Length);
            // The field's type is the enclosing type name plus its type arguments.
            string hintText = ConversionContext.Instance.EnclosingTypeName;
            string nestedTypeNumberingText = ConversionContext.Instance.EnclosingTypeArguments;
            // The outer-instance parameter is registered as a declared field of the class.
            DeclarationSymbolTable.Instance.AddDeclaredType(JavaConstructs.OuterInstanceParameter, true, className, false, false, nestedTypeNumberingText, "", hintText, false);
            int index = (initIndex + 1);
            // The field is inserted right after the brace as a private final Java field, followed
            // by a blank line.
            lines.Insert(index, (indentedLine + (OutputText.IndentUnit + ("private final " + hintText + nestedTypeNumberingText + " " + JavaConstructs.OuterInstanceParameter + ";"))));
            ++index;
            lines.Insert(index, "");
            SymbolInfo currentMethodInfo = DeclarationSymbolTable.Instance.CurrentTypeInfo;
            // A constructor is inserted only when the class declares none; MarkHasConstructor
            // records it so later steps see a constructor.
            if ((currentMethodInfo == null) || !currentMethodInfo.HasConstructor)
            {
                if (currentMethodInfo != null)
                    currentMethodInfo.MarkHasConstructor();

                ++index;
                lines.Insert(index, (indentedLine + (OutputText.IndentUnit + ("public " + className + "()"))));
                ++index;
                lines.Insert(index, (indentedLine + (OutputText.IndentUnit + "{")));
                // When the base type is an inner class, the inserted constructor calls super with
                // the outer-instance argument.
                if (typeHint.Length > 0)
                {
                    SymbolInfo constructorInfoBase = DeclarationSymbolTable.Instance.FindSymbol(typeHint);
                    if (constructorInfoBase != null && constructorInfoBase.IsInnerClass)
                    {
                        string arguments = JavaConstructs.OuterInstanceSuperArgument(typeHint, hintText);
                        ++index;
                        lines.Insert(index, (indentedLine + (OutputText.IndentUnit + OutputText.IndentUnit + ("super(" + arguments + ");"))));
                    }
                }

                // The constructor is closed and followed by a blank line.
                ++index;
                lines.Insert(index, (indentedLine + (OutputText.IndentUnit + "}")));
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

        // Each '<' outside literals is a candidate opening of a generic argument list.
        while ((searchStartIndex = CodeText.IndexOfOutsideLiterals(line, '<', searchStartIndex + 1)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            // A "<<" shift operator is skipped, not taken as a generic bracket.
            if (searchStartIndex + 1 < line.Length && line[searchStartIndex + 1] == '<')
            {
                searchStartIndex += 1;
                continue;
            }

            int toIndex;
            if ((toIndex = Brackets.IndexOfClosingAngleBracket(line, searchStartIndex)) > -1)
            {
                string inner = Brackets.GetEnclosedTextUntrimmed(line, searchStartIndex);

                string conv = "";
                // Empty brackets "<>" leave conv empty, so they are not replaced.
                if (inner.Trim().Length > 0)
                {
                    bool unsupported = false;

                    toIndex = Brackets.IndexOfClosingAngleBracket(line, searchStartIndex);

                    // split the types inside the <>
                    string[] innerParts = CodeText.SplitOutsideBrackets(inner, ',', false);

                    for (int i = 0; i < innerParts.Length; i++)
                    {
                        // skip unbounded wildcards:
                        if (innerParts[i].Trim() == "?")
                            continue;

                        // "? extends IC" -> "IC"
                        if (StringHelper.StartsWith(innerParts[i].TrimStart(), "? extends "))
                            innerParts[i] = innerParts[i].TrimStart().Substring("? extends ".Length);

                        if (conv.Length > 0)
                            conv += ", ";

                        // constraint is the qualified name at the start of the argument.
                        string constraint = Identifiers.QualifiedNameStartingAt(innerParts[i], 0);

                        // A super bound is reduced to the name and flagged.
                        if (StringHelper.IndexOfOrdinal(innerParts[i], " " + Keyword.Super) > -1)
                        {
                            ConversionNotes.Add(ConversionNote.GenericSuperConstraint);
                            innerParts[i] = constraint;
                        }

                        if (ConversionState.ConvertingSnippetText)
                            SnippetReferences.RecordType(constraint);

                        if (constraint != innerParts[i].Trim())
                        {
                            // An array type is kept only when its brackets close the argument.
                            if (StringHelper.StartsWith(StringHelper.RemoveWhiteSpace(innerParts[i]), (constraint + "[")))
                            {
                                // only plain array types are kept
                                int openIndex = innerParts[i].IndexOf('[');
                                if (Brackets.IndexOfClosingSquareBracket(innerParts[i], openIndex) != (innerParts[i].TrimEnd().Length - 1))
                                {
                                    unsupported = true;
                                    break;
                                }
                            }
                            else if (CodeText.MatchesAt(innerParts[i], 0, (constraint + " " + Keyword.Extends), true, true))
                            {
                                int index = CodeText.IndexOfWord(innerParts[i], Keyword.Extends, 0, true);
                                innerParts[i] = innerParts[i].Substring(0, index).Trim();
                            }
                            else if (!StringHelper.StartsWith(StringHelper.RemoveWhiteSpace(innerParts[i]), (constraint + "<")))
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

                // Example: "<String, ? extends Number>" becomes "<String, Number>"; "<?>" has only
                // a skipped part, so conv stays empty and the text is left as it is.
                if (conv.Length > 0)
                    line = StringHelper.ReplaceAt(line, searchStartIndex, 1 + toIndex - searchStartIndex, ("<" + conv + ">"));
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

        // An empty stack yields null and all flags false.
        if (this.BlockStack.Count == 0)
            return null;

        BlockInfo theBlockInfo = BlockStack.Pop();

        // With onlyWaitingBlock, a popped block not waiting for its closing brace is discarded and
        // null returned.
        if (onlyWaitingBlock)
        {
            if (theBlockInfo.State != BlockState.WaitingForClosingBrace)
                return null;
        }

        // The flags report which kind of block was closed, so the caller runs the matching end
        // step.
        switch (theBlockInfo.BlockType)
        {
            case BlockKind.ClassBlock:
                exitsClass = true;
                break;
            case BlockKind.MethodBlock:
                exitsMethod = true;
                break;
            case BlockKind.InterfaceBlock:
                exitsInterface = true;
                break;
            case BlockKind.EnumBlock:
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
        if (BlockStack != null)
        {
            if (BlockStack.Count > 0)
            {
                // ToArray lists entries from the top, so the first match is the innermost; null is
                // returned when none is found.
                BlockInfo[] stack = this.BlockStack.ToArray();
                for (int i = 0; i < stack.Length; i++)
                {
                    switch (stack[i].BlockType)
                    {
                        case BlockKind.IfBlock:
                        case BlockKind.ElseIfBlock:
                        case BlockKind.ElseBlock:
                            return stack[i];
                    }
                }
            }
        }
        return null;
    }
}
