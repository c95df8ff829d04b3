// ReSharper disable once CheckNamespace
/// <summary>
/// Keys of the conversion notes (tasks and warnings) that can be added to the output.
/// </summary>
internal enum ConversionNote
{
	/// <summary>
	/// A Java annotation interface (@interface), which has no Python equivalent.
	/// </summary>
	AnnotationInterface,
	/// <summary>
	/// Java annotations, which have no direct Python equivalent.
	/// </summary>
	Annotations,
	/// <summary>
	/// An anonymous inner class that could not be converted.
	/// </summary>
	AnonymousInnerClassCouldNotBeConverted,
	/// <summary>
	/// An assignment within an expression that was not converted.
	/// </summary>
	AssignmentsWithinExpressionsNotConverted,
	/// <summary>
	/// A block lambda; only expression lambdas are converted.
	/// </summary>
	BlockLambda,
	/// <summary>
	/// A 'case' pattern variable that could not be converted.
	/// </summary>
	CasePatternVariable,
	/// <summary>
	/// A complex Java enum, which is not converted.
	/// </summary>
	ComplexEnum,
	/// <summary>
	/// A constructor declared outside of its class.
	/// </summary>
	ConstructorOutsideOfClass,
	/// <summary>
	/// An assignment within an expression that was extracted from its statement.
	/// </summary>
	ExtractedAssignmentWithinExpression,
	/// <summary>
	/// A 'final' catch parameter, which is not available in Python.
	/// </summary>
	FinalCatchParameter,
	/// <summary>
	/// A 'final' parameter, which has no Python equivalent.
	/// </summary>
	FinalParameter,
	/// <summary>
	/// A generic 'super' constraint, which has no Python equivalent.
	/// </summary>
	GenericSuperConstraint,
	/// <summary>
	/// An 'instanceof' pattern variable that could not be converted.
	/// </summary>
	InstanceOfOperatorPatternVariable,
	/// <summary>
	/// A Java format specifier that cannot be translated directly to Python.
	/// </summary>
	JavaFormatSpecifierCannotBeConverted,
	/// <summary>
	/// A Java 'import static' statement that was not converted.
	/// </summary>
	JavaImportStaticCouldNotBeConverted,
	/// <summary>
	/// Java isLetterOrDigit is not identical to Python isalnum.
	/// </summary>
	JavaIsLetterOrDigitVsPythonIsAlnum,
	/// <summary>
	/// Java isLetter is not identical to Python isalpha.
	/// </summary>
	JavaIsLetterVsPythonIsAlpha,
	/// <summary>
	/// Java labels and gotos, which have no Python equivalent.
	/// </summary>
	LabelsOrGotos,
	/// <summary>
	/// A local class, which is not converted.
	/// </summary>
	LocalClass,
	/// <summary>
	/// Method overloads, which Python does not allow.
	/// </summary>
	MethodOverloads,
	/// <summary>
	/// A method 'throws' clause, which is not available in Python.
	/// </summary>
	MethodThrowsClause,
	/// <summary>
	/// Multiple constructors, which have no Python equivalent.
	/// </summary>
	MultipleConstructors,
	/// <summary>
	/// A Java Native Interface method, which is not converted.
	/// </summary>
	NativeInterface,
	/// <summary>
	/// A Java 'non-sealed' class, which has no Python equivalent.
	/// </summary>
	NonSealedClass,
	/// <summary>
	/// The original Java variable was marked 'final'.
	/// </summary>
	OriginalVariableMarkedFinal,
	/// <summary>
	/// A division that may be an integer division.
	/// </summary>
	PossibleIntegerDivision,
	/// <summary>
	/// A Java record, which is not converted.
	/// </summary>
	RecordsNotConverted,
	/// <summary>
	/// A Java 'sealed' interface, which has no Python equivalent.
	/// </summary>
	SealedInterface,
	/// <summary>
	/// A format specifier that sets a maximum string width, which Python does not allow.
	/// </summary>
	SettingFormatSpecifierMaximumStringWidth,
	/// <summary>
	/// 'strictfp', which has no Python equivalent.
	/// </summary>
	Strictfp,
	/// <summary>
	/// A switch expression that cannot be converted.
	/// </summary>
	SwitchExpressionNotConverted,
	/// <summary>
	/// A synchronized block, which is not converted.
	/// </summary>
	SynchronizedBlock,
	/// <summary>
	/// A synchronized method, which is not converted.
	/// </summary>
	SynchronizedMethod,
	/// <summary>
	/// Use of 'this' in an anonymous inner class, which is not converted.
	/// </summary>
	ThisUsedInAnonymousInnerClass,
	/// <summary>
	/// Types within enums, which are not converted.
	/// </summary>
	TypesWithinEnumsAreNotConverted,
	/// <summary>
	/// Java's unsigned right shift operator, which has no Python equivalent.
	/// </summary>
	UnsignedRightShift
}
