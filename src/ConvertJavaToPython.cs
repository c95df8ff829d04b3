/*
 * Holds the static state shared by every member of this partial class: dictionaries keyed by
 * string that hold MappingEntry or MemberConversion values, ordered string lists, hash sets of
 * strings, and read-only sequences of strings and characters.
 */
using System.Collections.Generic;

internal static partial class ConvertJavaToPython
{
    /// <summary>
    /// Being static readonly, this flag can be assigned only during type initialization and then
    /// stays fixed for the whole process.
    /// </summary>
    private static readonly bool convertComments;
    /// <summary>
    /// Readonly fixes only the dictionary reference, not its contents, so entries can still be
    /// added or removed after initialization.
    /// </summary>
    private static readonly Dictionary<string, MappingEntry> importMappings;
    private static readonly Dictionary<string, MappingEntry> typeMappings;
    private static readonly Dictionary<string, MappingEntry> classMappings;
    private static readonly Dictionary<string, MappingEntry> staticMethodMappings;
    private static readonly Dictionary<string, MappingEntry> instanceMethodMappings;
    private static readonly Dictionary<string, MappingEntry> fieldMappings;
    private static readonly Dictionary<string, MappingEntry> exceptionMappings;
    private static readonly Dictionary<string, MappingEntry> annotationMappings;
    /// <summary>
    /// A List keeps insertion order and duplicates, and its Contains is a linear scan, unlike the
    /// HashSet fields below.
    /// </summary>
    private static readonly List<string> pythonKeywords;
    private static readonly List<PatternReplacement> patternReplacements;
    private static readonly List<string> importLines;
    private static readonly List<string> builtinNames;
    private static readonly List<string> operatorTokens;
    private static readonly List<string> modifierKeywords;
    private static readonly List<string> primitiveTypes;
    /// <summary>
    /// A HashSet gives constant-time membership checks and stores each string once.
    /// </summary>
    private static readonly HashSet<string> collectionTypes;
    private static readonly HashSet<string> stringMethods;
    private static readonly HashSet<string> mathMethods;
    private static readonly HashSet<string> wrapperTypes;
    private static readonly HashSet<string> ignoredAnnotations;
    private static readonly HashSet<string> ignoredImports;
    private static readonly Dictionary<string, MappingEntry> operatorMappings;
    /// <summary>
    /// A separate MemberConversion table is kept for each receiver kind, so the same member name
    /// can convert differently on a list, map, set or string.
    /// </summary>
    private static readonly Dictionary<string, MemberConversion> listMethodConversions;
    private static readonly Dictionary<string, MemberConversion> mapMethodConversions;
    private static readonly Dictionary<string, MemberConversion> setMethodConversions;
    private static readonly Dictionary<string, MemberConversion> stringMethodConversions;
    private static readonly Dictionary<string, MappingEntry> constantMappings;
    /// <summary>
    /// Through IReadOnlyList, users of these fields get only indexing, Count and enumeration.
    /// </summary>
    private static readonly IReadOnlyList<string> accessModifiers;
    private static readonly IReadOnlyList<string> loopKeywords;
    private static readonly IReadOnlyList<string> branchKeywords;
    private static readonly IReadOnlyList<string> declarationKeywords;
    private static readonly IReadOnlyList<string> literalKeywords;
    private static readonly IReadOnlyList<string> exceptionKeywords;
    private static readonly IReadOnlyList<string> typeKeywords;
    private static readonly IReadOnlyList<string> assignmentOperators;
    private static readonly IReadOnlyList<string> comparisonOperators;
    private static readonly IReadOnlyList<string> logicalOperators;
    private static readonly IReadOnlyList<string> arithmeticOperators;
    /// <summary>
    /// Unlike the lists above, this one holds single characters rather than strings.
    /// </summary>
    private static readonly IReadOnlyList<char> identifierSeparators;

    /// <summary>
    /// A get-only auto-property, so it can be set only during type initialization, and it is the
    /// only public member declared here.
    /// </summary>
    public static IReadOnlyList<string> ReservedWords { get; }
}
