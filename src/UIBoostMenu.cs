/*
 * Builds the scrollable boost list. On enable, and on every UpdateActiveMarchesViews event, it
 * clears the grid, waits a frame and adds one UIBoostMenuItem prefab for each listed boost,
 * passing any active Booster found by name. Temporary boosts are listed only if owned, still
 * active, or sold in an active store pack. The kingdomPass boost is listed only while a kingdom
 * pass booster is active.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class UIBoostMenu : MonoBehaviour
{
	public GameObject prefab;
	public UIGrid grid;
	public UIScrollView scrollView;

	private void UpdateView()
	{
		StartCoroutine(IUpdateView());
	}

	private IEnumerator IUpdateView()
	{
		// NGUITools.Destroy detaches each child before destroying it, which lowers childCount and
		// lets this loop end.
		while (grid.transform.childCount > 0)
		{
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}

		// Waits for the end of the frame so the destroyed rows are gone before new ones are added
		// and repositioned.
		yield return new WaitForEndOfFrame();

		foreach (KeyValuePair<string, string> boostInfo in ItemsHandler.AvailableBoosts)
		{
			Booster booster = Game.Instance.ActiveBoosts.Where(b => b.BoosterName == boostInfo.Value).FirstOrDefault();
			// -1 means no active booster, so it can never pass the timeLeft > 0 check.
			int timeLeft = -1;
			if (booster != null)
			{
				timeLeft = booster.TimeLeft;
			}
			if (ItemsHandler.TemporaryBoosts.Contains(boostInfo.Value))
			{
				if (Game.Instance.Items.HasTemporaryBooster(boostInfo.Value))
				{
					AddBoostListing(boostInfo.Value);
				}//If the user has a temporary building, he should be able to see it in the boost menu
				else if (timeLeft > 0)
				{
					AddBoostListing(boostInfo.Value);
				}//He should also be able to see it if he has an active effect for this temporary building
				else if (ItemsHandler.BoostsInActiveStorePacks.ContainsValue(boostInfo.Value))
				{
					AddBoostListing(boostInfo.Value);
				}//Also available boosts that can be purchased in Store Packs
			}
			else
			{
				AddBoostListing(boostInfo.Value);
			}

		}

		// Scrolls back to the top after each rebuild.
		scrollView.SetDragAmount(0, 0, false);

		grid.Reposition();
		grid.repositionNow = true;
	}

	/// <summary>
	/// Sums troop counts by reading troopsObject[tier][type] for each known troop. An empty object
	/// gives 0, and missing or non-positive amounts add nothing. For example, tier 1 with archers
	/// 50 and knights 20 returns 70.
	/// </summary>
	public int GetNumberOfTroops(SimpleJson.JSONNode troopsObject)
	{
		int troopTotalAmount = 0, troopAmount = 0;

		foreach (Troop troop in GameManager.Instance.troops)
		{
			troopAmount = 0;
			if (troopsObject.Count > 0)
			{
				object amount;
				SimpleJson.JSONNode node = troopsObject[troop.Tier.ToString()];
				if (node.TryGetValue(troop.Type.ToString(), out amount))
				{
					troopAmount = ConvertJson.ToInt32(amount);
				}
				else
				{
					troopAmount = 0;
				}
			}
			if (troopAmount > 0)
			{
				troopTotalAmount += troopAmount;
			}
		}

		return troopTotalAmount;
	}

	public void AddBoostListing(string boostInfo)
	{
		Booster booster = Game.Instance.ActiveBoosts.Where(b => b.BoosterName == boostInfo).FirstOrDefault();
		// The kingdomPass row is skipped unless some active boost is a kingdom pass booster.
		if (ItemsHandler.AvailableBoosts["kingdomPass"] == boostInfo)
		{
			if (!Game.Instance.ActiveBoosts.Any(x => x.IsKingdomPassBooster()))
			{
				return;
			}
		}
		GameObject newBoost = NGUITools.AddChild(grid.transform.gameObject, prefab);
		UIBoostMenuItem boostItemMenu = newBoost.GetComponent<UIBoostMenuItem>();
		UIWidget widget = newBoost.GetComponent<UIWidget>();
		// Zero-offset left and right anchors stretch each row to the scroll view's width.
		widget.leftAnchor.target = scrollView.transform;
		widget.leftAnchor.absolute = 0;
		widget.rightAnchor.target = scrollView.transform;
		widget.rightAnchor.absolute = 0;
		widget.ResetAndUpdateAnchors();
		boostItemMenu.SetValuesBoost(boostInfo, booster);
	}

	void OnEnable()
	{
		// Subscribes before the first build. OnDisable unsubscribes, so a disabled menu is never
		// rebuilt.
		GameManager.UpdateActiveMarchesViews += UpdateView;
		UpdateView();
	}

	void OnDisable()
	{
		GameManager.UpdateActiveMarchesViews -= UpdateView;
	}
}
