using UnityEngine;

// A tile of the kingdom map: its real grid position, what the map cache holds there and its terrain.
public class WorldTile : MonoBehaviour
{
	public Vector2 gridPosition;
	public KingdomTileResource.TileSpriteType spriteType;
	public MapCacheResource cacheResource;

	public uint? LandmarkAreaID
	{
		get { return KingdomGridHandler.GetClosestLandmark(gridPosition); }
	}

	public Vector2 GetGridPosition()
	{
		return gridPosition;
	}

	public bool IsMonster()
	{
		return cacheResource is MonsterCacheResource;
	}

	public int GetLevel()
	{
		return cacheResource != null ? cacheResource.Level : 0;
	}

	public string GetTileDisplayLocalizedNameString()
	{
		if (cacheResource is CastleCacheResource)
		{
			return I2.Loc.ScriptLocalization.CastleBuildingName + " " + I2.Loc.ScriptLocalization.Level + " " + cacheResource.Level;
		}
		if (cacheResource is MonsterCacheResource)
		{
			return I2.Loc.ScriptLocalization.WorldMapTileMonster;
		}
		switch (spriteType)
		{
			case KingdomTileResource.TileSpriteType.Forest:
				return I2.Loc.ScriptLocalization.WorldMapTileForest;
			case KingdomTileResource.TileSpriteType.Hills:
				return I2.Loc.ScriptLocalization.WorldMapTileHills;
			case KingdomTileResource.TileSpriteType.Mountain:
				return I2.Loc.ScriptLocalization.WorldMapTileMountain;
			case KingdomTileResource.TileSpriteType.Swamp:
				return I2.Loc.ScriptLocalization.WorldMapTileSwamp;
		}
		return I2.Loc.ScriptLocalization.WorldMapTileGrass;
	}
}
