// Stand-in for NGUI's UIButton (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] protected bool m_IsEnabled = true;
	[SerializeField] protected string m_NormalSprite;

	/// <summary>
	/// isEnabled keeps a flag here; NGUI reads and sets the collider's enabled state.
	/// </summary>
	public bool isEnabled
	{
		get { return enabled && m_IsEnabled; }
		set { m_IsEnabled = value; }
	}

	public string normalSprite
	{
		get { return m_NormalSprite; }
		set
		{
			m_NormalSprite = value;
			UISprite sprite = NGUITools.FindOn<UISprite>(gameObject);
			if (sprite != null) sprite.spriteName = value;
		}
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}
