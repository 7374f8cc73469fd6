/*
 * Lenient conversions from JSON nodes or plain objects to primitives, used by the model
 * constructors. Text turns input into a string, Number and Integer parse it with the invariant
 * culture, and the typed methods cast the result. Null, empty or unparsable input therefore gives
 * 0, false or an empty string instead of an exception.
 */
using System;
using System.Globalization;
using SimpleJson;

public static class ConvertJson
{
	private static string Text(object value)
	{
		if (value == null)
			return null;
		JSONNode node = value as JSONNode;
		if (node != null)
			return node is JSONData ? node.Value : null;
		string s = value as string;
		if (s != null)
			return s.Trim();
		IFormattable f = value as IFormattable;
		if (f != null)
			return f.ToString(null, CultureInfo.InvariantCulture);
		return value.ToString();
	}

	private static double Number(object value)
	{
		if (value is bool)
			return (bool)value ? 1 : 0;
		// Primitive numbers convert directly. Strings are left out here so they go through the
		// trimmed, invariant parsing below.
		if (value is IConvertible && !(value is string))
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		string s = Text(value);
		if (string.IsNullOrEmpty(s))
			return 0;
		double d;
		if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			return d;
		// The text "true" counts as 1; other unparsable text, such as "abc", counts as 0.
		if (s == "true")
			return 1;
		return 0;
	}

	private static long Integer(object value)
	{
		string s = Text(value);
		long l;
		// Integer text is parsed exactly first, so long values keep every digit that a double
		// would drop. "12.7" falls through to Number and truncates to 12.
		if (s != null && !(value is bool) && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
			return l;
		return (long)Math.Truncate(Number(value));
	}

	public static bool HasChildNodes(object value)
	{
		JSONNode node = value as JSONNode;
		if (node is JSONData)
			return node.Value.Length > 0;
		// A leaf has content when its text is nonempty; an object or array has content when it has
		// at least one child.
		return node != null && (node is JSONClass || node is JSONArray) && node.Count > 0;
	}

	public static string ToString(object value)
	{
		if (value == null)
			return string.Empty;
		JSONNode node = value as JSONNode;
		// Objects and arrays come back as their JSON text; leaves go through Text.
		if (node != null && !(node is JSONData))
			return node.ToString();
		string s = value as string;
		if (s != null)
			return s;
		return Text(value);
	}

	public static bool ToBoolean(object value)
	{
		if (value is bool)
			return (bool)value;
		string s = Text(value);
		if (string.IsNullOrEmpty(s))
			return false;
		if (string.Equals(s, "true", StringComparison.OrdinalIgnoreCase))
			return true;
		if (string.Equals(s, "false", StringComparison.OrdinalIgnoreCase))
			return false;
		return Number(value) != 0;
	}

	public static byte ToByte(object value)
	{
		// Narrowing casts are unchecked by default in C#, so an Integer result of 300 becomes byte
		// 44.
		return (byte)Integer(value);
	}

	public static ushort ToUInt16(object value)
	{
		return (ushort)Integer(value);
	}

	/// <summary>
	/// Declared as an extension on object, so value.ToInt32() also compiles.
	/// </summary>
	public static int ToInt32(this object value)
	{
		return (int)Integer(value);
	}

	public static uint ToUInt32(object value)
	{
		return (uint)Integer(value);
	}

	public static long ToInt64(object value)
	{
		return Integer(value);
	}

	public static ulong To_UInt64(object value)
	{
		string s = Text(value);
		ulong u;
		// Parses ulong text directly, so values above long.MaxValue keep their value.
		if (s != null && ulong.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out u))
			return u;
		return (ulong)Integer(value);
	}

	public static float ToFloat(object value)
	{
		return (float)Number(value);
	}
}
