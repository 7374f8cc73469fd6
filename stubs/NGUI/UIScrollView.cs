// Stand-in for NGUI's UIScrollView (outside library that can't be had here).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public enum DragEffect
	{
		Momentum,
		MomentumAndSpring,
	}

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public OnDragNotification onDragFinished;
	protected Vector2 m_DragAmount = Vector2.zero;

	public UIPanel panel
	{
		get { return NGUITools.FindOn<UIPanel>(gameObject) ?? gameObject.AddComponent<UIPanel>(); }
	}

	// Content bounds are not measured here (nothing is drawn), so the view is always within them.
	public bool RestrictWithinBounds(bool instant)
	{
		return false;
	}

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		m_DragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}

	public void ResetPosition()
	{
		m_DragAmount = Vector2.zero;
	}

	public void UpdatePosition()
	{
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
	}
}
