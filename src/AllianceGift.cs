/*
 * Wraps one alliance gift node. The scalar keys are converted through ConvertJson, while items is
 * kept as the raw JSONNode for the caller to read.
 */
using SimpleJson;

// Keys: id, giftType (a key of config allianceGifts), senderName, timeLeft (seconds), collected, items.
public class AllianceGift
{
	public uint Id { get; private set; }
	public uint GiftType { get; private set; }
	public string SenderName { get; private set; }
	public int TimeLeft { get; private set; }
	public bool Collected { get; private set; }
	public JSONNode Items { get; private set; }

	public AllianceGift(JSONNode gift)
	{
		Id = ConvertJson.ToUInt32(gift.GetValue("id"));
		GiftType = ConvertJson.ToUInt32(gift.GetValue("giftType"));
		SenderName = ConvertJson.ToString(gift.GetValue("senderName"));
		TimeLeft = ConvertJson.ToInt32(gift.GetValue("timeLeft"));
		// ToBoolean accepts true or false in any case, or a number where nonzero means collected.
		Collected = ConvertJson.ToBoolean(gift.GetValue("collected"));
		Items = gift.GetValue("items");
	}
}
