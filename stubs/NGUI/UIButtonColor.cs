// Stand-in for NGUI's UIButtonColor (outside library that can't be had here).
public class UIButtonColor : UIWidgetContainer
{
}
