using SimpleJson;

/// <summary>
/// Data type for a message produced server side and sent between two parties.
/// </summary>
public class Message
{
	public Message(JSONNode message)
	{
		m_Body = ConvertJson.ToString(message.GetValue("body"));
		m_Id = ConvertJson.ToInt32(message.GetValue("id"));
		m_Read = ConvertJson.ToBoolean(message.GetValue("read"));
		m_Timestamp = ConvertJson.ToString(message.GetValue("timestamp"));
		
		var sender = message.GetValue("sender") as JSONNode;
		PlayerSide = (PlayerSide) ConvertJson.ToInt32(sender.GetValue("side"));
		m_SenderId = ConvertJson.ToInt32(sender.GetValue("id"));

		m_SenderName = ConvertJson.ToString(sender.GetValue("name"));
		m_SenderAvatarId = ConvertJson.ToInt32(sender.GetValue("avatarId"));

		m_SenderAcronym = sender.GetValue("allianceAcronym") != null
		                                      ? '<' + ConvertJson.ToString(sender.GetValue("allianceAcronym")) + '>'
		                                      : string.Empty;
	}

	
	/// <summary>
	/// This constructor is used in the UI when showing a message in a thread.
	/// The thread is a collection of client-side messages.
	/// 
	/// None-authentic messages are sent from the client in real-time in the UI, they have no
	/// server-side existence until they arrive at the server and are stored.
	/// </summary>
	/// <param name="senderName">Sender name.</param>
	/// <param name="messageBody">Message body.</param>
	/// <param name="timestamp">Timestamp.</param>
	/// <param name="avatarId">Avatar Id.</param>
	/// <param name="senderId">Sender Id.</param>
	/// <param name="side">Side.</param>
	public Message(string senderName, string messageBody, string timestamp, int avatarId, int senderId, PlayerSide side)
	{
		m_SenderName = senderName;
		m_Body = messageBody;
		m_Timestamp = timestamp;
		PlayerSide = side;
		m_SenderAvatarId = avatarId;
		m_SenderId = senderId;
	}

	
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

	public int SenderAvatarId 
	{
		get { return m_SenderAvatarId;}
	}

	private int m_SenderAvatarId;

	public string Timestamp 
	{
		get { return m_Timestamp;}
	}

	private string m_Timestamp;

	public string SenderAcronym
	{
		get { return m_SenderAcronym;}
	}

	private string m_SenderAcronym;

	public string SenderName 
	{
		get { return m_SenderName;}
	}

	private string m_SenderName;

	public int SenderId 
	{
		get { return m_SenderId;}
	}
	private int m_SenderId;



	public PlayerSide PlayerSide {get;set;}
}
