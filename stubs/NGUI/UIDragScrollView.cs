// Stand-in for NGUI's UIDragScrollView (outside library that can't be had here).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	protected UIScrollView m_Scroll;

	public UIScrollView scrollView
	{
		get
		{
			if (m_Scroll == null) m_Scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
			return m_Scroll;
		}
		set { m_Scroll = value; }
	}
}
