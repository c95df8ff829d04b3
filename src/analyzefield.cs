using System;
using System.Collections.Generic;

internal static class AnalyzeField
{
    /// <summary>
    /// Rewrites a field declaration line in place. A multi-name declaration is split so that each
    /// extra name gets its own line inserted after lineIndex. lineIndex is advanced past those
    /// lines. On the FieldInitializers pass, instance fields are queued as constructor assignments;
    /// on the Members pass the field is registered with ClassRenamer.
    /// </summary>
    public static void FieldAnalyze(ref string word, string ownerClass, _g994 pass, bool applyRenames, List<string> lines,
        ref int lineIndex, _g2244 handler, out bool isTransient, out bool isInstanceMember, out string typeHint)
    {
        typeHint = "";
        bool isStatic = (_g1497._g1548(word, _g662._g580, 0, true) > -1);
        isInstanceMember = !isStatic;
        bool isFinal = (_g1497._g1548(word, _g662._g680, 0, true) > -1);
        // A constant needs static, final and an initializer all together. A "static final" field
        // with no '=' is not treated as a constant.
        bool isConstant = isStatic & isFinal && word.IndexOf('=') > -1;
        if (isStatic & isFinal)
        {
            // Normalizes "final static" to "static final" so later matching sees a single modifier
            // order.
            word = _g1497._g1542(word, _g662._g680 + " " + _g662._g580, _g662._g580 + " " + _g662._g680, false, true);
        }
        string variableModifierList, arraySuffix, variableParams, dataType2;
        List<string> declarationInitializerNames, variableInitialValues, initValueClassTypes;
        bool hasInitialValues, declarationArray, declarationUsesVar;
        if (AnalyzeDeclarationPartsOfTwoKinds(word, true, out variableModifierList, out arraySuffix, out declarationInitializerNames,
                        out hasInitialValues, out variableInitialValues, out variableParams, out isTransient,
                        out initValueClassTypes, out declarationArray, out dataType2, out declarationUsesVar))
        {
            bool isPrivate = (_g1497._g1548(word, _g662.Private + " ", 0, true) > -1);
            // Example: "int a = 1, b;" keeps "a" on this line and inserts "int b;" below, with the
            // same indent and modifiers. Each inserted line is processed on its own later.
            if (declarationInitializerNames.Count > 1)
            {
                string commonStuff = dataType2 + variableParams + arraySuffix;
                string[] pieces = _g1497._g1543(word, ',', false);
                // The loop runs over the comma split of the whole line, so it assumes the
                // piece count matches declarationInitializerNames and variableInitialValues.
                for (int i = 1; i < pieces.Length; i++)
                {
                    lineIndex = lineIndex + 1;
                    if (variableInitialValues[i].Length > 0)
                    {
                        lines.Insert(lineIndex, _g1497._g1518(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + declarationInitializerNames[i] + (declarationArray ? initValueClassTypes[i] : "") + " = " + variableInitialValues[i] + ";");
                    }
                    else
                    {
                        lines.Insert(lineIndex, _g1497._g1518(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + declarationInitializerNames[i] + (declarationArray ? initValueClassTypes[i] : "") + ";");
                    }
                }
            }
            string className;
            if (declarationArray)
            {
                // For "int x[]" the bracket text after the name is the array marker; otherwise it
                // is the suffix on the type, and empty means a non-array.
                className = initValueClassTypes[0];
            }
            else
            {
                className = arraySuffix;
            }

            if (Options._g899._g908)
            {
                if (isStatic)
                {
                    // Python class-level attributes are annotated with ClassVar so that static
                    // fields are not taken for instance attributes.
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
            // Order of preference: the explicit initializer, then None for arrays, then a
            // constructor call for class types, then the default for a basic type.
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
                // it is and only feed ConstructorInitializers.
                word = _g1497._g1518(word) + declarationInitializerNames[0] + " = " + initValue + ";";
            }
            else if (pass == _g994.FieldInitializers)
            {
                // An anonymous class's body follows its initializer, which then has no ';', into
                // __init__, where the class is converted.
                bool isAnonymous = Copyright_LorriVik_g786._g792(lines[lineIndex], lines, lineIndex, out string _, out string _, out int bodyIndex, out int endIndex, out int _);
                string end = isAnonymous ? "" : ";";
                if (typeHint.Length > 0)
                {
                    // The type hint travels in a trailing comment, so whatever emits constructor
                    // lines must take it apart again.
                    ForceDeclarationListHelper.AddToInstanceFieldList("this." + declarationInitializerNames[0] + " = " + initValue + end + " //Zentrix type hint: " + typeHint);
                }
                else
                {
                    ForceDeclarationListHelper.AddToInstanceFieldList("this." + declarationInitializerNames[0] + " = " + initValue + end);
                }
                if (isAnonymous)
                    ForceDeclarationListHelper.AddBlockToInstanceFieldList(lines.GetRange(bodyIndex, endIndex - bodyIndex + 1));
            }

            if (pass == _g994.Members)
            {
                DeclarationSymbolTable.Instance.AddDeclaredType(declarationInitializerNames[0], isPrivate, ownerClass, isConstant, isStatic,
                    variableParams, className, dataType2, applyRenames);
                if (isStatic)
                {
                    _g2407 currentClass = DeclarationSymbolTable.Instance._g1593;
                    if (currentClass != null)
                    {
                        currentClass.AddStaticMember(declarationInitializerNames[0], (className.Length > 0), CodeOrigin.UserCode, isPrivate);
                    }
                }
            }
            else
            {
                string newName;
                _g2364 kind;
                // Only the Body pass applies renames recorded earlier on the Members pass. A
                // member whose kind is None is left untouched.
                if (pass == _g994._g769 && DeclarationSymbolTable.Instance.TryGetMember(declarationInitializerNames[0], out newName, out kind) && kind != _g2364.None)
                {
                    DeclarationSymbolTable.Instance.RegisterTypeKind(declarationInitializerNames[0], kind);
                    if (applyRenames)
                    {
                        word = _g1497._g1542(word, declarationInitializerNames[0], newName, false, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites a local declaration to the form "name = value". It splits multi-name declarations
    /// the same way as FieldAnalyze, and registers the variable at the current block depth.
    /// </summary>
    public static void AnalyzeLocalVariable(ref string word, List<string> lines, ref int lineIndex, _g2244 handler, out string typeHint)
    {
        typeHint = "";
        bool isFinal;
        // "final" is kept only when it is initialized with a single constant expression. Otherwise
        // the keyword is dropped and a conversion note is recorded.
        if (_g1497._g1548(word, _g662._g680, 0, true) > -1)
        {
            isFinal = true;
            int eqSign = _g1497.Copyright_LorriVik_g1546(word, '=', 0);
            if (eqSign > -1)
            {
                string value = word.Substring(eqSign + 1).Trim().TrimEnd(new char[] { ';', ' ' });
                // A value that splits into several comma pieces skips the constant check, so it
                // stays final.
                if (_g1497._g1543(value, ',', false).Length == 1 && !TypeConversion.IsConstantExpression(value))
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
                word = _g1497._g1542(word, _g662._g680 + " ", "", false, true);
                Copyright_LorriVik_g1206._g1229(_g600.OriginalVariableMarkedFinal);
            }
        }
        else
        {
            isFinal = false;
        }
        string variableModifierList, arraySuffix, variableParams, variableType;
        List<string> variableNames, variableInitialValues, initValueClassTypes;
        bool hasInitialValues, isTransient, declarationArray, declarationUsesVar;
        if (AnalyzeDeclarationPartsOfTwoKinds(word, false, out variableModifierList, out arraySuffix, out variableNames,
                        out hasInitialValues, out variableInitialValues, out variableParams, out isTransient,
                        out initValueClassTypes, out declarationArray, out variableType, out declarationUsesVar))
        {
            if (variableNames.Count > 1)
            {
                string commonStuff = variableType + variableParams + arraySuffix;
                string[] pieces = _g1497._g1543(word, ',', false);
                for (int i = 1; i < pieces.Length; i++)
                {
                    lineIndex = lineIndex + 1;
                    if (variableInitialValues[i].Length > 0)
                    {
                        lines.Insert(lineIndex, _g1497._g1518(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + variableNames[i] + (declarationArray ? initValueClassTypes[i] : "") + " = " + variableInitialValues[i] + ";");
                    }
                    else
                    {
                        lines.Insert(lineIndex, _g1497._g1518(word) + variableModifierList + (variableModifierList.Length > 0 ? " " : "") + commonStuff + " " + variableNames[i] + (declarationArray ? initValueClassTypes[i] : "") + ";");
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
            // A Class<T> local with no initializer becomes typeof(T) instead of None.
            bool isClassLiteral = variableType == "java.lang.Class" && variableParams.Length > 0 && className.Length == 0;
            // The type and modifiers are discarded here; only the name, with its indent, remains
            // before the value is appended.
            word = _g1497._g1518(word) + variableNames[0];
            if (Options._g899._g908)
            {
                typeHint = ": " + PythonTypes.TypeHint(variableType, variableParams, className, handler, false);
            }
            else
            {
                typeHint = "";
            }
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
                word = word + " = typeof(" + _g915._g930(variableParams) + ")";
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
            DeclarationSymbolTable.Instance.AddReferencedParent(variableNames[0], handler.Copyright_LorriVik_g2256.Count, isFinal, variableParams, className, variableType);
        }
    }

    /// <summary>
    /// Splits a declaration into modifiers, type, generic parameters, array suffix, and per-name
    /// initial values. The lists stay index-aligned per declared name. Returns false on
    /// cancellation or when a name cannot be read, and the out values may then be partly filled.
    /// allWordRead selects the field path, which accepts access, static, final, volatile and
    /// transient. Otherwise only final is accepted.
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
        if (allWordRead)
        {
            while (true)
            {
                int blank = _g1497.Copyright_LorriVik_g1546(word, ' ', 0);
                if (blank == -1)
                    break;
                if (AppCore.Copyright_LorriVik_g216)
                    return false;
                string temp = word.Substring(0, blank);
                bool isMod = false;
                // A token holding '<' belongs to a generic type, so it is never taken as a
                // modifier.
                if (temp.IndexOf('<') == -1)
                {
                    if (temp == _g662._g700 || temp == _g662.Private || temp == _g662.Protected || temp == _g662._g580 || temp == _g662._g680 || temp == "volatile")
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
                int blank = _g1497.Copyright_LorriVik_g1546(word, ' ', 0);
                if (blank == -1)
                    break;
                if (AppCore.Copyright_LorriVik_g216)
                    return false;
                string temp = word.Substring(0, blank);
                if (temp == _g662._g680)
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
        PythonTypes.TrySplitDeclaration(word, out variableType, out variableParams, out arraySuffix, out temp2);
        // "var" applies only to locals. The whole rest of the text is then one declaration, so
        // commas in the initializer are not split.
        if (!allWordRead && variableType == "var")
        { // local-var-type-inference
            declarationUsesVar = true;
        }
        string[] parts;
        if (declarationUsesVar)
            parts = new String[] { temp2 };
        else
            parts = _g1497._g1543(temp2, ',', false);
        for (int partsIndex = 0; partsIndex < parts.Length; partsIndex++)
        {
            String part = parts[partsIndex].Trim();
            string varName = _g933._g942(part, 0);
            if (varName.Length == 0)
                return false;
            variableNamesList.Add(varName);
            string tail = part.Trim().Substring(varName.Length);
            if (declarationUsesVar && !allWordRead)
            {
                if (_g1497._g1525(tail, 0, '=', true))
                {
                    int eqSign = tail.IndexOf('=');
                    string val = tail.Substring(eqSign + 1).TrimStart().TrimEnd(';');
                    string newType, newParams, newArraySuffix;
                    // With var, the type is inferred from a "new" expression when one can be
                    // recognized; otherwise it remains "var".
                    if (_g1949.Copyright_LorriVik_g1611(val, out newType, out newParams, out newArraySuffix, false, false))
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
                // initValueClassTypes gets an entry only when brackets follow the name. When the
                // suffix sits on the type, the list stays shorter, so callers read it only if
                // declarationArray is set.
                if (arraySuffix.Length > 0)
                {
                    classType2 = arraySuffix;
                }
                else if (_g1497._g1525(tail, 0, '[', true))
                {
                    tail = tail.TrimStart();
                    int closedBracket = Copyright_LorriVik_g261._g289(tail, 0);
                    // Every bracket pair after the name counts, as in "c[][]".
                    while (closedBracket > -1 && Copyright_LorriVik_g261._g289(tail, closedBracket + 1) > -1)
                        closedBracket = Copyright_LorriVik_g261._g289(tail, closedBracket + 1);
                    if (closedBracket > -1)
                    {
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

                if (_g1497._g1525(tail, 0, '=', true))
                {
                    if (variableParams.Length > 0)
                    {
                        // Diamond "<>" is replaced with the declared type parameters so the
                        // initializer carries full generic types.
                        tail = _g1497._g1540(tail, "<>", variableParams, false, true);
                        tail = _g1497._g1540(tail, "< >", variableParams, false, true);
                    }
                    int eqSign = tail.IndexOf('=');
                    if (classType2.Length > 0)
                    {
                        // A brace array initializer ("= {1,2}") gets an explicit "new Type[]"
                        // prefix so it converts like an array creation.
                        if (_g1497._g1562(tail, eqSign + 1) == '{')
                        {
                            int A_brace = tail.IndexOf('{', eqSign + 1);
                            tail = tail.Insert(A_brace, _g1130.Copyright_LorriVik_g1166 + " " + variableType + variableParams + classType2 + " ");
                        }
                    }
                    else
                    {
                        char c2 = _g1497._g1562(tail, eqSign + 1);
                        if (c2 == '[')
                        {
                            int tStart = tail.IndexOf('[');
                            int tEnd = Copyright_LorriVik_g261._g269(tail, tStart);
                            if (tEnd > -1)
                            {
                                tail = _g1473._g1475(tail, tStart, 1, "[");
                                tail = _g1473._g1475(tail, tEnd, 1, "]");
                            }
                        }
                    }
                    variableInitialValues.Add(tail.Substring(eqSign + 1).TrimStart().TrimEnd(';'));
                    hasInitialValues = true;
                }
                else
                {
                    variableInitialValues.Add("");
                }
            }
        }
        return true;
    }

}
