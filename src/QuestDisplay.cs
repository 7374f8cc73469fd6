/*
 * Drives one row of the city-quest list. A row holds a CityQuest and fills its title and
 * description labels when SetQuest gets a non-null quest. Clicking a row stores its quest in the
 * static activeQuest and asks the quest-details window to show it. Header rows carry only a
 * category and ignore clicks. The collect button hands the quest and this row to GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuestDisplay : MonoBehaviour
{
	/// <summary>
	/// Kind of row. UICityQuests compares rows against HeaderRow to tell category headers from
	/// quest rows.
	/// </summary>
	public enum TypeRow {
		HeaderRow,
		RecommendedRow,
		CollectableRow,
		Row,
		None
	}

	public CityQuest quest;
	public TypeRow rowType;
	[SerializeField]
	public CityQuest.Category questCategory;

	public UILabel title;
	public UILabel shortDescription;
	public UISprite Icon;
	public GameObject collectButton;
	/// <summary>
	/// Static, so every row shares it, and each click on a non-header row overwrites it.
	/// </summary>
	public static CityQuest activeQuest;

	public bool isAdvisorDisplay;
	private string typeMessage = string.Empty;

	private void UpdateQuestDisplay()
	{
		if (this.quest != null)
		{
			if (this.shortDescription != null) this.shortDescription.text = string.Empty;
			if (this.title != null)
			{
				string text = this.quest.GetShortDescription();
				if (!string.IsNullOrEmpty(text))
				{
					this.title.text = text;
				}
				else
				{
					// If the localised text is missing, the label shows the quest ID so the row is
					// not blank.
					this.title.text = I2.Loc.ScriptLocalization.Quest  + " " + this.quest.GetID() + " not localised";
				}
			}

			if (this.shortDescription != null)
			{
				string description = this.quest.GetShortDescription();
				if (!string.IsNullOrEmpty(description))
				{
					// For right-to-left languages the NGUI colour-marked arrow goes after the text
					// and points "<", so it still leads the line as read.
					if (!I2.Loc.LocalizationManager.IsRight2Left)
					{
						this.shortDescription.text = "[F6CB51]>[-] " + description;
					}
					else
					{
						this.shortDescription.text = description + " [F6CB51]<[-] ";
					}
				}
				else
				{
					this.shortDescription.text = I2.Loc.ScriptLocalization.Quest + " " + this.quest.GetID() + " not localised";
				}
			}
		}
	}

	private void OnDisable()
	{
		// An advisor row puts the arrow-prefixed description back when it is disabled.
		if (this.isAdvisorDisplay && this.shortDescription.gameObject != null && this.quest != null)
		{
			this.shortDescription.text = "[F6CB51]>[-] " + this.quest.GetShortDescription();
		}
	}

	/// <summary>
	/// Waits 2 seconds, then types typeMessage into shortDescription one character per step, with
	/// "_" as a cursor on every other step. For "ab" the label reads "a" and then "ab_": each odd
	/// step strips any "_" before adding a letter.
	/// </summary>
	public IEnumerator TypeText()
	{
		yield return new WaitForSeconds(2f);
		bool showUnderscore = false;
		foreach (char letter in this.typeMessage.ToCharArray())
		{
			if (showUnderscore)
			{
				this.shortDescription.text = (this.shortDescription.text + letter) + "_";
				showUnderscore = false;
			}
			else
			{
				this.shortDescription.text = this.shortDescription.text.Replace("_", string.Empty);
				this.shortDescription.text += letter;
				showUnderscore = true;
			}
			// One frame plus 0.03 seconds passes between characters.
			yield return 0;
			yield return new WaitForSeconds(0.03f);
		}
	}

	public void OnClick()
	{
		// Header rows have no quest, so clicks on them change nothing.
		if (this.rowType != QuestDisplay.TypeRow.HeaderRow)
		{
			activeQuest = this.quest;
			this.ShowQuestDetails();
		}
	}

	public CityQuest GetQuest()
	{
		return this.quest;
	}

	public void SetQuest(CityQuest _q)
	{
		this.quest = _q;

		// A null quest only clears the field and leaves the labels with their earlier text, so
		// callers must hide such rows.
		if (this.quest != null)
		{
			UpdateQuestDisplay();
		}
	}

	public void ShowQuestDetails()
	{
		GameManager.Instance.uiScripts.uiQuestDetails.StartUpdateDisplay(this.quest, this);
	}

	public CityQuest.Category GetQuestCategory()
	{
		return this.questCategory;
	}

	public void CollectQuest()
	{
		GameManager.Instance.CollectCityQuest(this.quest, this);
	}
}
