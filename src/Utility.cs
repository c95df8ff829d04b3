/// <summary>
/// Public static flags and strings shared program-wide; tempEnabled starts true and both strings
/// start empty.
/// </summary>
public static class Utility
{
    public static bool variableIsPublic;
    public static bool tempBool;
    public static bool tempEndIsSemicolon;
    public static string variableFirstPlusSecondChars = "";
    public static string variableLastPlusTwoChars = "";
    public static bool tempEnabled = true;
}
