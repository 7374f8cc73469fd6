// Stand-in for NGUI's UITweener (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Always advances on scaled Time.deltaTime, whereas NGUI's UITweener has ignoreTimeScale on by
/// default and so runs on real time.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
	}

	public enum Style
	{
		Once,
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	protected float m_Factor = 0f;
	protected float m_DelayLeft = 0f;
	protected bool m_Forward = true;

	public void Play(bool forward)
	{
		m_Forward = forward;
		ResetToBeginning();
		enabled = true;
	}

	protected void ResetToBeginning()
	{
		m_Factor = 0f;
		m_DelayLeft = delay;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (m_DelayLeft > 0f)
		{
			m_DelayLeft -= dt;
			if (m_DelayLeft > 0f) return;
			dt = -m_DelayLeft;
		}
		m_Factor = duration > 0f ? Mathf.Clamp01(m_Factor + dt / duration) : 1f;
		Sample(m_Factor);
		if (m_Factor < 1f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected void Sample(float factor)
	{
		float f = m_Forward ? factor : 1f - factor;
		if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
		else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
		OnUpdate(f);
	}

	protected abstract void OnUpdate(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = NGUITools.FindOn<T>(go);
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.delay = 0f;
		comp.m_Forward = true;
		comp.ResetToBeginning();
		comp.enabled = true;
		return comp;
	}
}
