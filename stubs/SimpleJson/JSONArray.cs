// Stand-in for the SimpleJson library's JSONArray (outside library that can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace SimpleJson
{
	public class JSONArray : JSONNode
	{
		private List<JSONNode> m_List = new List<JSONNode>();

		/// <summary>
		/// Out of range gives plain null; SimpleJSON gives a lazy-creator node that equals null.
		/// </summary>
		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_List.Count ? null : m_List[aIndex]; }
		}

		public override int Count
		{
			get { return m_List.Count; }
		}

		public override void Add(JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		public void Remove(JSONNode aNode)
		{
			m_List.Remove(aNode);
		}

		public void ForEach(Action<JSONNode> aAction)
		{
			foreach (JSONNode node in m_List.ToArray())
			{
				aAction(node);
			}
		}

		internal override IEnumerable Children()
		{
			return m_List;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < m_List.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				WriteNode(sb, m_List[i]);
			}
			sb.Append(']');
		}
	}
}
