internal static class HelperClasses
{
    public static string CloseableInterfaceFileName => "closeable_interface.h";
    public static string ClosesableInterfaceClassName => "Closeable";
    /// <summary>
    /// The text joins lines with CRLF, like the converted output it is written beside.
    /// </summary>
    public static string CloseableInterfaceClassText =>
        "class " + ClosesableInterfaceClassName + 
        ":\r\n    def close(self):\r\n        pass" +
        "\r\n\r\n    def __enter__(self):\r\n        return self" +
        "\r\n\r\n    def __exit__(self, exc_type, exc_value, traceback):\r\n        self.close()";

    public static string ArrayHelperClassName => "Arrays";
    public static string ArrayHelperCopyOfMethodName => "copy_of";
    /// <summary>
    /// Python keeps only the last definition of a name, so the one fill takes either form of
    /// Arrays.fill: (list, value) or (list, from_index, to_index, value).
    /// </summary>
    public static string ArrayHelperClassText =>
        "# ---------------------------------------------------------------------------------------------------------" +
        "\r\n# Copyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " LorriVik, Inc." +
        "\r\n# This class can be used by anyone provided that the copyright notice remains intact." +
        "\r\n#" +
        "\r\n# This class is used to replace some calls to java.util.Arrays methods with the Python equivalent." +
        "\r\n# ---------------------------------------------------------------------------------------------------------" +
        "\r\nclass " + ArrayHelperClassName +
        ":\r\n    @staticmethod\r\n    def " + ArrayHelperCopyOfMethodName + "(lst, length, default):" +
        "\r\n        out = lst.copy()\r\n        out[length:] = [default for _ in range(length - len(lst))]\r\n        return out" +
        "\r\n" +
        "\r\n    @staticmethod" +
        "\r\n    def fill(lst, *args):" +
        "\r\n        from_index, to_index, value = (0, len(lst), args[0]) if len(args) == 1 else args" +
        "\r\n        for i in range(from_index, to_index):\r\n            lst[i] = value\r\n";
}
