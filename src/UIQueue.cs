/*
 * Keeps the progress bar list under the queue display holder. DisplayTimer adds a bar per timer,
 * and CheckActiveProgressBars removes finished ones. Two flags show whether building or research
 * can be started.
 */
using System;
using UnityEngine;

public class UIQueue : MonoBehaviour
{
	/// <summary>
	/// An optional listener told about each new bar after it is laid out.
	/// </summary>
	public static Action<UIQueueTimer> OnChildAdd;

	public UIPanel progressBarPanel;
	public GameObject progressBarPrefab;
	public GameObject buildingAvailable;
	public GameObject researchAvailable;

	private GameObject Holder
	{
		get { return GameManager.Instance.uiComponents.queueDisplay; }
	}

	public void DisplayTimer(QueueTimer queueTimer)
	{
		if (queueTimer == null)
		{
			return;
		}
		// March, gathering and rally-start timers can run several at once, so each gets its own
		// bar. Other kinds keep one bar per timer type.
		bool keyed = queueTimer is MarchTimer || queueTimer is GatheringTimer || queueTimer is StartRallyTimer;
		foreach (UIQueueTimer shown in Holder.GetComponentsInChildren<UIQueueTimer>(true))
		{
			// If the same timer object already has a bar, nothing is added.
			if (shown.QueueTimer == queueTimer)
			{
				return;
			}
			// An older bar of the same non-keyed type is destroyed to make room for the new timer.
			if (!keyed && shown.QueueTimer != null && shown.QueueTimer.GetType() == queueTimer.GetType())
			{
				NGUITools.Destroy(shown.gameObject);
			}
		}
		GameObject bar = NGUITools.AddChild(Holder, progressBarPrefab);
		bar.name = queueTimer.GetType().Name;
		UIQueueTimer uiTimer = bar.GetComponent<UIQueueTimer>();
		uiTimer.SetVideoIndicator(!keyed); // a video ad speeds up every city timer, not a march, gathering or rally
		uiTimer.DisplayTimer(queueTimer);
		if (queueTimer is ResearchTimer)
		{
			NGUITools.SetActive(researchAvailable, false);
		}
		Holder.GetComponent<UIGrid>().Reposition();
		if (OnChildAdd != null)
		{
			OnChildAdd(uiTimer);
		}
	}

	public void CheckActiveProgressBars()
	{
		// Includes inactive bars.
		foreach (UIQueueTimer uiTimer in Holder.GetComponentsInChildren<UIQueueTimer>(true))
		{
			// Bars without a progress bar, without a timer, or with no time left are removed.
			if (uiTimer.progressBar == null || uiTimer.QueueTimer == null || uiTimer.QueueTimer.TimeLeft <= 0)
			{
				NGUITools.Destroy(uiTimer.gameObject);
			}
		}
		SetResearchAvailable();
		Holder.GetComponent<UIGrid>().Reposition();
	}

	public void ClearQueue()
	{
		Utils.ClearChildren(Holder.transform);
	}

	public void ResetData()
	{
		NGUITools.SetActive(buildingAvailable, false);
		NGUITools.SetActive(researchAvailable, false);
	}

	public void SetBuildingAvailable()
	{
		NGUITools.SetActive(buildingAvailable, true);
	}

	public void DestroyBuildingAvailable()
	{
		NGUITools.SetActive(buildingAvailable, false);
	}

	public void SetResearchAvailable()
	{
		bool researching = Game.Instance.ResearchTimer != null && Game.Instance.ResearchTimer.TimeLeft > 0;
		// Research is flagged available only when no research is running and not every research is
		// at max level.
		NGUITools.SetActive(researchAvailable, !researching && !GameManager.Instance.ResearchesMaxLevelReached());
	}
}
