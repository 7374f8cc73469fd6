/*
 * Holds an embassy's level, troop capacity and reinforcement data, either parsed from JSON or
 * taken from the game's current embassy details. When the JSON has no capacity, it is looked up
 * from the construction requirements for that level. ReleaseTroops clears the received side and
 * copies everything else from Game.Instance.EmbassyDetails.
 */
using SimpleJson;

public class EmbassyBuildingDetails
{
	public EmbassyBuildingDetails(JSONNode data)
	{
		Level = ConvertJson.ToByte(data.GetValue("level"));
		object troopCapacity;
		if(data.TryGetValue("troopCapacity", out troopCapacity))
		{
			TroopCapacity = ConvertJson.ToUInt32(troopCapacity);
		}
		else
		{
			TroopCapacity = Game.Instance.Requirements.ConstructionRequirements.GetEmbassyReinforceCapacity(Level); 
		}

		// A missing or non-object reinforcements value leaves both ReinforcementsReceived and
		// ReinforcementsSent null.
		JSONNode reinforcements = data.GetValue("reinforcements") as JSONNode;
		if(reinforcements != null)
		{
			ReinforcementsReceived = reinforcements.GetValue("received") as JSONNode;
			ReinforcementsSent = reinforcements.GetValue("sent") as JSONNode;
		}
		// Without totalReinforcements both totals stay 0, so AreReinforcementsPresent reports
		// false.
		JSONNode totalReinforcements = data.GetValue("totalReinforcements") as JSONNode;
		if(totalReinforcements != null)
		{
			TotalReinforcementsReceived = ConvertJson.ToUInt32(totalReinforcements.GetValue("received"));
			TotalReinforcementsSent = ConvertJson.ToUInt32(totalReinforcements.GetValue("sent"));
		}
	}
	
	/// <summary>
	/// Capacity comes from the requirements table for the given level, but every reinforcement
	/// field is copied from Game.Instance.EmbassyDetails, which must already be set.
	/// </summary>
	public EmbassyBuildingDetails(byte level)
	{
		Level = level;
		TroopCapacity = Game.Instance.Requirements.ConstructionRequirements.GetEmbassyReinforceCapacity(level); 
		ReinforcementsSent = Game.Instance.EmbassyDetails.ReinforcementsSent;
		ReinforcementsReceived = Game.Instance.EmbassyDetails.ReinforcementsReceived;
		TotalReinforcementsReceived = Game.Instance.EmbassyDetails.TotalReinforcementsReceived;
		TotalReinforcementsSent = Game.Instance.EmbassyDetails.TotalReinforcementsSent;
	}

	public byte Level { get; private set; }

	public uint TroopCapacity { get; private set; }

	public JSONNode ReinforcementsReceived { get; set; }

	public JSONNode ReinforcementsSent { get; set; }
	
	public uint TotalReinforcementsReceived { get; set; }

	public uint TotalReinforcementsSent { get; set; }

	/// <summary>
	/// True whenever any troops were received. Sent troops do not count.
	/// </summary>
	public bool AreReinforcementsPresent
	{
		get{ return TotalReinforcementsReceived == 0 ? false : true; }
	}
	
	/// <summary>
	/// Level and capacity revert to the current game embassy values. Only the received data is
	/// cleared, and sent data is copied across unchanged.
	/// </summary>
	public void ReleaseTroops()
	{
		Level = Game.Instance.EmbassyDetails.Level;
		TroopCapacity = Game.Instance.EmbassyDetails.TroopCapacity;
		ReinforcementsSent = Game.Instance.EmbassyDetails.ReinforcementsSent;
		ReinforcementsReceived = null;
		TotalReinforcementsReceived = 0;
		TotalReinforcementsSent = Game.Instance.EmbassyDetails.TotalReinforcementsSent;
	}
}
