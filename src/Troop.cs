// A troop kind of the config "troops": {tier, type, requirements: {resources: {"<resourceType>": amount}}, upkeep, timeToComplete},
// the costs, upkeep and training seconds of one troop; its name comes from TroopTypes.
using SimpleJson;

public class Troop
{
	public Troop(JSONNode data)
	{
		Tier = ConvertJson.ToInt32(data.GetValue("tier"));
		Type = ConvertJson.ToInt32(data.GetValue("type"));
		JSONNode requirements = data.GetValue("requirements");
		m_Costs = requirements != null ? requirements.GetValue("resources") : null;
		Upkeep = ConvertJson.ToUInt32(data.GetValue("upkeep"));
		TrainTime = ConvertJson.ToUInt32(data.GetValue("timeToComplete"));
	}

	private JSONNode m_Costs;

	public int Tier { get; private set; }
	public int Type { get; private set; }
	public uint Upkeep { get; private set; }
	public uint TrainTime { get; private set; }

	// What one troop costs of a resource (ResourcesTypes id).
	public uint Cost(int resourceType)
	{
		return m_Costs != null ? ConvertJson.ToUInt32(m_Costs.GetValue(resourceType.ToString())) : 0;
	}

	public string Name
	{
		get { return TroopTypes.GetNameFromTierAndType((byte)Tier, (byte)Type); }
	}
}
