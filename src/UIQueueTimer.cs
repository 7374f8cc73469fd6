/*
 * Drives one queue entry's progress bar. DisplayTimer looks at the timer's runtime type to decide
 * which of the game's live timers to follow, which buttons apply and which icon to show. It then
 * wires the button clicks and starts UpdateTimer once per second. Each tick re-fetches the live
 * timer; when it is gone or has run out, ticking stops, the entry is removed and list-held timers
 * are dropped from the game's lists. Otherwise the tick picks one button mode in priority order
 * (free speed-up, alliance help, video ad, normal speed-up), recolours the bar, updates fill and
 * label, and raises QueueTick.
 */
using System;
using UnityEngine;

public class UIQueueTimer : MonoBehaviour
{
	public UIProgressBar progressBar;
	public UILabel progressBarLabel;
	public UILabel timerNameLabel;

	public UIButton freeSpeedUpButton;
	public UIButton requestHelpButton;
	public UIButton speedUpButton;
	public UIButton detailsButton;
	public UIButton freeVideoAdButton;

	public UISprite foregroundBar;
	public UISprite iconSprite;

	/// <summary>
	/// Raised once per running tick, after the bar and label are updated, with the live timer being
	/// followed; it is not raised on the finishing tick.
	/// </summary>
	public event Action<QueueTimer> QueueTick;

	/// <summary>
	/// When set, a finished timer hides the bar's parent and goes back one window instead of
	/// destroying the bar and asking the queue to recheck its bars.
	/// </summary>
	public bool isDisplayOnly;

	private QueueTimer m_QueueTimer;

	/// <summary>
	/// Button-mode flags are set per timer type in DisplayTimer; a type that leaves a flag unset,
	/// such as march or gathering, keeps its earlier or default value.
	/// </summary>
	private bool m_HasHelpRequest;
	private bool m_HasFreeSpeedUp;
	private bool m_HasDetailsButton = true;

	public GameObject loader;

	public UIWidget videoAd;

	/// <summary>
	/// Records which button mode the last tick chose, and gates the video indicator. A branch only
	/// updates it when that branch's button exists.
	/// </summary>
	public enum TimerState
	{
		FreeSpeedUp,
		Help,
		Default
	}

	public TimerState queueTimerState = TimerState.Default;

	public QueueTimer QueueTimer {
		get { return m_QueueTimer; }
	}

	/// <summary>
	/// Set from outside through SetVideoIndicator. This flag and canShowVideoAdIndicator must both
	/// be true before video mode can be chosen.
	/// </summary>
	private bool shouldShowVideoIndicator = false;
	private bool canShowVideoAdIndicator = false;

	public void DisplayTimer(QueueTimer queueTimer)
	{
		// A null timer clears the followed timer and stops ticking, but leaves the bar and buttons
		// as they are.
		if (queueTimer == null) {
			m_QueueTimer = null;
			CancelInvoke("UpdateTimer");
			return;
		}

		timerNameLabel.text = queueTimer.Description;

		// Player can use the free speed up
		if(freeSpeedUpButton != null){
			EventDelegate.Add(freeSpeedUpButton.onClick, GameManager.Instance.UseFreeSpeedUp);
			EventDelegate.Add(freeSpeedUpButton.onClick, EnableLoader);
		}

		if (requestHelpButton != null) {
			EventDelegate.Add(requestHelpButton.onClick, RequestHelp);
		}

		if (speedUpButton != null) {
			// Both speed-up buttons open the same speed-up items window; the
			// SetTimerForSpeedupWindow handler added further down tells that window which timer it
			// acts on.
			speedUpButton.GetComponent<UIWindowButton>().window = GameManager.Instance.uiWindows.speedUpItems;
		}

		if (freeVideoAdButton != null) {
			freeVideoAdButton.GetComponent<UIWindowButton>().window = GameManager.Instance.uiWindows.speedUpItems;
		}

		// The type checks are separate ifs. Each matching branch sets the flags, replaces
		// m_QueueTimer with the game's own instance and picks an icon. A timer matching none of
		// them leaves m_QueueTimer unchanged.
		if (queueTimer is TrainTroopsTimer)
		{
			m_HasFreeSpeedUp = false;
			m_HasDetailsButton = false;
			m_HasHelpRequest = false;

			m_QueueTimer = Game.Instance.TrainTimer;
			SetIconSprite("train_icon");
		}

		if (queueTimer is HealTroopsTimer)
		{
			m_HasFreeSpeedUp = false;
			m_HasHelpRequest = true;
			m_HasDetailsButton = false;

			m_QueueTimer = Game.Instance.HealTimer;
			SetIconSprite("heal_icon");
		}

		if (queueTimer is DailyQuestTimer)
		{
			m_HasFreeSpeedUp = false;
			m_HasHelpRequest = false;
			m_HasDetailsButton = false;

			m_QueueTimer = Game.Instance.DailyQuestTimer;
			SetIconSprite("quest_icon");
		}

		if (queueTimer is AllianceQuestTimer)
		{
			m_HasFreeSpeedUp = false;
			m_HasHelpRequest = false;
			m_HasDetailsButton = false;

			m_QueueTimer = Game.Instance.AllianceQuestTimer;
			SetIconSprite("quest_icon");
		}

		if (queueTimer is VipQuestTimer)
		{
			m_HasFreeSpeedUp = false;
			m_HasHelpRequest = false;
			m_HasDetailsButton = false;

			m_QueueTimer = Game.Instance.VipQuestTimer;
			SetIconSprite("quest_icon");
		}

		if (queueTimer is UpgradeBuildingTimer)
		{
			m_HasHelpRequest = true;
			m_HasFreeSpeedUp = true;
			m_HasDetailsButton = false;

			m_QueueTimer = Game.Instance.UpgradeTimer;
			SetIconSprite("construction_icon");
		}

		if (queueTimer is MarchTimer)
		{
			m_HasDetailsButton = false;

			// List-held timers are looked up by reference, so the result is null when the passed
			// timer is not in the game's list.
			m_QueueTimer = Game.Instance.MarchTimers.Find(x => x == queueTimer);

			// The icon follows the march type. Rally marches also get the speed-up button
			// disabled.
			switch (((MarchTimer)m_QueueTimer).MarchType)
			{
				case March.Type.Scout:
				case March.Type.ScoutReturn:
					SetIconSprite("scout_icon");
					break;
					
				case March.Type.Trade:
				case March.Type.ReturningTrade:
					SetIconSprite("gather_icon");
					break;

				case March.Type.Rally:
					SetIconSprite("queue_rally_icon");
					speedUpButton.isEnabled = false;
					break;

				case March.Type.Reinforce:
				case March.Type.ReturningReinforce:
					SetIconSprite("queue_reinforce_icon");
					break;

				default:
					SetIconSprite("attack_icon");
					break;
			}
		}

		if (queueTimer is ResearchTimer)
		{
			m_HasHelpRequest = true;
			m_HasDetailsButton = false;
			m_HasFreeSpeedUp = false;

			m_QueueTimer = Game.Instance.ResearchTimer;
			SetIconSprite("research_icon");
		}

		if (queueTimer is GatheringTimer)
		{
			m_QueueTimer = Game.Instance.GatheringTimers.Find(x => x == queueTimer);

			// Gathering timers keep whatever button flags were already set; only speed-up is
			// switched off.
			speedUpButton.isEnabled = false;

			SetIconSprite("gather_icon");
		}

		if (queueTimer is StartRallyTimer)
		{
			m_HasFreeSpeedUp = false;
			m_HasHelpRequest = false;
			m_HasDetailsButton = true;

			m_QueueTimer = Game.Instance.StartRallyTimers.Find(x => x == queueTimer);

			if (detailsButton != null) {
				// Set replaces any earlier click handlers on the details button, whereas the other
				// buttons use Add.
				EventDelegate.Set(detailsButton.onClick, OpenRallyDetails);
			}

			SetIconSprite("queue_rally_icon");
		}

		if (queueTimer is UpgradeHeroEquipmentTimer)
		{
			m_HasHelpRequest = true;
			m_HasFreeSpeedUp = false;
			m_HasDetailsButton = false;

			m_QueueTimer = Game.Instance.UpgradeEquipmentTimer;
			SetIconSprite("construction_icon");
		}

		if (speedUpButton != null) {
			EventDelegate.Add(speedUpButton.GetComponent<UIButton>().onClick, SetTimerForSpeedupWindow);
		}

		if (freeVideoAdButton != null) {
			EventDelegate.Add(freeVideoAdButton.GetComponent<UIButton>().onClick, SetTimerForSpeedupWindow);
		}

		// Computed from the followed timer, so only these eight single-instance timer types can
		// ever enter video mode; march, gathering and rally timers cannot.
		canShowVideoAdIndicator = m_QueueTimer is UpgradeBuildingTimer ||
		                          m_QueueTimer is UpgradeHeroEquipmentTimer ||
		                          m_QueueTimer is TrainTroopsTimer ||
		                          m_QueueTimer is ResearchTimer ||
		                          m_QueueTimer is DailyQuestTimer ||
		                          m_QueueTimer is AllianceQuestTimer ||
		                          m_QueueTimer is VipQuestTimer ||
		                          m_QueueTimer is HealTroopsTimer;

		// The first tick runs almost at once, then once a second until CancelInvoke stops it.
		InvokeRepeating("UpdateTimer", 0.001f, 1.0f);
	}

	public void OpenRallyDetails()
	{
		// Only the StartRally branch hooks this to the details button, so the cast matches the
		// followed timer whenever that button fires it.
		GameManager.Instance.uiScripts.uiRally.OpenRallyDetailsByID(((StartRallyTimer)m_QueueTimer).ActiveRally.ID, ((StartRallyTimer)m_QueueTimer).ActiveRally);
	}

	public void EnableLoader() {
		if(loader != null) {
			loader.SetActive (true);
		}
	}

	/// <summary>
	/// Does nothing when no icon sprite is assigned.
	/// </summary>
	private void SetIconSprite(string spriteName)
	{
		if (iconSprite != null)
		{
			iconSprite.spriteName = spriteName;
			iconSprite.gameObject.SetActive(true);
		}
	}

	public void SetVideoIndicator(bool isVisible)
	{
		shouldShowVideoIndicator = isVisible;
	}

	public void UpdateTimer()
	{
		// Each tick re-reads the game's current instance for single-instance types. List-held
		// types are found by reference and become null once removed, which ends the timer below.
		if(m_QueueTimer is HealTroopsTimer){
			m_QueueTimer = Game.Instance.HealTimer;
		}
		
		if(m_QueueTimer is ResearchTimer){
			m_QueueTimer = Game.Instance.ResearchTimer;
		}
		
		if(m_QueueTimer is TrainTroopsTimer){
			m_QueueTimer = Game.Instance.TrainTimer;
		}
		
		if(m_QueueTimer is UpgradeBuildingTimer){
			m_QueueTimer = Game.Instance.UpgradeTimer;
		}
		
		if(m_QueueTimer is DailyQuestTimer){
			m_QueueTimer = Game.Instance.DailyQuestTimer;
		}
		
		if (m_QueueTimer is MarchTimer)
		{
			m_QueueTimer = Game.Instance.MarchTimers.Find (x => x == m_QueueTimer);
		}

		if (m_QueueTimer is GatheringTimer)
		{
			m_QueueTimer = Game.Instance.GatheringTimers.Find (x => x == m_QueueTimer);
		}

		if (m_QueueTimer is StartRallyTimer)
		{
			m_QueueTimer = Game.Instance.StartRallyTimers.Find (x => x == m_QueueTimer);
		}
		
		if(m_QueueTimer is UpgradeHeroEquipmentTimer){
			m_QueueTimer = Game.Instance.UpgradeEquipmentTimer;
		}

		// A missing timer counts as finished, just like one whose time has run out.
		if (m_QueueTimer == null || m_QueueTimer.TimeLeft <= 0)
		{
			CancelInvoke("UpdateTimer");
			SoundManager.Instance.PlayTaskCompletionSound();
			if(!isDisplayOnly){
				NGUITools.Destroy(progressBar.gameObject);
				GameManager.Instance.uiScripts.uiQueue.CheckActiveProgressBars();
			} else {
				NGUITools.SetActive(progressBar.transform.parent.gameObject, false);
				UIWindow.GoBack();
			}
			GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>().Reposition();

			// These removals run after the UI teardown. A null timer matches none of these types,
			// so nothing is removed in that case.
			if (m_QueueTimer is MarchTimer) 
				Game.Instance.MarchTimers.Remove((MarchTimer)m_QueueTimer);

			if (m_QueueTimer is StartRallyTimer)
				Game.Instance.StartRallyTimers.Remove((StartRallyTimer)m_QueueTimer);

			if (m_QueueTimer is GatheringTimer)
				Game.Instance.GatheringTimers.Remove((GatheringTimer)m_QueueTimer);

		}
		else
		{
			// Without an active VIP the free window is 5 minutes. For example, the threshold is 5
			// * 60 = 300 seconds, so 299 seconds left qualifies if the timer type allows free
			// speed-up.
			uint secondsCanUseFreeSpeedUp = Game.Instance.VipState != null && Game.Instance.VipState.IsActive
									? Game.VIPLevels[Game.Instance.VipState.Level].FreeSpeedUp
									: 5;

			// Free speed-up takes priority over help, help over video, and video over the normal
			// speed-up button.
			if (m_QueueTimer.TimeLeft <= secondsCanUseFreeSpeedUp * 60 && m_HasFreeSpeedUp)
			{
				foregroundBar.spriteName = "progress_bar_purple";
				if (speedUpButton != null) {
					NGUITools.SetActive(speedUpButton.gameObject, false);
				}
				if (requestHelpButton != null) {
					NGUITools.SetActive(requestHelpButton.gameObject, false);
				}
				if (freeSpeedUpButton != null) {
					NGUITools.SetActive(freeSpeedUpButton.gameObject, true);
					queueTimerState = TimerState.FreeSpeedUp;
				}
				if (freeVideoAdButton != null) {
					NGUITools.SetActive(freeVideoAdButton.gameObject, false);
				}
				
				// The entry is renamed and the grid repositioned only when the name changes. A
				// name of "0" is never overwritten by these branches.
				if(gameObject.name != "1" && gameObject.name != "0"){
					gameObject.name = "1";
					UIGrid grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
					if (grid != null) {
						grid.Reposition();
					}
				}
			}
			else if (m_HasHelpRequest && !m_QueueTimer.isHelpRequested() && Game.Instance.User.IsInAlliance)
			{
				foregroundBar.spriteName = "progress_bar_orange";
				if (requestHelpButton != null) {
					NGUITools.SetActive(requestHelpButton.gameObject, true);
					requestHelpButton.isEnabled = true;
					queueTimerState = TimerState.Help;
				}
				if (freeSpeedUpButton != null) {
					NGUITools.SetActive(freeSpeedUpButton.gameObject, false);
				}
				if (speedUpButton != null) {
					NGUITools.SetActive(speedUpButton.gameObject, false);
				}
				if (freeVideoAdButton != null) {
					NGUITools.SetActive(freeVideoAdButton.gameObject, false);
				}
				
				if(gameObject.name != "2" && gameObject.name != "0"){
					gameObject.name = "2";
					UIGrid grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
					if (grid != null) {
						grid.Reposition();
					}
				}
			}
			else if (m_QueueTimer.TimeLeft < Game.Instance.VideoAdsMinTimer && VideoAdHandler.CanShowVideoAd() && canShowVideoAdIndicator && shouldShowVideoIndicator)
			{
				foregroundBar.spriteName = "progress_bar_cool_blue";
				if (speedUpButton != null) {
					NGUITools.SetActive(speedUpButton.gameObject, false);
				}
				if (requestHelpButton != null) {
					NGUITools.SetActive(requestHelpButton.gameObject, false);
				}
				if (freeSpeedUpButton != null) {
					NGUITools.SetActive(freeSpeedUpButton.gameObject, false);
					queueTimerState = TimerState.Default;
				}
				if (freeVideoAdButton != null) {
					NGUITools.SetActive(freeVideoAdButton.gameObject, true);
				}
				
				if(gameObject.name != "1" && gameObject.name != "0"){
					gameObject.name = "1";
					UIGrid grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
					if (grid != null) {
						grid.Reposition();
					}
				}
			}
			else
			{
				foregroundBar.spriteName = "progress_bar_blue";
				if (freeSpeedUpButton != null) {
					NGUITools.SetActive(freeSpeedUpButton.gameObject, false);
				}
				if (requestHelpButton != null) {
					NGUITools.SetActive(requestHelpButton.gameObject, false);
				}
				if (speedUpButton != null) {
					NGUITools.SetActive(speedUpButton.gameObject, true);
					queueTimerState = TimerState.Default;
				}
				if (freeVideoAdButton != null) {
					NGUITools.SetActive(freeVideoAdButton.gameObject, false);
				}
				
				// Only entries previously renamed "1" or "2" get renamed back, to the remaining
				// seconds; with 125 seconds left the name becomes "125".
				if(gameObject.name == "2" || gameObject.name == "1")
				{
					if(gameObject.name != "0"){
						gameObject.name = m_QueueTimer.TimeLeft.ToString();
						UIGrid grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
						if (grid != null) {
							grid.Reposition();
						}
					}
				}
			}

			// For rally-start timers the details button replaces the speed-up button while
			// m_HasDetailsButton is set.
			if (m_QueueTimer is StartRallyTimer && detailsButton != null)
			{
				if (m_HasDetailsButton)
				{
					NGUITools.SetActive(speedUpButton.gameObject, false);
					NGUITools.SetActive(detailsButton.gameObject, true);

				}
				else
				{
					NGUITools.SetActive(detailsButton.gameObject, false);
				}
			}

			// Fill is the elapsed fraction; for example, with RealTime 600 and TimeLeft 150 the
			// value is 1 - 0.25 = 0.75.
			float progressBarValue = 1.0f - (float)((float)m_QueueTimer.TimeLeft / (float)m_QueueTimer.RealTime);

			progressBar.value = progressBarValue;
			progressBarLabel.text = Utils.FormatTime(m_QueueTimer.TimeLeft);

			if (QueueTick != null) {
				QueueTick(m_QueueTimer);
			}

			if (videoAd != null) {
				// The indicator shows only in the normal speed-up mode.
				bool shouldShowIndicator = shouldShowVideoIndicator && queueTimerState == TimerState.Default && VideoAdHandler.CanShowVideoAd() ;
				NGUITools.SetActive(videoAd.gameObject, shouldShowIndicator);
				// Pulls the label's right edge further in, -60 rather than -22, while the
				// indicator is visible.
				progressBarLabel.rightAnchor.absolute = shouldShowIndicator ? -60 : -22;
			}
		}
	}

	public void SetTimerForSpeedupWindow(){
		// Hands the followed timer to the speed-up items window through its static field.
		UISpeedUpItems.timerPressed = m_QueueTimer;
	}

	public void RequestHelp()
	{
		// Forwards the followed timer to the game manager's help request.
		GameManager.Instance.RequestHelp(m_QueueTimer);
	}
}
