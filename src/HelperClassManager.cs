/*
 * Keeps a registry of helper code kinds (array helper, closeable interface, main function) and
 * emits the ones the conversion used. The registry is built once in the static constructor.
 * Callers mark kinds with ClassInUse. BuildMainFunctionText composes the main entry's text and
 * marks it used. The in-use flags then drive three outputs: text appended to the converted code,
 * separate files, and import lines. AppendHelperClassCode clears the flags of what it appends,
 * WriteHelperClassesToSeparateFiles leaves them set, and ResetHelperClasses clears them all.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class HelperClassManager
{
    private sealed class HelperClass
    {
        public readonly string helperClassName;
        public string helperClassFileName;
        public bool InUse;

        public string _text { get; }

        public HelperClass(string helperClassName, string helperClassFileName, string helperClassText)
        {
            this.helperClassName = helperClassName;
            this.helperClassFileName = helperClassFileName;
            _text = helperClassText;
        }

        public void ClassInUse()
        {
            InUse = true;
            // Only named entries are recorded for snippets; the main-function entry has an empty
            // name, so it is never recorded here.
            if (ConversionState.ConvertingSnippetText && helperClassName.Length > 0)
                SnippetReferences.RecordType(helperClassName);
        }
    }

    private static readonly Dictionary<HelperClassKind, HelperClass> helperClasses = new();
    private static string mainFunctionName;
    private static string mainFunctionText;

    /// <summary>
    /// The Python module of the file being converted, from which the main-function file imports
    /// the class that holds main.
    /// </summary>
    public static string CurrentModuleName { get; set; } = "";

    static HelperClassManager()
    {
        BuildHelperClassesObject();
    }

    private static void BuildHelperClassesObject()
    {
        helperClasses.Clear();
        helperClasses.Add(HelperClassKind.ArrayHelper, new HelperClass(HelperClasses.ArrayHelperClassName, "contoso_arrays" + AppCore.TargetFileExtension, HelperClasses.ArrayHelperClassText));
        helperClasses.Add(HelperClassKind.CloseableInterface, new HelperClass(HelperClasses.ClosesableInterfaceClassName, "contoso_closeable" + AppCore.TargetFileExtension, HelperClasses.CloseableInterfaceClassText));
        // A placeholder for the main function: its name, file and text are empty here. The text
        // lives in mainFunctionText, and BuildMainFunctionText sets the file name.
        helperClasses.Add(HelperClassKind.MainFunction, new HelperClass("", "", ""));
    }

    public static void ClassInUse(HelperClassKind helperClassKind)
    {
        if (helperClasses.ContainsKey(helperClassKind))
            helperClasses[helperClassKind].ClassInUse();
    }

    public static bool InUse(HelperClassKind helperClassKind)
    {
        return helperClasses.ContainsKey(helperClassKind) && helperClasses[helperClassKind].InUse;
    }

    public static void ResetHelperClasses()
    {
        foreach (HelperClassKind enumKey in helperClasses.Keys)
            helperClasses[enumKey].InUse = false;
    }

    public static void ChangeHelperClassFileName(HelperClassKind helperClassKind, string fileName)
    {
        if (helperClasses.ContainsKey(helperClassKind))
        {
            helperClasses[helperClassKind].helperClassFileName = fileName;
        }
    }

    public static void AppendHelperClassCode(ref string outputCode)
    {
        foreach (HelperClassKind enumKey in helperClasses.Keys)
        {
            if (helperClasses[enumKey].InUse)
            {
                // The main function gets its own heading and takes its body from mainFunctionText,
                // because its record's _text is empty.
                string helperClassCode = (enumKey == HelperClassKind.MainFunction)
                    ? "\r\n\r\n# Main function added by " + AppCore.ProductName + ":"
                    : "\r\n\r\n# Helper class added by " + AppCore.ProductName + ":";

                if (enumKey == HelperClassKind.MainFunction)
                    helperClassCode += "\r\n\r\n" + mainFunctionText;
                else
                    helperClassCode += "\r\n\r\n" + helperClasses[enumKey]._text;

                outputCode += helperClassCode;
                // Clearing the flag means a second call appends nothing for this kind until it is
                // marked in use again.
                helperClasses[enumKey].InUse = false;
            }
        }
    }

    public static void WriteHelperClassesToSeparateFiles(string outputDirectoryPath)
    {
        // TrimEnd drops every trailing copy of one separator kind, so "out//" becomes "out" before
        // one separator is added back.
        if (StringHelper.EndsWithChar(outputDirectoryPath, '\\'))
            outputDirectoryPath = outputDirectoryPath.TrimEnd('\\');
        else if (StringHelper.EndsWithChar(outputDirectoryPath, '/'))
            outputDirectoryPath = outputDirectoryPath.TrimEnd('/');

        foreach (HelperClassKind enumKey in helperClasses.Keys)
        {
            if (helperClasses[enumKey].InUse)
            {
                // For the main function this name is empty unless BuildMainFunctionText has set it
                // through ChangeHelperClassFileName.
                string outputFilePath = outputDirectoryPath + Path.DirectorySeparatorChar + helperClasses[enumKey].helperClassFileName;
                string fileText = (enumKey == HelperClassKind.MainFunction)
                    ? mainFunctionText + "\r\n"
                    : helperClasses[enumKey]._text + "\r\n";
                FileHelper.WriteFileText(outputFilePath, fileText, new UTF8Encoding(FileHelper.EncodingOutputBOM));
            }
        }
    }

    /// <summary>
    /// The import lines a converted file needs for the helper classes in use (the main function
    /// entry has none).
    /// </summary>
    public static string HelperClassImports()
    {
        string imports = "";
        foreach (HelperClass helperClass in helperClasses.Values)
        {
            // Path.GetFileNameWithoutExtension strips the target extension, so the array helper
            // yields "from contoso_arrays import Arrays". The empty-named main entry produces no
            // line.
            if (helperClass.InUse && helperClass.helperClassName.Length > 0)
                imports += "from " + Path.GetFileNameWithoutExtension(helperClass.helperClassFileName) + " import " + helperClass.helperClassName + "\r\n";
        }
        return imports;
    }

    public static bool HelperClassInUse
    {
        get
        {
            foreach (HelperClassKind enumKey in helperClasses.Keys)
            {
                if (helperClasses[enumKey].InUse)
                    return true;
            }
            return false;
        }
    }

    public static void BuildMainFunctionText()
    {
        mainFunctionText = "";

        // With main class "App" outside snippet mode, the file becomes "contoso_app_main" plus the
        // target extension. In snippet mode an empty name falls back to "snippet".
        mainFunctionName = ConversionContext.Instance.GetMainClassName();
        if (ConversionState.ConvertingSnippetText && mainFunctionName.Length == 0)
            mainFunctionName = "snippet";
        ClassInUse(HelperClassKind.MainFunction);
        ChangeHelperClassFileName(HelperClassKind.MainFunction, "contoso_" + mainFunctionName.ToLower() + "_main" + AppCore.TargetFileExtension);

        string className = ConversionContext.Instance.CurrentTypeName();
        // The main-function file is a module of its own, so it imports the class (its outermost
        // class when nested) from the converted module.
        if (className.Length > 0 && CurrentModuleName.Length > 0)
            mainFunctionText += "from " + CurrentModuleName + " import " + className.Split('.')[0] + "\r\n\r\n";

        // The trailing dot prefixes the call. For "Outer.Inner", the file imports Outer and main()
        // calls "Outer.Inner.main([])". With no current type, main([]) is called bare.
        if (className.Length > 0)
            className += ".";

        mainFunctionText += "def main():";
        mainFunctionText += "\r\n" + OutputText.IndentUnit + className + "main([])";
        mainFunctionText += "\r\n";
        mainFunctionText += "\r\nif __name__ == \"__main__\":";
        mainFunctionText += "\r\n" + OutputText.IndentUnit + "main()";

        // The closing CRLF is added only outside snippet mode, so snippet output ends right after
        // "main()".
        if (!ConversionState.ConvertingSnippetText)
            mainFunctionText += "\r\n";
    }
}
