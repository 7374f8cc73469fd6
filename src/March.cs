/*
 * Holds one map march: its parsed node fields, plus a countdown measured from the moment the node
 * was read. Static helpers preview a straight march between two grid points, giving its travel
 * time and whether the line touches the war zone forest.
 */
using UnityEngine;
using SimpleJson;

// A march shown on the kingdom map, from a march node (see PlayerMarchCacheResource) with "time_left".
public class March
{
	public enum Type
	{
		None = 0,
		Attack = 1,
		Scout = 2,
		Gather = 3,
		Reinforce = 4,
		ReturningAttack = 5,
		ScoutReturn = 6,
		Trade = 7,
		ReturningTrade = 8,
		ReturningReinforce = 9,
		AttackMonster = 10,
		ReturningAttackMonster = 11,
		Rally = 12,
		RallyJoin = 13,
		RallyStart = 14,
		Return = 15
	}

	public enum ForestIntersection
	{
		None,
		Crosses
	}

	private const float SECONDS_PER_TILE = 60f;

	public PlayerMarchCacheResource cacheResource;
	public Animator animator;

	private int m_TimeLeft;
	private float m_ReadAt;

	public March(JSONNode march)
	{
		cacheResource = new PlayerMarchCacheResource(march);
		m_TimeLeft = ConvertJson.ToInt32(march.GetValue("time_left"));
		m_ReadAt = Time.realtimeSinceStartup;
	}

	public int TimeLeft
	{
		get
		{
			// Elapsed real seconds are truncated and subtracted, floored at 0; e.g. time_left 120
			// read 30.7 s ago gives 90.
			int timeLeft = m_TimeLeft - (int)(Time.realtimeSinceStartup - m_ReadAt);
			return timeLeft > 0 ? timeLeft : 0;
		}
	}

	private static float Distance(Vector2 from, Vector2 to)
	{
		return (float)System.Math.Sqrt((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y));
	}

	public static float GetMarchTotalTimePreview(Vector2 from, Vector2 to, float speed)
	{
		if (speed <= 0f)
		{
			return 0f;
		}
		// Example: (0,0) to (3,4) is 5 tiles, and at speed 2 that is 5 * 60 / 2 = 150 s. A speed
		// of zero or less returns 0 instead of dividing.
		return Distance(from, to) * SECONDS_PER_TILE / speed;
	}

	public static ForestIntersection IntersectsForest(Vector2 from, Vector2 to)
	{
		// Samples about one point per tile, both ends included, and rounds each point to a cell;
		// when from equals to, only the start is checked.
		int steps = (int)System.Math.Ceiling(Distance(from, to));
		for (int i = 0; i <= steps; i++)
		{
			float t = steps == 0 ? 0f : (float)i / steps;
			Vector2 point = new Vector2((float)System.Math.Round(from.x + (to.x - from.x) * t), (float)System.Math.Round(from.y + (to.y - from.y) * t));
			if (WarZone.IsTileInForest(point))
			{
				return ForestIntersection.Crosses;
			}
		}
		return ForestIntersection.None;
	}
}
