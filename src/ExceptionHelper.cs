/*
 * Registers a fixed set of conversion notes in a dictionary supplied by the caller. Each entry
 * pairs a note key with its message text, a kind (task or warning) and a boolean flag.
 * AppCore.ProductName is built into several messages at fill time. Dictionary.Add throws on a
 * duplicate key, so each dictionary can be filled only once and must not already hold any of these
 * keys.
 */
using System.Collections.Generic;

internal static class ExceptionHelper
{

    public static void FillExceptionLookup(Dictionary<ConversionNote, NoteDefinition> lookup)
    {
        lookup.Add(ConversionNote.MethodOverloads, new NoteDefinition("Python does not allow method overloads:", NoteKind.Task, false));
        lookup.Add(ConversionNote.MultipleConstructors, new NoteDefinition("There is no Python equivalent to multiple constructors:", NoteKind.Task, true));
        // C# and Java integer division truncates toward zero, and so does math.trunc over a float
        // division; Python's // floors instead, which differs for negative results.
        lookup.Add(ConversionNote.PossibleIntegerDivision, new NoteDefinition(AppCore.ProductName + " cannot determine whether both operands of this division are integer types - if they are then you should change 'lhs / rhs' to 'math.trunc(lhs / float(rhs))':", NoteKind.Task, false));
        lookup.Add(ConversionNote.BlockLambda, new NoteDefinition("Only expression lambdas are converted by " + AppCore.ProductName + ":", NoteKind.Task, false));
        lookup.Add(ConversionNote.ExtractedAssignmentWithinExpression, new NoteDefinition("An assignment within expression was extracted from the following statement:", NoteKind.Warning, true));
        lookup.Add(ConversionNote.AssignmentsWithinExpressionsNotConverted, new NoteDefinition("The following assignment within expression was not converted by " + AppCore.ProductName + ":", NoteKind.Task, true));
    }


}
