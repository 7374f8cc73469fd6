// Stand-in for the SimpleJson library's JSONNode (outside library that can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJson
{
	public class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return null; }
			set { }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return null; }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual string Value
		{
			get { return string.Empty; }
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public virtual IEnumerable<KeyValuePair<string, JSONNode>> NodesWithKeys
		{
			get { yield break; }
		}

		public virtual void Add(JSONNode aItem)
		{
		}

		public virtual bool ContainsKey(string aKey)
		{
			return false;
		}

		public bool TryGetValue(string aKey, out object aValue)
		{
			JSONNode node;
			bool found = TryGetNode(aKey, out node);
			aValue = node;
			return found;
		}

		protected virtual bool TryGetNode(string aKey, out JSONNode aNode)
		{
			aNode = null;
			return false;
		}

		public JSONNode GetValue(string aKey)
		{
			JSONNode node;
			TryGetNode(aKey, out node);
			return node;
		}

		public IEnumerator GetEnumerator()
		{
			return Children().GetEnumerator();
		}

		internal virtual IEnumerable Children()
		{
			yield break;
		}

		public int ToInt32()
		{
			string s = Value;
			long l;
			if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
			{
				return (int)l;
			}
			double d;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return (int)d;
			}
			if (s == "true")
			{
				return 1;
			}
			return 0;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal virtual void Write(StringBuilder sb)
		{
			sb.Append("null");
		}

		internal static void WriteNode(StringBuilder sb, JSONNode aNode)
		{
			if (aNode == null)
			{
				sb.Append("null");
			}
			else
			{
				aNode.Write(sb);
			}
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ')
						{
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			sb.Append('"');
		}

		// A missing key's node (JSONLazyCreator) equals null.
		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a is JSONLazyCreator;
			bool bNull = ReferenceEquals(b, null) || b is JSONLazyCreator;
			return aNull && bNull || ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static implicit operator JSONNode(string s)
		{
			return s == null ? null : new JSONData(s);
		}

		/// <summary>
		/// A cast is needed here, while SimpleJSON converts a node to string implicitly.
		/// </summary>
		public static explicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}
	}
}
