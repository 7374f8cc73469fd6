// Stand-in for the SimpleJson library's JSONLazyCreator (outside library that can't be had here): what a JSON object
// gives for a missing key; it equals null, and a value assigned through it adds it to its parent as a JSON object.
namespace SimpleJson
{
	internal class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Node;
		private string m_Key;

		public JSONLazyCreator(JSONNode aNode, string aKey)
		{
			m_Node = aNode;
			m_Key = aKey;
		}

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, aKey); }
			set
			{
				JSONClass tmp = new JSONClass();
				tmp[aKey] = value;
				m_Node[m_Key] = tmp;
			}
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
