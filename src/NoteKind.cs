// ReSharper disable once CheckNamespace
/// <summary>
/// The kind of a conversion note.
/// </summary>
internal enum NoteKind
{
	/// <summary>
	/// Something the user must still convert or check by hand.
	/// </summary>
	Task,
	/// <summary>
	/// A difference in behaviour the user should know about.
	/// </summary>
	Warning
}
