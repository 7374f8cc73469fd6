// A troop kind of the config "troops": {tier, type}; its name comes from TroopTypes.
using SimpleJson;

public class Troop
{
	public Troop(JSONNode data)
	{
		Tier = ConvertJson.ToInt32(data.GetValue("tier"));
		Type = ConvertJson.ToInt32(data.GetValue("type"));
	}

	public int Tier { get; private set; }
	public int Type { get; private set; }

	public string Name
	{
		get { return TroopTypes.GetNameFromTierAndType((byte)Tier, (byte)Type); }
	}
}
