/*
 * Base countdown for queued work. The node constructor reads the remaining and total seconds, and
 * TimeLeft counts down on Unity's real-time clock from when it was read or last set. Subclasses
 * supply the type string and may override the description, help and logging.
 */
using UnityEngine;
using SimpleJson;

// Timer nodes: {"time_left": seconds, "real_time": total seconds}. TimeLeft counts down from when it was read or set.
public abstract class QueueTimer
{
	private int m_TimeLeft;
	private int m_RealTime;
	private float m_SetAt;

	protected QueueTimer()
	{
		m_SetAt = Time.realtimeSinceStartup;
	}

	public QueueTimer(JSONNode timerObject) : this()
	{
		object obj;
		if (timerObject.TryGetValue("time_left", out obj))
		{
			m_TimeLeft = ConvertJson.ToInt32(obj);
		}
		// When the node has no real_time, the total defaults to the remaining time.
		m_RealTime = m_TimeLeft;
		if (timerObject.TryGetValue("real_time", out obj))
		{
			m_RealTime = ConvertJson.ToInt32(obj);
		}
	}

	public int TimeLeft
	{
		get
		{
			int timeLeft = m_TimeLeft - (int)(Time.realtimeSinceStartup - m_SetAt);
			return timeLeft > 0 ? timeLeft : 0;
		}
		set
		{
			m_TimeLeft = value;
			m_SetAt = Time.realtimeSinceStartup;
		}
	}

	public int RealTime
	{
		get { return m_RealTime; }
		set { m_RealTime = value; }
	}

	public virtual string Description
	{
		get { return string.Empty; }
	}

	public virtual bool isHelpRequested()
	{
		return false;
	}

	public abstract string GetStringType();

	public virtual void Log()
	{
	}
}
