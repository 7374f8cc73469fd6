using SimpleJson;

// Zone "wonders" node: base keys plus "status" (int, WonderStatus).
public class WonderCacheResource : MapCacheResource
{
	public enum WonderStatus
	{
		None,
		Protected,
		Contested
	}

	public WonderStatus Status { get; private set; }

	public WonderCacheResource(JSONNode details) : base(details)
	{
	}

	public override void ConstructResource(JSONNode details)
	{
		base.ConstructResource(details);

		object obj;
		if (details.TryGetValue("status", out obj))
			Status = (WonderStatus)ConvertJson.ToInt32(obj);
	}
}
