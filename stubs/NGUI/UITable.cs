// Stand-in for NGUI's UITable (outside library that can't be had here).
using System;
using UnityEngine;

public class UITable : UIWidgetContainer
{
	public Comparison<Transform> onCustomSort;

	// Cells are not laid out on screen here, so positions stay as they are.
	public void Reposition()
	{
	}
}
