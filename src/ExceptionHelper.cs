using System.Collections.Generic;

/// <summary>
/// Registers the messages reported for constructs that are only partly converted or not converted.
/// </summary>
internal static class ExceptionHelper
{

    /// <summary>
    /// Each key may be added once; Dictionary.Add throws on a duplicate, so this fills an empty
    /// lookup a single time.
    /// </summary>
    public static void FillExceptionLookup(Dictionary<_g600, Copyright_LorriVik_g601> lookup)
    {
        lookup.Add(_g600.MethodOverloads, new Copyright_LorriVik_g601("Python does not allow method overloads:", _g1205.Task, false));
        lookup.Add(_g600.MultipleConstructors, new Copyright_LorriVik_g601("There is no Python equivalent to multiple constructors:", _g1205.Task, true));
        // Python's "/" always yields a float; truncating keeps the integer-division result.
        lookup.Add(_g600.PossibleIntegerDivision, new Copyright_LorriVik_g601(AppCore.ProductName + " cannot determine whether both operands of this division are integer types - if they are then you should change 'lhs / rhs' to 'math.trunc(lhs / float(rhs))':", _g1205.Task, false));
        lookup.Add(_g600.BlockLambda, new Copyright_LorriVik_g601("Only expression lambdas are converted by " + AppCore.ProductName + ":", _g1205.Task, false));
        lookup.Add(_g600.ExtractedAssignmentWithinExpression, new Copyright_LorriVik_g601("An assignment within expression was extracted from the following statement:", _g1205.Warning, true));
        lookup.Add(_g600.AssignmentsWithinExpressionsNotConverted, new Copyright_LorriVik_g601("The following assignment within expression was not converted by " + AppCore.ProductName + ":", _g1205.Task, true));
    }


}
