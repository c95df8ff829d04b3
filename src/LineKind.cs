// ReSharper disable once CheckNamespace
/// <summary>
/// The kind of a line at type level, as classified by LineClassifier.ClassifyLine.
/// </summary>
internal enum LineKind
{
	/// <summary>
	/// Any other line: a plain statement.
	/// </summary>
	Other,
	/// <summary>
	/// Header of a method without a body.
	/// </summary>
	AbstractMethodHeader,
	/// <summary>
	/// Native method declaration.
	/// </summary>
	APIDeclaration,
	/// <summary>
	/// Method or constructor header.
	/// </summary>
	MethodHeader,
	/// <summary>
	/// Class header.
	/// </summary>
	ClassHeader,
	/// <summary>
	/// Interface header.
	/// </summary>
	InterfaceHeader,
	/// <summary>
	/// Record header.
	/// </summary>
	RecordHeader,
	/// <summary>
	/// Enum header.
	/// </summary>
	EnumHeader,
	/// <summary>
	/// Field declaration.
	/// </summary>
	FieldDeclaration,
	/// <summary>
	/// Import statement.
	/// </summary>
	ImportStatement,
	/// <summary>
	/// Package statement.
	/// </summary>
	PackageStatement
}
