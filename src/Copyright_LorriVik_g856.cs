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
	/// Writes the needed Python import lines at the top of output, followed by a blank line. With
	/// type hints on, annotations are postponed ("from __future__ import annotations"), so a hint
	/// may name a class defined further down.
	/// </summary>
	public void Copyright_LorriVik_g881(StringBuilder output)
	{
		var typingNames = new System.Collections.Generic.List<string>();
		if (callableNeeded)
		{
			typingNames.Add("Callable");
		}

		if (classVarNeeded)
		{
			typingNames.Add("ClassVar");
		}

		if (dictNeeded)
		{
			typingNames.Add("Dict");
		}

		if (genericNeeded)
		{
			typingNames.Add("Generic");
		}

		if (listNeeded)
		{
			typingNames.Add("List");
		}

		if (optionalNeeded)
		{
			typingNames.Add("Optional");
		}

		var imports = new StringBuilder();
		if (Options._g899._g908 && output.Length > 0)
		{
			imports.Append("from __future__ import annotations\r\n");
		}

		if (mathNeeded)
		{
			imports.Append("import math\r\n");
		}

		if (enumNeeded)
		{
			imports.Append("from enum import Enum\r\n");
		}

		if (typingNames.Count > 0)
		{
			imports.Append("from typing import " + string.Join(", ", typingNames) + "\r\n");
		}

		imports.Append(HelperClassManager.HelperClassImports());
		if (imports.Length > 0)
		{
			output.Insert(0, imports + (output.Length > 0 ? "\r\n" : ""));
		}
	}
}
