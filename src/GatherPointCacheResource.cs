/*
 * Map cache resource for a gather point, parsed entirely by MapCacheResource.
 */
using SimpleJson;

public class GatherPointCacheResource : MapCacheResource
{
	public GatherPointCacheResource(JSONNode details) : base(details)
	{
	}
}
