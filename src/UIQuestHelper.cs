/*
 * Shows the recommended quest's short description each time it is enabled, and opens the city
 * quests window on click.
 */
using UnityEngine;

public class UIQuestHelper : MonoBehaviour
{
	public UILabel description;
	public UIButton openQuestsButton;

	private void Awake()
	{
		EventDelegate.Set(openQuestsButton.onClick, () => UIWindow.Show(GameManager.Instance.uiWindows.cityQuests));
	}

	private void OnEnable()
	{
		CityQuest quest = GameManager.Instance.recommendedQuest;
		// With no recommended quest, the text is left empty.
		description.text = quest != null ? quest.GetShortDescription() : string.Empty;
	}
}
