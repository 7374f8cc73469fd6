/*
 * Represents a VIP item that is either a bundle of VIP points or an amount of VIP time. The two
 * are told apart by comparing ItemName, taken from the "category" key, with the vipPoints name.
 * That comparison decides whether Quantity is a point count or seconds. It also selects the
 * localization placeholder, the icon and background thresholds, and the notification shown after
 * use. The UI setup methods clear the relevant button's handlers and route clicks through
 * HandleItemIfPossible.
 */
using UnityEngine;
using System;
using I2.Loc;
using SimpleJson;

public class ItemVipItem : Item {

	public string ItemName { get; private set; }

	public ItemVipItem(JSONNode itemObject)
	{
		object obj;
		itemObject.TryGetValue("category", out obj);
		ItemName = ConvertJson.ToString(obj);
		ItemCategory = ItemsHandler.ItemCategory.Special;

		Quantity = 1;
		// Points items read Quantity from "amount" and time items from "seconds"; if that key is
		// missing, Quantity stays at 1.
		if (ItemName == ItemsHandler.ItemCategoryTypeNames.vipPoints.ToString())
		{
			if (itemObject.TryGetValue("amount", out obj))
				Quantity = ConvertJson.ToUInt32 (obj);
		}
		else
		{
			if (itemObject.TryGetValue("seconds", out obj))
				Quantity = ConvertJson.ToUInt32 (obj);
		}
	}

	public override string GetTitle()
	{
		if (ItemName == ItemsHandler.ItemCategoryTypeNames.vipPoints.ToString())
		{
			// The localization key is ItemName plus "ItemTitle". Points items replace {POINTS}
			// with the formatted count, while time items replace {TIME} instead.
			string pointsName = ScriptLocalization.Get(ItemName + "ItemTitle", false);
			pointsName = pointsName.Replace("{POINTS}", Utils.FormatNumber(Quantity));
			if (LocalizationManager.IsRight2Left)
				pointsName = LocalizationManager.ApplyRTLfix(pointsName, 40, false);
			return pointsName;
        }
        
        string timeName = ScriptLocalization.Get(ItemName + "ItemTitle", false);
		timeName = timeName.Replace("{TIME}", Utils.FormatTimeFriendly(Quantity));
		if (LocalizationManager.IsRight2Left)
			timeName = LocalizationManager.ApplyRTLfix(timeName, 40, false);
		return timeName;
    }

	public override string GetDescription()
	{
		if (ItemName == ItemsHandler.ItemCategoryTypeNames.vipPoints.ToString())
		{
			string pointsName = ScriptLocalization.Get(ItemName + "ItemDescription", false);
			pointsName = pointsName.Replace("{POINTS}", Utils.FormatNumber(Quantity));
			if (LocalizationManager.IsRight2Left)
				pointsName = LocalizationManager.ApplyRTLfix(pointsName, 40, false);
			return pointsName;
        }
        
        string timeName = ScriptLocalization.Get(ItemName + "ItemDescription", false);
		timeName = timeName.Replace("{TIME}", Utils.FormatTimeFriendly(Quantity));
		if (LocalizationManager.IsRight2Left)
			timeName = LocalizationManager.ApplyRTLfix(timeName, 40, false);
		return timeName;
    }

	public override void SetItemForDisplay(UIItem uiItem, bool useButtonVisible = false)
	{
		base.SetItemForDisplay(uiItem, useButtonVisible);
		SetUpSprites(uiItem);
		uiItem.SetIconSize(92, 92);
		uiItem.SetInfoButtonState (false);
		// Clearing first keeps handlers added by earlier setups of the same UIItem from firing
		// alongside the new one.
		uiItem.useButton.onClick.Clear();
		if (uiItem.useButton != null)
			EventDelegate.Add(uiItem.useButton.onClick, delegate() {
				HandleItemIfPossible(uiItem, uiItem.UseItem);
			});
	}

	public override void SetItemForBuy(UIItem uiItem)
	{
		base.SetItemForBuy(uiItem);
		SetUpSprites(uiItem);
		uiItem.purchaseButton.onClick.Clear();
		if (uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyItem);
		
		if (uiItem.useButton != null)
		{
			EventDelegate.Add(uiItem.useButton.onClick, delegate() {
				HandleItemIfPossible(uiItem, uiItem.UseItem);
			});
			uiItem.SetUseButtonState(true);
		}
		uiItem.useButton.isEnabled = Amount <= 0 ? false : true;
	}

	public override void SetItemForBuyAndUse(UIItem uiItem)
	{
		base.SetItemForBuyAndUse(uiItem);
		SetUpSprites(uiItem);
		uiItem.purchaseButton.onClick.Clear();
		if (uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, delegate() {
				HandleItemIfPossible(uiItem, uiItem.BuyAndUseItem);
			});
	}

	/// <summary>
	/// Runs the given action directly and adds no checks of its own.
	/// </summary>
	private void HandleItemIfPossible(UIItem uiItem, Action action)
	{
		action();
    }

	public override string GetIconSpriteName()
	{
		if (ItemName == ItemsHandler.ItemCategoryTypeNames.vipPoints.ToString())
		{
			// There are three icon tiers. Points up to 1000 use "1", up to 50000 use "2", and
			// above that "3". Time up to one day (86400 seconds) uses "1", and up to a week
			// (604800) uses "2". For example, 3 days (259200 seconds) gives ItemName + "2".
			if (Quantity <= 1000)
				return ItemName + "1";
			else if (Quantity <= 50000)
				return ItemName + "2";
			else
				return ItemName + "3";
		}
		else
		{
			if (Quantity <= 3600 * 24)
				return ItemName + "1";
			else if (Quantity <= 3600 * 24 * 7)
				return ItemName + "2";
			else
				return ItemName + "3";
		}
	}

	/// <summary>
	/// Uses the same boundaries as GetIconSpriteName to pick the background, so a tier-1 item keeps
	/// the default. It then sets a big label with a kilo-formatted count or a time indicator.
	/// </summary>
	private void SetUpSprites(UIItem uiItem)
	{
		if (ItemName == ItemsHandler.ItemCategoryTypeNames.vipPoints.ToString())
		{
			if (Quantity > 50000)
				uiItem.SetIconBackgroundSpecial2();
			else if (Quantity > 1000)
				uiItem.SetIconBackgroundSpecial();

			uiItem.SetSpecialLabelBig(Utils.FormatNumberKilo(Quantity).ToString());
		}
		else
		{
			if (Quantity > 3600 * 24 * 7)
				uiItem.SetIconBackgroundSpecial2();
			else if (Quantity > 3600 * 24)
				uiItem.SetIconBackgroundSpecial();

			uiItem.SetSpecialLabelBig(Utils.FormatTimeIndicator((int)Quantity).ToString());
		}
	}

	public override void AfterUseItem(Item item, uint amount, Response response)
	{
		// The notification text uses the passed item's Quantity, while the choice between points
		// and time comes from this instance's ItemName.
		ItemVipItem vipItem = item as ItemVipItem;
		if (ItemName == ItemsHandler.ItemCategoryTypeNames.vipPoints.ToString())
			UINotification.Instance.Show(ScriptLocalization.ConfirmationGetItemTitle, ScriptLocalization.VipPointsAddedNotification.Replace("{POINTS}", Utils.FormatNumber(vipItem.Quantity)), "vip_quests");
		else
			UINotification.Instance.Show(ScriptLocalization.ConfirmationGetItemTitle, ScriptLocalization.VipTimeAddedNotification.Replace("{TIME}", Utils.FormatTimeFriendly(vipItem.Quantity)), "vip_quests");
	}

}
