using System.Collections.Generic;

internal static class ApplyDiagnosticSeveritySettings
{
	/// <summary>
	/// Adds one entry per diagnostic ID. Dictionary.Add throws ArgumentException on a duplicate
	/// key, so this must run only once per map, on a map holding none of these IDs.
	/// </summary>
	public static void Apply(Dictionary<_g600, Copyright_LorriVik_g601> diagnosticMap)
	{
		diagnosticMap.Add(_g600.InstanceOfOperatorPatternVariable, new Copyright_LorriVik_g601("The following 'instanceof' pattern variable could not be converted:", _g1205.Task, true));

		diagnosticMap.Add(_g600.SealedInterface, new Copyright_LorriVik_g601("There is no " + AppCore.Copyright_LorriVik_g246 + " equivalent to a Java 'sealed' interface:", _g1205.Task, true));

		diagnosticMap.Add(_g600.NonSealedClass, new Copyright_LorriVik_g601("There is no " + AppCore.Copyright_LorriVik_g246 + " equivalent to a Java 'non-sealed' class:", _g1205.Task, true));

		diagnosticMap.Add(_g600.GenericSuperConstraint, new Copyright_LorriVik_g601("There is no " + AppCore.Copyright_LorriVik_g246 + " equivalent to the Java 'super' constraint:", _g1205.Task, true));

		diagnosticMap.Add(_g600.Strictfp, new Copyright_LorriVik_g601("There is no equivalent to 'strictfp' in " + AppCore.Copyright_LorriVik_g246 + ":", _g1205.Task, true));

		// Each message ends with a colon, which suggests the flagged source follows it. The
		// boolean is false for this entry and the two after it, and true for the rest.
		diagnosticMap.Add(_g600.TypesWithinEnumsAreNotConverted, new Copyright_LorriVik_g601(AppCore.ProductName + " does not convert types within enums:", _g1205.Task, false));

		diagnosticMap.Add(_g600.AnonymousInnerClassCouldNotBeConverted, new Copyright_LorriVik_g601("The following anonymous inner class could not be converted:", _g1205.Task, false));

		diagnosticMap.Add(_g600.ThisUsedInAnonymousInnerClass, new Copyright_LorriVik_g601("Use of 'this' in an anonymous inner class is not converted by " + AppCore.ProductName + ":", _g1205.Task, false));

		// Only this entry and the next are warnings; all the others are tasks.
		diagnosticMap.Add(_g600.FinalCatchParameter, new Copyright_LorriVik_g601("'final' catch parameters are not available in " + AppCore.Copyright_LorriVik_g246 + ":", _g1205.Warning, true));

		diagnosticMap.Add(_g600.OriginalVariableMarkedFinal, new Copyright_LorriVik_g601("The original Java variable was marked 'final':", _g1205.Warning, true));
	}
}
