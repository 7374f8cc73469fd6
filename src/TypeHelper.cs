using System.Collections.Generic;

public static class TypeHelper
{
	// True when the value is its type's default, e.g. what FirstOrDefault gives when nothing matched.
	public static bool IsDefault<T>(T value)
	{
		return EqualityComparer<T>.Default.Equals(value, default(T));
	}
}
