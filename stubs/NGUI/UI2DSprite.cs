// Stand-in for NGUI's UI2DSprite (outside library that can't be had here).
public class UI2DSprite : UIBasicSprite
{
}
