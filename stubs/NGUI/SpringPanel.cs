// Stand-in for NGUI's SpringPanel (outside library that can't be had here).
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public OnFinished onFinished;

	// Nothing moves on screen, so the spring has arrived by the next frame.
	void Update()
	{
		enabled = false;
		OnFinished call = onFinished;
		onFinished = null;
		if (call != null) call();
	}
}
