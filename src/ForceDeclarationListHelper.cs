using System.Collections.Generic;

internal static class ForceDeclarationListHelper
{
    public static void ResetList()
    {
        ListInstanceFields.Clear();
    }

    /// <summary>
    /// declarationsFound reports whether the line at i was taken as a class-level declaration;
    /// statements are stored trimmed, without bare braces.
    /// </summary>
    public static void GetDeclarationsForClassDeclaration(List<string> lines, int i, bool isDeclaration, bool isInitialization, out bool declarationsFound)
    {
        if (_g997.Copyright_LorriVik_g1021(lines, i, isDeclaration | isInitialization))
        {
            declarationsFound = true;
            List<string> declarationStatements = new();
            _g980._g989(lines, i, declarationStatements);
            string classContext = _g2347._g2348._g1407();
            foreach (string arg in declarationStatements)
            {
                // The class key is created even if every statement is a brace, so
                // InsertClassDeclarations then emits only the header comment and blank line.
                ListInstanceFields.TryAdd(classContext, new List<string>());
                if (arg.Trim() != "{" && arg.Trim() != "}")
                    ListInstanceFields[classContext].Add(arg.Trim());
            }
        }
        else
            declarationsFound = false;
    }

    /// <summary>
    /// Inserts after line i and leaves i on the inserted blank line, so the caller continues after
    /// the block.
    /// </summary>
    public static void InsertClassDeclarations(List<string> lines, ref int i, string indent)
    {
        string classContext = _g2347._g2348._g1407();
        if (ListInstanceFields.ContainsKey(classContext))
        {
            i++;
            lines.Insert(i, indent + "// instance fields found by Java to Python Converter:");
            foreach (string arg in ListInstanceFields[classContext])
            {
                i++;
                lines.Insert(i, indent + arg);
            }
            i++;
            lines.Insert(i, "");
        }
    }

    public static void AddToInstanceFieldList(string declaration)
    {
        string classContext = _g2347._g2348._g1407();
        ListInstanceFields.TryAdd(classContext, new List<string>());
        // Duplicates are skipped here but not in GetDeclarationsForClassDeclaration.
        if (!ListInstanceFields[classContext].Contains(declaration.Trim()))
            ListInstanceFields[classContext].Add(declaration.Trim());
    }

    public static bool ClassHasInstanceFields => _g2347._g2348._g1407().Length > 0 && ListInstanceFields.ContainsKey(_g2347._g2348._g1407());

    /// <summary>
    /// Fields collected outside any class are stored under the empty class name.
    /// </summary>
    public static bool FileHasInstanceFields => ListInstanceFields.ContainsKey("");

    private static readonly Dictionary<string, List<string>> ListInstanceFields = new();
}
