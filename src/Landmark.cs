// A kingdom landmark (initGame "landmarks": {"<kingdomId>": {"<landmarkId>": {"name", "x", "y"}}}); x, y are real grid positions.
using SimpleJson;
using UnityEngine;

public class Landmark
{
	private uint m_KingdomId;

	internal Landmark()
	{
		Name = string.Empty;
		Coordinates = new Vector2(int.MinValue, int.MinValue);
	}

	public Landmark(uint kingdomId, uint landmarkId, JSONNode data)
	{
		m_KingdomId = kingdomId;
		ID = landmarkId;
		Name = ConvertJson.ToString(data.GetValue("name"));
		Coordinates = new Vector2(ConvertJson.ToInt32(data.GetValue("x")), ConvertJson.ToInt32(data.GetValue("y")));
	}

	public uint ID { get; private set; }
	public string Name { get; private set; }
	public Vector2 Coordinates { get; private set; }
}
