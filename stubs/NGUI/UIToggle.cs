// Stand-in for NGUI's UIToggle (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	public static UIToggle current;

	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = true;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] protected bool m_Value = false;
	[SerializeField] protected bool m_Set = false;

	public bool value
	{
		get { return m_Set ? m_Value : startsActive; }
		set
		{
			bool was = this.value;
			m_Set = true;
			m_Value = value;
			if (activeSprite != null) activeSprite.alpha = value ? 1f : 0f;
			if (was == value) return;
			UIToggle last = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = last;
			}
		}
	}

	void OnClick()
	{
		if (!enabled) return;
		// An active toggle that must keep one option on stays on.
		if (value && !optionCanBeNone) return;
		value = !value;
	}
}
