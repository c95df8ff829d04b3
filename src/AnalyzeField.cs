/*
 * Converts Java field and local-variable declarations into Python-style assignment lines.
 * FieldAnalyze and AnalyzeLocalVariable each pass the line to AnalyzeDeclarationPartsOfTwoKinds.
 * That method peels off modifiers, splits out the type, generic parameters and array brackets, and
 * returns parallel per-name lists of names, bracket suffixes and initializer texts. Both callers
 * then insert one extra line per additional name into the shared lines list, advancing lineIndex
 * through the ref, and rewrite the first name in place. Results go to shared singletons:
 * DeclarationSymbolTable.Instance, the instance-field list of ForceDeclarationListHelper, and
 * ConversionNotes. The Body pass of FieldAnalyze looks up members that the Members pass registers.
 */
using System;
using System.Collections.Generic;

internal static class AnalyzeField
{
    /// <summary>
    /// Rewrites a field declaration line in place. A multi-name declaration is split so that each
    /// extra name gets its own line inserted after lineIndex. lineIndex is advanced past those
    /// lines. On the FieldInitializers pass, instance fields are queued as constructor assignments;
    /// on the Members pass the field is registered in the declaration symbol table.
    /// </summary>
    public static void FieldAnalyze(ref string word, string ownerClass, ConversionPass pass, bool applyRenames, List<string> lines,
        ref int lineIndex, MainPass handler, out bool isTransient, out bool isInstanceMember, out string typeHint)
    {
        typeHint = "";
        // Modifier tests scan the whole line as words, so a modifier anywhere before the name
        // counts. isConstant also needs an '=' somewhere in the line, so "static final int MAX =
        // 5;" is a constant and "static final int MAX;" is not.
        bool isStatic = (CodeText.IndexOfWord(word, Keyword.Static, 0, true) > -1);
        isInstanceMember = !isStatic;
        bool isFinal = (CodeText.IndexOfWord(word, Keyword.Final, 0, true) > -1);
        bool isConstant = isStatic & isFinal && word.IndexOf('=') > -1;
        if (isStatic & isFinal)
        {
            // Rewrites the order "final static" to "static final", so both orders give the same
            // text to the steps that follow.
            word = CodeText.ReplaceWord(word, Keyword.Final + " " + Keyword.Static, Keyword.Static + " " + Keyword.Final, false, true);
        }
        string variableModifierList, arraySuffix, variableParams, dataType2;
        List<string> declarationInitializerNames, variableInitialValues, initValueClassTypes;
        bool hasInitialValues, declarationArray, declarationUsesVar;
        // With allWordRead true, access, static, final and volatile modifiers go into
        // variableModifierList, and transient only sets isTransient. On a false result (cancel, or
        // a part with no name) nothing below runs, so word is unchanged and typeHint stays empty.
        if (AnalyzeDeclarationPartsOfTwoKinds(word, true, out variableModifierList, out arraySuffix, out declarationInitializerNames,
                        out hasInitialValues, out variableInitialValues, out variableParams, out isTransient,
                        out initValueClassTypes, out declarationArray, out dataType2, out declarationUsesVar))
        {
            bool isPrivate = (CodeText.IndexOfWord(word, Keyword.Private + " ", 0, true) > -1);
            if (declarationInitializerNames.Count > 1)
            {
                // Each extra name gets a full declaration of its own, built from the shared
                // modifiers and type text. For "private int a = 1, b;" this line keeps a, "private
                // int b;" is inserted after it, and lineIndex ends one higher.
                string commonStuff = dataType2 + variableParams + arraySuffix;
                string[] pieces = CodeText.SplitOutsideBrackets(word, ',', false);
                // The loop runs over the comma split of the whole line, so it assumes the
                // piece count matches declarationInitializerNames and variableInitialValues.
                for (int i = 1; i < pieces.Length; i++)
                {
                    lineIndex = lineIndex + 1;
                    if (variableInitialValues[i].Length > 0)
                    {
                        // When the brackets followed the name, as in "int a[], b[][]", each
                        // inserted line carries its own name's brackets from initValueClassTypes.
                        lines.Insert(lineIndex, CodeText.LeadingWhiteSpace(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + declarationInitializerNames[i] + (declarationArray ? initValueClassTypes[i] : "") + " = " + variableInitialValues[i] + ";");
                    }
                    else
                    {
                        lines.Insert(lineIndex, CodeText.LeadingWhiteSpace(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + declarationInitializerNames[i] + (declarationArray ? initValueClassTypes[i] : "") + ";");
                    }
                }
            }
            string className;
            // className holds the array brackets, taken from the first name or from the type, and
            // is empty for a non-array. It feeds the type hint and makes an uninitialized array
            // default to None.
            if (declarationArray)
            {
                className = initValueClassTypes[0];
            }
            else
            {
                className = arraySuffix;
            }

            // A static field stays a class-body attribute, so its annotation is wrapped in
            // ClassVar[...]; an instance annotation is plain.
            if (Options.PythonOutput.IncludeTypeHints)
            {
                if (isStatic)
                {
                    typeHint = ": ClassVar[" + PythonTypes.TypeHint(dataType2, variableParams, className, handler, false) + "]";
                }
                else
                {
                    typeHint = ": " + PythonTypes.TypeHint(dataType2, variableParams, className, handler, false);
                }
            }
            else
            {
                typeHint = "";
            }
            string initValue;
            // The value is picked in order: the written initializer, None for any array, "new T()"
            // when the type is constructible, else the type's default from
            // PythonTypes.DefaultValue. For "int[] x;" className is "[]", so the value is None.
            if (hasInitialValues && variableInitialValues[0].Length > 0)
            {
                initValue = variableInitialValues[0];
            }
            else if (className.Length > 0)
            {
                initValue = "None";
            }
            else if (UtilityClassClean.IsConstructor(dataType2))
            {
                initValue = "new " + dataType2 + "()";
            }
            else
            {
                initValue = PythonTypes.DefaultValue(dataType2);
            }
            if (isStatic)
            {
                // Static fields stay as class-body assignments; instance fields leave the line as
                // it is and only feed the instance-field list for the constructor.
                word = CodeText.LeadingWhiteSpace(word) + declarationInitializerNames[0] + " = " + initValue + ";";
            }
            else if (pass == ConversionPass.FieldInitializers)
            {
                // An anonymous class's body follows its initializer, which then has no ';', into
                // __init__, where the class is converted.
                bool isAnonymous = AnonymousClassConverter.IsAnonymousClassHeader(lines[lineIndex], lines, lineIndex, out string _, out string _, out int bodyIndex, out int endIndex, out int _);
                string end = isAnonymous ? "" : ";";
                // The type hint is kept as a trailing marker comment on the queued assignment,
                // because the field line itself is not rewritten on this pass.
                if (typeHint.Length > 0)
                {
                    ForceDeclarationListHelper.AddToInstanceFieldList("this." + declarationInitializerNames[0] + " = " + initValue + end + " //Zentrix type hint: " + typeHint);
                }
                else
                {
                    ForceDeclarationListHelper.AddToInstanceFieldList("this." + declarationInitializerNames[0] + " = " + initValue + end);
                }
                // GetRange copies the body from bodyIndex through endIndex inclusive, hence the
                // count endIndex - bodyIndex + 1. It is queued after the assignment it belongs to.
                if (isAnonymous)
                    ForceDeclarationListHelper.AddBlockToInstanceFieldList(lines.GetRange(bodyIndex, endIndex - bodyIndex + 1));
            }

            // Only the first name is registered here, with isConstant and isStatic. A static is
            // also added to the current class record, with a flag telling whether it is an array,
            // but only when a current class is set.
            if (pass == ConversionPass.Members)
            {
                DeclarationSymbolTable.Instance.AddDeclaredType(declarationInitializerNames[0], isPrivate, ownerClass, isConstant, isStatic,
                    variableParams, className, dataType2, applyRenames);
                if (isStatic)
                {
                    SymbolInfo currentClass = DeclarationSymbolTable.Instance.CurrentTypeInfo;
                    if (currentClass != null)
                    {
                        currentClass.AddStaticMember(declarationInitializerNames[0], (className.Length > 0), CodeOrigin.UserCode, isPrivate);
                    }
                }
            }
            else
            {
                string newName;
                TypeKind kind;
                // Outside the Members pass, only the Body pass acts. When the table knows the name
                // with a real kind, that kind is registered again, and with applyRenames the name
                // in the line is replaced by the table's new name. The FieldInitializers pass
                // changes nothing here.
                if (pass == ConversionPass.Body && DeclarationSymbolTable.Instance.TryGetMember(declarationInitializerNames[0], out newName, out kind) && kind != TypeKind.None)
                {
                    DeclarationSymbolTable.Instance.RegisterTypeKind(declarationInitializerNames[0], kind);
                    if (applyRenames)
                    {
                        word = CodeText.ReplaceWord(word, declarationInitializerNames[0], newName, false, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites a local declaration line to "name = value", dropping the type and modifiers, and
    /// records the variable in the symbol table at the block depth taken from handler.BlockStack.
    /// Extra names are split onto inserted lines as in FieldAnalyze.
    /// </summary>
    public static void AnalyzeLocalVariable(ref string word, List<string> lines, ref int lineIndex, MainPass handler, out string typeHint)
    {
        typeHint = "";
        bool isFinal;
        // final survives only when the initializer is a single constant expression. "final int n =
        // 3;" stays final, while "final int n = f();" and "final int n;" lose the keyword and add
        // a conversion note. When the text after the first '=' has a top-level comma, as in "final
        // int a = 1, b = 2;", the constant test is skipped and final is kept.
        if (CodeText.IndexOfWord(word, Keyword.Final, 0, true) > -1)
        {
            isFinal = true;
            int eqSign = CodeText.IndexOfOutsideLiterals(word, '=', 0);
            if (eqSign > -1)
            {
                string value = word.Substring(eqSign + 1).Trim().TrimEnd(new char[] { ';', ' ' });
                if (CodeText.SplitOutsideBrackets(value, ',', false).Length == 1 && !TypeConversion.IsConstantExpression(value))
                {
                    isFinal = false;
                }
            }
            else
            {
                isFinal = false;
            }
            if (!isFinal)
            {
                word = CodeText.ReplaceWord(word, Keyword.Final + " ", "", false, true);
                ConversionNotes.Add(ConversionNote.OriginalVariableMarkedFinal);
            }
        }
        else
        {
            isFinal = false;
        }
        string variableModifierList, arraySuffix, variableParams, variableType;
        List<string> variableNames, variableInitialValues, initValueClassTypes;
        bool hasInitialValues, isTransient, declarationArray, declarationUsesVar;
        // With allWordRead false, only a leading final counts as a modifier, and a var type turns
        // on inference from the initializer.
        if (AnalyzeDeclarationPartsOfTwoKinds(word, false, out variableModifierList, out arraySuffix, out variableNames,
                        out hasInitialValues, out variableInitialValues, out variableParams, out isTransient,
                        out initValueClassTypes, out declarationArray, out variableType, out declarationUsesVar))
        {
            if (variableNames.Count > 1)
            {
                string commonStuff = variableType + variableParams + arraySuffix;
                string[] pieces = CodeText.SplitOutsideBrackets(word, ',', false);
                for (int i = 1; i < pieces.Length; i++)
                {
                    lineIndex = lineIndex + 1;
                    if (variableInitialValues[i].Length > 0)
                    {
                        lines.Insert(lineIndex, CodeText.LeadingWhiteSpace(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + variableNames[i] + (declarationArray ? initValueClassTypes[i] : "") + " = " + variableInitialValues[i] + ";");
                    }
                    else
                    {
                        lines.Insert(lineIndex, CodeText.LeadingWhiteSpace(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + variableNames[i] + (declarationArray ? initValueClassTypes[i] : "") + ";");
                    }
                }
            }
            string className;
            if (declarationArray)
            {
                className = initValueClassTypes[0];
            }
            else
            {
                className = arraySuffix;
            }
            // A non-array Class<T> without an initializer defaults to typeof(T), so "Class<Foo>
            // c;" becomes "c = typeof(Foo)".
            bool isClassLiteral = variableType == "java.lang.Class" && variableParams.Length > 0 && className.Length == 0;
            // The line is rebuilt from its indentation and the first name only, so the type, the
            // modifiers and any other names leave this line.
            word = CodeText.LeadingWhiteSpace(word) + variableNames[0];
            if (Options.PythonOutput.IncludeTypeHints)
            {
                typeHint = ": " + PythonTypes.TypeHint(variableType, variableParams, className, handler, false);
            }
            else
            {
                typeHint = "";
            }
            // The default chain follows FieldAnalyze with two differences: it adds the Class<T>
            // case, and a generic type that is not constructible gets None rather than a type
            // default.
            if (hasInitialValues && variableInitialValues[0].Length > 0)
            {
                word = word + " = " + variableInitialValues[0];
            }
            else if (className.Length > 0)
            {
                word = word + " = None";
            }
            else if (isClassLiteral)
            {
                word = word + " = typeof(" + TypeArgumentText.StripAngleBrackets(variableParams) + ")";
            }
            else if (UtilityClassClean.IsConstructor(variableType))
            {
                word = word + " = new " + variableType + "()";
            }
            else if (variableParams.Length == 0)
            {
                word = word + " = " + PythonTypes.DefaultValue(variableType);
            }
            else
            {
                word = word + " = None";
            }
            // BlockStack.Count is the scope depth the variable is recorded at, and isFinal is the
            // value left after any demotion above.
            DeclarationSymbolTable.Instance.AddReferencedParent(variableNames[0], handler.BlockStack.Count, isFinal, variableParams, className, variableType);
        }
    }

    /// <summary>
    /// Parses one declaration into parallel per-name lists of names, bracket suffixes after the
    /// name, and initializer texts, where an empty string marks a name with no initializer. Every
    /// out value is set before parsing begins. A false return (cancel, or a part that does not
    /// start with an identifier) therefore still leaves valid lists and blank strings.
    /// </summary>
    public static bool AnalyzeDeclarationPartsOfTwoKinds(string word, bool allWordRead,
                            out string variableModifierList, out string arraySuffix, out List<string> variableNamesList, out bool hasInitialValues,
                            out List<string> variableInitialValues, out string variableParams, out bool isTransient,
                            out List<string> initValueClassTypes, out bool declarationArray, out string variableType, out bool declarationUsesVar)
    {
        variableModifierList = "";
        arraySuffix = "";
        variableNamesList = new List<string>();
        variableInitialValues = new List<string>();
        initValueClassTypes = new List<string>();
        declarationArray = false;
        hasInitialValues = false;
        variableParams = "";
        isTransient = false;
        variableType = "";
        declarationUsesVar = false;

        word = word.Trim();
        // For fields, leading public, private, protected, static, final and volatile words are
        // collected in source order. transient only sets isTransient and is left out of the list.
        // The loop stops at the first other word, which starts the type.
        if (allWordRead)
        {
            while (true)
            {
                int blank = CodeText.IndexOfOutsideLiterals(word, ' ', 0);
                if (blank == -1)
                    break;
                if (AppCore.CancelRequested)
                    return false;
                string temp = word.Substring(0, blank);
                bool isMod = false;
                // A word containing '<' is a generic type and never a modifier.
                if (temp.IndexOf('<') == -1)
                {
                    if (temp == Keyword.Public || temp == Keyword.Private || temp == Keyword.Protected || temp == Keyword.Static || temp == Keyword.Final || temp == "volatile")
                        isMod = true;
                }
                if (isMod)
                {
                    if (variableModifierList.Length == 0)
                        variableModifierList = temp;
                    else
                        variableModifierList += " " + temp;
                    word = word.Substring(temp.Length + 1);
                    continue;
                }
                if (temp == "transient")
                {
                    isTransient = true;
                    word = word.Substring(temp.Length + 1);
                    continue;
                }
                break;
            }
        }
        else
        {
            while (true)
            {
                int blank = CodeText.IndexOfOutsideLiterals(word, ' ', 0);
                if (blank == -1)
                    break;
                if (AppCore.CancelRequested)
                    return false;
                string temp = word.Substring(0, blank);
                if (temp == Keyword.Final)
                {
                    if (variableModifierList.Length == 0)
                        variableModifierList = temp;
                    else
                        variableModifierList += " " + temp;
                    word = word.Substring(temp.Length + 1);
                    continue;
                }
                break;
            }
        }
        string temp2;
        // Splits the rest into the type, its generic parameters, brackets on the type, and temp2,
        // which holds the names with their initializers.
        PythonTypes.TrySplitDeclaration(word, out variableType, out variableParams, out arraySuffix, out temp2);
        if (!allWordRead && variableType == "var")
        { // local-var-type-inference
            declarationUsesVar = true;
        }
        string[] parts;
        // With var, the remainder is one part with no comma split, so commas inside the
        // initializer stay in the value.
        if (declarationUsesVar)
            parts = new String[] { temp2 };
        else
            parts = CodeText.SplitOutsideBrackets(temp2, ',', false);
        for (int partsIndex = 0; partsIndex < parts.Length; partsIndex++)
        {
            String part = parts[partsIndex].Trim();
            string varName = Identifiers.IdentifierStartingAt(part, 0);
            if (varName.Length == 0)
                return false;
            variableNamesList.Add(varName);
            string tail = part.Trim().Substring(varName.Length);
            if (declarationUsesVar && !allWordRead)
            {
                // For var, the type, parameters and brackets are replaced by those ExpressionTypes
                // infers from the initializer; if inference fails, they stay as parsed.
                // hasInitialValues is set even when there is no '='.
                if (CodeText.MatchesAt(tail, 0, '=', true))
                {
                    int eqSign = tail.IndexOf('=');
                    string val = tail.Substring(eqSign + 1).TrimStart().TrimEnd(';');
                    string newType, newParams, newArraySuffix;
                    if (ExpressionTypes.TryGetExpressionType(val, out newType, out newParams, out newArraySuffix, false, false))
                    {
                        variableType = newType;
                        variableParams = newParams;
                        arraySuffix = newArraySuffix;
                    }
                    variableInitialValues.Add(val);
                }
                else
                    variableInitialValues.Add("");
                hasInitialValues = true;
            }
            else
            {
                // the following allows a declaration for a single array or for a list
                string classType2 = "";
                // Brackets on the type win; brackets after the name are read only when the type
                // has none.
                if (arraySuffix.Length > 0)
                {
                    classType2 = arraySuffix;
                }
                else if (CodeText.MatchesAt(tail, 0, '[', true))
                {
                    tail = tail.TrimStart();
                    int closedBracket = Brackets.IndexOfClosingSquareBracket(tail, 0);
                    // Every bracket pair after the name counts, as in "c[][]".
                    while (closedBracket > -1 && Brackets.IndexOfClosingSquareBracket(tail, closedBracket + 1) > -1)
                        closedBracket = Brackets.IndexOfClosingSquareBracket(tail, closedBracket + 1);
                    if (closedBracket > -1)
                    {
                        // For "c[][] = x", classType2 becomes "[][]" and is stored for this name,
                        // and tail keeps " = x".
                        classType2 = tail.Substring(0, closedBracket + 1);
                        tail = tail.Substring(closedBracket + 1);
                        initValueClassTypes.Add(classType2);
                        declarationArray = true;
                    }
                    else
                        initValueClassTypes.Add("");
                }
                else
                    initValueClassTypes.Add("");

                if (CodeText.MatchesAt(tail, 0, '=', true))
                {
                    // A diamond takes the declared parameters, so "List<String> a = new
                    // ArrayList<>()" yields "new ArrayList<String>()".
                    if (variableParams.Length > 0)
                    {
                        tail = CodeText.ReplaceAll(tail, "<>", variableParams, false, true);
                        tail = CodeText.ReplaceAll(tail, "< >", variableParams, false, true);
                    }
                    int eqSign = tail.IndexOf('=');
                    if (classType2.Length > 0)
                    {
                        // An array brace initializer gets an explicit creation, so "int[] a = {1,
                        // 2};" yields the value "new int[] {1, 2}".
                        if (CodeText.NextNonWhiteSpaceChar(tail, eqSign + 1) == '{')
                        {
                            tail = tail.Insert(tail.IndexOf('{', eqSign + 1), LanguageKeywords.NewKeyword + " " + variableType + variableParams + classType2 + " ");
                        }
                    }
                    else
                    {
                        if (CodeText.NextNonWhiteSpaceChar(tail, eqSign + 1) == '[')
                        {
                            int tStart = tail.IndexOf('[');
                            int tEnd = Brackets.IndexOfClosingBracket(tail, tStart);
                            if (tEnd > -1)
                            {
                                tail = StringHelper.ReplaceAt(tail, tStart, 1, "[");
                                tail = StringHelper.ReplaceAt(tail, tEnd, 1, "]");
                            }
                        }
                    }
                    // The stored value is everything after the first '=', with leading space and a
                    // trailing ';' removed.
                    variableInitialValues.Add(tail.Substring(eqSign + 1).TrimStart().TrimEnd(';'));
                    hasInitialValues = true;
                }
                else
                {
                    // Empty placeholders keep the value list aligned with the name list.
                    variableInitialValues.Add("");
                }
            }
        }
        return true;
    }

}
