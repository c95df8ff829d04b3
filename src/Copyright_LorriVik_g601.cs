// ReSharper disable once CheckNamespace
/// <summary>
/// The definition of one conversion note: its text, its kind and its flag.
/// </summary>
internal sealed class NoteDefinition
{
	/// <summary>
	/// Stores the note's text, kind and flag.
	/// </summary>
	public NoteDefinition(string text, NoteKind kind, bool flag)
	{
		Text = text;
		Kind = kind;
		Flag = flag;
	}

	/// <summary>
	/// The text of the note, which ends with ':'.
	/// </summary>
	public string Text { get; }

	/// <summary>
	/// Whether the note is a task or a warning.
	/// </summary>
	public NoteKind Kind { get; }

	/// <summary>
	/// The note's flag: mostly true for constructs converted with a caveat, false for ones left
	/// unconverted.
	/// </summary>
	public bool Flag { get; }
} //End of class NoteDefinition
