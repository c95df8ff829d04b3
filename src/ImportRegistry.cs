using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Registry of imports and packages.
/// </summary>
internal static class ImportRegistry
{
	/// <summary>
	/// The packages registered by the imports of the current file.
	/// </summary>
	private static readonly HashSet<string> Packages = new HashSet<string>();

	/// <summary>
	/// The Java library packages whose types are written without their package.
	/// </summary>
	private static readonly string[] LibraryPackages = { "java.lang", "java.util", "java.io" };

	/// <summary>
	/// Rewrites the type references of a statement or header line against the known imports and
	/// packages: a type qualified with the current package, an imported package or a common
	/// library package loses the package ("java.util.List" becomes "List").
	/// </summary>
	public static void RemoveKnownPackagePrefixes(ref string line, bool isDeclaration)
	{
		var packages = new List<string>(Packages) { ConversionContext.Instance.CurrentNamespace };
		packages.AddRange(LibraryPackages);
		foreach (var packageName in packages)
		{
			if (packageName.Length == 0)
			{
				continue;
			}

			var prefix = packageName + ".";
			var index = -1;
			while ((index = CodeText.IndexOfOutsideLiterals(line, prefix, index + 1, true)) > -1)
			{
				var typeIndex = index + prefix.Length;
				var isWhole = index == 0 || !Identifiers.IsIdentifierCharacter(line[index - 1]) && line[index - 1] != '.';
				if (isWhole && typeIndex < line.Length && char.IsUpper(line[typeIndex]))
				{
					line = line.Remove(index, prefix.Length);
				}
			}
		}
	}

	/// <summary>
	/// Gives the type part of a static import name: the name up to its last segment that starts
	/// with a capital and is not all capitals ("java.lang.Math.PI" gives "java.lang.Math"); false
	/// when there is none.
	/// </summary>
	public static bool TryGetStaticImportType(string qualifiedName, out string typeName)
	{
		typeName = "";
		var parts = qualifiedName.Split('.');
		for (var index = parts.Length - 1; index >= 0; index--)
		{
			var part = parts[index];
			if (part.Length > 0 && char.IsUpper(part[0]) && part.ToUpperInvariant() != part)
			{
				typeName = string.Join(".", parts, 0, index + 1);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Registers an import: a package, or the package of a type.
	/// </summary>
	public static void RegisterImport(string importName)
	{
		var packageName = importName;
		if (TryGetStaticImportType(importName, out var typeName))
		{
			// the package is the part before the first capitalised segment
			var parts = typeName.Split('.');
			var count = 0;
			while (count < parts.Length && parts[count].Length > 0 && !char.IsUpper(parts[count][0]))
			{
				count++;
			}

			packageName = string.Join(".", parts, 0, count);
		}

		if (packageName.Length > 0)
		{
			Packages.Add(packageName);
		}
	}

	/// <summary>
	/// Registers a wildcard import; it never overloads a function reference.
	/// </summary>
	public static void RegisterImport(string importName, out bool overloadFunctionReference)
	{
		overloadFunctionReference = false;
		RegisterImport(importName);
	}

	/// <summary>
	/// Handles a package statement in snippet mode: a snippet's package needs no registration, the
	/// main pass records it in the context.
	/// </summary>
	public static void HandleSnippetPackage()
	{
	}

	/// <summary>
	/// Returns true when the import name is already known or is from the Java library (which
	/// Python has no module for), so its import line is dropped.
	/// </summary>
	public static bool IsKnownOrLibraryImport(string importName)
	{
		return Packages.Contains(importName) || StringHelper.StartsWith(importName, "java.") || StringHelper.StartsWith(importName, "javax.");
	}

	/// <summary>
	/// Forgets the imports of the previous file.
	/// </summary>
	public static void Clear()
	{
		Packages.Clear();
	}
} //End of class ImportRegistry
