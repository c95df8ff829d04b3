/*
 * Records namespaces, declared types, referenced names and member declarations in lookup tables
 * inherited from SymbolTableBase, then uses those tables to rewrite code text. The Add methods
 * fill the tables: AllowedParents is a positioned list, AllowedParentsByNamespace and
 * DeclarationsByType are keyed by namespace or joined type path, and AllowedParentsByName and
 * DeclarationsByName are keyed by simple name. The Replace methods walk the matching entries and
 * let each KnownVariable or DeclarationUC rewrite the text passed by ref, so each entry sees the
 * edits of the entries before it. Every call reads or writes one shared instance and the current
 * namespace in ConversionContext, so entries must be added before the Replace passes can use them.
 */
using System.Collections.Generic;

/// <summary>
/// A single shared table, reached only through Instance, because the constructor is private.
/// </summary>
internal sealed class DeclarationSymbolTable : SymbolTableBase
{

    private DeclarationSymbolTable()
    {
    }

    /// <summary>
    /// Registers a namespace as a declared parent. It adds the name as a child of the containing
    /// namespace's symbol, then appends one new entry to both the namespace-keyed list and the
    /// name-keyed list. Registering the same name twice adds a second entry instead of replacing
    /// the first.
    /// </summary>
    public void AddNamespaceParent(string name, string qualifiedName, string containingNamespace)
    {
        // An empty name registers nothing, not even the symbol child.
        if (name.Length == 0) return;

        string caseAdjustedNamespace;
        // The adjusted form becomes the name the entry uses for symbol-table lookups.
        NameCasing.AdjustNamespaceCase(name, out caseAdjustedNamespace);

        // When the containing namespace has no symbol, the child link is skipped, but the entry
        // below is still registered.
        SymbolInfo? namespaceInfo = FindQualifiedSymbol(containingNamespace, 0);
        if (namespaceInfo != null)
            namespaceInfo.AddChild(name, false, CodeOrigin.UserCode, false);

        KnownVariable allowedParent = new KnownVariable(name, true, qualifiedName, containingNamespace, false, TypeKind.None, caseAdjustedNamespace, 0, true, true, "", "", containingNamespace);

        // Creates the list on first use of a namespace key, otherwise appends to it; the same
        // pattern repeats for the name key.
        if (AllowedParentsByNamespace.TryGetValue(containingNamespace, out List<KnownVariable>? allowedParentsForNamespace))
            allowedParentsForNamespace.Add(allowedParent);
        else
            AllowedParentsByNamespace.Add(containingNamespace, new() { allowedParent });

        if (AllowedParentsByName.TryGetValue(name, out List<KnownVariable>? matchingAllowedParents))
            matchingAllowedParents.Add(allowedParent);
        else
            AllowedParentsByName.Add(name, new() { allowedParent });
    }

    /// <summary>
    /// Records a name referenced at a text position. The entry goes only into AllowedParents, not
    /// the dictionaries, so only ReplaceReferencedParents, ShiftPositions, RemoveUnplacedParents
    /// and ClearParents act on it. The new entry is returned to the caller.
    /// </summary>
    public KnownVariable AddReferencedParent(string name, int position, bool preserveCase, string leadingText, string trailingText, string scopeName)
    {
        string caseAdjustedParentName = NameCasing.AdjustTypeNameCase(name, preserveCase);
        TypeKind partNameKind = TypeKind.None;
        string nameToPullFromSymTab = Options.SymbolNames.TypeNameForSymbolTable(name, caseAdjustedParentName, partNameKind != TypeKind.None);

        if (partNameKind != TypeKind.None)
            RegisterTypeKind(name, partNameKind);

        KnownVariable allowedParent = new KnownVariable(name, false, "", "", false, partNameKind, nameToPullFromSymTab, position, preserveCase, false, leadingText, trailingText, scopeName);

        // Drops any earlier entry with the same name before adding, so AllowedParents holds at
        // most one entry per name: the latest declaration, with its own type and block depth.
        if (IsKnownName(name))
            StatementHelper.RemoveMatching(name, AllowedParents);
        AllowedParents.Add(allowedParent);

        return allowedParent;
    }

    /// <summary>
    /// Registers a declared type. It goes under its namespace key and, unless nested, under its
    /// simple name, so nested types are never found by the receiver lookup in
    /// ReplaceQualifiedParents.
    /// </summary>
    public KnownVariable AddDeclaredType(string name, bool isNested, string outerName, bool preserveCase, bool isSourceType, string leadingText, string trailingText, string scopeName, bool isMemberType)
    {
        TypeKind partNameKind = TypeKind.None;
        string caseAdjustedParentName = NameCasing.AdjustDeclaredTypeNameCase(name, preserveCase, isNested);
        string nameToPullFromSymTab = Options.SymbolNames.DeclaredTypeNameForSymbolTable(name, caseAdjustedParentName, isNested, partNameKind != TypeKind.None);

        // Read before the member-type adjustment below, so the entry stores the plain current
        // namespace even when its dictionary key is longer.
        string containingNamespace = ConversionContext.Instance.CurrentNamespace;

        KnownVariable allowedParent = new KnownVariable(name, true, outerName, containingNamespace, isNested, partNameKind, nameToPullFromSymTab, 0, preserveCase, isSourceType, leadingText, trailingText, scopeName);

        // A member type is filed under its outer type's path. For example, namespace "a.b" with
        // outer "Outer" gives the key "a.b.Outer", and an empty namespace gives just "Outer".
        if (isMemberType)
        {
            if (containingNamespace.Length > 0)
                containingNamespace += "." + outerName;
            else
                containingNamespace = outerName;
        }

        if (AllowedParentsByNamespace.TryGetValue(containingNamespace, out List<KnownVariable>? allowedParentsForNamespace))
            allowedParentsForNamespace.Add(allowedParent);
        else
            AllowedParentsByNamespace.Add(containingNamespace, new() { allowedParent });

        if (!isNested)
        {
            if (AllowedParentsByName.TryGetValue(name, out List<KnownVariable>? matchingAllowedParents))
                matchingAllowedParents.Add(allowedParent);
            else
                AllowedParentsByName.Add(name, new() { allowedParent });
        }

        return allowedParent;
    }

    /// <summary>
    /// Classifies a declaration line as a void method, a constructor, or anything else. It parses
    /// its parameters and access, builds one DeclarationUC, and files it with the current type's
    /// symbol, in DeclarationsByType, and, if not local, in DeclarationsByName.
    /// </summary>
    public void AddMemberDeclaration(string line, string name, string typeName, bool isLocal, bool isImplicit, bool isMemberOfNestedType, bool isInterfaceMember, bool isStatic)
    {
        // A line ending in ']' adds nothing to any table.
        if (StringHelper.EndsWithChar(line, ']'))
            return;

        // Only the word "void" marks a method here. A method with any other return type fails this
        // test and goes through the declaration split below.
        bool likelyMethodReturnType = CodeText.IndexOfWord(line, Keyword.Void, 0, true) > -1;

        bool likelyConstructor = false;
        if (!likelyMethodReturnType)
        {
            if (typeName.Length > 0)
            {
                // With a known type name, a member named like its type counts as a constructor;
                // for example, name "Foo" with typeName "Foo".
                likelyConstructor = name == typeName;
            }
            else
            {
                // Without a type name, the line must start with its access modifiers, or the
                // alternate modifier, followed by a space, the name and "(".
                string accessModifierPattern = ModifierParser.GetAccessModifiers(line);
                if (CodeText.MatchesAt(line, 0, accessModifierPattern + " " + name + "(", true, true) ||
                    CodeText.MatchesAt(line, 0, Keyword.AlternateModifier + " " + name + "(", true, true))
                {
                    likelyConstructor = true;
                }
            }
        }

        bool parametersNeeded = !likelyConstructor && !likelyMethodReturnType;

        string simpleDeclarationType, variableNames, declarationParameters;
        // Only non-method, non-constructor lines are split into type, variable names and
        // parameters, and that split runs on the line with its modifiers stripped.
        if (parametersNeeded)
            DeclarationParser.SplitDeclaration(ModifierParser.StripModifiers(line, out _), out simpleDeclarationType, out variableNames, out declarationParameters);

        else
        {
            simpleDeclarationType = "";
            variableNames = "";
            declarationParameters = "";
        }

        // This is the DeclarationsByType key: the namespace alone, or, for a member of a nested
        // type, "a.b" plus "Inner" giving "a.b.Inner".
        string joinedTypeName = ConversionContext.Instance.CurrentNamespace;
        if (isMemberOfNestedType)
        {
            if (joinedTypeName.Length > 0)
                joinedTypeName += "." + typeName;
            else
                joinedTypeName = typeName;
        }

        // Implicit constructors do not mark the type, so HasConstructor reflects constructors
        // written in the source. The type being declared is marked, also at top level, where
        // joinedTypeName is only the namespace.
        if (likelyConstructor && !isImplicit)
        {
            SymbolInfo? joinedTypeNameInfo = CurrentTypeInfo;
            if (joinedTypeNameInfo != null)
                joinedTypeNameInfo.MarkHasConstructor();
        }

        // With an empty line these defaults reach the DeclarationUC as they are: both counts zero
        // and a null parameter list.
        int minParams = 0;
        int maxParams = 0;
        bool hasVariableParameters = false;
        List<MethodParameter> parameters = null!;

        // This runs for every non-empty line, fields included; ParseParameters only fills values
        // when the line has a "(".
        if (line.Length > 0)
            ParseParameters(line, name, typeName, out minParams, out maxParams, out hasVariableParameters, out parameters);

        // Members without the "public" or "protected" word are treated as private unless local or
        // interface members, whose access is implied. Protected is only checked when not private.
        bool privateAccessModifier = !isLocal && !isInterfaceMember && CodeText.IndexOfWord(line, Keyword.Public, 0, true) == -1 && CodeText.IndexOfWord(line, Keyword.Protected, 0, true) == -1;
        bool protectedAccessModifier = !isLocal && !isInterfaceMember && !privateAccessModifier && CodeText.IndexOfWord(line, Keyword.Protected, 0, true) > -1;

        TypeKind partNameKind = TypeKind.None;

        string caseAdjustedDeclarationName = NameCasing.AdjustMemberNameCase(name, isLocal);
        string nameToPullFromSymTab = Options.SymbolNames.MemberNameForSymbolTable(name, caseAdjustedDeclarationName, isLocal, partNameKind != TypeKind.None);

        DeclarationUC declarationUC = new(name, typeName, ConversionContext.Instance.CurrentNamespace, isLocal, variableNames, declarationParameters, parametersNeeded, likelyConstructor, isImplicit, minParams, maxParams, parameters, hasVariableParameters, simpleDeclarationType, partNameKind, nameToPullFromSymTab, privateAccessModifier, protectedAccessModifier, isStatic);

        // Declarations made outside any current type are still filed in the dictionaries below.
        SymbolInfo? currentTypeInfo = CurrentTypeInfo;
        if (currentTypeInfo != null)
            currentTypeInfo.AddDeclaration(declarationUC);

        DeclarationRegistry.Register(declarationUC, DeclarationsByType);
        // TryAdd creates the list only for a new key and leaves an existing list untouched, so the
        // indexer on the next line always finds one.
        DeclarationsByType.TryAdd(joinedTypeName, new List<DeclarationUC>());
        DeclarationsByType[joinedTypeName].Add(declarationUC);

        // Local declarations stay out of DeclarationsByName, so the "this(" and qualified-name
        // passes never match them; they remain in DeclarationsByType.
        if (!isLocal)
        {
            if (DeclarationsByName.TryGetValue(name, out List<DeclarationUC>? declarationsMatchingName))
                declarationsMatchingName.Add(declarationUC);
            else
                DeclarationsByName.Add(name, new() { declarationUC });
        }
    }

    /// <summary>
    /// Extracts the text inside the first parentheses of the line and splits it at top-level
    /// commas. It fills the parameter list and counts. When nothing lies between the parentheses,
    /// or there is no "(", the list stays null and the counts stay zero.
    /// </summary>
    public void ParseParameters(string line, string name, string typeName, out int minParams, out int maxParams, out bool hasVariableParameters, out List<MethodParameter> parameters)
    {
        minParams = 0;
        maxParams = 0;
        hasVariableParameters = false;
        parameters = null!;

        int leftParenthesisLocation = line.IndexOf('(');
        if (leftParenthesisLocation > -1)
        {
            string text = Brackets.GetEnclosedText(line, leftParenthesisLocation);

            // For a constructor whose outer type symbol is an inner class, an enclosing-instance
            // parameter is put first. For example, "int x" becomes prefix plus owner type, a
            // space, the outer-instance name, then ", int x".
            if (name == typeName)
            {
                string outerName = TypeNameHelper.GetOuterTypeName(typeName, 0);
                SymbolInfo? outerNameInfo = FindSymbol(outerName);
                if (outerNameInfo != null && outerNameInfo.IsInnerClass)
                {
                    string ownerType = ConversionContext.Instance.EnclosingTypeName;
                    text = ConversionContext.Instance.ParameterModifierPrefix + ownerType + " " + JavaConstructs.OuterInstanceParameter + (text.Length > 0 ? ", " + text : "");
                }
            }

            if (text.Length > 0)
            {
                string[] parts = CodeText.SplitOutsideBrackets(text, ',', false);
                // Both counts start at the number of parts; "int a, int b" gives 2 and 2.
                minParams = parts.Length;
                maxParams = minParams;
                parameters = new List<MethodParameter>();

                for (int i = 0; i < parts.Length; i++)
                {
                    string part = parts[i].Trim();

                    // Parse works on the trimmed part by ref and reports type, name, modifier,
                    // default value and whether the part is declared as params.
                    ParameterParser.Parse(ref part, out string type, out string parameterName, out string modifier, out string defaultValue, out bool declaredAsParams, out bool declaredWithVariableKeyword);

                    if (declaredAsParams)
                    {
                        hasVariableParameters = true;
                        // A params part sets the maximum to its own zero-based index and flags the
                        // list as variable-length.
                        maxParams = i;
                    }

                    parameters.Add(new MethodParameter(type, defaultValue, parameterName, modifier, declaredAsParams));
                }
            }
        }
    }

    /// <summary>
    /// Removes every entry whose Position is -1, the marker for an entry with no place in the text.
    /// </summary>
    public void RemoveUnplacedParents()
    {
        for (int i = 0; i < AllowedParents.Count; i++)
        {
            if (AllowedParents[i].Position == -1)
            {
                AllowedParents.RemoveAt(i);
                // Stepping back after RemoveAt makes the loop recheck the entry that moved into
                // slot i. For positions [-1, -1, 5], both leading entries are removed and 5 stays.
                i--;
            }
        }
    }

    /// <summary>
    /// Only AllowedParents entries move; entries that exist only in the dictionaries keep their
    /// positions.
    /// </summary>
    public void ShiftPositions(int offset)
        => PositionHelper.Shift(offset, AllowedParents);

    /// <summary>
    /// Empties only the positioned list; the namespace, name and declaration dictionaries keep
    /// their entries.
    /// </summary>
    public void ClearParents()
    {
        AllowedParents.Clear();
    }

    public void Reset()
        => ResetTables();

    /// <summary>
    /// Gives every parent entry filed under each package returned by MemberPackages a chance to
    /// rewrite unqualified uses in the text. The dictionary is checked first so an empty table
    /// returns at once.
    /// </summary>
    public void ReplaceCurrentNamespaceParents(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (AllowedParentsByNamespace.Count == 0)
            return;

        // The fields of base types in other packages are used unqualified too.
        foreach (string packageName in MemberPackages())
        {
            if (AllowedParentsByNamespace.TryGetValue(packageName, out List<KnownVariable>? allowedParentsInCurrentNamespace))
            {
                foreach (KnownVariable allowedParent in allowedParentsInCurrentNamespace)
                {
                    allowedParent.ReplaceInCurrentNamespace(ref text, scopeName, ignoreCase, context);
                }
            }
        }
    }

    /// <summary>
    /// Tries only the first entry named "this" in the current namespace. "this." is inserted at
    /// index so the entry can match the qualified form. If "this." is still there afterwards, the
    /// insert is undone and the method returns. If the rewrite consumed or changed it, or the index
    /// is now past the end, the rewritten text is kept.
    /// </summary>
    public void ReplaceThisQualifiedParents(ref string text, int index, string scopeName, bool ignoreCase, MainPass context)
    {
        if (AllowedParentsByNamespace.Count == 0)
            return;

        if (AllowedParentsByNamespace.TryGetValue(ConversionContext.Instance.CurrentNamespace, out List<KnownVariable>? allowedParentsInCurrentNamespace))
        {
            foreach (KnownVariable allowedParent in allowedParentsInCurrentNamespace)
            {
                if (allowedParent.Name == "this")
                {
                    text = text.Insert(index, "this.");
                    allowedParent.ReplaceInCurrentNamespace(ref text, scopeName, ignoreCase, context);
                    if (index >= text.Length || !CodeText.MatchesAt(text, index, "this.", false, true))
                        break;
                    text = text.Remove(index, "this.".Length);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs only when the current namespace contains a dot. Each entry in NamespaceLevels is looked
    /// up in turn and passed a counter starting at 1, so the first unit gets level 1, the second
    /// level 2, and so on.
    /// </summary>
    public void ReplaceNamespaceParents(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (AllowedParentsByNamespace.Count == 0)
            return;

        if (ConversionContext.Instance.CurrentNamespace.IndexOf('.') > -1)
        {
            int namespaceLevel = 0;
            foreach (string namespaceUnit in ConversionContext.Instance.NamespaceLevels)
            {
                namespaceLevel++;

                if (AllowedParentsByNamespace.TryGetValue(namespaceUnit, out List<KnownVariable>? allowedParentsMatchingNamespace))
                {
                    foreach (KnownVariable allowedParent in allowedParentsMatchingNamespace)
                    {
                        allowedParent.ReplaceInNamespace(ref text, scopeName, namespaceUnit, namespaceLevel, ignoreCase, context);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every referenced entry is tried in list order on the same text, with no early exit.
    /// </summary>
    public void ReplaceReferencedParents(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        foreach (KnownVariable allowedParent in AllowedParents)
        {
            allowedParent.Replace(ref text, scopeName, ignoreCase, context);
        }
    }

    /// <summary>
    /// Scans each '.' outside literals, reads the receiver before it and tries the parent entries
    /// with that name. Entries from the current namespace are skipped.
    /// </summary>
    public void ReplaceQualifiedParents(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (AllowedParentsByName.Count == 0)
            return;

        int index = -1;
        while ((index = CodeText.IndexOfOutsideLiterals(text, '.', index + 1)) > -1)
        {
            // A cancel request ends the pass between dots, leaving the edits made so far in place.
            if (AppCore.CancelRequested)
                return;

            // maxLength marks the end of the receiver. A successful ReplaceQualified moves it by
            // ref, and the scan resumes just past it, so the rewritten span is not scanned again.
            int maxLength = index + 1;
            string nameInEntireContext = ReceiverReader.GetReceiver(text, maxLength);
            if (nameInEntireContext.Length == 0)
                continue;

            if (AllowedParentsByName.TryGetValue(nameInEntireContext, out List<KnownVariable>? allowedParentsMatchingNameInEntireContext))
            {
                foreach (KnownVariable allowedParent in allowedParentsMatchingNameInEntireContext)
                {
                    if (allowedParent.ContainingNamespace != ConversionContext.Instance.CurrentNamespace && allowedParent.ReplaceQualified(ref text, scopeName, ref maxLength, ignoreCase, context))
                    {
                        index = maxLength;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same package loop as ReplaceCurrentNamespaceParents, but over member declarations
    /// keyed by namespace or joined type path.
    /// </summary>
    public void ReplaceCurrentNamespaceDeclarations(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (DeclarationsByType.Count == 0)
            return;

        foreach (string packageName in MemberPackages())
        {
            if (DeclarationsByType.TryGetValue(packageName, out List<DeclarationUC>? namedTypeDeclarationsInCurrentNamespace))
            {
                foreach (DeclarationUC declaration in namedTypeDeclarationsInCurrentNamespace)
                {
                    // Callable declarations are rewritten here too (an unqualified call of a method of
                    // the type); ReplaceCalls handles "super(", "this(" and qualified calls.
                    declaration.ReplaceInCurrentNamespace(ref text, scopeName, ignoreCase, context);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors ReplaceNamespaceParents for member declarations, with the same dot check and 1-based
    /// level counter.
    /// </summary>
    public void ReplaceNamespaceDeclarations(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (DeclarationsByType.Count == 0)
            return;

        if (ConversionContext.Instance.CurrentNamespace.IndexOf('.') > -1)
        {
            int namespaceLevel = 0;
            foreach (string namespaceUnit in ConversionContext.Instance.NamespaceLevels)
            {
                namespaceLevel++;

                if (DeclarationsByType.TryGetValue(namespaceUnit, out List<DeclarationUC>? namedTypeDeclarationsMatchingNamespace))
                {
                    foreach (DeclarationUC declaration in namedTypeDeclarationsMatchingNamespace)
                    {
                        declaration.ReplaceInNamespace(ref text, scopeName, namespaceUnit, namespaceLevel, ignoreCase, context);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs three passes over the text. The first handles "super(" against callable declarations
    /// filed under the current namespace. The second handles "this(" against declarations named
    /// like the current type, which are the constructors filed by AddMemberDeclaration. The third
    /// handles each member access against callable declarations of every type. In each pass, the
    /// first successful replacement ends the search for that call.
    /// </summary>
    public void ReplaceCalls(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (DeclarationsByType.Count > 0)
        {
            // Only the first "super(" in the text is considered, and its index is handed to each
            // candidate.
            int indexOfTargetStart = CodeText.IndexOfWord(text, Keyword.Super + "(", 0, true);
            if (indexOfTargetStart > -1 && DeclarationsByType.TryGetValue(ConversionContext.Instance.CurrentNamespace, out List<DeclarationUC>? constructorsInCurrentNamespace))
            {
                foreach (DeclarationUC declaration in constructorsInCurrentNamespace)
                {
                    if (declaration.Info.IsCallable && declaration.ReplaceConstructorCall(ref text, indexOfTargetStart, scopeName, ignoreCase, context))
                        break;
                }
            }
        }

        if (DeclarationsByName.Count > 0)
        {
            string nameOfClassContainingMethod = ConversionContext.Instance.CurrentTypeName();
            if (nameOfClassContainingMethod.Length > 0)
            {
                int indexOfTargetStart = CodeText.IndexOfWord(text, Keyword.This + "(", 0, true);
                if (indexOfTargetStart > -1 && DeclarationsByName.TryGetValue(nameOfClassContainingMethod, out List<DeclarationUC>? methodsMatchingName))
                {
                    foreach (DeclarationUC declaration in methodsMatchingName)
                    {
                        if (declaration.Info.IsCallable && declaration.ReplaceMethodCall(ref text, scopeName, ConversionContext.Instance.CurrentTypePath, ignoreCase, indexOfTargetStart, context))
                            break;
                    }
                }
            }
        }

        int minIndex = -1;
        // The search continues from the next character even after a replacement, so a rewrite that
        // changes the text length shifts where later matches are found.
        while ((minIndex = CodeText.IndexOfWord(text, Keyword.MemberAccess, minIndex + 1, true)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            int indexAfterFieldAccessDot = minIndex + Keyword.MemberAccess.Length;
            string accessedFieldName = Identifiers.QualifiedNameStartingAt(text, indexAfterFieldAccessDot);
            if (accessedFieldName.Length == 0)
                continue;

            // The name with generic arguments removed is computed once per access, and only when a
            // callable candidate is reached.
            string? simpleFieldName = null;
            foreach (string nameOfClassContainingMethod in DeclarationsByType.Keys)
            {
                bool? classNameMatchesAccessedName = null;
                bool replaced = false;

                foreach (DeclarationUC declaration in DeclarationsByType[nameOfClassContainingMethod])
                {
                    if (!declaration.Info.IsCallable)
                        continue;

                    // Local-only declarations match only when filed under the current namespace
                    // key.
                    if (declaration.IsLocalOnly && nameOfClassContainingMethod != ConversionContext.Instance.CurrentNamespace)
                        continue;

                    if (simpleFieldName == null)
                        simpleFieldName = DeclarationParser.StripGenericArguments(accessedFieldName);

                    if (simpleFieldName != declaration.Info.Name)
                        continue;

                    // Accessibility from a type key is computed once for the first name match in
                    // that key, then reused for the key's other candidates.
                    if (!classNameMatchesAccessedName.HasValue)
                        classNameMatchesAccessedName = TypeNameHelper.IsAccessibleFrom(accessedFieldName, nameOfClassContainingMethod);

                    if (classNameMatchesAccessedName.Value && declaration.ReplaceFieldAccess(ref text, scopeName, simpleFieldName, indexAfterFieldAccessDot, ignoreCase, context))
                    {
                        replaced = true;
                        break;
                    }
                }

                // A replacement stops the search over the remaining type keys for this access.
                if (replaced)
                    break;
            }
        }
    }

    /// <summary>
    /// Mirrors ReplaceQualifiedParents for non-local member declarations. It uses the same dot
    /// scan, the same skipping of the current namespace and the same resume point after a rewrite.
    /// </summary>
    public void ReplaceQualifiedDeclarations(ref string text, string scopeName, bool ignoreCase, MainPass context)
    {
        if (DeclarationsByName.Count == 0)
            return;

        int index = -1;
        while ((index = CodeText.IndexOfOutsideLiterals(text, '.', index + 1)) > -1)
        {
            if (AppCore.CancelRequested)
                return;

            int maxLength = index + 1;
            string nameInEntireContext = ReceiverReader.GetReceiver(text, maxLength);
            if (nameInEntireContext.Length == 0)
                continue;

            if (DeclarationsByName.TryGetValue(nameInEntireContext, out List<DeclarationUC>? matchingDeclarations))
            {
                foreach (DeclarationUC declaration in matchingDeclarations)
                {
                    if (declaration.ContainingNamespace != ConversionContext.Instance.CurrentNamespace && declaration.ReplaceQualified(ref text, scopeName, ref maxLength, ignoreCase, context))
                    {
                        index = maxLength;
                        break;
                    }
                }
            }
        }
    }

    public void RegisterTypeKind(string name, TypeKind kind)
    {
    }

    /// <summary>
    /// Returns true only when the symbol is found and is flagged as a named type; a missing symbol
    /// gives false.
    /// </summary>
    public bool IsNamedType(string name)
    {
        SymbolInfo? info = FindSymbol(name, 0);
        if (info != null && info.IsNamedType)
            return true;
        return false;
    }

    /// <summary>
    /// Created once when the type is first used and shared by all callers; Reset and ClearParents
    /// are the only ways to empty it.
    /// </summary>
    public static DeclarationSymbolTable Instance { get; } = new DeclarationSymbolTable();
}
