/*
 * Turns Java interface and class header lines into Python class headers. Both methods strip
 * modifiers and trailing generic parameter lists, collect base types from extends and implements,
 * and drop the library interfaces in LibraryInterfaces. When type hints are on and the type has
 * generic letters, they add Generic[...] and ask handler.PythonImports for its import. Java list
 * and map type names among the bases become list and dict. With any base left, the parenthesized
 * list goes into total; with none, word gets a trailing ':' and total is left as it was.
 */
using System;
using System.Collections.Generic;

internal static class AnalyzeInterface
{
    /// <summary>
    /// For "interface Shape&lt;T&gt; extends Comparable&lt;T&gt;, Drawable", with hints on and
    /// genericLetters ["T"], total becomes "(Drawable, Generic[T])". Comparable is dropped, and
    /// Generic always comes last.
    /// </summary>
    public static void AnalyzeInterfaceHeader(ref string word, List<string> genericLetters, MainPass handler, ref string total)
    {
        word = CodeText.ReplaceWord(word, "interface", "class", false, true);
        ClassNameFixer.FixupClass(ref word);
        // An interface header keeps no final or static; each is removed together with its trailing
        // space.
        word = CodeText.ReplaceWord(word, Keyword.Final + " ", "", false, true);
        word = CodeText.ReplaceWord(word, Keyword.Static + " ", "", false, true);
        string inherit = "";
        int exIndex = CodeText.IndexOfWord(word, Keyword.Extends, 0, true);
        while (exIndex > -1 && Brackets.IsInsideBrackets(word, exIndex, BracketKind.Angle))
            exIndex = CodeText.IndexOfWord(word, Keyword.Extends, exIndex + 1, true);
        if (exIndex > -1)
        {
            // An "extends" inside angle brackets is a type bound, such as <T extends X>, not the
            // interface's base list; the loop above has passed those.
            if (!Brackets.IsInsideBrackets(word, exIndex, BracketKind.Angle))
            {
                // An interface may extend several types, so the text after extends is split on
                // top-level commas. word is cut back to the header before extends, without its
                // type parameters.
                string temp = word.Substring(exIndex + Keyword.Extends.Length).Trim();
                word = word.Substring(0, exIndex).TrimEnd();
                word = StripGenericParameters(word);
                string[] splits = CodeText.SplitOutsideBrackets(temp, ',', false);
                for (int i = 0; i < splits.Length; i++)
                {
                    string baseName = splits[i].Trim();
                    // Library interfaces are matched without their type arguments, so
                    // Comparable<T> is dropped as well.
                    if (LibraryInterfaces.Contains(StripGenericParameters(baseName)))
                        continue;
                    if (inherit.Length > 0)
                        inherit += ", ";
                    inherit += StripGenericParameters(baseName);
                }
            }
        }
        else
        {
            word = StripGenericParameters(word);
        }
        // genericLetters may be null or empty; in either case no Generic base is added.
        if (Options.PythonOutput.IncludeTypeHints && genericLetters != null && genericLetters.Count > 0)
        {
            if (inherit.Length > 0)
                inherit += ", ";
            inherit += "Generic[";
            for (int i = 0; i < genericLetters.Count; i++)
            {
                if (i > 0)
                    inherit += ", ";
                inherit += genericLetters[i];
            }
            inherit += "]";
            handler.PythonImports.RequireGeneric();
        }
        if (inherit.Length > 0)
        {
            // in Python dictionaries and lists are class-like so we need to 'out' dict and list when Generics cannot be fully implemented 
            // The qualified names go first: the simple name would match inside them.
            inherit = CodeText.ReplaceWord(inherit, "java.util.List", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "List", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.Map", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "Map", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.SortedMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "SortedMap", "dict", false, true);
            total = "(" + inherit + ")";
        }
        else
        {
            // With no bases, the header ends with ':' and total is not touched.
            word = word + ":";
        }

    }
    /// <summary>
    /// Builds a Python class header. The extends base comes first, then the implements list, then
    /// Generic[...]. Serializable is dropped and only flags isSerializable; Closeable and
    /// AutoCloseable need a helper. baseList is appended to, not cleared.
    /// </summary>
    public static void FixupClassBase(string line, ref string word, List<string> baseList, MainPass handler, out string dataType,
        out bool isSerializable, out bool isAbstract, out bool isStatic, ref string total, List<string> genericLetters)
    {
        dataType = "";
        isSerializable = false;
        // isStatic and isAbstract are read before the keywords are stripped. strictfp, abstract
        // and final are removed unconditionally, and static only when it was found.
        isStatic = CodeText.IndexOfWord(word, Keyword.Static, 0, true) > -1;
        isAbstract = CodeText.IndexOfWord(word, Keyword.Abstract, 0, true) > -1;
        word = CodeText.ReplaceWord(word, "strictfp ", "", false, true);
        word = CodeText.ReplaceWord(word, "abstract ", "", false, true);
        word = CodeText.ReplaceWord(word, "final ", "", false, true);
        if (isStatic)
        {
            word = CodeText.ReplaceWord(word, Keyword.Static + " ", "", false, true);
        }
        int exIndex = CodeText.IndexOfWord(word, Keyword.Implements, 0, true);
        // implements is handled first and cut off, so the extends search below sees only text such
        // as "class A extends B". An implements inside angle brackets is ignored.
        if (exIndex > -1 && !Brackets.IsInsideBrackets(word, exIndex, BracketKind.Angle))
        {
            String[] splits = CodeText.SplitOutsideBrackets(word.Substring(exIndex + Keyword.Implements.Length).Trim(), ',', false);
            for (int i = 0; i < splits.Length; i++)
            {
                string baseName = splits[i].Trim();
                if (baseName == "Serializable" || baseName == "java.io.Serializable")
                {
                    isSerializable = true;
                }
                else if (baseName == "Closeable" || baseName == "java.io.Closeable" || baseName == "AutoCloseable" || baseName == "java.lang.AutoCloseable")
                {
                    // Closeable and AutoCloseable, simple or qualified, all become the single base
                    // Closeable, and HelperClassKind.CloseableInterface is marked in use.
                    baseList.Add("Closeable");
                    HelperClassManager.ClassInUse(HelperClassKind.CloseableInterface);
                }
                else if (!LibraryInterfaces.Contains(StripGenericParameters(baseName)))
                {
                    // Other interfaces keep their type arguments here; those are stripped when the
                    // list is joined below.
                    baseList.Add(baseName);
                }
            }
            word = word.Substring(0, exIndex).TrimEnd();
        }

        int exIndex2 = CodeText.IndexOfWord(word, Keyword.Extends, 0, true);
        while (exIndex2 > -1 && Brackets.IsInsideBrackets(word, exIndex2, BracketKind.Angle))
            exIndex2 = CodeText.IndexOfWord(word, Keyword.Extends, exIndex2 + 1, true);
        if (exIndex2 > -1 && !Brackets.IsInsideBrackets(word, exIndex2, BracketKind.Angle))
        {
            String temp = word.Substring(exIndex2 + Keyword.Extends.Length).Trim();
            // ExpressionAfter reads one type expression after extends, which is the single Java
            // base class.
            dataType = ExpressionParser.ExpressionAfter(temp, -1, ExpressionScanMode.None);
            word = word.Substring(0, exIndex2).TrimEnd();
        }
        word = StripGenericParameters(word);
        ClassNameFixer.FixupClass(ref word);
        string inherit;
        if (dataType.Length > 0)
        {
            inherit = StripGenericParameters(dataType);
        }
        else
        {
            inherit = "";
        }
        // baseList may already hold entries from the caller; all of them are joined after the
        // extends base, in list order.
        if (baseList.Count > 0)
        {
            string interfaces = "";
            foreach (string baseName in baseList)
            {
                string stripped = StripGenericParameters(baseName);
                if (interfaces.Length == 0)
                    interfaces = stripped;
                else
                    interfaces = interfaces + ", " + stripped;
            }
            if (inherit.Length > 0)
                inherit += ", ";
            inherit += interfaces;
        }
        if (Options.PythonOutput.IncludeTypeHints && genericLetters != null && genericLetters.Count > 0)
        {
            if (inherit.Length > 0)
                inherit += ", ";
            inherit += "Generic[";
            for (int i = 0; i < genericLetters.Count; i++)
            {
                if (i > 0)
                    inherit += ", ";
                inherit += genericLetters[i];
            }
            inherit += "]";
            handler.PythonImports.RequireGeneric();
        }
        if (inherit.Length > 0)
        {
            // in Python dictionaries and lists are class-like so we need to 'out' dict and list when Generics cannot be fully implemented 
            // The qualified names go first: the simple name would match inside them.
            inherit = CodeText.ReplaceWord(inherit, "java.util.ArrayList", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "ArrayList", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.List", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "List", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.Vector", "list", false, true);
            inherit = CodeText.ReplaceWord(inherit, "Vector", "list", false, true);

            inherit = CodeText.ReplaceWord(inherit, "java.util.HashMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "HashMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.Hashtable", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "Hashtable", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.Map", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "Map", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.concurrent.ConcurrentHashMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "ConcurrentHashMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.TreeMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "TreeMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "java.util.SortedMap", "dict", false, true);
            inherit = CodeText.ReplaceWord(inherit, "SortedMap", "dict", false, true);
            // Java exception names among the bases are converted as well, after the collection
            // names.
            PythonTypes.ConvertExceptionNames(ref inherit);
            total = "(" + inherit + ")";
        }
        else
        {
            word = word + ":";
        }

    }

    /// <summary>
    /// The Java library interfaces a class or interface may name as bases; Python has no class for
    /// them and needs none, so they are dropped like Serializable.
    /// </summary>
    private static readonly HashSet<string> LibraryInterfaces = new HashSet<string>
    {
        "Comparable", "java.lang.Comparable", "Cloneable", "java.lang.Cloneable", "Runnable", "java.lang.Runnable",
        "Iterable", "java.lang.Iterable", "Comparator", "java.util.Comparator"
    };

    /// <summary>
    /// Removes a trailing type parameter list by finding the '&lt;' that matches the final '&gt;',
    /// so "Map&lt;K, List&lt;V&gt;&gt;" becomes "Map". Text that does not end in '&gt;', or has no
    /// matching '&lt;', comes back unchanged.
    /// </summary>
    private static string StripGenericParameters(string word)
    {
        if (StringHelper.EndsWithChar(word, '>'))
        {
            int openBracket = Brackets.IndexOfOpeningBracket(word, word.Length - 1);
            if (openBracket > -1)
            {
                return word.Substring(0, openBracket).TrimEnd();
            }
            return word;
        }
        return word;
    }

}
