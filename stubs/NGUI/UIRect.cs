// Stand-in for NGUI's UIRect (outside library that can't be had here).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public enum AnchorUpdate
	{
		OnEnable,
		OnUpdate,
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorUpdate updateAnchors = AnchorUpdate.OnEnable;

	public GameObject cachedGameObject
	{
		get { return gameObject; }
	}

	public abstract float alpha { get; set; }

	// Anchors only place rectangles on screen, which nothing draws here.
	public void ResetAnchors()
	{
	}

	public void UpdateAnchors()
	{
	}

	public void ResetAndUpdateAnchors()
	{
	}
}
