using SimpleJson;

// Config allianceGifts: { "<giftType>": { "name", "icon", "minLevel" (alliance gift level it needs) } }.
public class AllianceGiftItem
{
	public uint GiftType { get; private set; }
	public string Name { get; private set; }
	public string Icon { get; private set; }
	public uint MinLevel { get; private set; }

	public AllianceGiftItem(JSONNode giftItem, uint giftType)
	{
		GiftType = giftType;
		Name = ConvertJson.ToString(giftItem.GetValue("name"));
		Icon = ConvertJson.ToString(giftItem.GetValue("icon"));
		MinLevel = ConvertJson.ToUInt32(giftItem.GetValue("minLevel"));
	}
}
