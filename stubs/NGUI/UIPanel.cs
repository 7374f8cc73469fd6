// Stand-in for NGUI's UIPanel (outside library that can't be had here).
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] protected float m_Alpha = 1f;
	[SerializeField] protected float m_Height = 0f;

	public override float alpha
	{
		get { return m_Alpha; }
		set { m_Alpha = Mathf.Clamp01(value); }
	}

	public float height
	{
		get { return m_Height; }
	}
}
