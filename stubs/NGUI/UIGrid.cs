// Stand-in for NGUI's UIGrid (outside library that can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public Comparison<Transform> onCustomSort;
	protected bool m_Reposition = false;

	public bool repositionNow
	{
		set
		{
			if (value)
			{
				m_Reposition = true;
				enabled = true;
			}
		}
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf) list.Add(child);
		}
		if (onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	// Cells are not laid out on screen here, so positions stay as they are.
	public void Reposition()
	{
		m_Reposition = false;
	}

	void Update()
	{
		if (m_Reposition) Reposition();
	}
}
