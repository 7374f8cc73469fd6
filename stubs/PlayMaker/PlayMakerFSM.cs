// Stand-in for PlayMaker's PlayMakerFSM component, which runs its Fsm each frame (outside library that can't be had here).
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	private Fsm m_Fsm = new Fsm();
	private bool m_Started;

	public Fsm Fsm
	{
		get { return m_Fsm; }
	}

	private void Start()
	{
		m_Started = true;
		if (m_Fsm.ActiveState == null)
		{
			m_Fsm.Start();
		}
	}

	private void OnEnable()
	{
		if (m_Started && m_Fsm.RestartOnEnable)
		{
			m_Fsm.Start();
		}
	}

	private void OnDisable()
	{
		if (m_Fsm.RestartOnEnable)
		{
			m_Fsm.Stop();
		}
	}

	private void Update()
	{
		m_Fsm.Update();
	}

	private void OnGUI()
	{
		m_Fsm.OnGUI();
	}
}
