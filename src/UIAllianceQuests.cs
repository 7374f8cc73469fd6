/*
 * Runs the alliance-quests window. While enabled it listens to GameManager.UpdateAllianceQuests
 * and shows a progress bar only when an alliance quest is in progress. It builds one
 * UIAllianceQuestItem for each entry in GameManager.Instance.allianceQuests. A repeating
 * UpdateTimer counts down once per second to the next quest refresh. OnDisable removes the
 * subscription and the repeating call, so OnEnable and OnDisable must stay paired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceQuests : MonoBehaviour
{
	public UIScrollView scrollView;
	public UICustomGridList grid;
	public GameObject allianceQuestPrefab;
	public UIWidget progressBarHolderWidget;
	public UIProgressBar progressBar;
	public GameObject noQuestsLeftContainer;

	public UIButton collectAll;

	public UILabel refreshInLabel;

	/// <summary>
	/// Whole seconds left until the quest list refreshes. It is set once in OnEnable and then only
	/// decremented by UpdateTimer, never re-read from the clock.
	/// </summary>
	private int allianceQuestSecondsLeftTillRefresh;

	public void OnEnable()
	{
		GameManager.UpdateAllianceQuests += UpdateAllianceQuests;

		if (!GameManager.isAllianceQuestInProgress)
		{
			// The holder's bottom anchor offset is 0 when the bar is hidden and -90 when it is
			// shown.
			this.progressBarHolderWidget.bottomAnchor.absolute = 0;
			NGUITools.SetActive(this.progressBarHolderWidget.gameObject, false);
		}
		else
		{
			this.progressBar.gameObject.GetComponent<UIQueueTimer>().DisplayTimer(Game.Instance.AllianceQuestTimer);
			this.progressBarHolderWidget.bottomAnchor.absolute = -90;
			NGUITools.SetActive(this.progressBarHolderWidget.gameObject, true);
		}

		this.UpdateAllianceQuests();
		
		// Visibility follows the current VIP level's AutoCompleteAllianceQuests flag, whether or
		// not VIP is active.
		NGUITools.SetActive(this.collectAll.gameObject, Game.VIPLevels[Game.Instance.VipState.Level].AutoCompleteAllianceQuests);

		// The first tick is queued after 0.001 seconds and runs on a later frame, so it already
		// sees the countdown set on the next line.
		InvokeRepeating("UpdateTimer", 0.001f, 1);

		this.allianceQuestSecondsLeftTillRefresh = (int)(GameManager.dateForAllianceQuestsRefresh - DateTime.UtcNow).TotalSeconds;
	}

	public void OnRefreshQuestPressed()
	{
		var itemRefreshStoreItem = Game.Instance.Items.GetRefreshQuestsStoreItem(ItemRefreshQuests.Type.Alliance);

		GameManager.Instance.uiScripts.uiShowItems.ShowRefreshQuestsItems(0, itemRefreshStoreItem);
	}

	public void OnCollectAllPressed()
	{
		//Collect all completable quests

		if (GameManager.Instance.allianceQuests.Count == 0)
		{
			return;
		}
		// Collecting all needs a VIP level that grants CompleteAllQuests. If the level grants it
		// but VIP is inactive, the activation window opens; otherwise a modal explains the
		// feature. A copy of the list is passed because AllianceQuestCollectResponse removes
		// entries from the original.
		if (Game.VIPLevels[Game.Instance.VipState.Level].CompleteAllQuests)
		{
			if (Game.Instance.VipState.IsActive)
				GameManager.Instance.CollectAllianceQuests(new List<AllianceQuest>(GameManager.Instance.allianceQuests), AllianceQuestCollectResponse);
			else
				GameManager.Instance.LaunchActivateVIPWindow();
		}
		else
		{
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.VipDialogTitle, string.Empty, I2.Loc.ScriptLocalization.CollectAllQuestsButtonDescription, true);
		}
	}

	/// <summary>
	/// On success removes the quest from the shared list and rebuilds the window; a failed response
	/// changes nothing.
	/// </summary>
	public void AllianceQuestCollectResponse(bool ok, AllianceQuest quest)
	{
		if (ok)
		{
			GameManager.Instance.allianceQuests.Remove(quest);
			UpdateAllianceQuests();
		}
	}


	public void UpdateTimer()
	{
		// The post-decrement shows the current value, then lowers the field. With 3 seconds left,
		// the ticks show 3, 2 and 1, then an empty label.
		if (this.allianceQuestSecondsLeftTillRefresh > 0)
		{
			// Right-to-left languages put the time before the caption.
			if (I2.Loc.LocalizationManager.IsRight2Left)
			{
				string hours = Utils.FormatTime((this.allianceQuestSecondsLeftTillRefresh--)) + " " + I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer;
				this.refreshInLabel.text = hours;
			}
			else
			{
				string hours = I2.Loc.ScriptLocalization.DailyQuestRefreshQuestsTimer + " " + Utils.FormatTime((this.allianceQuestSecondsLeftTillRefresh--));
				this.refreshInLabel.text = hours;
			}
		}
		else
		{
			this.refreshInLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Old items are gathered into a list first and then destroyed, rather than destroyed inside
	/// the transform loop.
	/// </summary>
	public void UpdateAllianceQuests()
	{
		//Clean window and add the quests again

		var childList = new List<GameObject>();
		foreach (Transform child in this.grid.transform)
		{
			childList.Add(child.gameObject);
		}
		childList.ForEach(child=>Destroy(child));

		//Create the items and populate data
		foreach (var quest in GameManager.Instance.allianceQuests)
		{
			var item = NGUITools.AddChild(this.grid.gameObject, this.allianceQuestPrefab);
			var allianceQuestItem = item.GetComponent<UIAllianceQuestItem>();
			allianceQuestItem.Set(quest);

			var widget = item.GetComponent<UIWidget>();
			// Each new item is stretched to the scroll view's full width.
			widget.leftAnchor.target = this.scrollView.transform;
			widget.leftAnchor.absolute = 0;
			widget.rightAnchor.target = this.scrollView.transform;
			widget.rightAnchor.absolute = 0;
			widget.ResetAndUpdateAnchors();
		}

		// The empty-state container is shown only when the shared list has no quests.
		if (GameManager.Instance.allianceQuests.Count == 0)
		{
			NGUITools.SetActive(this.noQuestsLeftContainer, true);
		}
		else
		{
			NGUITools.SetActive(this.noQuestsLeftContainer, false);
		}

		scrollView.ResetPosition();
		this.ResetPositions();
		this.grid.GetComponent<UIAnchor>().enabled = true;
	}

	public void OnDisable()
	{
		GameManager.UpdateAllianceQuests -= UpdateAllianceQuests;
		CancelInvoke("UpdateTimer");
	}


	/// <summary>
	/// The grid is repositioned every frame, so height changes from expanding or collapsing items
	/// are picked up even without an explicit ResetPositions call.
	/// </summary>
	public void Update()
	{
		this.ResetPositions();
	}

	public void ResetPositions()
	{
		this.grid.Reposition(0);
	}
}
