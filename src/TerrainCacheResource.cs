using UnityEngine;
using SimpleJson;

// A map position with nothing on it (grass, forest or a landmark's ground): only its real grid position.
public class TerrainCacheResource : MapCacheResource
{
	public TerrainCacheResource(Vector2 gridPosition) : base(Position(gridPosition))
	{
	}

	private static JSONNode Position(Vector2 gridPosition)
	{
		JSONClass node = new JSONClass();
		node.Add("x", new JSONData((int)gridPosition.x));
		node.Add("y", new JSONData((int)gridPosition.y));
		return node;
	}
}
