using System.Collections;
using UnityEngine;

// Updates a widget's anchors on the next frame (the widget may be disabled on this one).
public class WidgetAnchorsCoroutine
{
	public void Start(UIWidget widget)
	{
		GameManager.Instance.StartCoroutine(IUpdateAnchors(widget));
	}

	private IEnumerator IUpdateAnchors(UIWidget widget)
	{
		yield return null;
		if (widget != null)
			widget.ResetAndUpdateAnchors();
	}
}
