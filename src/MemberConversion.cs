/// <summary>
/// One collection or string member conversion in ConvertJavaToPython (it has no members).
/// </summary>
internal sealed class MemberConversion
{
}
