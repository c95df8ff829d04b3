internal static class HelperClasses
{
    public static string CloseableInterfaceFileName => "closeable_interface.h";
    public static string ClosesableInterfaceClassName => "Closeable";
    /// <summary>
    /// The text joins lines with a bare carriage return, unlike the CRLF used around it when the
    /// text is appended to converted output.
    /// </summary>
    public static string CloseableInterfaceClassText =>
        "class " + ClosesableInterfaceClassName + 
        ":\r    def close(self):\r        pass";

    public static string ArrayHelperClassName => "Arrays";
    public static string ArrayHelperCopyOfMethodName => "copy_of";
    /// <summary>
    /// Python keeps only the last definition of a name, so the four-argument fill replaces the
    /// two-argument one; calls with two arguments will fail.
    /// </summary>
    public static string ArrayHelperClassText =>
        "# ---------------------------------------------------------------------------------------------------------" +
        "\r# Copyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " LorriVik, Inc." +
        "\r# This class can be used by anyone provided that the copyright notice remains intact." +
        "\r#" +
        "\r# This class is used to replace some calls to java.util.Arrays methods with the Python equivalent." +
        "\r# ---------------------------------------------------------------------------------------------------------" +
        "\rclass " + ArrayHelperClassName +
        ":\r    @staticmethod\r    def " + ArrayHelperCopyOfMethodName + "(lst, length, default):" +
        "\r        out = lst.copy()\r        out[length:] = [default for _ in range(length - len(lst))]\r        return out" +
        "\r" +
        "\r    @staticmethod" +
        "\r    def fill(lst, value):" +
        "\r        for i in range(0, len(lst)):\r            lst[i] = value" +
        "\r" +
        "\r    @staticmethod" +
        "\r    def fill(lst, from_index, to_index, value):" +
        "\r        for i in range(from_index, to_index):\r            lst[i] = value\r";
}
