/*
 * Shows one alliance quest as a list item. Set copies the quest's title, duration, icon and status
 * into the labels and buttons. Toggle expands or collapses a rewards list built under rewardsGrid.
 * The start and collect handlers call GameManager. On a successful response they update the
 * quest's status or the shared quest list, then rebuild the parent UIAllianceQuests window. Set
 * must run before Toggle or the button handlers, since all of them read m_AllianceQuest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIAllianceQuestItem : MonoBehaviour
{
	public UISprite bulletSprite;
	public UILabel questTypeLabel;
	public UIButton startQuestButton;
	public UILabel startQuestButtonLabel;
	public UIButton collectQuestButton;
	public UIGrid rewardsGrid;
	public GameObject rewardsItemPrefab;
	private AllianceQuest m_AllianceQuest;
	private int allianceQuestId;
	private int duration;
	private int id;
	[HideInInspector]
	public bool extended;
	/// <summary>
	/// Pixel height of each reward row. It is also the unit by which Toggle grows and shrinks the
	/// item.
	/// </summary>
	private int rewardHeight = 50;

	public AllianceQuest AllianceQuest
	{
		get
		{
			return this.m_AllianceQuest;
		}
	}

	/// <summary>
	/// Set disables or hides buttons but only re-enables the start button, so calling it twice on
	/// one item keeps earlier changes. UIAllianceQuests creates a fresh item for each quest on
	/// every rebuild.
	/// </summary>
	public void Set(AllianceQuest allianceQuest)
	{
		this.m_AllianceQuest = allianceQuest;
		this.questTypeLabel.text = this.m_AllianceQuest.GetTitle();
		this.startQuestButtonLabel.text = Utils.FormatTime(this.m_AllianceQuest.TimeNeeded);
		this.bulletSprite.spriteName = this.m_AllianceQuest.spriteName;

		Debug.Log(" AQ status: " + this.m_AllianceQuest.QuestStatus.ToString());

		// An available quest can be started unless GameManager reports that another alliance quest
		// is already running.
		if (this.m_AllianceQuest.QuestStatus == global::AllianceQuest.Status.Available)
		{
			this.startQuestButton.isEnabled = true;

			//if Alliance quest in progress change UI
			if (GameManager.isAllianceQuestInProgress)
				this.startQuestButton.isEnabled = false;
		}
		// A completed quest swaps the start button for the collect button. So does an available
		// quest when VIP is active and the current VIP level auto-completes alliance quests.
		if (this.m_AllianceQuest.QuestStatus == global::AllianceQuest.Status.Completed ||
		    (this.m_AllianceQuest.QuestStatus == global::AllianceQuest.Status.Available && Game.Instance.VipState.IsActive && Game.VIPLevels[Game.Instance.VipState.Level].AutoCompleteAllianceQuests))
		{
			this.startQuestButton.gameObject.SetActive(false);
			this.collectQuestButton.gameObject.SetActive(true);
		}
		// A started quest hides the start button; the collect button keeps whatever state it
		// already has.
		if (this.m_AllianceQuest.QuestStatus == global::AllianceQuest.Status.Started)
		{
			this.startQuestButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Expanding adds a title row plus one row per non-zero reward, then grows the widget by
	/// rewardHeight × (children + 1). Collapsing subtracts the same amount. With two rewards there
	/// are 3 children, so the height grows by 50 × 4 = 200 and later shrinks by 200.
	/// </summary>
	public void Toggle()
	{
		if (this.extended)
		{
			UIWidget component = base.GetComponent<UIWidget>();
			if (component != null)
			{
				// The height is reduced while childCount still counts the reward rows, so it
				// matches what expanding added.
				component.height -= this.rewardHeight * (this.rewardsGrid.transform.childCount + 1);
				List<Transform> childList = this.rewardsGrid.GetChildList();
				foreach (Transform item in childList)
				{
					UnityEngine.Object.Destroy(item.gameObject);
				}
			}
		}
		else
		{
			// The title row reuses the reward prefab with the "_empty" sprite, hides its "Border"
			// child and gets a larger bold-italic label.
			GameObject titleRow = this.AddRewardRow("_empty", I2.Loc.ScriptLocalization.Rewards);
			titleRow.transform.Find("Border").gameObject.SetActive(false);
			UILabel titleLabel = titleRow.transform.Find("Label").GetComponent<UILabel>();
			titleLabel.leftAnchor.absolute = 10;
			titleLabel.fontStyle = FontStyle.BoldAndItalic;
			titleLabel.fontSize = 26;
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Power) != 0)
			{
				this.AddRewardRow("power_s", I2.Loc.ScriptLocalization.Power + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Power)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Experience) != 0)
			{
				// Only the first active booster named "lordXpBooster" counts. Its BonusValue is
				// treated as a percentage of the reward.
				Booster xp = Game.Instance.ActiveBoosts.FirstOrDefault((Booster x) => x.BoosterName == "lordXpBooster");
				int xpAmount = this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Experience);
				// The product is formed as a long, divided as a float and cut to an int. For
				// example, 1000 XP with BonusValue 20 gives (1000 × 20) / 100 = 200, shown after
				// "+ ".
				string xpBonus = xp != null ? string.Concat("+ ", Utils.FormatNumber((int)((float)(xpAmount * (long)xp.BonusValue) / 100))) : string.Empty;
				this.AddRewardRow("xp_s", I2.Loc.ScriptLocalization.XPResource + ": " + Utils.FormatNumber((long)xpAmount) + " " + xpBonus);
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Food) != 0)
			{
				this.AddRewardRow("food_s", I2.Loc.ScriptLocalization.FoodResource + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Food)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Iron) != 0)
			{
				this.AddRewardRow("iron_s", I2.Loc.ScriptLocalization.IronResource + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Iron)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Loyalty) != 0)
			{
				this.AddRewardRow("localty_s", I2.Loc.ScriptLocalization.Loyalty + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Loyalty)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Silver) != 0)
			{
				this.AddRewardRow("silver_s", I2.Loc.ScriptLocalization.SilverResource + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Silver)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Stone) != 0)
			{
				this.AddRewardRow("stone_s", I2.Loc.ScriptLocalization.StoneResource + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Stone)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Wood) != 0)
			{
				this.AddRewardRow("wood_s", I2.Loc.ScriptLocalization.WoodResource + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.Wood)) + " ");
			}
			if (this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.AlliancePoints) != 0)
			{
				this.AddRewardRow("alliance_points", I2.Loc.ScriptLocalization.AlliancePoints + ": " + Utils.FormatNumber((long)this.m_AllianceQuest.GetRewardValue(global::AllianceQuest.Reward.AlliancePoints)) + " ");
			}
			UIWidget widget = base.GetComponent<UIWidget>();
			if (widget != null)
			{
				// The title row is counted among the children, and one more rewardHeight is added
				// on top.
				widget.height += this.rewardHeight * (this.rewardsGrid.transform.childCount + 1);
			}
		}
		// The flag flips after either branch. The parent then repositions its grid so items below
		// this one move to fit the new height.
		this.extended = !this.extended;
		GameManager.Instance.uiWindows.allianceQuests.GetComponent<UIAllianceQuests>().ResetPositions();
	}

	/// <summary>
	/// Adds a row from rewardsItemPrefab under rewardsGrid; the prefab must have children named
	/// "Sprite" and "Label". The row is stretched to the grid width minus 20 pixels on each side,
	/// and the grid is repositioned at once so rows stack. The row is returned so the caller can
	/// restyle it.
	/// </summary>
	public GameObject AddRewardRow(string iconName, string text)
	{
		GameObject gameObject = NGUITools.AddChild(this.rewardsGrid.gameObject, this.rewardsItemPrefab);
		UIWidget component = gameObject.GetComponent<UIWidget>();
		component.height = this.rewardHeight;
		gameObject.transform.Find("Sprite").GetComponent<UISprite>().spriteName = iconName;
		gameObject.transform.Find("Label").GetComponent<UILabel>().text = text;
		component.leftAnchor.target = this.rewardsGrid.transform;
		component.leftAnchor.absolute = 20;
		component.rightAnchor.target = this.rewardsGrid.transform;
		component.rightAnchor.absolute = -20;
		component.ResetAndUpdateAnchors();
		this.rewardsGrid.repositionNow = true;
		this.rewardsGrid.Reposition();
		return gameObject;
	}

	/// <summary>
	/// The outcome arrives later, through AllianceQuestStartResponse.
	/// </summary>
	public void StartAllianceQuest()
	{
		GameManager.Instance.StartAllianceQuest(m_AllianceQuest, AllianceQuestStartResponse);


	}

	private void AllianceQuestStartResponse(bool ok)
	{
		if(ok){
			// On success the local status becomes Started at once. The window and GameManager's
			// available quests are then rebuilt, which runs Set again for each item. A failed
			// response changes nothing.
			this.m_AllianceQuest.QuestStatus = global::AllianceQuest.Status.Started;
			GameManager.Instance.uiWindows.allianceQuests.gameObject.GetComponent<UIAllianceQuests>().UpdateAllianceQuests();
			GameManager.Instance.UpdateAllAvailableQuests();
		}
	}

	public void CollectAllianceQuest()
	{
		GameManager.Instance.CollectAllianceQuest(this.m_AllianceQuest, AllianceQuestCollectResponse);
	}

	/// <summary>
	/// On success the returned quest is removed from GameManager's shared list and the window is
	/// rebuilt. That rebuild destroys this item along with every other child of the grid.
	/// </summary>
	public void AllianceQuestCollectResponse(bool ok, AllianceQuest quest)
	{
		if(ok){
			GameManager.Instance.allianceQuests.Remove(quest);
			GameManager.Instance.uiWindows.allianceQuests.gameObject.GetComponent<UIAllianceQuests>().UpdateAllianceQuests();
		}
	}
}
