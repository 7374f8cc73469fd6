/*
 * Builds a scrollable overlay with one reward panel per castle level in ReferralRewards. Each
 * panel gets a title, a gold row and any item rows. Start builds the panels once, one frame after
 * startup, while OnEnable scrolls the view back to its start each time the overlay is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SimpleJson;
using System;
using I2.Loc;

public class UIReferralRewardsOverlay : MonoBehaviour {

	public UITable table;
	public GameObject prizePrefab;
	public GameObject rewardRowPrefab;
	public UIScrollView scrollView;

	void Awake () {

	}

	void Start ()
	{
		StartCoroutine (ShowPrizes ());
	}

	void OnEnable ()
	{
		// Clears any drag and resets the scroll position. If a SpringPanel is present it is
		// re-enabled so the panel can settle at the reset position.
		scrollView.SetDragAmount (0, 0, false);
		scrollView.ResetPosition ();
		scrollView.UpdatePosition ();
		if (GetComponent<SpringPanel>() != null)
			GetComponent<SpringPanel>().enabled = true;
	}

	IEnumerator ShowPrizes ()
	{
		// Waits until the end of the frame before building the panels.
		yield return new WaitForEndOfFrame ();
		DisplayPrizes ();
	}

	/// <summary>
	/// For each level, a prize panel is stretched across the table's parent with 10 units of inset
	/// and is named after the level. A gold row, inset by 20 units inside the panel's grid, shows
	/// the formatted gold amount as "1x".
	/// </summary>
	void DisplayPrizes ()
	{
		foreach (KeyValuePair<UInt32, JSONNode> pair in Game.Instance.ReferralRewards)
		{
			GameObject prize 											 = NGUITools.AddChild(table.gameObject, prizePrefab);
			UIWidget uiWidget 											 = prize.GetComponent<UIWidget> ();
			UIGameEventRewardDisplay uiGameEventPrizeDisplay 			 = prize.GetComponent<UIGameEventRewardDisplay> ();
			var title 													 = ScriptLocalization.CastleRewardsTitle.Replace("{LEVEL}", pair.Key.ToString ());
			JSONArray items 											 = pair.Value.GetValue ("items") as JSONArray;

			uiWidget.leftAnchor.target 									 = table.transform.parent.transform;
			uiWidget.rightAnchor.target 								 = table.transform.parent.transform;
			uiWidget.leftAnchor.absolute 								 = 10;
			uiWidget.rightAnchor.absolute 								 = -10;
			uiWidget.ResetAndUpdateAnchors ();

			prize.name 													 = pair.Key.ToString ();
			var gold 													 = ConvertJson.ToUInt32 (pair.Value.GetValue ("gold"));
			GameObject goldRewardPrize 									 = NGUITools.AddChild(uiGameEventPrizeDisplay.grid.gameObject, rewardRowPrefab);
			UIGameEventRewardDisplay uiGameEventRewardDisplay 			 = uiGameEventPrizeDisplay.GetComponent<UIGameEventRewardDisplay> ();
			UIWidget goldUIWidget 										 = goldRewardPrize.GetComponent<UIWidget> ();
			UIGameEventLeaderboardsPrizeDisplay goldUIGameEventRewardItem = goldRewardPrize.GetComponent<UIGameEventLeaderboardsPrizeDisplay> ();
			uiGameEventRewardDisplay.title.text 						 = title;

			goldUIWidget.leftAnchor.target 								 = uiGameEventPrizeDisplay.grid.transform.parent.transform;
			goldUIWidget.rightAnchor.target 							 = uiGameEventPrizeDisplay.grid.transform.parent.transform;
			goldUIWidget.leftAnchor.absolute 							 = 20;
			goldUIWidget.rightAnchor.absolute 							 = -20;
			goldUIWidget.ResetAndUpdateAnchors ();

			goldUIGameEventRewardItem.prizeName.text 					 = Utils.FormatNumber (gold) + " " + ScriptLocalization.Gold; 
			goldUIGameEventRewardItem.multiplier.text 					 = "1x";
			goldUIGameEventRewardItem.icon.spriteName 					 = "gold_s";
						
			// The grid is repositioned after the gold row is added; item rows are added afterwards
			// through Set, and only when "items" is an array.
			uiGameEventPrizeDisplay.grid.Reposition ();

			if (items != null)
			{
				uiGameEventPrizeDisplay.Set (title, items, rewardRowPrefab, GameEventPrize.EventPrizeType.Item);
			}
		}
		// Lays out all panels once every level has been added.
		table.Reposition ();
	}
}
