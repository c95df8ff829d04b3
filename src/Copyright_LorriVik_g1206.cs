using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
/// <summary>
/// Conversion notes: collects the notes for the current line, writes them into the output and
/// reports exceptions.
/// </summary>
internal static class Copyright_LorriVik_g1206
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
	private static Dictionary<_g600, Copyright_LorriVik_g601> messages;

	/// <summary>
	/// The notes recorded for the current line, in the order they were recorded.
	/// </summary>
	private static readonly List<_g600> pendingNotes = new List<_g600>();

	/// <summary>
	/// The message table, filled once from ConversionMessages.AddMessages.
	/// </summary>
	private static Dictionary<_g600, Copyright_LorriVik_g601> Messages
	{
		get
		{
			if (messages == null)
			{
				var table = new Dictionary<_g600, Copyright_LorriVik_g601>();
				ConversionMessages.AddMessages(table);
				messages = table;
			}

			return messages;
		}
	}

	/// <summary>
	/// Adds this group of note definitions to messages.
	/// </summary>
	public static void _g1214(Dictionary<_g600, Copyright_LorriVik_g601> messages)
	{
		// Every _g600 key is added by ConversionMessages, ExceptionHelper or
		// ApplyDiagnosticSeveritySettings, so this group adds nothing.
	}

	/// <summary>
	/// Returns true when line must keep its own indentation. None does: the note lines in the main
	/// pass's input (written by LineCleanup.ConvertBlockLambdas) are indented like their block.
	/// </summary>
	public static bool _g1215(string line)
	{
		return false;
	}

	/// <summary>
	/// Clears the notes pending for the current line.
	/// </summary>
	public static void _g1220()
	{
		pendingNotes.Clear();
	}

	/// <summary>
	/// Writes the pending notes into output (main pass) as "//" comment lines.
	/// </summary>
	public static void Copyright_LorriVik_g1221(StringBuilder output)
	{
		WriteNotes(output, _g322._g324, _g160._g162);
	}

	/// <summary>
	/// Writes the pending notes into output (final pass) as "#" comment lines.
	/// </summary>
	public static void _g1222(StringBuilder output)
	{
		WriteNotes(output, "#", _g160.Copyright_LorriVik_g161);
	}

	/// <summary>
	/// Records the note with this key for the current line (once per line).
	/// </summary>
	public static void _g1229(_g600 key)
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
	public static void _g1238(StringBuilder output, bool isFragment, System.Exception exception)
	{
		if (isFragment)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
		}

		pendingNotes.Clear();
		output.Append("\r\n" + _g1497._g1518(_g160.Copyright_LorriVik_g161) + _g322._g324 + TaskPrefix + "The following line could not be converted ("
			+ exception.Message + "): " + _g160._g162.Trim());
	}

	/// <summary>
	/// Reports a failure while converting the current line into output (final pass) as a task
	/// comment.
	/// </summary>
	public static void _g1239(StringBuilder output)
	{
		pendingNotes.Clear();
		output.Append("\r\n" + _g1497._g1518(_g160.Copyright_LorriVik_g161) + "#" + TaskPrefix + "The following line could not be converted: "
			+ _g160.Copyright_LorriVik_g161.Trim());
	}

	/// <summary>
	/// Writes each pending note as its own comment line, indented like the current line: the
	/// kind, the message text and, when the message's flag is set, the line it concerns.
	/// </summary>
	private static void WriteNotes(StringBuilder output, string commentStart, string originalLine)
	{
		string indent = _g1497._g1518(_g160.Copyright_LorriVik_g161);
		foreach (_g600 key in pendingNotes)
		{
			Copyright_LorriVik_g601 message = Messages[key];
			string note = commentStart + (message.Kind == _g1205.Task ? TaskPrefix : WarningPrefix) + message.Text;
			if (message.Flag)
			{
				note += " " + originalLine.Trim();
			}

			output.Append("\r\n" + indent + note);
		}

		pendingNotes.Clear();
	}
} //End of class Copyright_LorriVik_g1206
