/// <summary>
/// One pattern replacement rule in ConvertJavaToPython (no members used yet).
/// </summary>
internal sealed class PatternReplacement
{
}
