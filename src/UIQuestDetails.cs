/*
 * Shows a city quest's description and non-zero rewards, and offers collecting when the quest is
 * completed. Collecting also returns to the previous window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIQuestDetails : MonoBehaviour
{
	public UILabel title;
	public UILabel rewards;
	public UIButton collectButton;

	private CityQuest m_Quest;
	private QuestDisplay m_Display;

	private void Awake()
	{
		EventDelegate.Set(collectButton.onClick, () =>
		{
			GameManager.Instance.CollectCityQuest(m_Quest, m_Display);
			UIWindow.GoBack();
		});
	}

	public void StartUpdateDisplay(CityQuest quest, QuestDisplay display)
	{
		m_Quest = quest;
		m_Display = display;
		// A null quest is stored, but nothing is drawn and the window isn't opened.
		if (quest == null)
		{
			return;
		}
		title.text = quest.GetShortDescription();
		List<string> lines = new List<string>();
		// Walks every CityQuest.Reward value, so a reward missing from the list means its value is
		// 0.
		foreach (CityQuest.Reward reward in Enum.GetValues(typeof(CityQuest.Reward)))
		{
			int value = quest.GetRewardValue(reward);
			if (value != 0)
			{
				lines.Add(reward + ": " + Utils.FormatNumber(value));
			}
		}
		rewards.text = string.Join("\n", lines.ToArray());
		NGUITools.SetActive(collectButton.gameObject, quest.GetQuestCategory() == CityQuest.Category.Completed);
		UIWindow.Show(GetComponent<UIPanel>());
	}
}
