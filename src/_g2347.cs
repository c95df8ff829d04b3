using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// The conversion context shared by the passes: the current package, the stack of types being
/// converted, the current method and pending per-line state (readable ConversionContext).
/// </summary>
internal sealed class _g2347
{
	/// <summary>
	/// The single shared instance (readable ConversionContext.Instance / Current).
	/// </summary>
	public static _g2347 _g2348 { get; } = new _g2347();

	/// <summary>
	/// Creates the context with no package.
	/// </summary>
	private _g2347()
	{
		Copyright_LorriVik_g1416 = "";
	}

	/// <summary>
	/// The current package (namespace); "" when the file has no package statement (readable
	/// CurrentNamespace).
	/// </summary>
	public string Copyright_LorriVik_g1416 { get; private set; }

	/// <summary>
	/// The outer levels of the current package, one entry per level (readable NamespaceLevels).
	/// </summary>
	public IEnumerable<string> NamespaceLevels { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The text put before the outer-instance parameter type in a generated constructor
	/// parameter list.
	/// </summary>
	public string ParameterModifierPrefix { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The key of the current type, as used by the symbol table lookups.
	/// </summary>
	public string _g1398 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The depth of the type stack (1 for a top-level type).
	/// </summary>
	public int _g1399 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The kind of the current type.
	/// </summary>
	public _g342 _g1400 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// When greater than 0, generated lines are outdented by one indent unit.
	/// </summary>
	public int _g1403 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The name of the enclosing (outer) type, the type of the outer-instance field or parameter
	/// (readable EnclosingTypeName).
	/// </summary>
	public string _g1410 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The type-argument text of the enclosing type, written after _g1410.
	/// </summary>
	public string Copyright_LorriVik_g1436 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// The operand of an increment or decrement split out of an earlier expression that is still
	/// to be applied; "" when there is none.
	/// </summary>
	public string _g1432 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// True when a free-standing block in the current type is converted with _g980._g990 instead
	/// of _g980._g989.
	/// </summary>
	public bool _g2359 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// True when the current type is an inner (non-static nested) class, whose constructors take
	/// the outer instance.
	/// </summary>
	public bool _g2360 { get { throw new System.NotImplementedException(); } }

	/// <summary>
	/// Records the package named by the package statement.
	/// </summary>
	public void _g1404(string packageName)
	{
		Copyright_LorriVik_g1416 = packageName;
	}

	/// <summary>
	/// The simple name of the current type; "" outside any type (readable CurrentTypeName /
	/// CurrentClass).
	/// </summary>
	public string _g1407() { throw new System.NotImplementedException(); }

	/// <summary>
	/// Leaves the current type when its class or interface body closes.
	/// </summary>
	public void _g1402() { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records the header of the method being entered.
	/// </summary>
	public void _g1420(string methodHeader) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Clears the per-method state when a method ends.
	/// </summary>
	public void _g1384() { throw new System.NotImplementedException(); }

	/// <summary>
	/// Resets the context for a new file (the caller passes false for a whole file).
	/// </summary>
	public void _g1428(bool isFragment, string fileName) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records the base type of the current type: its name and its type-argument text.
	/// </summary>
	public void _g1429(string baseTypeName, string baseTypeArguments) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records the combined base-type names of the current type.
	/// </summary>
	public void _g1437(List<string> baseTypeNames) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Records the base type of the current type with its parsed type arguments.
	/// </summary>
	public void _g1439(string baseTypeName, List<string> baseTypeArguments) { throw new System.NotImplementedException(); }

	/// <summary>
	/// Enters a class or interface declaration.
	/// </summary>
	public void _g2357(string typeName, List<string> typeParameters, List<string> typeParameterConstraints, _g342 kind, bool isAbstract, bool isStatic, bool isNested, HashSet<_g593> baseTypes) { throw new System.NotImplementedException(); }

	/// <summary>
	/// The name of the class that holds the program's main method.
	/// </summary>
	public string GetMainClassName() { throw new System.NotImplementedException(); }
} //End of class _g2347
