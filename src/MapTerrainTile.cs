using UnityEngine;

// Terrain of a real grid position: forest inside the war zone's forest, grass elsewhere.
public static class MapTerrainTile
{
	public static int GetSpriteTileType(Vector2 gridPosition)
	{
		return (int)(WarZone.IsTileInForest(gridPosition) ? KingdomTileResource.TileSpriteType.Forest : KingdomTileResource.TileSpriteType.Grass);
	}
}
