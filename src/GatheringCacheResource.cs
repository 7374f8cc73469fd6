using SimpleJson;

// Zone "gatherings" node: base keys plus "watchtowerLevel" (the gathering player's watchtower).
public class GatheringCacheResource : MapCacheResource
{
	public int WatchtowerLevel { get; private set; }

	public GatheringCacheResource(JSONNode details) : base(details)
	{
	}

	public override void ConstructResource(JSONNode details)
	{
		base.ConstructResource(details);

		object obj;
		if (details.TryGetValue("watchtowerLevel", out obj))
			WatchtowerLevel = ConvertJson.ToInt32(obj);
	}
}
