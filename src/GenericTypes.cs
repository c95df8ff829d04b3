using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// Registry of generic types and their type parameters, and the rewrites that use it.
/// </summary>
internal static class GenericTypes
{
	/// <summary>
	/// The type-argument text recorded for each declared type and base-type hint.
	/// </summary>
	private static readonly Dictionary<string, string> TypeArguments = new Dictionary<string, string>();

	/// <summary>
	/// The combined base-type names of the current class.
	/// </summary>
	private static readonly List<string> BaseTypeNames = new List<string>();

	/// <summary>
	/// Rewrites the type-related text of a statement line: explicit type arguments of a call, as
	/// in "Collections.&lt;String&gt;emptyList()", are dropped.
	/// </summary>
	public static void RemoveCallTypeArguments(ref string line, bool flag)
	{
		var index = -1;
		while ((index = CodeText.IndexOfOutsideLiterals(line, ".<", index + 1, true)) > -1)
		{
			var closeIndex = Brackets.IndexOfClosingAngleBracket(line, index + 1);
			if (closeIndex > -1 && Identifiers.QualifiedNameStartingAt(line, closeIndex + 1).Length > 0)
			{
				line = line.Substring(0, index + 1) + line.Substring(closeIndex + 1).TrimStart();
			}
		}
	}

	/// <summary>
	/// Records a type name with its type-argument text.
	/// </summary>
	public static void RecordTypeArguments(string typeName, string typeArgumentsText)
	{
		if (typeName.Length > 0)
		{
			TypeArguments[typeName] = typeArgumentsText;
		}
	}

	/// <summary>
	/// Records the combined base-type names of the current class.
	/// </summary>
	public static void SetBaseTypeNames(List<string> typeNames)
	{
		BaseTypeNames.Clear();
		BaseTypeNames.AddRange(typeNames);
	}

	/// <summary>
	/// Adjusts the header and name of a method that is not a constructor: type parameters written
	/// between the name and its parameter list ("f&lt;T&gt;(") are dropped.
	/// </summary>
	public static void RemoveMethodTypeParameters(ref string line, ref string methodName, int nameStartIndex)
	{
		var parenthesisIndex = CodeText.IndexOfOutsideLiterals(line, '(', 0);
		var endIndex = parenthesisIndex - 1;
		while (endIndex > 0 && line[endIndex] == ' ')
		{
			endIndex--;
		}

		if (endIndex > 0 && line[endIndex] == '>')
		{
			var openIndex = Brackets.IndexOfOpeningBracket(line, endIndex);
			if (openIndex > 0)
			{
				line = line.Remove(openIndex, parenthesisIndex - openIndex);
			}
		}

		if (methodName.IndexOf('<') > -1)
		{
			methodName = methodName.Substring(0, methodName.IndexOf('<')).TrimEnd();
		}
	}

	/// <summary>
	/// Forgets the base types of the previous class.
	/// </summary>
	public static void ClearClass()
	{
		BaseTypeNames.Clear();
	}
} //End of class GenericTypes
