// Stand-in for the SimpleJson library's JSONData, a JSON string, number or bool (outside library that can't be had here).
using System.Globalization;
using System.Text;

namespace SimpleJson
{
	public class JSONData : JSONNode
	{
		internal enum Kind
		{
			String,
			Number,
			Bool
		}

		private string m_Data;
		private Kind m_Kind;

		internal JSONData(string aData, Kind aKind)
		{
			m_Data = aData;
			m_Kind = aKind;
		}

		public JSONData(string aData) : this(aData ?? string.Empty, Kind.String)
		{
		}

		public JSONData(int aData) : this(aData.ToString(CultureInfo.InvariantCulture), Kind.Number)
		{
		}

		public JSONData(ulong aData) : this(aData.ToString(CultureInfo.InvariantCulture), Kind.Number)
		{
		}

		public JSONData(float aData) : this(FloatText(aData), float.IsFinite(aData) ? Kind.Number : Kind.String)
		{
		}

		public JSONData(bool aData) : this(aData ? "true" : "false", Kind.Bool)
		{
		}

		private static string FloatText(float f)
		{
			return f.ToString("R", CultureInfo.InvariantCulture);
		}

		public override string Value
		{
			get { return m_Data; }
		}

		/// <summary>
		/// Numbers and bools are written bare here, while SimpleJSON's JSONData quotes every value,
		/// e.g. 5 as "5".
		/// </summary>
		internal override void Write(StringBuilder sb)
		{
			if (m_Kind == Kind.String)
			{
				WriteString(sb, m_Data);
			}
			else
			{
				sb.Append(m_Data);
			}
		}
	}
}
