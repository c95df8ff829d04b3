internal enum _g259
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
