// Stand-in for NGUI's TweenColor (outside library that can't be had here).
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = NGUITools.FindOn<UIWidget>(gameObject);
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		UIWidget widget = NGUITools.FindOn<UIWidget>(go);
		comp.from = widget != null ? widget.color : comp.to;
		comp.to = color;
		if (duration <= 0f) comp.Sample(1f);
		return comp;
	}
}
