using System;
using System.Collections.Generic;

internal static class AnalyzeInterface
{
    /// <summary>
    /// Converts an interface header into a Python class header. Extended interfaces become bases,
    /// generic parameters are dropped, and Generic[...] is appended when hints are on. When there
    /// are bases, the text is returned via total; otherwise ':' is appended to word.
    /// </summary>
    public static void AnalyzeInterfaceHeader(ref string word, List<string> genericLetters, LineHandlingState handler, ref string total)
    {
        word = StrCmp.ReplaceAll(word, "interface", "class", false, true);
        ClassNameFixer.FixupClass(ref word);
        word = StrCmp.ReplaceAll(word, Keywords.Final + " ", "", false, true);
        word = StrCmp.ReplaceAll(word, Keywords.Static + " ", "", false, true);
        string inherit = "";
        int exIndex = StrCmp.IndexOf(word, Keywords.Extends, 0, true);
        if (exIndex > -1)
        {
            // An "extends" inside angle brackets is a type bound, such as <T extends X>, not the
            // interface's base list.
            if (!CommentLines.IsInsideBrackets(word, exIndex, BracketKind.Angle))
            {
                string temp = word.Substring(exIndex + Keywords.Extends.Length).Trim();
                word = word.Substring(0, exIndex).TrimEnd();
                word = StripGenericParameters(word);
                string[] splits = StrCmp.Split(temp, ',', false);
                for (int i = 0; i < splits.Length; i++)
                {
                    if (inherit.Length > 0)
                        inherit += ", ";
                    string baseName = splits[i].Trim();
                    inherit += StripGenericParameters(baseName);
                }
            }
        }
        else
        {
            word = StripGenericParameters(word);
        }
        if (Options.Current.includeGenericTypesBasedOnConstructorValue && genericLetters != null && genericLetters.Count > 0)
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
            handler.hintType.SetConvertedToClass();
        }
        if (inherit.Length > 0)
        {
            // in Python dictionaries and lists are class-like so we need to 'out' dict and list when Generics cannot be fully implemented 
            inherit = StrCmp.ReplaceAll(inherit, "List", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.List", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "Map", "dictionary", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.Map", "dictionary", false, true);
            total = "(" + inherit + ")";
        }
        else
        {
            word = word + ":";
        }

    }
    /// <summary>
    /// Builds a Python class header. The extends base comes first, then the implements list, then
    /// Generic[...]. Serializable is dropped and only flags isSerializable; Closeable requires a
    /// helper. baseList is appended to, not cleared.
    /// </summary>
    public static void FixupClassBase(string line, ref string word, List<string> baseList, LineHandlingState handler, out string dataType,
        out bool isSerializable, out bool isFinal, out bool isStatic, ref string total, List<string> genericLetters)
    {
        dataType = "";
        isSerializable = false;
        isStatic = StrCmp.IndexOf(word, Keywords.Static, 0, true) > -1;
        word = StrCmp.ReplaceAll(word, "strictfp ", "", false, true);
        word = StrCmp.ReplaceAll(word, "abstract ", "", false, true);
        // "final " is removed before isFinal is computed below, so isFinal can be true only if
        // "final" remains without a trailing space.
        word = StrCmp.ReplaceAll(word, "final ", "", false, true);
        if (isStatic)
        {
            word = StrCmp.ReplaceAll(word, Keywords.Static + " ", "", false, true);
        }
        // "implements" is cut before "extends" because it follows extends in a Java header; the
        // earlier cut leaves the extends clause at the end.
        int exIndex = StrCmp.IndexOf(word, Keywords.Implements, 0, true);
        if (exIndex > -1 && !CommentLines.IsInsideBrackets(word, exIndex, BracketKind.Angle))
        {
            String[] splits = StrCmp.Split(word.Substring(exIndex + Keywords.Implements.Length).Trim(), ',', false);
            for (int i = 0; i < splits.Length; i++)
            {
                string baseName = splits[i].Trim();
                if (baseName == "Serializable" || baseName == "java.io.Serializable")
                {
                    isSerializable = true;
                }
                else if (baseName == "Closeable" || baseName == "java.io.Closeable")
                {
                    baseList.Add("Closeable");
                    RequiredHelpers.Add(RequiredHelper.CloseableInterface);
                }
                else
                {
                    baseList.Add(baseName);
                }
            }
            word = word.Substring(0, exIndex).TrimEnd();
        }

        int exIndex2 = StrCmp.IndexOf(word, Keywords.Extends, 0, true);
        if (exIndex2 > -1 && !CommentLines.IsInsideBrackets(word, exIndex2, BracketKind.Angle))
        {
            String temp = word.Substring(exIndex2 + Keywords.Extends.Length).Trim();
            dataType = TypeConversion.ConvertType(temp, -1, TypeConversionFlags.None);
            word = word.Substring(0, exIndex2).TrimEnd();
        }
        word = StripGenericParameters(word);
        isFinal = StrCmp.IndexOf(word, Keywords.Final, 0, true) > -1;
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
        if (Options.Current.includeGenericTypesBasedOnConstructorValue && genericLetters != null && genericLetters.Count > 0)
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
            handler.hintType.SetConvertedToClass();
        }
        if (inherit.Length > 0)
        {
            // in Python dictionaries and lists are class-like so we need to 'out' dict and list when Generics cannot be fully implemented 
            inherit = StrCmp.ReplaceAll(inherit, "ArrayList", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.ArrayList", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "List", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.List", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "Vector", "list", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.Vector", "list", false, true);

            inherit = StrCmp.ReplaceAll(inherit, "HashMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.HashMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "Hashtable", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.Hashtable", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "Map", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.Map", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "ConcurrentHashMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.concurrent.ConcurrentHashMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "TreeMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.TreeMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "SortedMap", "dict", false, true);
            inherit = StrCmp.ReplaceAll(inherit, "java.util.SortedMap", "dict", false, true);
            total = "(" + inherit + ")";
        }
        else
        {
            word = word + ":";
        }

    }

    /// <summary>
    /// Removes a trailing &lt;...&gt; group. Example: "Foo&lt;K, V&gt;" gives "Foo". Input without
    /// a closing '&gt;' is returned as it is.
    /// </summary>
    private static string StripGenericParameters(string word)
    {
        if (CharUtil.EndsWith(word, '>'))
        {
            int openBracket = CommentLines.FindOpeningBracket(word, word.Length - 1);
            if (openBracket > -1)
            {
                return word.Substring(0, openBracket).TrimEnd();
            }
            return word;
        }
        return word;
    }

}
