/*
 * Reads a conversation from a JSON node, taking each field only when its key is present and
 * otherwise leaving the default (0, false or null).
 */
using UnityEngine;
using SimpleJson;

public class Conversation
{
	private JSONArray m_Messages;
	private JSONArray m_Members;
	private string m_Subject;
	private int m_Id;
	private bool m_IsAllianceConversation;
	private int m_AllianceId;

	public Conversation(JSONNode node)
	{
		object obj;
		if(node.TryGetValue("id", out obj))
		{
			m_Id = ConvertJson.ToInt32(obj);
		}
		if(node.TryGetValue("subject", out obj))
		{
			m_Subject = ConvertJson.ToString(obj);
		}
		// Only a positive allianceId marks this as an alliance conversation. Zero or a negative
		// value leaves the flag false.
		if(node.TryGetValue("allianceId", out obj))
		{
			m_AllianceId = ConvertJson.ToInt32(obj);
			if(m_AllianceId > 0)
			{
				m_IsAllianceConversation = true;
			}	
		}
		// members and messages are kept only when they are JSON arrays. Any other value leaves the
		// property null.
		if(node.TryGetValue("members", out obj) && obj is JSONArray)
		{
			m_Members = (JSONArray)obj;
		}
		if(node.TryGetValue("messages", out obj) && obj is JSONArray)
		{
			m_Messages = (JSONArray)obj;
		}
	}

	public bool IsAllianceConversation { get { return m_IsAllianceConversation; } }

	public JSONArray Messages { get { return m_Messages; } }

	public JSONArray Members { get { return m_Members; } }

	public string Subject { get { return m_Subject; } }

	public int Id { get { return m_Id; } }
}
