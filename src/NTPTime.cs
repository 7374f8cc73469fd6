using System;

// Network time: no time server is reachable here, so the local clock is taken as right.
public static class NTPTime
{
	public static TimeSpan GetOffset()
	{
		return TimeSpan.Zero;
	}
}
