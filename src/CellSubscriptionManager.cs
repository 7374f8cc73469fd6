using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJson;

// The map is read by cells: a cell is a CELL_SIZE x CELL_SIZE block of real grid positions, cell (x, y) has the
// id x * 10000 + y (the ids the client subscribes to with city.mapHandler). Holds the map resources received.
public static class CellSubscriptionManager
{
	private const int CELL_SIZE = 10;
	private const int SUBSCRIBE_RADIUS = 1;

	public static bool unsubscribeOnEnableOrDisable;

	private static Dictionary<Vector2, MapCacheResource> m_Resources = new Dictionary<Vector2, MapCacheResource>();
	private static List<Vector2> m_SubscribedCells = new List<Vector2>();

	public static Vector2 GridToCell(float x, float y)
	{
		return new Vector2(Mathf.Floor(x / CELL_SIZE), Mathf.Floor(y / CELL_SIZE));
	}

	public static int GetCellId(Vector2 cell)
	{
		return (int)cell.x * 10000 + (int)cell.y;
	}

	public static int GetSubscribedCellsCount()
	{
		return m_SubscribedCells.Count;
	}

	// Subscribes to the cells around a real grid position and drops the ones out of reach.
	public static void SubscribeAround(Vector2 gridPosition)
	{
		Vector2 center = GridToCell(gridPosition.x, gridPosition.y);
		List<Vector2> wanted = new List<Vector2>();
		for (int x = -SUBSCRIBE_RADIUS; x <= SUBSCRIBE_RADIUS; x++)
		{
			for (int y = -SUBSCRIBE_RADIUS; y <= SUBSCRIBE_RADIUS; y++)
			{
				Vector2 cell = center + new Vector2(x, y);
				if (cell.x >= 0 && cell.y >= 0)
					wanted.Add(cell);
			}
		}
		List<Vector2> dropped = m_SubscribedCells.FindAll(x => !wanted.Contains(x));
		List<Vector2> added = wanted.FindAll(x => !m_SubscribedCells.Contains(x));
		bool isFirstSubscribe = m_SubscribedCells.Count == 0;
		m_SubscribedCells = wanted;
		foreach (Vector2 cell in dropped)
			RemoveCellResources(cell);
		GameManager.Instance.UnSubscribeToMapZone(dropped);
		if (added.Count > 0)
			GameManager.Instance.SubscribeToMapZone(added, isFirstSubscribe);
	}

	public static void UnsubscribeAll()
	{
		List<Vector2> cells = m_SubscribedCells;
		m_SubscribedCells = new List<Vector2>();
		m_Resources.Clear();
		GameManager.Instance.UnSubscribeToMapZone(cells, true);
	}

	private static void RemoveCellResources(Vector2 cell)
	{
		List<Vector2> positions = new List<Vector2>();
		foreach (Vector2 position in m_Resources.Keys)
		{
			if (GridToCell(position.x, position.y) == cell)
				positions.Add(position);
		}
		positions.ForEach(x => m_Resources.Remove(x));
	}

	public static MapCacheResource GetMapCacheResource(Vector2 gridPosition)
	{
		MapCacheResource resource;
		m_Resources.TryGetValue(gridPosition, out resource);
		return resource;
	}

	public static IEnumerable<MapCacheResource> MapCacheResources
	{
		get
		{
			return m_Resources.Values;
		}
	}

	public static void AddMapCacheResource(MapCacheResource resource)
	{
		m_Resources[resource.GridPosition] = resource;
		KingdomGridHandler.RefreshTile(resource.GridPosition);
	}

	// Updates the resource of that type kept at the node's position; false when there is none.
	public static bool UpdateMapCacheResource(JSONNode resourceJson, Type resourceType)
	{
		MapCacheResource received = (MapCacheResource)Activator.CreateInstance(resourceType, resourceJson);
		MapCacheResource kept = GetMapCacheResource(received.GridPosition);
		if (kept == null || kept.GetType() != resourceType)
			return false;
		kept.ConstructResource(resourceJson);
		KingdomGridHandler.RefreshTile(kept.GridPosition);
		return true;
	}

	public static void RemoveMapCacheResourceFromGridPosition(Vector2 gridPosition)
	{
		m_Resources.Remove(gridPosition);
	}
}
