/*
 * Shows one rally's target, members, troops and countdown. While enabled, it redraws on rally
 * events and ticks the countdown every second. OpenRallyDetailsByID stores the rally id and object
 * and opens the window.
 */
using System;
using UnityEngine;

public class UIRally : MonoBehaviour
{
	public UILabel target;
	public UILabel coordinates;
	public UILabel timeLeft;
	public UILabel members;
	public UILabel troops;
	public UIButton membersButton;

	private uint m_RallyId;
	private Rally m_Rally;

	private void Awake()
	{
		EventDelegate.Set(membersButton.onClick, () => GameManager.Instance.uiScripts.rallyMembersInformationOverlay.Show(m_Rally));
	}

	private void OnEnable()
	{
		GameManager.UpdateRally += UpdateView;
		GameManager.UpdateRallyMember += OnUpdateRallyMember;
		InvokeRepeating("UpdateTimeLeft", 0f, 1f);
	}

	private void OnDisable()
	{
		GameManager.UpdateRally -= UpdateView;
		GameManager.UpdateRallyMember -= OnUpdateRallyMember;
		CancelInvoke("UpdateTimeLeft");
	}

	public void OpenRallyDetailsByID(uint rallyId, Rally rally)
	{
		m_RallyId = rallyId;
		m_Rally = rally;
		UIWindow.Show(GetComponent<UIPanel>());
		UpdateView();
	}

	private void OnUpdateRallyMember(uint memberId)
	{
		UpdateView();
	}

	private void UpdateView()
	{
		Rally rally;
		// The current copy is looked up by id in offensive and then defensive rallies; if neither
		// holds it, the stored rally is kept.
		if (Game.Instance.Rallies.TryGetValue(m_RallyId, out rally) || Game.Instance.DefensiveRallies.TryGetValue(m_RallyId, out rally))
		{
			m_Rally = rally;
		}
		if (m_Rally == null)
		{
			return;
		}
		target.text = "<" + m_Rally.Target.AllianceAcronym + ">" + m_Rally.Target.Name;
		// Coordinates are truncated to whole numbers.
		coordinates.text = "X:" + (int)m_Rally.Target.DisplayCoordinates.x + " Y:" + (int)m_Rally.Target.DisplayCoordinates.y;
		members.text = m_Rally.Members.Count.ToString();
		troops.text = Utils.FormatNumber((long)m_Rally.TroopsRallied);
		UpdateTimeLeft();
	}

	private void UpdateTimeLeft()
	{
		if (m_Rally == null)
		{
			return;
		}
		// Seconds until StartTime, measured against server-adjusted now. A start 90 seconds ahead
		// shows 90, and a past start shows 0.
		double seconds = (m_Rally.StartTime - (DateTime.UtcNow + Game.Instance.TimeOffset)).TotalSeconds;
		timeLeft.text = Utils.FormatTime((float)Math.Max(0, seconds));
	}
}
