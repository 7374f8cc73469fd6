// A saved map position of the player (Coordinates1D as KingdomsHandler.GetGridPositionAsInt gives it).
public class Bookmark
{
	public Bookmark(int avatar, int coordinates1D, string name, int slot)
	{
		Avatar = avatar;
		Coordinates1D = coordinates1D;
		Name = name;
		Slot = slot;
	}

	public int Avatar { get; private set; }
	public int Coordinates1D { get; private set; }
	public string Name { get; private set; }
	public int Slot { get; private set; }
}
