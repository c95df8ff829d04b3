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
    public static void FillExceptionLookup(Dictionary<ExceptionKey, TS.Responses> lookup)
    {
        lookup.Add(ExceptionKey.MethodOverloads, new TS.Responses("Python does not allow method overloads:", TS.Reason.Task, false));
        lookup.Add(ExceptionKey.MultipleConstructors, new TS.Responses("There is no Python equivalent to multiple constructors:", TS.Reason.Task, true));
        // Python's "/" always yields a float; truncating keeps the integer-division result.
        lookup.Add(ExceptionKey.PossibleIntegerDivision, new TS.Responses(AppCore.ProductName + " cannot determine whether both operands of this division are integer types - if they are then you should change 'lhs / rhs' to 'math.trunc(lhs / float(rhs))':", TS.Reason.Task, false));
        lookup.Add(ExceptionKey.BlockLambda, new TS.Responses("Only expression lambdas are converted by " + AppCore.ProductName + ":", TS.Reason.Task, false));
        lookup.Add(ExceptionKey.ExtractedAssignmentWithinExpression, new TS.Responses("An assignment within expression was extracted from the following statement:", TS.Reason.Warning, true));
        lookup.Add(ExceptionKey.AssignmentsWithinExpressionsNotConverted, new TS.Responses("The following assignment within expression was not converted by " + AppCore.ProductName + ":", TS.Reason.Task, true));
    }


}
