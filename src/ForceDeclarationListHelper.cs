using System.Collections.Generic;

internal static class ForceDeclarationListHelper
{
    public static void ResetList()
    {
        ListInstanceFields.Clear();
    }

    /// <summary>
    /// declarationsFound reports whether the line at i was taken as a class-level declaration;
    /// the statements inside the block are stored trimmed (the block's own braces are not among
    /// them) and the block leaves lines.
    /// </summary>
    public static void GetDeclarationsForClassDeclaration(List<string> lines, int i, bool isDeclaration, bool isInitialization, out bool declarationsFound)
    {
        if (LineClassifier.IsInitializerBlockStart(lines, i, isDeclaration | isInitialization))
        {
            declarationsFound = true;
            List<string> declarationStatements = new();
            JavaConstructs.ExtractInstanceInitializer(lines, i, declarationStatements);
            string classContext = ClassKey;
            foreach (string arg in declarationStatements)
            {
                // Inner braces are kept: they give the statements their blocks.
                ListInstanceFields.TryAdd(classContext, new List<string>());
                if (arg.Trim().Length > 0)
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
        string classContext = ClassKey;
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
        string classContext = ClassKey;
        ListInstanceFields.TryAdd(classContext, new List<string>());
        // Duplicates are skipped here but not in GetDeclarationsForClassDeclaration.
        if (!ListInstanceFields[classContext].Contains(declaration.Trim()))
            ListInstanceFields[classContext].Add(declaration.Trim());
    }

    /// <summary>
    /// Queues the lines of a block that follows a queued statement, duplicates included.
    /// </summary>
    public static void AddBlockToInstanceFieldList(List<string> blockLines)
    {
        foreach (string blockLine in blockLines)
            ListInstanceFields[ClassKey].Add(blockLine.Trim());
    }

    public static bool ClassHasInstanceFields => ConversionContext.Instance.CurrentTypeName().Length > 0 && ListInstanceFields.ContainsKey(ClassKey);

    /// <summary>
    /// Fields collected outside any class are stored under the empty class name.
    /// </summary>
    public static bool FileHasInstanceFields => ListInstanceFields.ContainsKey("");

    private static readonly Dictionary<string, List<string>> ListInstanceFields = new();

    /// <summary>
    /// The list key of the current class: its package and nesting path, so that same-named
    /// classes of other files or other outer classes keep their own fields; "" outside a class.
    /// </summary>
    private static string ClassKey => ConversionContext.Instance.CurrentTypePath.Length == 0 ? "" : SymbolTableBase.CurrentTypeKey;
}
