/*
 * Reads a wonder's map cache entry: ConstructResource runs the base reading first and then adds
 * the wonder's status and the alliance that holds it. The status value is cast straight to
 * WonderStatus.
 */
using SimpleJson;

// Zone "wonders" node: base keys plus "status" (int, WonderStatus) and, while an alliance holds it, "allianceId",
// "allianceAcronym", "allianceName" and "kingName".
public class WonderCacheResource : MapCacheResource
{
	public enum WonderStatus
	{
		None,
		Protected,
		Contested
	}

	public WonderStatus Status { get; private set; }

	public int AllianceId { get; private set; }

	public string AllianceAcronym { get; private set; }

	public string AllianceName { get; private set; }

	public string KingName { get; private set; }

	public WonderCacheResource(JSONNode details) : base(details)
	{
	}

	public override void ConstructResource(JSONNode details)
	{
		base.ConstructResource(details);

		object obj;
		if (details.TryGetValue("status", out obj))
			Status = (WonderStatus)ConvertJson.ToInt32(obj);
		// Unlike status, which keeps its last value when the key is absent, the alliance fields
		// reset to 0 or empty on every call, so a wonder that loses its holder clears them.
		AllianceId = details.TryGetValue("allianceId", out obj) ? ConvertJson.ToInt32(obj) : 0;
		AllianceAcronym = details.TryGetValue("allianceAcronym", out obj) ? ConvertJson.ToString(obj) : string.Empty;
		AllianceName = details.TryGetValue("allianceName", out obj) ? ConvertJson.ToString(obj) : string.Empty;
		KingName = details.TryGetValue("kingName", out obj) ? ConvertJson.ToString(obj) : string.Empty;
	}
}
