using System.Text;

// ReSharper disable once CheckNamespace
internal sealed class PythonImports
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
	/// The file's imports of types of the folder: "pkg.Type", or "pkg.*" for a package.
	/// </summary>
	private readonly System.Collections.Generic.List<string> typeImports = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Records an import of a type ("pkg.Type") or a package ("pkg.*") of the folder; its Python
	/// import lines are made from the types the converted text uses.
	/// </summary>
	public void AddTypeImport(string name)
	{
		typeImports.Add(name);
	}

	/// <summary>
	/// Marks that the typing import of Callable is needed.
	/// </summary>
	public void RequireCallable()
	{
		callableNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import for type-hinted fields (ClassVar) is needed.
	/// </summary>
	public void RequireClassVar()
	{
		classVarNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of Dict is needed.
	/// </summary>
	public void RequireDict()
	{
		dictNeeded = true;
	}

	/// <summary>
	/// Marks that "from enum import Enum" is needed.
	/// </summary>
	public void RequireEnum()
	{
		enumNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of Generic is needed.
	/// </summary>
	public void RequireGeneric()
	{
		genericNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of List is needed.
	/// </summary>
	public void RequireList()
	{
		listNeeded = true;
	}

	/// <summary>
	/// Marks that "import math" is needed.
	/// </summary>
	public void RequireMath()
	{
		mathNeeded = true;
	}

	/// <summary>
	/// Marks that the typing import of Optional is needed.
	/// </summary>
	public void RequireOptional()
	{
		optionalNeeded = true;
	}

	/// <summary>
	/// Writes the needed Python import lines at the top of output, followed by a blank line. With
	/// type hints on, annotations are postponed ("from __future__ import annotations"), so a hint
	/// may name a class defined further down. A type of another converted file that the text uses
	/// is imported from its module: at the top when a line outside the methods needs it (a base
	/// class), else at the end of output, so that two modules using each other both load.
	/// </summary>
	public void AddImportLines(StringBuilder output)
	{
		var typeLines = new System.Collections.Generic.SortedSet<string>();
		var lateTypeLines = new System.Collections.Generic.SortedSet<string>();
		var methodIndent = -1;
		foreach (var textLine in output.ToString().Split('\n'))
		{
			var line = textLine.TrimEnd('\r');
			Comments.SplitOffTrailingComment(ref line, out _);
			var indent = line.Length - line.TrimStart().Length;
			if (line.Trim().Length > 0 && (methodIndent == -1 || indent <= methodIndent))
			{
				// a method body runs later, when the modules are loaded
				methodIndent = line.TrimStart().StartsWith("def ", System.StringComparison.Ordinal) ? indent : -1;
			}

			foreach (var index in PositionHelper.FindUses(line, null, null))
			{
				var type = DeclarationSymbolTable.Instance.ImportedType(PositionHelper.IdentifierAt(line, index), typeImports);
				if (type != null && type.Module != HelperClassManager.CurrentModuleName)
				{
					(methodIndent == -1 ? typeLines : lateTypeLines).Add("from " + type.Module + " import " + type.Name + "\r\n");
				}
			}
		}

		lateTypeLines.ExceptWith(typeLines);
		if (lateTypeLines.Count > 0)
		{
			output.Append("\r\n" + string.Concat(lateTypeLines));
		}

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
		if (Options.PythonOutput.IncludeTypeHints && output.Length > 0)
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
		imports.Append(string.Concat(typeLines));
		if (imports.Length > 0)
		{
			output.Insert(0, imports + (output.Length > 0 ? "\r\n" : ""));
		}
	}
}
