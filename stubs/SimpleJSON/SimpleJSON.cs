// Stand-in for the SimpleJSON library (JSONNode, JSONData, JSONClass) used by the billing parameters (outside library that can't be had here).
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		internal abstract void Write(StringBuilder sb);

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		public static implicit operator JSONNode(string s)
		{
			return s == null ? null : new JSONData(s);
		}
	}

	public class JSONData : JSONNode
	{
		private string m_Data;

		public JSONData(string aData)
		{
			m_Data = aData;
		}

		internal override void Write(StringBuilder sb)
		{
			SimpleJson.JSONNode.WriteString(sb, m_Data);
		}
	}

	public class JSONClass : JSONNode
	{
		private List<KeyValuePair<string, JSONNode>> m_Items = new List<KeyValuePair<string, JSONNode>>();

		public JSONNode this[string aKey]
		{
			// A missing key gives null here, whereas SimpleJSON returns a placeholder node that
			// compares equal to null.
			get
			{
				int i = m_Items.FindIndex(p => p.Key == aKey);
				return i < 0 ? null : m_Items[i].Value;
			}
			set
			{
				int i = m_Items.FindIndex(p => p.Key == aKey);
				if (i < 0)
				{
					m_Items.Add(new KeyValuePair<string, JSONNode>(aKey, value));
				}
				else
				{
					m_Items[i] = new KeyValuePair<string, JSONNode>(aKey, value);
				}
			}
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				new JSONData(m_Items[i].Key).Write(sb);
				sb.Append(':');
				if (m_Items[i].Value == null)
				{
					sb.Append("null");
				}
				else
				{
					m_Items[i].Value.Write(sb);
				}
			}
			sb.Append('}');
		}
	}
}
