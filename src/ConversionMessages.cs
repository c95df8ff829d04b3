using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal static class ConversionMessages
{
	/// <summary>
	/// Dictionary.Add throws ArgumentException on a key that is already present, whether it came
	/// from the three helper calls above or from an earlier call of this method. A second call on
	/// the same dictionary therefore throws.
	/// </summary>
	public static void AddMessages(Dictionary<_g600, Copyright_LorriVik_g601> messages)
	{
		Copyright_LorriVik_g1206._g1214(messages);
		ExceptionHelper.FillExceptionLookup(messages);
		ApplyDiagnosticSeveritySettings.Apply(messages);
		// Each entry pairs its text with a _g1205 kind, Task or Warning, and a flag.
		messages.Add(_g600.CasePatternVariable, new Copyright_LorriVik_g601("The following 'case' pattern variable could not be converted:", _g1205.Task, true));
		messages.Add(_g600.RecordsNotConverted,
			new Copyright_LorriVik_g601("Java 'records' are not converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.JavaFormatSpecifierCannotBeConverted,
			new Copyright_LorriVik_g601("The following line has a Java format specifier which cannot be directly translated to Python:", _g1205.Task, false));
		messages.Add(_g600.SettingFormatSpecifierMaximumStringWidth,
			new Copyright_LorriVik_g601("Python does not allow setting maximum string width in format specifiers:", _g1205.Task, true));
		messages.Add(_g600.JavaIsLetterVsPythonIsAlpha,
			new Copyright_LorriVik_g601("Java 'isLetter' is not identical to Python 'isalpha' (review Java and Python documentation):", _g1205.Warning, true));
		messages.Add(_g600.JavaIsLetterOrDigitVsPythonIsAlnum,
			new Copyright_LorriVik_g601("Java 'isLetterOrDigit' is not identical to Python 'isalnum' (review Java and Python documentation):", _g1205.Warning, true));
		messages.Add(_g600.FinalParameter, new Copyright_LorriVik_g601("There is no Python equivalent to Java's 'final' parameters:", _g1205.Task, true));
		messages.Add(_g600.UnsignedRightShift,
			new Copyright_LorriVik_g601("There is no Python equivalent to Java's unsigned right shift operator:", _g1205.Task, false));
		messages.Add(_g600.LabelsOrGotos, new Copyright_LorriVik_g601("There is no Python equivalent to Java labels and gotos:", _g1205.Task, false));
		messages.Add(_g600.JavaImportStaticCouldNotBeConverted,
			new Copyright_LorriVik_g601("Java 'import static' statements are not converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.SynchronizedMethod,
			new Copyright_LorriVik_g601("Synchronized methods are not converted by " + AppCore.ProductName + ":", _g1205.Task, true));
		messages.Add(_g600.SynchronizedBlock,
			new Copyright_LorriVik_g601("Synchronized blocks are not converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.NativeInterface,
			new Copyright_LorriVik_g601("Java Native Interface methods are not converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.ComplexEnum, new Copyright_LorriVik_g601("Complex Java enums are not converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.AnnotationInterface,
			new Copyright_LorriVik_g601("There is no Python equivalent to Java annotation interfaces:", _g1205.Task, false));
		messages.Add(_g600.Annotations,
			new Copyright_LorriVik_g601("Java annotations have no direct Python equivalent:", _g1205.Task, true));
		messages.Add(_g600.MethodThrowsClause,
			new Copyright_LorriVik_g601("Method 'throws' clauses are not available in " + AppCore.Copyright_LorriVik_g246 + ":", _g1205.Warning, true));
		messages.Add(_g600.LocalClass, new Copyright_LorriVik_g601("Local classes are not converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.SwitchExpressionNotConverted,
			new Copyright_LorriVik_g601("The following 'switch expression' cannot be converted by " + AppCore.ProductName + ":", _g1205.Task, false));
		messages.Add(_g600.ConstructorOutsideOfClass, new Copyright_LorriVik_g601("The following constructor is declared outside of its associated class:", _g1205.Warning, true));
	}
}
