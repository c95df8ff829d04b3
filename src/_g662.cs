internal static class _g662
{
	/// <summary>
	/// The Java keyword "static".
	/// </summary>
	public const string _g580 = "static";

	/// <summary>
	/// The Java keyword "abstract".
	/// </summary>
	public const string _g663 = "abstract";

	/// <summary>
	/// The Java keyword "break".
	/// </summary>
	public const string Copyright_LorriVik_g666 = "break";

	/// <summary>
	/// The Java keyword "case".
	/// </summary>
	public const string _g667 = "case";

	/// <summary>
	/// The Java keyword "catch".
	/// </summary>
	public const string _g668 = "catch";

	/// <summary>
	/// The Java keyword "class".
	/// </summary>
	public const string _g669 = "class";

	/// <summary>
	/// The Java keyword "continue".
	/// </summary>
	public const string Copyright_LorriVik_g671 = "continue";

	/// <summary>
	/// The Java keyword "default".
	/// </summary>
	public const string _g672 = "default";

	/// <summary>
	/// The Java keyword "else".
	/// </summary>
	public const string _g674 = "else";

	/// <summary>
	/// The Java keyword "extends".
	/// </summary>
	public const string _g677 = "extends";

	/// <summary>
	/// The Java keyword "final".
	/// </summary>
	public const string _g680 = "final";

	/// <summary>
	/// The Java keyword "finally".
	/// </summary>
	public const string Copyright_LorriVik_g681 = "finally";

	/// <summary>
	/// The Java keyword "for".
	/// </summary>
	public const string _g682 = "for";

	/// <summary>
	/// The enhanced-for keyword "foreach".
	/// </summary>
	public const string _g683 = "foreach";

	/// <summary>
	/// The Java keyword "if".
	/// </summary>
	public const string Copyright_LorriVik_g686 = "if";

	/// <summary>
	/// The Java keyword "public".
	/// </summary>
	public const string _g700 = "public";

	/// <summary>
	/// The Java keyword "return".
	/// </summary>
	public const string _g703 = "return";

	/// <summary>
	/// The Java keyword "super".
	/// </summary>
	public const string _g707 = "super";

	/// <summary>
	/// The Java keyword "switch".
	/// </summary>
	public const string _g708 = "switch";

	/// <summary>
	/// The Java keyword "this".
	/// </summary>
	public const string _g709 = "this";

	/// <summary>
	/// The Java keyword "throw".
	/// </summary>
	public const string _g710 = "throw";

	/// <summary>
	/// The Java keyword "try".
	/// </summary>
	public const string _g713 = "try";

	/// <summary>
	/// The Java keyword "while".
	/// </summary>
	public const string _g719 = "while";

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
} //End of class _g662
