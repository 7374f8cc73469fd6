// Stand-in for NGUI's UIProgressBar (outside library that can't be had here).
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	[SerializeField] protected UIWidget m_FG;
	[SerializeField] protected float m_Value = 1f;
	[SerializeField] protected float m_Alpha = 1f;

	public UIWidget foregroundWidget
	{
		get { return m_FG; }
		set { m_FG = value; }
	}

	public float value
	{
		get { return m_Value; }
		set { m_Value = Mathf.Clamp01(value); }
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
