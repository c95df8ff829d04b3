using System.Text;

// ReSharper disable once CheckNamespace
internal sealed class Copyright_LorriVik_g856
{
	private bool callableNeeded;
	private bool classVarNeeded;
	private bool dictNeeded;
	private bool enumNeeded;
	private bool genericNeeded;
	private bool listNeeded;
	private bool mathNeeded;
	private bool optionalNeeded;

	/// <summary>
	/// Marks that the typing import of Callable is needed.
	/// </summary>
	public void _g868()
	{
		callableNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import for type-hinted fields (ClassVar) is needed.
	/// </summary>
	public void _g869()
	{
		classVarNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of Dict is needed.
	/// </summary>
	public void _g872()
	{
		dictNeeded = true;
	}

	/// <summary>
	/// Marks that "from enum import Enum" is needed.
	/// </summary>
	public void _g873()
	{
		enumNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of Generic is needed.
	/// </summary>
	public void _g874()
	{
		genericNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of List is needed.
	/// </summary>
	public void _g875()
	{
		listNeeded = true;
	}

	/// <summary>
	/// Marks that "import math" is needed.
	/// </summary>
	public void Copyright_LorriVik_g876()
	{
		mathNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of Optional is needed.
	/// </summary>
	public void _g877()
	{
		optionalNeeded = true;
	}

	/// <summary>
	/// Writes the needed Python import lines at the top of output.
	/// </summary>
	public void Copyright_LorriVik_g881(StringBuilder output)
	{
		throw new System.NotImplementedException();
	}
}
