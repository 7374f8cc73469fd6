using SimpleJson;


/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side for a member of the player's alliance who attended a monster or castle attack.
/// </summary>
public class RallyMemberReport
{	
	public RallyMemberReport(JSONNode data, string allianceAcronym)
	{
		TroopsCount = ConvertJson.ToUInt32(data.GetValue("troopsCount"));
		LostPower = ConvertJson.ToUInt32(data.GetValue("troopsLostPower"));
		LostUpkeep = ConvertJson.ToUInt32(data.GetValue("troopsLostUpkeep"));
		TroopsLost = ConvertJson.ToUInt32(data.GetValue("troopsLostAmount"));
		TroopsKilledBy = ConvertJson.ToUInt32(data.GetValue("troopsKilledBy"));
		TroopsInjuredBy = ConvertJson.ToUInt32(data.GetValue("troopsInjuredBy"));

		AllianceAcronym = allianceAcronym;

		JSONNode troops = data.GetValue("troops") as JSONNode;
		if (troops != null)
		{
			Troops = troops;
		}

		JSONNode troopsKilled = data.GetValue("troopsKilled") as JSONNode;
		if (troopsKilled != null)
		{
			TroopsKilledObject = troopsKilled;
		}

		JSONNode troopsRemaining = data.GetValue("troopsRemaining") as JSONNode;
		if (troopsRemaining != null)
		{
			TroopsSurvivedObject = troopsRemaining;
		}

		// Players only do not monsters since they have no IDs or names.
		var player = data.GetValue("player") as JSONNode;
		if (player != null)
		{
			ID = ConvertJson.ToUInt32 (player.GetValue ("id"));
			Name = ConvertJson.ToString(player.GetValue("name"));
		}
	}
	
	public uint TroopsCount {get;private set;}
	public uint LostPower {get;private set;}
	public uint LostUpkeep {get;private set;}
	public uint TroopsLost {get;private set;}
	
	public uint TroopsKilledBy {get;private set;}
	public uint TroopsInjuredBy {get;private set;}
	
	public JSONNode Troops {get;private set;}
	
	public JSONNode TroopsKilledObject {get;private set;}
	public JSONNode TroopsSurvivedObject {get;private set;}
	
	public string Name {get; private set; }
	public string AllianceAcronym {get; private set; }
	public uint ID {get;private set;}
}
