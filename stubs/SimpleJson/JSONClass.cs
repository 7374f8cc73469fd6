// Stand-in for the SimpleJson library's JSONClass, a JSON object (outside library that can't be had here).
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace SimpleJson
{
	public class JSONClass : JSONNode
	{
		private OrderedDictionary<string, JSONNode> m_Dict = new OrderedDictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				return TryGetNode(aKey, out node) ? node : new JSONLazyCreator(this, aKey);
			}
			set { m_Dict[aKey] = value; }
		}

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_Dict.Count ? null : m_Dict.GetAt(aIndex).Value; }
		}

		public override int Count
		{
			get { return m_Dict.Count; }
		}

		public override IEnumerable<KeyValuePair<string, JSONNode>> NodesWithKeys
		{
			get { return m_Dict; }
		}

		public override bool ContainsKey(string aKey)
		{
			return aKey != null && m_Dict.ContainsKey(aKey);
		}

		protected override bool TryGetNode(string aKey, out JSONNode aNode)
		{
			aNode = null;
			return aKey != null && m_Dict.TryGetValue(aKey, out aNode);
		}

		/// <summary>
		/// A null key throws here and an empty key is stored as is, while SimpleJSON stores either
		/// under a new generated key.
		/// </summary>
		public void Add(string aKey, JSONNode aItem)
		{
			m_Dict[aKey] = aItem;
		}

		public void Add(string aKey, string aValue)
		{
			m_Dict[aKey] = aValue == null ? null : new JSONData(aValue);
		}

		public void Add(string aKey, int aValue)
		{
			m_Dict[aKey] = new JSONData(aValue);
		}

		public void Add(string aKey, uint aValue)
		{
			m_Dict[aKey] = new JSONData((ulong)aValue);
		}

		public void Add(string aKey, float aValue)
		{
			m_Dict[aKey] = new JSONData(aValue);
		}

		public new IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
		{
			return m_Dict.GetEnumerator();
		}

		internal override IEnumerable Children()
		{
			return m_Dict.Values;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			bool first = true;
			foreach (KeyValuePair<string, JSONNode> pair in m_Dict)
			{
				if (!first)
				{
					sb.Append(',');
				}
				first = false;
				WriteString(sb, pair.Key);
				sb.Append(':');
				WriteNode(sb, pair.Value);
			}
			sb.Append('}');
		}
	}
}
