internal static class Keyword
{
	/// <summary>
	/// The Java keyword "static".
	/// </summary>
	public const string Static = "static";

	/// <summary>
	/// The Java keyword "abstract".
	/// </summary>
	public const string Abstract = "abstract";

	/// <summary>
	/// The Java keyword "break".
	/// </summary>
	public const string Break = "break";

	/// <summary>
	/// The Java keyword "case".
	/// </summary>
	public const string Case = "case";

	/// <summary>
	/// The Java keyword "catch".
	/// </summary>
	public const string Catch = "catch";

	/// <summary>
	/// The Java keyword "class".
	/// </summary>
	public const string Class = "class";

	/// <summary>
	/// The Java keyword "continue".
	/// </summary>
	public const string Continue = "continue";

	/// <summary>
	/// The Java keyword "default".
	/// </summary>
	public const string Default = "default";

	/// <summary>
	/// The Java keyword "else".
	/// </summary>
	public const string Else = "else";

	/// <summary>
	/// The Java keyword "extends".
	/// </summary>
	public const string Extends = "extends";

	/// <summary>
	/// The Java keyword "final".
	/// </summary>
	public const string Final = "final";

	/// <summary>
	/// The Java keyword "finally".
	/// </summary>
	public const string Finally = "finally";

	/// <summary>
	/// The Java keyword "for".
	/// </summary>
	public const string For = "for";

	/// <summary>
	/// The enhanced-for keyword "foreach".
	/// </summary>
	public const string ForEach = "foreach";

	/// <summary>
	/// The Java keyword "if".
	/// </summary>
	public const string If = "if";

	/// <summary>
	/// The Java keyword "public".
	/// </summary>
	public const string Public = "public";

	/// <summary>
	/// The Java keyword "return".
	/// </summary>
	public const string Return = "return";

	/// <summary>
	/// The Java keyword "super".
	/// </summary>
	public const string Super = "super";

	/// <summary>
	/// The Java keyword "switch".
	/// </summary>
	public const string Switch = "switch";

	/// <summary>
	/// The Java keyword "this".
	/// </summary>
	public const string This = "this";

	/// <summary>
	/// The Java keyword "throw".
	/// </summary>
	public const string Throw = "throw";

	/// <summary>
	/// The Java keyword "try".
	/// </summary>
	public const string Try = "try";

	/// <summary>
	/// The Java keyword "while".
	/// </summary>
	public const string While = "while";

	/// <summary>
	/// The Java keyword "void".
	/// </summary>
	public const string Void = "void";

	/// <summary>
	/// The Java keyword "private".
	/// </summary>
	public const string Private = "private";

	/// <summary>
	/// The Java keyword "protected".
	/// </summary>
	public const string Protected = "protected";

	/// <summary>
	/// The Java keyword "implements".
	/// </summary>
	public const string Implements = "implements";

	/// <summary>
	/// The Java keyword "throws".
	/// </summary>
	public const string THROWS = "throws";

	/// <summary>
	/// The end of a parameter list followed by a throws clause.
	/// </summary>
	public const string CLOSING_PAREN_THEN_THROWS = ") throws";

	/// <summary>
	/// The modifier that may start a constructor header in place of its own access modifiers: the
	/// "public" the main pass gives headers without one.
	/// </summary>
	public const string AlternateModifier = "public";

	/// <summary>
	/// The member-access operator.
	/// </summary>
	public const string MemberAccess = ".";
} //End of class Keyword
