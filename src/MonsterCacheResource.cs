/*
 * Map tile entry for a monster; it reads only the base position and level.
 */
using SimpleJson;

public class MonsterCacheResource : MapCacheResource
{
	public enum MonsterType
	{
		None
	}

	public MonsterCacheResource(JSONNode details) : base(details)
	{
	}
}
