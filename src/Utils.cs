/*
 * Static helpers shared by the game: formatting for numbers and durations, server dates read as
 * UTC, time left against the server offset, text tidying, colour conversion and searches over
 * Unity transforms. GetDateValue turns epoch seconds, epoch milliseconds or date text into a UTC
 * DateTime, and GetTimeLeft measures such a time from UtcNow plus Game.Instance.TimeOffset. Number
 * formatting uses the invariant culture, so separators never follow the device locale.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using SimpleJson;
using I2.Loc;

public static class Utils
{
	static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	#region Numbers

	public static string FormatNumber(long number)
	{
		return number.ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static string FormatNumber(ulong number)
	{
		return number.ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static string FormatNumber(double number)
	{
		// Math.Round rounds halves to even, so 2.5 gives "2" and 3.5 gives "4".
		return Math.Round(number).ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static string FormatNumberKilo(long number)
	{
		string[] suffixes = { "", "K", "M", "B" };
		double value = number;
		int i = 0;
		// Divides by 1000 until below 1000 or until B is reached, then truncates to one decimal:
		// 1,250,000 becomes 1.25 and then "1.2M", 999 stays "999", and past billions B keeps
		// growing, as in "5000B". Floor moves negatives away from zero, so -1250 gives "-1.3K".
		while (Math.Abs(value) >= 1000 && i < suffixes.Length - 1)
		{
			value /= 1000;
			i++;
		}
		if (i == 0)
			return number.ToString(CultureInfo.InvariantCulture);
		value = Math.Floor(value * 10) / 10;
		return value.ToString("0.#", CultureInfo.InvariantCulture) + suffixes[i];
	}

	#endregion

	#region Time

	public static string FormatTime(float seconds)
	{
		// Negative times show as 00:00:00; days appear only when present, so 90061 seconds gives
		// "1d 01:01:01".
		int total = seconds > 0 ? (int)seconds : 0;
		int days = total / 86400;
		int hours = (total % 86400) / 3600;
		int minutes = (total % 3600) / 60;
		int secs = total % 60;
		string time = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, secs);
		return days > 0 ? days + "d " + time : time;
	}

	public static string FormatTimeFriendly(float seconds)
	{
		int total = seconds > 0 ? (int)seconds : 0;
		// Under a minute it gives plain seconds; above that seconds are dropped and zero units are
		// skipped, so 3700 gives 1 hour and 1 minute with the localized words, and 86400 gives
		// only the day part.
		if (total < 60)
			return total + "s";
		int days = total / 86400;
		int hours = (total % 86400) / 3600;
		int minutes = (total % 3600) / 60;
		StringBuilder sb = new StringBuilder();
		AppendUnit(sb, days, ScriptLocalization.Day, ScriptLocalization.Days);
		AppendUnit(sb, hours, ScriptLocalization.Hour, ScriptLocalization.Hours);
		AppendUnit(sb, minutes, ScriptLocalization.Minute, ScriptLocalization.Minutes);
		return sb.ToString();
	}

	static void AppendUnit(StringBuilder sb, int amount, string single, string plural)
	{
		if (amount <= 0)
			return;
		if (sb.Length > 0)
			sb.Append(' ');
		sb.Append(amount).Append(' ').Append(amount == 1 ? single : plural);
	}

	public static string FormatTimeIndicator(int seconds)
	{
		// Only the largest whole unit, rounded down: 7200 gives "2h", 59 gives "59s", and
		// negatives give "0s".
		if (seconds >= 86400)
			return (seconds / 86400) + "d";
		if (seconds >= 3600)
			return (seconds / 3600) + "h";
		if (seconds >= 60)
			return (seconds / 60) + "m";
		return Math.Max(seconds, 0) + "s";
	}

	public static string FormatTimeToLocalFromString(string time)
	{
		DateTime? date = GetDateValue(time);
		if (!date.HasValue)
			return time;
		return date.Value.ToLocalTime().ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
	}

	public static DateTime FromUnixTime(long unixTime)
	{
		return UnixEpoch.AddSeconds(unixTime);
	}

	public static DateTime? GetDateValue(object value)
	{
		string text = ConvertJson.ToString(value);
		if (string.IsNullOrEmpty(text) || text == "null")
			return null;
		double number;
		if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return number > 1e11 ? UnixEpoch.AddMilliseconds(number) : UnixEpoch.AddSeconds(number);
		DateTime date;
		// Date text without a zone is taken as UTC, and text with a zone is converted to UTC.
		if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out date))
			return DateTime.SpecifyKind(date, DateTimeKind.Utc);
		return null;
	}

	public static int GetTimeLeft(DateTime expireAt)
	{
		// A past expiry, or DateTime.MinValue, gives 0; otherwise the seconds are truncated toward
		// zero.
		double seconds = (expireAt - (DateTime.UtcNow + Game.Instance.TimeOffset)).TotalSeconds;
		return seconds > 0 ? (int)seconds : 0;
	}

	#endregion

	#region Text and colours

	public static string FormatCamelCaseStrings(string text, bool capitalizeFirst)
	{
		if (string.IsNullOrEmpty(text))
			return text;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '_')
			{
				sb.Append(' ');
				continue;
			}
			// A space goes before an uppercase letter that follows a non-uppercase, non-underscore
			// character, so "goldMine_level" gives "gold Mine level" and "HTTPServer" stays in one
			// piece.
			if (i > 0 && char.IsUpper(c) && !char.IsUpper(text[i - 1]) && text[i - 1] != '_')
				sb.Append(' ');
			sb.Append(c);
		}
		if (capitalizeFirst)
			sb[0] = char.ToUpperInvariant(sb[0]);
		return sb.ToString();
	}

	public static bool IsAlphaNumberic(string text)
	{
		if (text == null)
			return false;
		foreach (char c in text)
		{
			if (!char.IsLetterOrDigit(c) && c != ' ')
				return false;
		}
		return true;
	}

	public static Color HexToColor(string hex)
	{
		// Expects RRGGBB or RRGGBBAA after an optional #; alpha is 1 when only six digits are
		// given.
		hex = hex.TrimStart('#');
		float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
		float g = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
		float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
		float a = hex.Length >= 8 ? int.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
		return new Color(r, g, b, a);
	}

	public static string ColorToHex(Color color)
	{
		return string.Format("{0:X2}{1:X2}{2:X2}", Channel(color.r), Channel(color.g), Channel(color.b));
	}

	static int Channel(float value)
	{
		return Mathf.Clamp(Mathf.RoundToInt(value * 255f), 0, 255);
	}

	public static string GenerateUniqueCode()
	{
		return Guid.NewGuid().ToString("N");
	}

	#endregion

	#region Transforms

	public static Transform GetTransform(string name, Transform parent)
	{
		if (parent == null)
			return null;
		// Each level compares its own children by name before searching inside each child in
		// order.
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
				return child;
		}
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform found = GetTransform(name, parent.GetChild(i));
			if (found != null)
				return found;
		}
		return null;
	}

	public static void ClearChildren(Transform parent)
	{
		for (int i = parent.childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(parent.GetChild(i).gameObject);
		}
	}

	public static int SortById(Transform a, Transform b)
	{
		long idA, idB;
		// When both names parse as numbers they compare numerically, so 2 comes before 10;
		// otherwise ordinal order puts "10" before "2".
		if (long.TryParse(a.name, out idA) && long.TryParse(b.name, out idB))
			return idA.CompareTo(idB);
		return string.CompareOrdinal(a.name, b.name);
	}

	public static int SortByIdReversed(Transform a, Transform b)
	{
		return SortById(b, a);
	}

	public static void OpenUrl(string url)
	{
		Application.OpenURL(url);
	}

	#endregion
}
