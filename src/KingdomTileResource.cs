/// <summary>
/// Lists the terrain sprite kinds a kingdom map tile can show.
/// </summary>
public class KingdomTileResource
{
	public enum TileSpriteType
	{
		Grass,
		Forest,
		Hills,
		Mountain,
		Swamp
	}
}
