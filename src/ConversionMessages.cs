/*
 * Fills the note table keyed by ConversionNote, first through three helper calls and then with the
 * fixed entries below.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal static class ConversionMessages
{
	public static void AddMessages(Dictionary<ConversionNote, NoteDefinition> messages)
	{
		ConversionNotes.AddNoteDefinitions(messages);
		ExceptionHelper.FillExceptionLookup(messages);
		// Apply is handed the dictionary before the fixed entries below are added, so it sees only
		// what the two calls before it put in.
		ApplyDiagnosticSeveritySettings.Apply(messages);
		// Each entry pairs its text with a NoteKind, Task or Warning, and whether it quotes the line.
		messages.Add(ConversionNote.CasePatternVariable, new NoteDefinition("The following 'case' pattern variable could not be converted:", NoteKind.Task, true));
		// Dictionary.Add throws on a key that is already present, so none of these keys may also
		// be added by the three calls above.
		messages.Add(ConversionNote.RecordsNotConverted,
			new NoteDefinition("Java 'records' are not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		messages.Add(ConversionNote.JavaFormatSpecifierCannotBeConverted,
			new NoteDefinition("The following line has a Java format specifier which cannot be directly translated to Python:", NoteKind.Task, false));
		messages.Add(ConversionNote.SettingFormatSpecifierMaximumStringWidth,
			new NoteDefinition("Python does not allow setting maximum string width in format specifiers:", NoteKind.Task, true));
		// The isLetter and isLetterOrDigit notes are Warnings rather than Tasks, and each quotes
		// the line, because the converted call is still written and may behave differently.
		messages.Add(ConversionNote.JavaIsLetterVsPythonIsAlpha,
			new NoteDefinition("Java 'isLetter' is not identical to Python 'isalpha' (review Java and Python documentation):", NoteKind.Warning, true));
		messages.Add(ConversionNote.JavaIsLetterOrDigitVsPythonIsAlnum,
			new NoteDefinition("Java 'isLetterOrDigit' is not identical to Python 'isalnum' (review Java and Python documentation):", NoteKind.Warning, true));
		messages.Add(ConversionNote.FinalParameter, new NoteDefinition("There is no Python equivalent to Java's 'final' parameters:", NoteKind.Task, true));
		// The product name is joined into texts like the next one when AddMessages runs, so each
		// text holds the value it had then.
		messages.Add(ConversionNote.UnsignedRightShift,
			new NoteDefinition("There is no Python equivalent to Java's unsigned right shift operator:", NoteKind.Task, false));
		messages.Add(ConversionNote.LabelsOrGotos, new NoteDefinition("There is no Python equivalent to Java labels and gotos:", NoteKind.Task, false));
		messages.Add(ConversionNote.JavaImportStaticCouldNotBeConverted,
			new NoteDefinition("Java 'import static' statements are not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		// Both synchronized notes are Tasks, but only the method note quotes the line; the block
		// note does not.
		messages.Add(ConversionNote.SynchronizedMethod,
			new NoteDefinition("Synchronized methods are not converted by " + AppCore.ProductName + ":", NoteKind.Task, true));
		messages.Add(ConversionNote.SynchronizedBlock,
			new NoteDefinition("Synchronized blocks are not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		messages.Add(ConversionNote.NativeInterface,
			new NoteDefinition("Java Native Interface methods are not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		messages.Add(ConversionNote.ComplexEnum, new NoteDefinition("Complex Java enums are not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		messages.Add(ConversionNote.AnnotationInterface,
			new NoteDefinition("There is no Python equivalent to Java annotation interfaces:", NoteKind.Task, false));
		messages.Add(ConversionNote.Annotations,
			new NoteDefinition("Java annotations have no direct Python equivalent:", NoteKind.Task, true));
		// This text names AppCore.TargetLanguageName rather than the product name. The note is a
		// Warning, so the clause is reported without being marked as work to do.
		messages.Add(ConversionNote.MethodThrowsClause,
			new NoteDefinition("Method 'throws' clauses are not available in " + AppCore.TargetLanguageName + ":", NoteKind.Warning, true));
		messages.Add(ConversionNote.LocalClass, new NoteDefinition("Local classes are not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		messages.Add(ConversionNote.SwitchExpressionNotConverted,
			new NoteDefinition("The following 'switch expression' cannot be converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
		// A Warning that quotes the line.
		messages.Add(ConversionNote.ConstructorOutsideOfClass, new NoteDefinition("The following constructor is declared outside of its associated class:", NoteKind.Warning, true));
	}
}
