using SimpleJson;

/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side for an invitation report when a new player is invited into the game by a recruit-a-friend.
/// </summary>
public class InviteReport : Report
{
	public InviteReport(JSONNode report) 
		: base (report)
	{
        JSONNode details = (JSONNode)report.GetValue("details");

		m_SenderId = ConvertJson.ToInt32(details.GetValue("senderId"));
		m_SenderUserName = ConvertJson.ToString(details.GetValue("senderName"));

		m_ReceiverId = ConvertJson.ToInt32(details.GetValue("receiverId"));
		m_ReceiverUserName = ConvertJson.ToString(details.GetValue("receiverName"));
		
		GoldAmount = ConvertJson.ToInt32(details.GetValue("gold"));
		CastleLevel = ConvertJson.ToInt32(details.GetValue("castleLevel"));

		RewardItems = details.GetValue("items") as JSONArray;
	}

	private int m_SenderId;
	public int SenderUserId 
	{
		get { return m_SenderId;}
	}

	private string m_SenderUserName = string.Empty;
	public string SenderUserName 
	{
		get { return m_SenderUserName;}
	}

	private int m_ReceiverId;
	public int Receiver 
	{
		get { return m_ReceiverId;}
	}
	
	private string m_ReceiverUserName = string.Empty;
	public string ReceiverUserName 
	{
		get { return m_ReceiverUserName;}
	}
	
	public int GoldAmount {get;set;}
	
	public int CastleLevel  {get;set;}
	
	public JSONArray RewardItems {get;set;}
}
