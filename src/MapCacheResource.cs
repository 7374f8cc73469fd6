/*
 * Base for map tile entries read from a JSON node. The constructor hands the node to the virtual
 * ConstructResource, which fills the grid position and level. Subclasses override it to read their
 * own keys. Owner id and name are not read here, so they stay 0 and empty.
 */
using UnityEngine;
using SimpleJson;

// Map tile nodes: {"x", "y" (real grid position), "level"}; subclasses read their own keys (castles: "id", "name").
public abstract class MapCacheResource
{
	public enum ResourceType
	{
		Stone = 1,
		Wood = 2,
		Iron = 3,
		Food = 4,
		Silver = 5,
		GoldKvK = 6
	}

	#region Server strings
	protected const string sstring_x = "x";
	protected const string sstring_y = "y";
	protected const string sstring_id = "id";
	protected const string sstring_mapLevel = "level";
	#endregion

	protected int m_Level;
	protected int m_OwnerID;
	protected string m_OwnerName = string.Empty;
	protected Vector2 m_GridPosition;

	public MapCacheResource(JSONNode details)
	{
		ConstructResource(details);
	}

	public Vector2 GridPosition
	{
		get { return m_GridPosition; }
	}

	public int Level
	{
		get { return m_Level; }
	}

	public int OwnerID
	{
		get { return m_OwnerID; }
	}

	public string OwnerName
	{
		get { return m_OwnerName; }
	}

	/// <summary>
	/// Each key is optional: a missing x, y or level leaves its earlier value, which is 0 on a
	/// fresh instance. Overrides run from the base constructor, before the subclass constructor
	/// body.
	/// </summary>
	public virtual void ConstructResource(JSONNode details)
	{
		object obj;
		if (details.TryGetValue(sstring_x, out obj))
			m_GridPosition.x = ConvertJson.ToInt32(obj);
		if (details.TryGetValue(sstring_y, out obj))
			m_GridPosition.y = ConvertJson.ToInt32(obj);
		if (details.TryGetValue(sstring_mapLevel, out obj))
			m_Level = ConvertJson.ToInt32(obj);
	}
}
