/// <summary>
/// One entry of a Java-to-Python mapping table in ConvertJavaToPython (no members used yet).
/// </summary>
internal sealed class MappingEntry
{
}
