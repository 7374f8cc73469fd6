using UnityEngine;

// The forest (war zone) around each wonder: no peace shield holds there.
public static class WarZone
{
	private const int FOREST_RADIUS = 6;

	public static bool IsTileInForest(Vector2 gridPosition)
	{
		foreach (MapCacheResource resource in CellSubscriptionManager.MapCacheResources)
		{
			if (resource is WonderCacheResource)
			{
				Vector2 offset = resource.GridPosition - gridPosition;
				if (Mathf.Abs(offset.x) <= FOREST_RADIUS && Mathf.Abs(offset.y) <= FOREST_RADIUS)
					return true;
			}
		}
		return false;
	}
}
