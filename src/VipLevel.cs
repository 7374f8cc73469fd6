// A VIP level of the config "vipLevels": {autoCompleteDailyQuests, autoCompleteAllianceQuests, autoCompleteVipQuests,
// completeAllQuests (bools), freeSpeedUp (minutes)}.
using SimpleJson;

/// <summary>
/// Read once from one entry of vipLevels; each flag and the speed-up amount stay fixed after
/// construction.
/// </summary>
public class VipLevel
{
	public VipLevel(JSONNode data)
	{
		AutoCompleteDailyQuests = ConvertJson.ToBoolean(data.GetValue("autoCompleteDailyQuests"));
		AutoCompleteAllianceQuests = ConvertJson.ToBoolean(data.GetValue("autoCompleteAllianceQuests"));
		AutoCompleteVipQuests = ConvertJson.ToBoolean(data.GetValue("autoCompleteVipQuests"));
		CompleteAllQuests = ConvertJson.ToBoolean(data.GetValue("completeAllQuests"));
		// Kept as read, with no conversion of the minutes.
		FreeSpeedUp = ConvertJson.ToUInt32(data.GetValue("freeSpeedUp"));
	}

	public bool AutoCompleteDailyQuests { get; private set; }
	public bool AutoCompleteAllianceQuests { get; private set; }
	public bool AutoCompleteVipQuests { get; private set; }
	public bool CompleteAllQuests { get; private set; }
	public uint FreeSpeedUp { get; private set; }
}
