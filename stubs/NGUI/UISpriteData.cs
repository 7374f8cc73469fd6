// Stand-in for NGUI's UISpriteData (outside library that can't be had here).
public class UISpriteData
{
	public string name = "Sprite";
}
