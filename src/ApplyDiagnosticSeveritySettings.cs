/*
 * Fills a map supplied by the caller that links conversion note keys to note definitions. Each
 * definition pairs a message text with a note kind and a boolean flag. Eight entries are tasks and
 * the last two are warnings.
 */
using System.Collections.Generic;

internal static class ApplyDiagnosticSeveritySettings
{
	/// <summary>
	/// Each entry goes in through Dictionary.Add, so running Apply twice on one map throws
	/// ArgumentException, as does a map that already holds any of these keys.
	/// </summary>
	public static void Apply(Dictionary<ConversionNote, NoteDefinition> diagnosticMap)
	{
		diagnosticMap.Add(ConversionNote.InstanceOfOperatorPatternVariable, new NoteDefinition("The following 'instanceof' pattern variable could not be converted:", NoteKind.Task, true));

		// The AppCore names are joined into the text when Apply runs. Each stored message keeps
		// the values those names had at that moment.
		diagnosticMap.Add(ConversionNote.SealedInterface, new NoteDefinition("There is no " + AppCore.TargetLanguageName + " equivalent to a Java 'sealed' interface:", NoteKind.Task, true));

		diagnosticMap.Add(ConversionNote.NonSealedClass, new NoteDefinition("There is no " + AppCore.TargetLanguageName + " equivalent to a Java 'non-sealed' class:", NoteKind.Task, true));

		diagnosticMap.Add(ConversionNote.GenericSuperConstraint, new NoteDefinition("There is no " + AppCore.TargetLanguageName + " equivalent to the Java 'super' constraint:", NoteKind.Task, true));

		diagnosticMap.Add(ConversionNote.Strictfp, new NoteDefinition("There is no equivalent to 'strictfp' in " + AppCore.TargetLanguageName + ":", NoteKind.Task, true));

		// From this entry on, the flag argument is false for the next three task notes.
		diagnosticMap.Add(ConversionNote.TypesWithinEnumsAreNotConverted, new NoteDefinition(AppCore.ProductName + " does not convert types within enums:", NoteKind.Task, false));

		diagnosticMap.Add(ConversionNote.AnonymousInnerClassCouldNotBeConverted, new NoteDefinition("The following anonymous inner class could not be converted:", NoteKind.Task, false));

		diagnosticMap.Add(ConversionNote.ThisUsedInAnonymousInnerClass, new NoteDefinition("Use of 'this' in an anonymous inner class is not converted by " + AppCore.ProductName + ":", NoteKind.Task, false));

		diagnosticMap.Add(ConversionNote.FinalCatchParameter, new NoteDefinition("'final' catch parameters are not available in " + AppCore.TargetLanguageName + ":", NoteKind.Warning, true));

		diagnosticMap.Add(ConversionNote.OriginalVariableMarkedFinal, new NoteDefinition("The original Java variable was marked 'final':", NoteKind.Warning, true));
	}
}
