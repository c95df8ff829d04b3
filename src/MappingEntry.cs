/// <summary>
/// One entry of a Java-to-Python mapping table in ConvertJavaToPython (it has no members).
/// </summary>
internal sealed class MappingEntry
{
}
