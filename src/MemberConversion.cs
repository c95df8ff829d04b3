/// <summary>
/// One collection or string member conversion in ConvertJavaToPython (no members used yet).
/// </summary>
internal sealed class MemberConversion
{
}
