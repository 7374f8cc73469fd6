// Stand-in for NGUI's UISprite (outside library that can't be had here).
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] protected string m_SpriteName = "";
	protected UIAtlas m_Atlas;

	public string spriteName
	{
		get { return m_SpriteName; }
		set { m_SpriteName = value; }
	}

	public UIAtlas atlas
	{
		get { return m_Atlas; }
		set { m_Atlas = value; }
	}
}
