using UnityEngine;
using SimpleJson;

// Gathering node: {"gatheringId", "x", "y" (real grid of the gathered tile), "time_left", "real_time"}.
public class PlayerGatheringCacheResource
{
	public ulong gatheringId { get; private set; }

	public Vector2 GridPosition { get; private set; }

	public PlayerGatheringCacheResource(JSONNode gathering)
	{
		gatheringId = ConvertJson.To_UInt64(gathering.GetValue("gatheringId"));
		GridPosition = new Vector2(ConvertJson.ToInt32(gathering.GetValue("x")), ConvertJson.ToInt32(gathering.GetValue("y")));
	}
}
