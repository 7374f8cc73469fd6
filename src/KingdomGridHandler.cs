using System.Collections.Generic;
using UnityEngine;

// The kingdom map view: keeps the tiles shown by real grid position, centres the view and keeps the
// cells around the centre subscribed while it is enabled.
public class KingdomGridHandler : MonoBehaviour
{
	private const float TILE_WIDTH = 256f;
	private const float TILE_HEIGHT = 128f;
	private const int VIEW_RADIUS = 3;

	public static KingdomGridHandler Instance;
	public static bool refreshOnEnable;

	public UIScrollView scrollView;

	private Dictionary<Vector2, WorldTile> m_Tiles = new Dictionary<Vector2, WorldTile>();
	private Vector2 m_CenterGridPosition;
	private bool m_HasCenter;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	void OnEnable()
	{
		Instance = this;
		if (!refreshOnEnable && m_HasCenter)
			return;
		refreshOnEnable = false;
		if (m_HasCenter)
			CenterGridPosition(m_CenterGridPosition);
		else if (Game.Instance.User != null)
			CenterGridPosition(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
	}

	void OnDisable()
	{
		if (CellSubscriptionManager.unsubscribeOnEnableOrDisable)
		{
			CellSubscriptionManager.unsubscribeOnEnableOrDisable = false;
			return;
		}
		CellSubscriptionManager.UnsubscribeAll();
		refreshOnEnable = true;
	}

	public void CenterGridPosition(int displayX, int displayY, int displayK)
	{
		int realKingdomId = Game.Instance.Kingdoms.GetRealKingdomId(displayK);
		CenterGridPosition(Game.Instance.Kingdoms.GetGridPositionFromRealKingdom(displayX, displayY, realKingdomId));
	}

	public void CenterGridPosition(Vector2 gridPosition)
	{
		m_CenterGridPosition = gridPosition;
		m_HasCenter = true;
		if (scrollView != null)
			scrollView.transform.localPosition = new Vector3(-gridPosition.x * TILE_WIDTH, -gridPosition.y * TILE_HEIGHT, 0f);
		LayoutTiles(gridPosition);
		CellSubscriptionManager.SubscribeAround(gridPosition);
	}

	// Puts a tile on every grid position in view, moving the tiles that left the view.
	private void LayoutTiles(Vector2 center)
	{
		List<Vector2> inView = new List<Vector2>();
		for (int x = -VIEW_RADIUS; x <= VIEW_RADIUS; x++)
		{
			for (int y = -VIEW_RADIUS; y <= VIEW_RADIUS; y++)
			{
				Vector2 position = new Vector2(center.x + x, center.y + y);
				if (position.x >= 0 && position.y >= 0)
					inView.Add(position);
			}
		}
		List<WorldTile> free = new List<WorldTile>();
		foreach (KeyValuePair<Vector2, WorldTile> tile in m_Tiles)
		{
			if (!inView.Contains(tile.Key))
				free.Add(tile.Value);
		}
		foreach (Vector2 position in inView)
		{
			if (m_Tiles.ContainsKey(position))
				continue;
			WorldTile tile;
			if (free.Count > 0)
			{
				tile = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
			else
			{
				GameObject go = new GameObject("Tile");
				go.transform.parent = scrollView != null ? scrollView.transform : transform;
				tile = go.AddComponent<WorldTile>();
				UIModalButton modalButton = go.AddComponent<UIModalButton>();
				modalButton.mAction = UIModalButton.ModalAction.HideExistingAndShow;
				modalButton.darkOverlay = true;
				modalButton.delayModal = 0f;
				Destroy(modalButton.view);
			}
			SetTile(position, tile, (KingdomTileResource.TileSpriteType)MapTerrainTile.GetSpriteTileType(position), false);
			tile.gameObject.name = "Tile_" + position.x + "_" + position.y;
			tile.transform.localPosition = new Vector3(position.x * TILE_WIDTH, position.y * TILE_HEIGHT, 0f);
		}
	}

	public WorldTile GetWorldTile(Vector2 gridPosition)
	{
		WorldTile tile;
		m_Tiles.TryGetValue(gridPosition, out tile);
		return tile;
	}

	// Shows the tile at a grid position with what the map cache holds there.
	public static void SetTile(Vector2 gridPosition, WorldTile tile, KingdomTileResource.TileSpriteType spriteType, bool refresh)
	{
		if (Instance == null || tile == null)
			return;
		WorldTile shown;
		if (Instance.m_Tiles.TryGetValue(tile.gridPosition, out shown) && shown == tile)
			Instance.m_Tiles.Remove(tile.gridPosition);
		Instance.m_Tiles[gridPosition] = tile;
		tile.gridPosition = gridPosition;
		tile.spriteType = spriteType;
		ShowResource(tile);
	}

	// What stands on the tile (bare ground when the map cache holds nothing there) and the modal its tap opens.
	private static void ShowResource(WorldTile tile)
	{
		tile.cacheResource = CellSubscriptionManager.GetMapCacheResource(tile.gridPosition) ?? new TerrainCacheResource(tile.gridPosition);
		UIModalButton modalButton = tile.GetComponent<UIModalButton>();
		if (modalButton != null)
			modalButton.view = tile.GetDetailsModal();
		tile.ShowCaption();
	}

	public static void RefreshTile(Vector2 gridPosition)
	{
		if (Instance == null)
			return;
		WorldTile tile = Instance.GetWorldTile(gridPosition);
		if (tile != null)
			ShowResource(tile);
	}

	// After a teleport the player's own city moved: every tile takes the map cache's resource again.
	public void UpdateTileTintsAfterTeleport()
	{
		foreach (KeyValuePair<Vector2, WorldTile> tile in m_Tiles)
		{
			ShowResource(tile.Value);
		}
	}

	// The landmark whose area (Game.LandmarkRadius around it) holds the position, the closest one first.
	public static uint? GetClosestLandmark(Vector2 gridPosition)
	{
		uint? closest = null;
		float closestDistance = float.MaxValue;
		if (Game.KingdomLandmarks == null)
			return null;
		foreach (Landmark landmark in Game.KingdomLandmarks)
		{
			Vector2 offset = landmark.Coordinates - gridPosition;
			float distance = Mathf.Max(Mathf.Abs(offset.x), Mathf.Abs(offset.y));
			if (distance <= Game.Instance.LandmarkRadius && distance < closestDistance)
			{
				closestDistance = distance;
				closest = landmark.ID;
			}
		}
		return closest;
	}
}
