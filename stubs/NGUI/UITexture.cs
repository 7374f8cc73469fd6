// Stand-in for NGUI's UITexture (outside library that can't be had here).
using UnityEngine;

public class UITexture : UIBasicSprite
{
	protected Texture m_Texture;

	public Texture mainTexture
	{
		get { return m_Texture; }
		set { m_Texture = value; }
	}
}
