using System.Collections.Generic;
using System.Text;

internal static class LanguageKeywords
{
	/// <summary>
	/// The Java keywords and literal words.
	/// </summary>
	private static readonly HashSet<string> JavaKeywords = new HashSet<string>
	{
		"abstract", "assert", "boolean", "break", "byte", "case", "catch", "char", "class", "const", "continue",
		"default", "do", "double", "else", "enum", "extends", "final", "finally", "float", "for", "goto", "if",
		"implements", "import", "instanceof", "int", "interface", "long", "native", "new", "package", "private",
		"protected", "public", "return", "short", "static", "strictfp", "super", "switch", "synchronized", "this",
		"throw", "throws", "transient", "try", "void", "volatile", "while", "true", "false", "null"
	};

	/// <summary>
	/// The Python reserved words that a Java name may be; lambda, None, True and False are left
	/// out, as the conversion writes them.
	/// </summary>
	private static readonly HashSet<string> PythonOnlyKeywords = new HashSet<string>
	{
		"and", "as", "async", "await", "def", "del", "elif", "except", "from", "global", "in", "is", "nonlocal",
		"not", "or", "pass", "raise", "with", "yield"
	};

	/// <summary>
	/// Always false: the language selected by AppCore.SourceHasCapitalisedBooleans is not a source of this converter.
	/// </summary>
	public static bool IsCapitalizedBooleanLanguageKeyword(string word)
	{
		return false;
	}

	/// <summary>
	/// Always false: the language selected by AppCore.SourceIsVisualBasic is not a source of this converter.
	/// </summary>
	public static bool IsVisualBasicKeyword(string word)
	{
		return false;
	}

	/// <summary>
	/// Always false: the language selected by AppCore.SourceUsesPointerSyntax is not a source of this converter.
	/// </summary>
	public static bool IsCppKeyword(string word)
	{
		return false;
	}

	/// <summary>
	/// True when word is a keyword (or true, false, null) of the source language, Java.
	/// </summary>
	public static bool IsJavaKeyword(string word)
	{
		return JavaKeywords.Contains(word);
	}

	/// <summary>
	/// Fixes up keywords in a finished output line: a Java name that is a Python reserved word
	/// gets a trailing '_' where it can only be a name (directly followed by '.' or '[', or
	/// followed by ',', ')' or an assignment '='); literals are left alone.
	/// </summary>
	public static void EscapePythonReservedNames(ref string line)
	{
		var inLiteral = CodeText.LiteralMask(line);
		var result = new StringBuilder();
		var index = 0;
		while (index < line.Length)
		{
			if (inLiteral[index] || !Identifiers.IsIdentifierStart(line[index]) || index > 0 && Identifiers.IsIdentifierCharacter(line[index - 1]))
			{
				result.Append(line[index]);
				index++;
				continue;
			}
			var word = Identifiers.IdentifierStartingAt(line, index);
			result.Append(word);
			index += word.Length;
			if (PythonOnlyKeywords.Contains(word) && IsNameUse(line, index))
			{
				result.Append('_');
			}
		}
		line = result.ToString();
	}

	/// <summary>
	/// True when the text from afterWord shows the word before it to be a name.
	/// </summary>
	private static bool IsNameUse(string line, int afterWord)
	{
		if (afterWord < line.Length && (line[afterWord] == '.' || line[afterWord] == '['))
		{
			return true;
		}
		var next = CodeText.NextNonWhiteSpaceChar(line, afterWord);
		if (next == ',' || next == ')')
		{
			return true;
		}
		var equalsIndex = line.IndexOf('=', afterWord);
		return next == '=' && (equalsIndex + 1 == line.Length || line[equalsIndex + 1] != '=');
	}

	/// <summary>
	/// The object-creation keyword.
	/// </summary>
	public const string NewKeyword = "new";

	/// <summary>
	/// The return keyword.
	/// </summary>
	public const string ReturnKeyword = "return";

	/// <summary>
	/// A keyword allowed to start a cast operand: "super".
	/// </summary>
	public const string SuperKeyword = "super";

	/// <summary>
	/// A keyword allowed to start a cast operand: "this".
	/// </summary>
	public const string ThisKeyword = "this";

	/// <summary>
	/// A keyword allowed to start a cast operand: "true".
	/// </summary>
	public const string TrueKeyword = "true";
} //End of class LanguageKeywords
