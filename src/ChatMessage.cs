/*
 * Builds a read-only chat message either from a server JSON node or from three plain strings. The
 * JSON path reads the channel from the outer node. It then switches to an optional nested message
 * object for every other field, which includes a playerDetails object holding the sender's
 * profile.
 */
using SimpleJson;

public class ChatMessage
{
	public ChatMessage(JSONNode obj)
	{
		JSONNode messageNode = (JSONNode) obj.GetValue("message");
		Channel = ConvertJson.ToString(obj.GetValue("channelId"));
		// Channel has already been read from the outer node, so it is kept even when the rest of
		// the payload sits under message.
		if(messageNode != null) {
			obj = messageNode;
		}
		Body = ConvertJson.ToString(obj.GetValue("body"));
		Id = ConvertJson.ToInt32(obj.GetValue("id"));
		Timestamp = ConvertJson.ToString(obj.GetValue("timestamp"));
		SenderName = ConvertJson.ToString(obj.GetValue("playerName"));
		PlayerId = ConvertJson.ToInt32(obj.GetValue("playerId"));
		JSONNode playerDetails = (JSONNode) obj.GetValue("playerDetails");
		// playerDetails must be present. VIP level, avatar, title, kingdom, country, side and
		// acronym all come from it.
		VipLevel = ConvertJson.ToInt32(playerDetails.GetValue("vipLevel"));
		AvatarId = ConvertJson.ToInt32(playerDetails.GetValue("avatarId"));
		WonderTitleId = ConvertJson.ToInt32(playerDetails.GetValue("titleId"));
		OriginalKingdomId = ConvertJson.ToInt32(playerDetails.GetValue("k"));
		CountryCode = ConvertJson.ToString(playerDetails.GetValue("countryCode"));
		PlayerSide = (PlayerSide) ConvertJson.ToInt32(playerDetails.GetValue("side"));
		// The acronym is wrapped in angle brackets, e.g. ABC becomes <ABC>. Without one the value
		// is an empty string.
		SenderAcronym = playerDetails.GetValue("allianceAcronym") != null ? "<"+ConvertJson.ToString(playerDetails.GetValue("allianceAcronym"))+">" : string.Empty;
	}

	/// <summary>
	/// This constructor leaves Id, Channel, PlayerId and the profile fields at their defaults (0 or
	/// null).
	/// </summary>
	public ChatMessage(string senderName, string messageBody, string timestamp)
	{
		SenderName = senderName;
		Body = messageBody;
		Timestamp = timestamp;
	}

	public string Body { get; private set;}

	public int Id { get; private set;}
	
	public int AvatarId { get; private set;}
	
	public int VipLevel { get; private set;}
	
	public string Timestamp { get; private set; }
	
	public string SenderAcronym{ get; private set; } 
	
	public string SenderName { get; private set; }
	
	public int PlayerId { get; private set; }
	
	public string Channel { get; private set; }

	public int WonderTitleId { get; private set; }

	public int OriginalKingdomId { get; private set; }
	
	public string CountryCode { get; private set; }

	public PlayerSide PlayerSide { get; private set; }
}
