/*
 * Shows or hides the recommended quest's summary; a click opens its details with this component as
 * the display.
 */
using UnityEngine;

public class UIRecommendedQuest : MonoBehaviour
{
	public UILabel description;

	/// <summary>
	/// Called through NGUI's OnClick message when this object is clicked.
	/// </summary>
	private void OnClick()
	{
		GameManager.Instance.uiScripts.uiQuestDetails.StartUpdateDisplay(GameManager.Instance.recommendedQuest, GameManager.Instance.uiScripts.uiRecommendedQuest);
	}

	public void HighlightQuest()
	{
		CityQuest quest = GameManager.Instance.recommendedQuest;
		NGUITools.SetActive(gameObject, quest != null);
		if (quest != null)
		{
			description.text = quest.GetShortDescription();
		}
	}
}
