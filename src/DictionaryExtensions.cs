/*
 * Null-tolerant JSON lookup: a null node or missing key gives null. Dictionary read: a missing key
 * is first stored with value 0.
 */
using System.Collections.Generic;
using SimpleJson;

public static class DictionaryExtensions
{
	public static object GetValue(JSONNode node, string key)
	{
		object value = null;
		if (node != null)
			node.TryGetValue(key, out value);
		return value;
	}

	public static int GetOrInsertNew(this Dictionary<string, int> dictionary, string key)
	{
		int value;
		if (!dictionary.TryGetValue(key, out value))
			dictionary.Add(key, value);
		return value;
	}
}

namespace ExtensionMethods
{
}
