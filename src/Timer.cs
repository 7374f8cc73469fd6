using System;
using System.Collections;
using UnityEngine;

// Coroutine timer: Start() waits the seconds and runs the action, again and again while repeating; Stop() ends the repeating.
public class Timer
{
	private float m_Seconds;
	private bool m_Repeat;
	private Action m_Action;

	public Timer(float seconds, bool repeat, Action action)
	{
		m_Seconds = seconds;
		m_Repeat = repeat;
		m_Action = action;
	}

	public IEnumerator Start()
	{
		do
		{
			yield return new WaitForSeconds(m_Seconds);
			if (m_Action != null)
			{
				m_Action();
			}
		}
		while (m_Repeat);
	}

	public void Stop()
	{
		m_Repeat = false;
	}
}
