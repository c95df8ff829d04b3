using System;
using System.Collections.Generic;
using System.Linq;

internal static class CollectionCopier
{
	/// <summary>
	/// Copies a stack, keeping its order, with each item passed through copyItem (kept as is when
	/// copyItem is null).
	/// </summary>
	public static Stack<T> Copy<T>(Stack<T> source, Func<T, T> copyItem)
	{
		return new Stack<T>(source.Reverse().Select(item => copyItem == null ? item : copyItem(item)));
	}

	/// <summary>
	/// Copies a dictionary.
	/// </summary>
	public static Dictionary<TKey, TValue> Copy<TKey, TValue>(Dictionary<TKey, TValue> source)
	{
		return new Dictionary<TKey, TValue>(source, source.Comparer);
	}

	/// <summary>
	/// Copies a set, with each item passed through copyItem (kept as is when copyItem is null).
	/// </summary>
	public static HashSet<T> Copy<T>(HashSet<T> source, Func<T, T> copyItem)
	{
		return new HashSet<T>(source.Select(item => copyItem == null ? item : copyItem(item)), source.Comparer);
	}

	/// <summary>
	/// Copies a list.
	/// </summary>
	public static List<T> Copy<T>(List<T> source)
	{
		return new List<T>(source);
	}
} //End of class CollectionCopier
