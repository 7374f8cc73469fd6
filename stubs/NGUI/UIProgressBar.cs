// Stand-in for NGUI's UIProgressBar (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	[SerializeField] protected UIWidget m_FG;
	[SerializeField] protected float m_Value = 1f;
	[SerializeField] protected float m_Alpha = 1f;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public UIWidget foregroundWidget
	{
		get { return m_FG; }
		set { m_FG = value; }
	}

	/// <summary>
	/// Unlike NGUI, value changes set no current bar and redraw no foreground.
	/// </summary>
	public float value
	{
		get { return m_Value; }
		set
		{
			float before = m_Value;
			m_Value = Mathf.Clamp01(value);
			if (m_Value != before) EventDelegate.Execute(onChange);
		}
	}

	public float alpha
	{
		get { return m_Alpha; }
		set
		{
			m_Alpha = value;
			if (m_FG != null) m_FG.alpha = value;
		}
	}
}
