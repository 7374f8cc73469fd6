// Stand-in for the SimpleJson library's JSON parser entry point (outside library that can't be had here).
using System;
using System.Globalization;
using System.Text;

namespace SimpleJson
{
	/// <summary>
	/// This parser is strict: malformed input throws FormatException, while SimpleJSON's own parser
	/// lets much of it through, such as unquoted words.
	/// </summary>
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			if (aJSON == null || aJSON.Trim().Length == 0)
			{
				return null;
			}
			int pos = 0;
			JSONNode node = ParseValue(aJSON, ref pos);
			SkipWhite(aJSON, ref pos);
			if (pos < aJSON.Length)
			{
				throw Error(aJSON, pos);
			}
			return node;
		}

		private static Exception Error(string s, int pos)
		{
			return new FormatException("JSON parse error at position " + pos + " of " + s.Length);
		}

		private static void SkipWhite(string s, ref int pos)
		{
			while (pos < s.Length && (s[pos] == ' ' || s[pos] == '\t' || s[pos] == '\n' || s[pos] == '\r'))
			{
				pos++;
			}
		}

		private static void Expect(string s, ref int pos, string word)
		{
			if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
			{
				throw Error(s, pos);
			}
			pos += word.Length;
		}

		private static JSONNode ParseValue(string s, ref int pos)
		{
			SkipWhite(s, ref pos);
			if (pos >= s.Length)
			{
				throw Error(s, pos);
			}
			char c = s[pos];
			switch (c)
			{
				case '{':
					return ParseObject(s, ref pos);
				case '[':
					return ParseArray(s, ref pos);
				case '"':
					return new JSONData(ParseString(s, ref pos), JSONData.Kind.String);
				case 't':
					Expect(s, ref pos, "true");
					return new JSONData("true", JSONData.Kind.Bool);
				case 'f':
					Expect(s, ref pos, "false");
					return new JSONData("false", JSONData.Kind.Bool);
				case 'n':
					Expect(s, ref pos, "null");
					return null;
				default:
					if (c == '-' || (c >= '0' && c <= '9'))
					{
						return ParseNumber(s, ref pos);
					}
					throw Error(s, pos);
			}
		}

		private static JSONClass ParseObject(string s, ref int pos)
		{
			JSONClass obj = new JSONClass();
			pos++;
			SkipWhite(s, ref pos);
			if (pos < s.Length && s[pos] == '}')
			{
				pos++;
				return obj;
			}
			while (true)
			{
				SkipWhite(s, ref pos);
				if (pos >= s.Length || s[pos] != '"')
				{
					throw Error(s, pos);
				}
				string key = ParseString(s, ref pos);
				SkipWhite(s, ref pos);
				Expect(s, ref pos, ":");
				obj.Add(key, ParseValue(s, ref pos));
				SkipWhite(s, ref pos);
				if (pos >= s.Length)
				{
					throw Error(s, pos);
				}
				if (s[pos] == ',')
				{
					pos++;
					continue;
				}
				Expect(s, ref pos, "}");
				return obj;
			}
		}

		private static JSONArray ParseArray(string s, ref int pos)
		{
			JSONArray arr = new JSONArray();
			pos++;
			SkipWhite(s, ref pos);
			if (pos < s.Length && s[pos] == ']')
			{
				pos++;
				return arr;
			}
			while (true)
			{
				arr.Add(ParseValue(s, ref pos));
				SkipWhite(s, ref pos);
				if (pos >= s.Length)
				{
					throw Error(s, pos);
				}
				if (s[pos] == ',')
				{
					pos++;
					continue;
				}
				Expect(s, ref pos, "]");
				return arr;
			}
		}

		private static string ParseString(string s, ref int pos)
		{
			pos++;
			StringBuilder sb = null;
			int start = pos;
			while (pos < s.Length)
			{
				char c = s[pos];
				if (c == '"')
				{
					string result = sb == null ? s.Substring(start, pos - start) : sb.Append(s, start, pos - start).ToString();
					pos++;
					return result;
				}
				if (c != '\\')
				{
					pos++;
					continue;
				}
				if (sb == null)
				{
					sb = new StringBuilder();
				}
				sb.Append(s, start, pos - start);
				pos++;
				if (pos >= s.Length)
				{
					break;
				}
				char e = s[pos++];
				switch (e)
				{
					case '"': sb.Append('"'); break;
					case '\\': sb.Append('\\'); break;
					case '/': sb.Append('/'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u':
						int code;
						if (pos + 4 > s.Length || !int.TryParse(s.AsSpan(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
						{
							throw Error(s, pos);
						}
						sb.Append((char)code);
						pos += 4;
						break;
					default:
						throw Error(s, pos - 1);
				}
				start = pos;
			}
			throw Error(s, pos);
		}

		private static JSONData ParseNumber(string s, ref int pos)
		{
			int start = pos;
			if (s[pos] == '-')
			{
				pos++;
			}
			int digits = SkipDigits(s, ref pos);
			// A number such as 01 or a bare minus throws here, while SimpleJSON's parser takes any
			// such token.
			if (digits == 0 || (digits > 1 && s[pos - digits] == '0'))
			{
				throw Error(s, start);
			}
			if (pos < s.Length && s[pos] == '.')
			{
				pos++;
				if (SkipDigits(s, ref pos) == 0)
				{
					throw Error(s, pos);
				}
			}
			if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
			{
				pos++;
				if (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
				{
					pos++;
				}
				if (SkipDigits(s, ref pos) == 0)
				{
					throw Error(s, pos);
				}
			}
			return new JSONData(s.Substring(start, pos - start), JSONData.Kind.Number);
		}

		private static int SkipDigits(string s, ref int pos)
		{
			int n = 0;
			while (pos < s.Length && s[pos] >= '0' && s[pos] <= '9')
			{
				pos++;
				n++;
			}
			return n;
		}
	}
}
