using UnityEngine;
using SimpleJson;

// Gathering node: {"gatheringId", "x", "y" (real grid of the gathered tile), "time_left", "real_time", "resourceType", "level",
// "troops" {tier: {type: n}}, "hero"}; a field of level n holds n * 1000 of its resource.
public class PlayerGatheringCacheResource
{
	public ulong gatheringId { get; private set; }
	public Vector2 GridPosition { get; private set; }
	public MapCacheResource.ResourceType ResourceType { get; private set; }
	public int Level { get; private set; }
	public int TroopsCount { get; private set; }
	public bool HasHero { get; private set; }

	public PlayerGatheringCacheResource(JSONNode gathering)
	{
		gatheringId = ConvertJson.To_UInt64(gathering.GetValue("gatheringId"));
		GridPosition = new Vector2(ConvertJson.ToInt32(gathering.GetValue("x")), ConvertJson.ToInt32(gathering.GetValue("y")));
		ResourceType = (MapCacheResource.ResourceType)ConvertJson.ToInt32(gathering.GetValue("resourceType"));
		Level = ConvertJson.ToInt32(gathering.GetValue("level"));
		TroopsCount = PlayerMarchCacheResource.CountTroops(gathering.GetValue("troops"));
		HasHero = gathering.GetValue("hero") != null;
	}

	public float TotalResources
	{
		get { return Level * 1000f; }
	}
}
