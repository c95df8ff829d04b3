using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// Conversion notes: collects the notes for the current line, writes them into the output and
/// reports exceptions.
/// </summary>
internal static class ConversionNotes
{
	/// <summary>
	/// The start of a task note after the comment characters.
	/// </summary>
	private const string TaskPrefix = "TODO TASK: ";

	/// <summary>
	/// The start of a warning note after the comment characters.
	/// </summary>
	private const string WarningPrefix = "WARNING: ";

	/// <summary>
	/// The message table, filled on first use.
	/// </summary>
	private static Dictionary<ConversionNote, NoteDefinition> messages;

	/// <summary>
	/// The notes recorded for the current line, in the order they were recorded.
	/// </summary>
	private static readonly List<ConversionNote> pendingNotes = new List<ConversionNote>();

	/// <summary>
	/// The message table, filled once from ConversionMessages.AddMessages.
	/// </summary>
	private static Dictionary<ConversionNote, NoteDefinition> Messages
	{
		get
		{
			if (messages == null)
			{
				var table = new Dictionary<ConversionNote, NoteDefinition>();
				ConversionMessages.AddMessages(table);
				messages = table;
			}

			return messages;
		}
	}

	/// <summary>
	/// Adds this group of note definitions to messages.
	/// </summary>
	public static void AddNoteDefinitions(Dictionary<ConversionNote, NoteDefinition> messages)
	{
		// Every ConversionNote key is added by ConversionMessages, ExceptionHelper or
		// ApplyDiagnosticSeveritySettings, so this group adds nothing.
	}

	/// <summary>
	/// Returns true when line must keep its own indentation. None does: the note lines in the main
	/// pass's input (written by LineCleanup.ConvertBlockLambdas) are indented like their block.
	/// </summary>
	public static bool KeepsOwnIndentation(string line)
	{
		return false;
	}

	/// <summary>
	/// Clears the notes pending for the current line.
	/// </summary>
	public static void ClearPendingNotes()
	{
		pendingNotes.Clear();
	}

	/// <summary>
	/// Writes the pending notes into output (main pass) as "//" comment lines.
	/// </summary>
	public static void WriteMainPassNotes(StringBuilder output)
	{
		WriteNotes(output, Comments.SingleLineCommentStart, ConversionState.OriginalLine);
	}

	/// <summary>
	/// Writes the pending notes into output (final pass) as "#" comment lines.
	/// </summary>
	public static void WriteFinalPassNotes(StringBuilder output)
	{
		WriteNotes(output, "#", ConversionState.CurrentLine);
	}

	/// <summary>
	/// Records the note with this key for the current line (once per line).
	/// </summary>
	public static void Add(ConversionNote key)
	{
		if (!pendingNotes.Contains(key))
		{
			pendingNotes.Add(key);
		}
	}

	/// <summary>
	/// Reports an exception raised while converting the current line: the line goes into output
	/// as a task comment with the exception's message. An exception in a fragment goes on to the
	/// line that holds the fragment.
	/// </summary>
	public static void ReportLineException(StringBuilder output, bool isFragment, System.Exception exception)
	{
		if (isFragment)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
		}

		pendingNotes.Clear();
		output.Append("\r\n" + CodeText.LeadingWhiteSpace(ConversionState.CurrentLine) + Comments.SingleLineCommentStart + TaskPrefix + "The following line could not be converted ("
			+ exception.Message + "): " + ConversionState.OriginalLine.Trim());
	}

	/// <summary>
	/// Reports a failure while converting the current line into output (final pass) as a task
	/// comment.
	/// </summary>
	public static void ReportFinalPassFailure(StringBuilder output)
	{
		pendingNotes.Clear();
		output.Append("\r\n" + CodeText.LeadingWhiteSpace(ConversionState.CurrentLine) + "#" + TaskPrefix + "The following line could not be converted: "
			+ ConversionState.CurrentLine.Trim());
	}

	/// <summary>
	/// Writes each pending note as its own comment line, indented like the current line: the
	/// kind, the message text and, when the message quotes it, the line it concerns.
	/// </summary>
	private static void WriteNotes(StringBuilder output, string commentStart, string originalLine)
	{
		string indent = CodeText.LeadingWhiteSpace(ConversionState.CurrentLine);
		foreach (ConversionNote key in pendingNotes)
		{
			NoteDefinition message = Messages[key];
			string note = commentStart + (message.Kind == NoteKind.Task ? TaskPrefix : WarningPrefix) + message.Text;
			if (message.QuotesLine)
			{
				note += " " + originalLine.Trim();
			}

			output.Append("\r\n" + indent + note);
		}

		pendingNotes.Clear();
	}
} //End of class ConversionNotes
