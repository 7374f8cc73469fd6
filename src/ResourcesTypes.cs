/*
 * Resource ids, with two tables indexed by id: display names and server string ids. Both tables
 * hold an empty entry at index 0 for NONE.
 */
using I2.Loc;

// The city's resources, by the ids Game.getResource and the server use.
public class ResourcesTypes
{
	public const int NONE = 0;
	public const int STONE = 1;
	public const int WOOD = 2;
	public const int IRON = 3;
	public const int FOOD = 4;
	public const int SILVER = 5;

	/// <summary>
	/// Filled once, when the class is first used, so the names keep the language active at that
	/// moment.
	/// </summary>
	public static string[] names =
	{
		string.Empty,
		ScriptLocalization.StoneResource,
		ScriptLocalization.WoodResource,
		ScriptLocalization.IronResource,
		ScriptLocalization.FoodResource,
		ScriptLocalization.SilverResource
	};

	public static string[] stringId =
	{
		string.Empty,
		"stone",
		"wood",
		"iron",
		"food",
		"silver"
	};

	public static MapCacheResource.ResourceType GetMapGatherResourceType(int type)
	{
		switch (type)
		{
			case STONE:
				return MapCacheResource.ResourceType.Stone;
			case WOOD:
				return MapCacheResource.ResourceType.Wood;
			case IRON:
				return MapCacheResource.ResourceType.Iron;
			case SILVER:
				return MapCacheResource.ResourceType.Silver;
		}
		// Food, and any unlisted id including NONE, map to Food.
		return MapCacheResource.ResourceType.Food;
	}
}
