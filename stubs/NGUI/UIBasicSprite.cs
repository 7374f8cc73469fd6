// Stand-in for NGUI's UIBasicSprite (outside library that can't be had here).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
	}

	[SerializeField] protected Type m_Type = Type.Simple;
	[SerializeField] protected float m_FillAmount = 1f;

	public Type type
	{
		get { return m_Type; }
		set { m_Type = value; }
	}

	public float fillAmount
	{
		get { return m_FillAmount; }
		set { m_FillAmount = Mathf.Clamp01(value); }
	}
}
