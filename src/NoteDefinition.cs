// ReSharper disable once CheckNamespace
/// <summary>
/// The definition of one conversion note: its text, its kind and whether it quotes the line.
/// </summary>
internal sealed class NoteDefinition
{
	/// <summary>
	/// Stores the note's text, kind and whether it quotes the line.
	/// </summary>
	public NoteDefinition(string text, NoteKind kind, bool quotesLine)
	{
		Text = text;
		Kind = kind;
		QuotesLine = quotesLine;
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
	/// Whether the note is followed by the line it concerns: mostly true for constructs converted
	/// with a caveat, false for ones left unconverted.
	/// </summary>
	public bool QuotesLine { get; }
} //End of class NoteDefinition
