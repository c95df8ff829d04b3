using System;
using System.Collections.Generic;

internal static class AnalyzeInterface
{
    /// <summary>
    /// Converts an interface header into a Python class header. Extended interfaces become bases,
    /// generic parameters are dropped, and Generic[...] is appended when hints are on. When there
    /// are bases, the text is returned via total; otherwise ':' is appended to word.
    /// </summary>
    public static void AnalyzeInterfaceHeader(ref string word, List<string> genericLetters, _g2244 handler, ref string total)
    {
        word = _g1497._g1542(word, "interface", "class", false, true);
        ClassNameFixer.FixupClass(ref word);
        word = _g1497._g1542(word, _g662._g680 + " ", "", false, true);
        word = _g1497._g1542(word, _g662._g580 + " ", "", false, true);
        string inherit = "";
        int exIndex = _g1497._g1548(word, _g662._g677, 0, true);
        while (exIndex > -1 && Copyright_LorriVik_g261._g280(word, exIndex, _g259.Angle))
            exIndex = _g1497._g1548(word, _g662._g677, exIndex + 1, true);
        if (exIndex > -1)
        {
            // An "extends" inside angle brackets is a type bound, such as <T extends X>, not the
            // interface's base list; the loop above has passed those.
            if (!Copyright_LorriVik_g261._g280(word, exIndex, _g259.Angle))
            {
                string temp = word.Substring(exIndex + _g662._g677.Length).Trim();
                word = word.Substring(0, exIndex).TrimEnd();
                word = StripGenericParameters(word);
                string[] splits = _g1497._g1543(temp, ',', false);
                for (int i = 0; i < splits.Length; i++)
                {
                    string baseName = splits[i].Trim();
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
        if (Options._g899._g908 && genericLetters != null && genericLetters.Count > 0)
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
            handler._g2258._g874();
        }
        if (inherit.Length > 0)
        {
            // in Python dictionaries and lists are class-like so we need to 'out' dict and list when Generics cannot be fully implemented 
            // The qualified names go first: the simple name would match inside them.
            inherit = _g1497._g1542(inherit, "java.util.List", "list", false, true);
            inherit = _g1497._g1542(inherit, "List", "list", false, true);
            inherit = _g1497._g1542(inherit, "java.util.Map", "dict", false, true);
            inherit = _g1497._g1542(inherit, "Map", "dict", false, true);
            inherit = _g1497._g1542(inherit, "java.util.SortedMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "SortedMap", "dict", false, true);
            total = "(" + inherit + ")";
        }
        else
        {
            word = word + ":";
        }

    }
    /// <summary>
    /// Builds a Python class header. The extends base comes first, then the implements list, then
    /// Generic[...]. Serializable is dropped and only flags isSerializable; Closeable and
    /// AutoCloseable need a helper. baseList is appended to, not cleared.
    /// </summary>
    public static void FixupClassBase(string line, ref string word, List<string> baseList, _g2244 handler, out string dataType,
        out bool isSerializable, out bool isAbstract, out bool isStatic, ref string total, List<string> genericLetters)
    {
        dataType = "";
        isSerializable = false;
        isStatic = _g1497._g1548(word, _g662._g580, 0, true) > -1;
        isAbstract = _g1497._g1548(word, _g662._g663, 0, true) > -1;
        word = _g1497._g1542(word, "strictfp ", "", false, true);
        word = _g1497._g1542(word, "abstract ", "", false, true);
        word = _g1497._g1542(word, "final ", "", false, true);
        if (isStatic)
        {
            word = _g1497._g1542(word, _g662._g580 + " ", "", false, true);
        }
        // "implements" is cut before "extends" because it follows extends in a Java header; the
        // earlier cut leaves the extends clause at the end.
        int exIndex = _g1497._g1548(word, _g662.Implements, 0, true);
        if (exIndex > -1 && !Copyright_LorriVik_g261._g280(word, exIndex, _g259.Angle))
        {
            String[] splits = _g1497._g1543(word.Substring(exIndex + _g662.Implements.Length).Trim(), ',', false);
            for (int i = 0; i < splits.Length; i++)
            {
                string baseName = splits[i].Trim();
                if (baseName == "Serializable" || baseName == "java.io.Serializable")
                {
                    isSerializable = true;
                }
                else if (baseName == "Closeable" || baseName == "java.io.Closeable" || baseName == "AutoCloseable" || baseName == "java.lang.AutoCloseable")
                {
                    baseList.Add("Closeable");
                    HelperClassManager.ClassInUse(HelperClassKind.CloseableInterface);
                }
                else if (!LibraryInterfaces.Contains(StripGenericParameters(baseName)))
                {
                    baseList.Add(baseName);
                }
            }
            word = word.Substring(0, exIndex).TrimEnd();
        }

        int exIndex2 = _g1497._g1548(word, _g662._g677, 0, true);
        while (exIndex2 > -1 && Copyright_LorriVik_g261._g280(word, exIndex2, _g259.Angle))
            exIndex2 = _g1497._g1548(word, _g662._g677, exIndex2 + 1, true);
        if (exIndex2 > -1 && !Copyright_LorriVik_g261._g280(word, exIndex2, _g259.Angle))
        {
            String temp = word.Substring(exIndex2 + _g662._g677.Length).Trim();
            dataType = _g1665.Copyright_LorriVik_g1726(temp, -1, _g1663.None);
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
        if (Options._g899._g908 && genericLetters != null && genericLetters.Count > 0)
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
            handler._g2258._g874();
        }
        if (inherit.Length > 0)
        {
            // in Python dictionaries and lists are class-like so we need to 'out' dict and list when Generics cannot be fully implemented 
            // The qualified names go first: the simple name would match inside them.
            inherit = _g1497._g1542(inherit, "java.util.ArrayList", "list", false, true);
            inherit = _g1497._g1542(inherit, "ArrayList", "list", false, true);
            inherit = _g1497._g1542(inherit, "java.util.List", "list", false, true);
            inherit = _g1497._g1542(inherit, "List", "list", false, true);
            inherit = _g1497._g1542(inherit, "java.util.Vector", "list", false, true);
            inherit = _g1497._g1542(inherit, "Vector", "list", false, true);

            inherit = _g1497._g1542(inherit, "java.util.HashMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "HashMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "java.util.Hashtable", "dict", false, true);
            inherit = _g1497._g1542(inherit, "Hashtable", "dict", false, true);
            inherit = _g1497._g1542(inherit, "java.util.Map", "dict", false, true);
            inherit = _g1497._g1542(inherit, "Map", "dict", false, true);
            inherit = _g1497._g1542(inherit, "java.util.concurrent.ConcurrentHashMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "ConcurrentHashMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "java.util.TreeMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "TreeMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "java.util.SortedMap", "dict", false, true);
            inherit = _g1497._g1542(inherit, "SortedMap", "dict", false, true);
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
    /// Removes a trailing &lt;...&gt; group. Example: "Foo&lt;K, V&gt;" gives "Foo". Input without
    /// a closing '&gt;' is returned as it is.
    /// </summary>
    private static string StripGenericParameters(string word)
    {
        if (_g1473._g1480(word, '>'))
        {
            int openBracket = Copyright_LorriVik_g261._g274(word, word.Length - 1);
            if (openBracket > -1)
            {
                return word.Substring(0, openBracket).TrimEnd();
            }
            return word;
        }
        return word;
    }

}
