// Stand-in for NGUI's UICenterOnChild (outside library that can't be had here).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;
	protected GameObject m_CenteredObject;

	public GameObject centeredObject
	{
		get { return m_CenteredObject; }
	}

	/// <summary>
	/// Unlike NGUI, CenterOn sets no spring target position for the panel.
	/// </summary>
	public void CenterOn(Transform target)
	{
		if (target == null) return;
		m_CenteredObject = target.gameObject;
		if (onCenter != null) onCenter(m_CenteredObject);
		SpringPanel spring = NGUITools.FindOn<SpringPanel>(gameObject);
		if (spring == null) spring = gameObject.AddComponent<SpringPanel>();
		spring.onFinished = Finished;
		spring.enabled = true;
	}

	private void Finished()
	{
		if (onFinished != null) onFinished();
	}
}
