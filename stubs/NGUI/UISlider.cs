// Stand-in for NGUI's UISlider (outside library that can't be had here).
public class UISlider : UIProgressBar
{
}
