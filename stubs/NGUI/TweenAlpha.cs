// Stand-in for NGUI's TweenAlpha (outside library that can't be had here).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get
		{
			UIRect rect = NGUITools.FindOn<UIRect>(gameObject);
			return rect != null ? rect.alpha : 1f;
		}
		set
		{
			UIRect rect = NGUITools.FindOn<UIRect>(gameObject);
			if (rect != null) rect.alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = from + (to - from) * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.delay = delay;
		comp.ResetToBeginning();
		if (duration <= 0f && delay <= 0f) comp.Sample(1f);
		return comp;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		return Begin(go, duration, alpha, 0f);
	}
}
