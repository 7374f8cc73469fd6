/*
 * Copies one system message's fields from server JSON into private fields in its only constructor
 * and exposes them through read-only getters, so nothing changes after construction.
 */
using SimpleJson;


/// <summary>
/// Data type for a message produced server side and sent from the system to a player.
/// </summary>
public class SystemMessage
{
	public SystemMessage(JSONNode message)
	{
		m_Subject = ConvertJson.ToString(message.GetValue("subject"));
		m_Body = ConvertJson.ToString(message.GetValue("body"));
		m_Id = ConvertJson.ToInt32(message.GetValue("id"));
		m_Read = ConvertJson.ToBoolean(message.GetValue("read"));
		// The "claimed" flag is kept apart from "read", so a message can be read while its reward
		// is still unclaimed.
		m_RewardClaimed = ConvertJson.ToBoolean(message.GetValue("claimed"));
		m_Timestamp = ConvertJson.ToString(message.GetValue("timestamp"));
		// The link is stored as the raw string from the server with no parsing.
		m_Link = ConvertJson.ToString (message.GetValue ("link"));

	}


	
	public string Subject 
	{
		get { return m_Subject;}
	}
	
	private string m_Subject;
	
	public string Body 
	{
		get { return m_Body;}
	}
	
	private string m_Body;
	
	public int Id 
	{
		get { return m_Id;}
	}
	
	private int m_Id;
	
	public bool IsRead 
	{
		get { return m_Read;}
	}

	private bool m_Read;
	
	public bool IsRewardClaimed 
	{
		get { return m_RewardClaimed;}
	}

	private bool m_RewardClaimed;
	
	public string Timestamp 
	{
		get { return m_Timestamp;}
	}
	
	private string m_Timestamp;

	public string Link 
	{
		get { return m_Link;}
	}
	
	private string m_Link;
}
