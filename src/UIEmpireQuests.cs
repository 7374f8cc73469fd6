/*
 * A quest window with a daily tab and a VIP tab sharing one grid. UpdateView rebuilds the rows of
 * the shown list on enable, on both quest events, on tab changes and after a start or collection.
 * A row starts an Available quest or collects a Completed one, and collect all sends every
 * completed quest of the shown tab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Daily quests (GameManager.dailyQuests) and VIP quests (GameManager.vipQuests): start, collect, collect all.
public class UIEmpireQuests : MonoBehaviour
{
	public UIToggle dailyTab;
	public UIToggle vipTab;
	public UIGrid grid;
	public GameObject rowPrefab;
	public UIButton collectAllButton;

	/// <summary>
	/// False shows the daily quests, true the VIP quests.
	/// </summary>
	private bool m_ShowVip;

	private void Awake()
	{
		// Only the toggle that turns on switches the tab; its change when turning off is ignored.
		EventDelegate.Add(dailyTab.onChange, () => { if (dailyTab.value) ShowTab(false); });
		EventDelegate.Add(vipTab.onChange, () => { if (vipTab.value) ShowTab(true); });
		EventDelegate.Set(collectAllButton.onClick, CollectAll);
	}

	private void OnEnable()
	{
		GameManager.UpdateDailyQuests += UpdateView;
		GameManager.UpdateVipQuests += UpdateView;
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateDailyQuests -= UpdateView;
		GameManager.UpdateVipQuests -= UpdateView;
	}

	public void ShowTab(bool vip)
	{
		m_ShowVip = vip;
		UpdateView();
	}

	private void UpdateView()
	{
		Utils.ClearChildren(grid.transform);
		bool anyCompleted = false;
		if (m_ShowVip)
		{
			foreach (AllianceQuest quest in GameManager.Instance.vipQuests)
			{
				AllianceQuest q = quest;
				// Collect all is enabled when any listed quest of the shown tab is completed.
				anyCompleted |= q.QuestStatus == AllianceQuest.Status.Completed;
				AddRow("vip " + q.Id, q.GetTitle() + " " + Utils.FormatTime(q.TimeNeeded) + "\n" + q.QuestStatus, q.QuestStatus, () =>
				{
					// The status is read at click time, so the row acts on the quest's current
					// state.
					if (q.QuestStatus == AllianceQuest.Status.Available)
						GameManager.Instance.StartVipQuest(q, ok => OnStarted(ok, () => q.QuestStatus = AllianceQuest.Status.Started));
					else if (q.QuestStatus == AllianceQuest.Status.Completed)
						GameManager.Instance.CollectVipQuest(q, OnVipCollected);
				});
			}
		}
		else
		{
			foreach (DailyQuest quest in GameManager.Instance.dailyQuests)
			{
				DailyQuest q = quest;
				anyCompleted |= q.QuestStatus == DailyQuest.Status.Completed;
				// Daily rows have no title of their own, only the localized "Quest" text and the
				// id, with the status on a second line.
				AddRow("daily " + q.Id, I2.Loc.ScriptLocalization.Quest + " " + q.Id + "\n" + q.QuestStatus, q.QuestStatus, () =>
				{
					if (q.QuestStatus == DailyQuest.Status.Available)
						GameManager.Instance.StartDailyQuest(q, ok => OnStarted(ok, () => q.QuestStatus = DailyQuest.Status.Started));
					else if (q.QuestStatus == DailyQuest.Status.Completed)
						GameManager.Instance.CollectDailyQuest(q, OnDailyCollected);
				});
			}
		}
		grid.Reposition();
		collectAllButton.isEnabled = anyCompleted;
	}

	private void AddRow(string name, string text, object status, EventDelegate.Callback onClick)
	{
		GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
		row.name = name;
		row.GetComponent<UILabel>().text = text;
		UIButton button = row.GetComponent<UIButton>();
		// Statuses are compared by name so one row builder serves both enums; only a Started
		// quest's row is disabled.
		button.isEnabled = status.ToString() != "Started";
		EventDelegate.Set(button.onClick, onClick);
	}

	private void OnStarted(bool ok, Action setStarted)
	{
		if (ok)
		{
			// On success the local status is set to Started and all available quests are updated
			// before the view is rebuilt.
			setStarted();
			GameManager.Instance.UpdateAllAvailableQuests();
			UpdateView();
		}
	}

	private void OnDailyCollected(bool ok, DailyQuest quest)
	{
		if (ok)
		{
			// A confirmed collection removes the quest from the local list.
			GameManager.Instance.dailyQuests.Remove(quest);
			UpdateView();
		}
	}

	private void OnVipCollected(bool ok, AllianceQuest quest)
	{
		if (ok)
		{
			GameManager.Instance.vipQuests.Remove(quest);
			UpdateView();
		}
	}

	private void CollectAll()
	{
		if (m_ShowVip)
		{
			// Only completed quests are sent, with OnVipCollected as the callback that removes
			// confirmed ones.
			GameManager.Instance.CollectVipQuests(GameManager.Instance.vipQuests.FindAll(x => x.QuestStatus == AllianceQuest.Status.Completed), OnVipCollected);
		}
		else
		{
			GameManager.Instance.CollectDailyQuests(GameManager.Instance.dailyQuests.FindAll(x => x.QuestStatus == DailyQuest.Status.Completed), OnDailyCollected);
		}
	}
}
