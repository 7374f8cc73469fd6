/*
 * Refreshes the quests hub each time it is enabled. Each category shows a check icon when a quest
 * is completed, or, for daily, alliance and VIP, when any quests exist and the active VIP level
 * auto-completes that category; otherwise it shows an arrow. Players outside an alliance get the
 * alliance click rerouted to a join-or-alliance launcher. Without active VIP, the VIP click opens
 * the activation window. It then records the seconds left until each category refreshes and counts
 * them down once per second in UpdateTimers, until OnDisable stops the countdown.
 */
using UnityEngine;
using System;

public class UIRecommendedQuests : MonoBehaviour
{
	public GameObject  empireQuests;
	public GameObject dailyQuests;
	public GameObject allianceQuests;
	public GameObject VIPQuests;

	public UISprite checkIconEmpireQuests;
	public UISprite checkIconDailyQuests;
	public UISprite checkIconAllianceQuests;
	public UISprite checkIconVIPQuests;

	public UISprite arrowCityQuests;
	public UISprite arrowDailyQuests;
	public UISprite arrowAllianceQuests;
	public UISprite arrowVipQuests;

	public UILabel dailyQuestsTimeLeftLabel;
	public UILabel allianceQuestsTimeLeftLabel;
	public UILabel vipQuestsTimeLeftLabel;

	/// <summary>
	/// Local countdowns taken once in OnEnable; they are decremented per tick rather than
	/// recomputed from the clock.
	/// </summary>
	private int dailyQuestSecondsLeftTillRefresh;
	private int allianceQuestSecondsLeftTillRefresh;
	private int vipQuestSecondsLeftTillRefresh;

	private UIButton allianceQuestsButton;
	private UIWindowButton allianceQuestsWindowButton;

	private UIButton vipQuestsButton;
	private UIWindowButton vipQuestsWindowButton;

	void Awake()
	{
		// Cached in Awake, which Unity runs before the first OnEnable that uses them.
		allianceQuestsButton = allianceQuests.GetComponent<UIButton>();
		allianceQuestsWindowButton = allianceQuests.GetComponent<UIWindowButton>();

		vipQuestsButton = VIPQuests.GetComponent<UIButton>();
		vipQuestsWindowButton = VIPQuests.GetComponent<UIWindowButton>();
	}

	public void OnEnable()
	{
		bool autoComplete = true;
		// Each auto-complete flag is true only with an active VIP state whose level grants
		// auto-completion for that category.
		bool hasAutoCompleteDayly = Game.Instance.VipState.IsActive && Game.VIPLevels[Game.Instance.VipState.Level].AutoCompleteDailyQuests == autoComplete;
		bool hasAutoCompleteAlliance = Game.Instance.VipState.IsActive && Game.VIPLevels[Game.Instance.VipState.Level].AutoCompleteAllianceQuests == autoComplete;
		bool hasAutoCompleteVip = Game.Instance.VipState.IsActive && Game.VIPLevels[Game.Instance.VipState.Level].AutoCompleteVipQuests == autoComplete;

		if (GameManager.Instance.cityQuests.Find(x => x.GetQuestCategory() == CityQuest.Category.Completed) != null)
		{
			checkIconEmpireQuests.cachedGameObject.SetActive(true);
			arrowCityQuests.cachedGameObject.SetActive(false);
		}
		else
		{
			checkIconEmpireQuests.cachedGameObject.SetActive(false);
			arrowCityQuests.cachedGameObject.SetActive(true);
		}

		if (GameManager.Instance.dailyQuests.Find(x => x.QuestStatus == DailyQuest.Status.Completed) != null
		    || (GameManager.Instance.dailyQuests.Count > 0 && hasAutoCompleteDayly))
		{
			checkIconDailyQuests.cachedGameObject.SetActive(true);
			arrowDailyQuests.cachedGameObject.SetActive(false);
		}
		else
		{
			checkIconDailyQuests.cachedGameObject.SetActive(false);
			arrowDailyQuests.cachedGameObject.SetActive(true);
		}

		if (Game.Instance.User.IsInAlliance)
		{
			allianceQuestsWindowButton.enabled = true;
			// Members get the window button back, and any click handler left from a non-member
			// visit is cleared.
			allianceQuestsButton.onClick.Clear();

			if (GameManager.Instance.allianceQuests.Find(x => x.QuestStatus == AllianceQuest.Status.Completed) != null 
			    || (GameManager.Instance.allianceQuests.Count > 0 && hasAutoCompleteAlliance))
			{
				checkIconAllianceQuests.cachedGameObject.SetActive(true);
				arrowAllianceQuests.cachedGameObject.SetActive(false);
			}
			else
			{
				checkIconAllianceQuests.cachedGameObject.SetActive(false);
				arrowAllianceQuests.cachedGameObject.SetActive(true);
			}
		}
		else
		{
			allianceQuestsWindowButton.enabled = false;

			// Non-members have the window button disabled and the click handler replaced.
			EventDelegate.Set(allianceQuestsButton.onClick, GameManager.Instance.LaunchJoinAllianceOrAllianceWindow);
		}

		// Without a VIP quest list the VIP icons, button and timer are all left untouched.
		if (GameManager.Instance.vipQuests != null)
		{
			if (GameManager.Instance.vipQuests.Find(x => x.QuestStatus == AllianceQuest.Status.Completed) != null 
			    || (GameManager.Instance.vipQuests.Count > 0 && hasAutoCompleteVip))
			{
				checkIconVIPQuests.cachedGameObject.SetActive(true);
				arrowVipQuests.cachedGameObject.SetActive(false);
			}
			else
			{
				checkIconVIPQuests.cachedGameObject.SetActive(false);
				arrowVipQuests.cachedGameObject.SetActive(true);
			}

			if (Game.Instance.VipState.IsActive)
			{
				vipQuestsWindowButton.window = GameManager.Instance.uiWindows.empireQuests;
				vipQuestsButton.onClick.Clear();
			}
			else
			{
				vipQuestsWindowButton.window = null;
				EventDelegate.Set(vipQuestsButton.onClick, GameManager.Instance.LaunchActivateVIPWindow);
			}
		}

		// The first call comes after OnEnable returns, so the counters set below are ready by
		// then.
		InvokeRepeating("UpdateTimers", 0.001f, 1.0f);

		dailyQuestSecondsLeftTillRefresh = (int)(GameManager.dateForDailyQuestsRefresh - DateTime.UtcNow).TotalSeconds;
		allianceQuestSecondsLeftTillRefresh = (int)(GameManager.dateForAllianceQuestsRefresh - DateTime.UtcNow).TotalSeconds;
		if (GameManager.Instance.vipQuests != null)
			vipQuestSecondsLeftTillRefresh = (int)(GameManager.dateForVipQuestsRefresh - DateTime.UtcNow).TotalSeconds;
	}

	public void UpdateTimers()
	{
		// Post-decrement shows the current value and then lowers it; starting at 3, ticks show 3,
		// 2 and 1, then an empty label. A refresh date already in the past gives zero or less and
		// an empty label at once.
		if (dailyQuestSecondsLeftTillRefresh > 0)
		{
			// Right-to-left languages put the time before the text.
			if (I2.Loc.LocalizationManager.IsRight2Left) {
				dailyQuestsTimeLeftLabel.text = Utils.FormatTime (dailyQuestSecondsLeftTillRefresh--) + " " + I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer;
			} else {
				dailyQuestsTimeLeftLabel.text =  I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer + " " + Utils.FormatTime(dailyQuestSecondsLeftTillRefresh--);	
			}
		}
		else
			dailyQuestsTimeLeftLabel.text = string.Empty;

		if (allianceQuestSecondsLeftTillRefresh > 0)
		{
			if (I2.Loc.LocalizationManager.IsRight2Left) {
				allianceQuestsTimeLeftLabel.text = Utils.FormatTime (allianceQuestSecondsLeftTillRefresh--) + " " + I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer;
			} else {
				allianceQuestsTimeLeftLabel.text =  I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer + " " + Utils.FormatTime(allianceQuestSecondsLeftTillRefresh--);
			}
		}
		else
			allianceQuestsTimeLeftLabel.text = string.Empty;

		// The VIP label is only touched when a VIP quest list exists, which matches when OnEnable
		// sets its counter.
		if (GameManager.Instance.vipQuests != null)
		{
			if (vipQuestSecondsLeftTillRefresh > 0)
			{
				if (I2.Loc.LocalizationManager.IsRight2Left) {
					vipQuestsTimeLeftLabel.text = Utils.FormatTime (vipQuestSecondsLeftTillRefresh--) + " " + I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer;
				} else {
					vipQuestsTimeLeftLabel.text =  I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer + " " + Utils.FormatTime(vipQuestSecondsLeftTillRefresh--);
				}
			}
			else
				vipQuestsTimeLeftLabel.text = string.Empty;
		}
	}

	public void OnDisable()
	{
		// Stops the countdown so that re-enabling does not stack a second repeating call.
		CancelInvoke("UpdateTimers");
	}
}
