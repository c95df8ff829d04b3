// ReSharper disable once CheckNamespace
/// <summary>
/// The kind of analysis pass a file is run through.
/// </summary>
internal enum ConversionPass
{
	/// <summary>
	/// No analysis pass: the main conversion pass.
	/// </summary>
	None,
	/// <summary>
	/// Second pass: types and static members.
	/// </summary>
	TypesAndStaticMembers,
	/// <summary>
	/// Third pass: base classes.
	/// </summary>
	BaseClasses,
	/// <summary>
	/// Fourth pass: members.
	/// </summary>
	Members,
	/// <summary>
	/// Fifth pass: members of base interfaces.
	/// </summary>
	BaseInterfaceMembers,
	/// <summary>
	/// Sixth pass: member renames are applied.
	/// </summary>
	Body,
	/// <summary>
	/// Seventh pass: field initializers.
	/// </summary>
	FieldInitializers
}
