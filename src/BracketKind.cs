internal enum BracketKind
{
	/// <summary>
	/// Parentheses: ( ).
	/// </summary>
	Round,
	/// <summary>
	/// Generic angle brackets: &lt; &gt;.
	/// </summary>
	Angle,
	/// <summary>
	/// Square brackets: [ ].
	/// </summary>
	Square,
	/// <summary>
	/// Curly braces: { }.
	/// </summary>
	Curly
}
