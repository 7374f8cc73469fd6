/*
 * Holds one kingdom map tile: its public fields give the grid position, terrain sprite type and
 * cached map object, and the caption, display name and details modal are chosen from them. The
 * cached object's class is checked first; only when it is none of the handled kinds do a landmark
 * at the same position and then the terrain type decide. A click stores the tile as GameManager's
 * active kingdom tile.
 */
using UnityEngine;

// A tile of the kingdom map: its real grid position, what the map cache holds there and its terrain.
public class WorldTile : MonoBehaviour
{
	public Vector2 gridPosition;
	public KingdomTileResource.TileSpriteType spriteType;
	public MapCacheResource cacheResource;
	public UILabel nameLabel;

	public uint? LandmarkAreaID
	{
		// Looked up on every read, not cached.
		get { return KingdomGridHandler.GetClosestLandmark(gridPosition); }
	}

	public Vector2 GetGridPosition()
	{
		return gridPosition;
	}

	// The tap on the tile: it becomes the active tile and its UIModalButton shows the modal for what stands on it.
	public void OnClick()
	{
		GameManager.Instance.activeKingdomTile = this;
	}

	// The tile's caption on the map: a castle's owner, or what stands there with its level; bare ground has none.
	public void ShowCaption()
	{
		CastleCacheResource castle = cacheResource as CastleCacheResource;
		// A castle caption is the alliance acronym followed directly by the owner name, with no
		// separator.
		if (castle != null)
			nameLabel.text = castle.AllianceAcronym + castle.OwnerName;
		else if (cacheResource is MonsterCacheResource || cacheResource is WonderCacheResource || cacheResource is GatherPointCacheResource || cacheResource is GatheringCacheResource)
			nameLabel.text = (cacheResource is WonderCacheResource ? I2.Loc.ScriptLocalization.WonderName : cacheResource is MonsterCacheResource ? GetTileDisplayLocalizedNameString() : cacheResource is GatheringCacheResource ? I2.Loc.ScriptLocalization.Gathering : I2.Loc.ScriptLocalization.Resources) + " " + I2.Loc.ScriptLocalization.Level + " " + cacheResource.Level;
		else
		{
			// Any other tile shows the landmark at exactly this position, or an empty caption.
			Landmark landmark = System.Array.Find(Game.KingdomLandmarks, x => x != null && x.Coordinates == gridPosition);
			nameLabel.text = landmark != null ? landmark.Name : string.Empty;
		}
	}

	public GameObject GetDetailsModal()
	{
		UIModals modals = GameManager.Instance.uiModals;
		if (cacheResource is CastleCacheResource)
			return modals.kingdomTileDetails.gameObject;
		if (cacheResource is WonderCacheResource)
			return modals.wonderBuildingTileDetails.gameObject;
		if (cacheResource is MonsterCacheResource)
			return modals.monsterTileDetails.gameObject;
		if (cacheResource is GatherPointCacheResource || cacheResource is GatheringCacheResource)
			return modals.resourceGatherTileDetails.gameObject;
		// Landmarks are matched by exact coordinates only after every cache type has been checked,
		// so a castle on a landmark's tile opens the castle modal.
		foreach (Landmark landmark in Game.KingdomLandmarks)
		{
			if (landmark != null && landmark.Coordinates == gridPosition)
				return modals.landmarkTileModal.gameObject;
		}
		// Forest tiles get the wonder forest modal and all other terrain gets the plain terrain
		// modal.
		if (spriteType == KingdomTileResource.TileSpriteType.Forest)
			return modals.wonderForestTileDetails.gameObject;
		return modals.terrainTileDetails.gameObject;
	}

	public bool IsMonster()
	{
		return cacheResource is MonsterCacheResource;
	}

	public int GetLevel()
	{
		// An empty tile reports level 0.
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
		// Forest, hills, mountain and swamp have their own names; any other sprite type reads as
		// grass.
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
