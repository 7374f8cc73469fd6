/*
 * Keeps the client-side record of a march heading toward the player, filled from a server JSON
 * node. The constructor and later updates both go through UpdateObject. It overwrites the id, type
 * and wonder flag only when their keys are present, so a partial node keeps the earlier values,
 * but it recomputes the target on every call.
 */
using UnityEngine;
using SimpleJson;

// Incoming march node: {"id", "type" (March.Type), "targetX", "targetY" (real grid; absent when the march heads for the castle), "isWonder"}.
public class IncomingMarch
{
	public IncomingMarch(JSONNode march)
	{
		UpdateObject(march);
	}

	public ulong Id { get; private set; }

	public March.Type MarchType { get; private set; }

	public bool HasTargetCoordinates { get; private set; }

	public Vector2 TargetCoordinates { get; private set; }

	public bool IsWonderMarch { get; private set; }

	public void UpdateObject(JSONNode march)
	{
		object obj;
		if (march.TryGetValue("id", out obj))
			Id = ConvertJson.To_UInt64(obj);
		if (march.TryGetValue("type", out obj))
			MarchType = (March.Type)ConvertJson.ToInt32(obj);
		// Both coordinates must be present. If either is missing the flag is cleared and
		// TargetCoordinates keeps its last value.
		HasTargetCoordinates = march.GetValue("targetX") != null && march.GetValue("targetY") != null;
		if (HasTargetCoordinates)
			TargetCoordinates = new Vector2(ConvertJson.ToInt32(march.GetValue("targetX")), ConvertJson.ToInt32(march.GetValue("targetY")));
		if (march.TryGetValue("isWonder", out obj))
			IsWonderMarch = ConvertJson.ToBoolean(obj);
	}
}
