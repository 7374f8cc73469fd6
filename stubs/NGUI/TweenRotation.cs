// Stand-in for NGUI's TweenRotation (outside library that can't be had here).
public class TweenRotation : UITweener
{
	protected override void OnUpdate(float factor)
	{
	}
}
