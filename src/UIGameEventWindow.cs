/*
 * Shows one live event with its title, difficulty, the player's points, the point-earning
 * requirements and a countdown that runs once per second. The event is looked up by eventType from
 * Game.Instance.GameEvents on every refresh, so an event that is gone blanks the labels. While
 * enabled, the view also redraws on GameManager.UpdateEventPoints. The prizes button passes the
 * same type and event to the leaderboard prizes panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGameEventWindow : MonoBehaviour
{
	public GameEvent.EventType eventType;
	public UILabel title;
	public UILabel difficulty;
	public UILabel points;
	public UILabel timeLeft;
	public UILabel howToEarnPoints;
	public UIButton prizesButton;

	private void Awake()
	{
		EventDelegate.Set(prizesButton.onClick, ShowPrizes);
	}

	public void ShowUserEvent()
	{
		ShowEvent(GameEvent.EventType.UserEvent);
	}

	public void ShowAllianceEvent()
	{
		ShowEvent(GameEvent.EventType.AllianceEvent);
	}

	public void ShowKvKEvent()
	{
		ShowEvent(GameEvent.EventType.KVKEvent);
	}

	private void ShowEvent(GameEvent.EventType type)
	{
		eventType = type;
		UIWindow.Show(GetComponent<UIPanel>());
		UpdateView();
	}

	private void OnEnable()
	{
		GameManager.UpdateEventPoints += UpdateView;
		// A window opened without a type defaults to the first loaded event's type; eventType is
		// not reset on disable, so the chosen type carries over to the next enable.
		if (eventType == GameEvent.EventType.None && Game.Instance.GameEvents.Count > 0)
		{
			eventType = Game.Instance.GameEvents[0].GameEventType;
		}
		UpdateView();
		InvokeRepeating("UpdateTimeLeft", 0f, 1f);
	}

	private void OnDisable()
	{
		GameManager.UpdateEventPoints -= UpdateView;
		CancelInvoke("UpdateTimeLeft");
	}

	public static GameEventComponent GetDetails(GameEvent gameEvent, bool isUserKind)
	{
		if (gameEvent is UserGameEvent)
		{
			return ((UserGameEvent)gameEvent).Details;
		}
		if (gameEvent is AllianceGameEvent)
		{
			return ((AllianceGameEvent)gameEvent).Details;
		}
		if (gameEvent is KvKGameEvent)
		{
			KvKGameEvent kvk = (KvKGameEvent)gameEvent;
			// KvK events carry solo and alliance details; the alliance side is used only when
			// isUserKind is false and alliance details exist, otherwise the solo details are
			// returned.
			return isUserKind || kvk.AllianceDetails == null ? kvk.SoloDetails : kvk.AllianceDetails;
		}
		return null;
	}

	private GameEvent CurrentEvent
	{
		get { return Game.Instance.GameEvents.FirstOrDefault(x => x.GameEventType == eventType); }
	}

	private void UpdateView()
	{
		GameEvent gameEvent = CurrentEvent;
		if (gameEvent == null)
		{
			title.text = difficulty.text = points.text = howToEarnPoints.text = string.Empty;
			return;
		}
		title.text = gameEvent.Title;
		difficulty.text = gameEvent.DifficultyTitle;
		// Only the alliance event asks for the alliance side; user and KvK windows ask for the
		// user side, and missing details show 0 points.
		GameEventComponent details = GetDetails(gameEvent, eventType != GameEvent.EventType.AllianceEvent);
		points.text = Utils.FormatNumber(details != null ? details.Points : 0);
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, int> requirement in gameEvent.Requirements)
		{
			lines.Add(requirement.Key + ": " + Utils.FormatNumber(requirement.Value));
		}
		howToEarnPoints.text = string.Join("\n", lines.ToArray());
		UpdateTimeLeft();
	}

	private void UpdateTimeLeft()
	{
		GameEvent gameEvent = CurrentEvent;
		if (gameEvent == null)
		{
			timeLeft.text = string.Empty;
			return;
		}
		// Event dates are compared against UTC shifted by the game's TimeOffset.
		DateTime now = DateTime.UtcNow + Game.Instance.TimeOffset;
		// Before the start this counts down to the start; after it, to the finish, clamped at zero
		// so a finished event shows zero rather than a negative time.
		if (gameEvent.StartDate > now)
		{
			timeLeft.text = I2.Loc.ScriptLocalization.StartsIn + " " + Utils.FormatTime((float)(gameEvent.StartDate - now).TotalSeconds);
		}
		else
		{
			timeLeft.text = I2.Loc.ScriptLocalization.EndsIn + " " + Utils.FormatTime((float)Math.Max(0, (gameEvent.FinishDate - now).TotalSeconds));
		}
	}

	private void ShowPrizes()
	{
		GameManager.Instance.uiScripts.uiGameEventLeaderboardPrizes.PickEvent(eventType, CurrentEvent, eventType != GameEvent.EventType.AllianceEvent);
	}
}
