/*
 * Reads a march node into read-only fields: id, owner, type, start and end grid positions, a troop
 * total and a hero flag. CountTroops is also used by gathering entries, which share the same
 * nested troops layout.
 */
using UnityEngine;
using SimpleJson;

// March node: {"id", "userId", "type" (March.Type), "initCoordinateX", "initCoordinateY", "finishCoordinateX", "finishCoordinateY"
// (real grid), "time_left", "real_time", "troops" {tier: {type: n}}, "hero" (1 when the hero marches)}.
public class PlayerMarchCacheResource
{
	public ulong MarchID { get; private set; }
	public int UserId { get; private set; }
	public March.Type MarchType { get; private set; }
	public Vector2 CoordInitMarch { get; private set; }
	public Vector2 CoordFinish { get; private set; }
	public int TroopsCount { get; private set; }
	public bool HasHero { get; private set; }

	public PlayerMarchCacheResource(JSONNode march)
	{
		MarchID = ConvertJson.To_UInt64(march.GetValue("id"));
		UserId = ConvertJson.ToInt32(march.GetValue("userId"));
		MarchType = (March.Type)ConvertJson.ToInt32(march.GetValue("type"));
		CoordInitMarch = new Vector2(ConvertJson.ToInt32(march.GetValue("initCoordinateX")), ConvertJson.ToInt32(march.GetValue("initCoordinateY")));
		CoordFinish = new Vector2(ConvertJson.ToInt32(march.GetValue("finishCoordinateX")), ConvertJson.ToInt32(march.GetValue("finishCoordinateY")));
		TroopsCount = CountTroops(march.GetValue("troops"));
		// True whenever GetValue returns a node for "hero", whatever its value.
		HasHero = march.GetValue("hero") != null;
	}

	/// <summary>
	/// Sums every count two levels deep, across all tiers and types; e.g. {"1": {"1": 50, "2": 20},
	/// "2": {"1": 5}} gives 75. A null node gives 0.
	/// </summary>
	public static int CountTroops(JSONNode troops)
	{
		int count = 0;
		if (troops == null)
			return count;
		foreach (System.Collections.Generic.KeyValuePair<string, JSONNode> tier in troops.NodesWithKeys)
		{
			foreach (System.Collections.Generic.KeyValuePair<string, JSONNode> type in tier.Value.NodesWithKeys)
				count += ConvertJson.ToInt32(type.Value);
		}
		return count;
	}
}
