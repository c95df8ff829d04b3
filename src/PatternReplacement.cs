/// <summary>
/// One pattern replacement rule in ConvertJavaToPython (it has no members).
/// </summary>
internal sealed class PatternReplacement
{
}
