// The world's kingdoms (config "kingdoms"): {"<realId>": {"displayId", "name", "x", "y", "size"}}; a kingdom is the
// size x size square of real grid positions starting at (x, y). Display coordinates are relative to that corner.
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

public class KingdomsHandler
{
	private class Kingdom
	{
		public int RealId;
		public int DisplayId;
		public string Name;
		public int X;
		public int Y;
		public int Size;

		public bool Contains(Vector2 position)
		{
			// X and Y are inclusive bounds and X + Size, Y + Size exclusive: with X 100 and Size
			// 50, x from 100 to 149 is inside and 150 is not.
			return position.x >= X && position.x < X + Size && position.y >= Y && position.y < Y + Size;
		}
	}

	private Dictionary<int, Kingdom> m_Kingdoms = new Dictionary<int, Kingdom>();
	/// <summary>
	/// Row width for GetGridPositionAsInt: the largest X + Size over all kingdoms, and never less
	/// than 1.
	/// </summary>
	private int m_WorldWidth = 1;

	public KingdomsHandler(JSONNode kingdoms)
	{
		foreach (KeyValuePair<string, JSONNode> entry in kingdoms.NodesWithKeys)
		{
			Kingdom kingdom = new Kingdom();
			kingdom.RealId = ConvertJson.ToInt32(entry.Key);
			object displayId;
			// Without a displayId the kingdom shows its real id.
			kingdom.DisplayId = entry.Value.TryGetValue("displayId", out displayId) ? ConvertJson.ToInt32(displayId) : kingdom.RealId;
			kingdom.Name = ConvertJson.ToString(entry.Value.GetValue("name"));
			kingdom.X = ConvertJson.ToInt32(entry.Value.GetValue("x"));
			kingdom.Y = ConvertJson.ToInt32(entry.Value.GetValue("y"));
			kingdom.Size = ConvertJson.ToInt32(entry.Value.GetValue("size"));
			// If two keys convert to the same id, the later entry replaces the earlier one.
			m_Kingdoms[kingdom.RealId] = kingdom;
			m_WorldWidth = Mathf.Max(m_WorldWidth, kingdom.X + kingdom.Size);
		}
	}

	/// <summary>
	/// Scans in dictionary order; if squares overlap, the first match wins.
	/// </summary>
	private Kingdom Find(Vector2 position)
	{
		foreach (Kingdom kingdom in m_Kingdoms.Values)
		{
			if (kingdom.Contains(position))
			{
				return kingdom;
			}
		}
		return null;
	}

	private Kingdom Find(int realId)
	{
		Kingdom kingdom;
		m_Kingdoms.TryGetValue(realId, out kingdom);
		return kingdom;
	}

	public bool IsKingdomDefined(Vector2 position)
	{
		return Find(position) != null;
	}

	public bool IsOnKingdomBorder(Vector2 position)
	{
		Kingdom kingdom = Find(position);
		if (kingdom == null)
		{
			return false;
		}
		// True on any of the four edge rows or columns. With X 0 and Size 50, both x 0 and x 49
		// are on the border.
		return position.x == kingdom.X || position.y == kingdom.Y || position.x == kingdom.X + kingdom.Size - 1 || position.y == kingdom.Y + kingdom.Size - 1;
	}

	public int GetRealKingdomId(Vector2 position)
	{
		Kingdom kingdom = Find(position);
		return kingdom != null ? kingdom.RealId : -1;
	}

	/// <summary>
	/// Searches linearly by display id and returns -1 when no kingdom uses it.
	/// </summary>
	public int GetRealKingdomId(int displayId)
	{
		foreach (Kingdom kingdom in m_Kingdoms.Values)
		{
			if (kingdom.DisplayId == displayId)
			{
				return kingdom.RealId;
			}
		}
		return -1;
	}

	public int GetDisplayKingdomId(int realId)
	{
		Kingdom kingdom = Find(realId);
		// An unknown real id is displayed as itself.
		return kingdom != null ? kingdom.DisplayId : realId;
	}

	public int GetDisplayKingdomId(Vector2 position)
	{
		Kingdom kingdom = Find(position);
		return kingdom != null ? kingdom.DisplayId : -1;
	}

	public string GetDisplayKingdomName(int realId)
	{
		Kingdom kingdom = Find(realId);
		if (kingdom == null)
		{
			return realId.ToString();
		}
		// An empty or missing name falls back to the display id.
		return string.IsNullOrEmpty(kingdom.Name) ? kingdom.DisplayId.ToString() : kingdom.Name;
	}

	public string GetDisplayKingdomName(Vector2 position)
	{
		return GetDisplayKingdomName(GetRealKingdomId(position));
	}

	public Vector2 GetDisplayGridPosition(Vector2 position)
	{
		Kingdom kingdom = Find(position);
		// A position outside every kingdom comes back unchanged.
		return kingdom != null ? new Vector2(position.x - kingdom.X, position.y - kingdom.Y) : position;
	}

	public string GetDisplayCoordinatesWithKingdomString(Vector2 position)
	{
		Vector2 display = GetDisplayGridPosition(position);
		// Real (120, 30) in a kingdom at (100, 0) with display id 7 gives "S:7 X:20 Y:30". Outside
		// every kingdom S is -1.
		return "S:" + GetDisplayKingdomId(position) + " X:" + (int)display.x + " Y:" + (int)display.y;
	}

	public Vector2 GetGridPositionFromRealKingdom(int displayX, int displayY, int realId)
	{
		Kingdom kingdom = Find(realId);
		// Inverse of GetDisplayGridPosition. For an unknown id the display coordinates are used as
		// real ones.
		return kingdom != null ? new Vector2(kingdom.X + displayX, kingdom.Y + displayY) : new Vector2(displayX, displayY);
	}

	public int GetGridPositionAsInt(Vector2 position)
	{
		// Row-major index: (5, 2) with a width of 200 gives 405. Indices stay distinct only while
		// x is below the width.
		return (int)position.y * m_WorldWidth + (int)position.x;
	}
}
