using System.Collections.Generic;

internal static class ApplyDiagnosticSeveritySettings
{
	/// <summary>
	/// Adds one entry per diagnostic ID. Dictionary.Add throws ArgumentException on a duplicate
	/// key, so this must run only once per map, on a map holding none of these IDs.
	/// </summary>
	public static void Apply(Dictionary<DiagnosticID, ReportedDiagnostic> diagnosticMap)
	{
		diagnosticMap.Add(DiagnosticID.InstanceOfOperatorPatternVariable, new ReportedDiagnostic("The following 'instanceof' pattern variable could not be converted:", DiagnosticSeverity.Task, true));

		diagnosticMap.Add(DiagnosticID.SealedInterface, new ReportedDiagnostic("There is no " + AppCore.AppShortName + " equivalent to a Java 'sealed' interface:", DiagnosticSeverity.Task, true));

		diagnosticMap.Add(DiagnosticID.NonSealedClass, new ReportedDiagnostic("There is no " + AppCore.AppShortName + " equivalent to a Java 'non-sealed' class:", DiagnosticSeverity.Task, true));

		diagnosticMap.Add(DiagnosticID.GenericSuperConstraint, new ReportedDiagnostic("There is no " + AppCore.AppShortName + " equivalent to the Java 'super' constraint:", DiagnosticSeverity.Task, true));

		diagnosticMap.Add(DiagnosticID.Strictfp, new ReportedDiagnostic("There is no equivalent to 'strictfp' in " + AppCore.AppShortName + ":", DiagnosticSeverity.Task, true));

		// Each message ends with a colon, which suggests the flagged source follows it. The
		// boolean is false for this entry and the two after it, and true for the rest.
		diagnosticMap.Add(DiagnosticID.TypesWithinEnumsAreNotConverted, new ReportedDiagnostic(AppCore.ProductName + " does not convert types within enums:", DiagnosticSeverity.Task, false));

		diagnosticMap.Add(DiagnosticID.AnonymousInnerClassCouldNotBeConverted, new ReportedDiagnostic("The following anonymous inner class could not be converted:", DiagnosticSeverity.Task, false));

		diagnosticMap.Add(DiagnosticID.ThisUsedInAnonymousInnerClass, new ReportedDiagnostic("Use of 'this' in an anonymous inner class is not converted by " + AppCore.ProductName + ":", DiagnosticSeverity.Task, false));

		// Only this entry and the next are warnings; all the others are tasks.
		diagnosticMap.Add(DiagnosticID.FinalCatchParameter, new ReportedDiagnostic("'final' catch parameters are not available in " + AppCore.AppShortName + ":", DiagnosticSeverity.Warning, true));

		diagnosticMap.Add(DiagnosticID.OriginalVariableMarkedFinal, new ReportedDiagnostic("The original Java variable was marked 'final':", DiagnosticSeverity.Warning, true));
	}
}
