/// <summary>
/// Groups a player side with its UI atlas and adviser name.
/// </summary>
public class PlayerSideAssets
{
	public UIAtlas graphicAssets;
	public string adviserName;
	public PlayerSide side;
}
