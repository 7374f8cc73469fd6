// One push notification setting of the device's "pushNotificationSettings" ({"<itemId>": "on"/"off"}), in its category.
public class PushSettingsItem
{
	public PushSettingsItem(uint categoryId, string value, uint itemId)
	{
		CategoryId = categoryId;
		IsOn = value != "off";
		ItemId = itemId;
	}

	public uint CategoryId { get; private set; }
	public uint ItemId { get; private set; }
	public bool IsOn { get; set; }
	public bool Modified { get; set; }

	public string GetStringValue()
	{
		return IsOn ? "on" : "off";
	}
}
