/*
 * Represents a speed-up item whose Quantity is a duration in seconds, read from the "seconds" key.
 * The localized title and description insert that duration in friendly form. Each of the three
 * SetItemFor methods calls the base setup first. It then picks an icon background and a short
 * number label from the same day, hour and minute thresholds, and wires a button.
 */
using UnityEngine;
using System;
using I2.Loc;
using SimpleJson;

public class ItemSpeedUp : Item
{
	#region Constructor

	public ItemSpeedUp(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Speedup;
		object obj;
		if (itemObject.TryGetValue("seconds", out obj))
			Quantity = ConvertJson.ToUInt32(obj);
	}

    #endregion

	public override bool CanUseMultiple
	{
		get
		{
			return false;
		}
	}
		
	#region Item things

	public override string GetIconSpriteName()
	{
		string resource = "";
		// Only exactly 6, 10 or 12 hours (21600, 36000 or 43200 seconds) get the special sprite;
		// any other duration, such as 8 hours, uses the plain one.
		if (Quantity == 3600*10 || Quantity == 3600*6 || Quantity == 3600*12)
			resource = "speedup_special";
		else
			resource = "speedup_l";
		
		return resource;
	}

	public override string GetTitle()
	{
		string csvString = ScriptLocalization.Get("SpeedUpTitleMin", false);
		csvString = csvString.Replace("{TIME}", Utils.FormatTimeFriendly(Quantity));
		if (LocalizationManager.IsRight2Left)
			csvString = LocalizationManager.ApplyRTLfix(csvString, 40, false);
		return csvString;
	}

	public override string GetDescription()
	{
		string csvString = ScriptLocalization.Get("SpeedUpDescriptionMin", false);
		csvString = csvString.Replace("{TIME}", Utils.FormatTimeFriendly(Quantity));
		if (LocalizationManager.IsRight2Left)
			csvString = LocalizationManager.ApplyRTLfix(csvString, 40, false);
		return csvString;
	}

	public override void SetItemForDisplay(UIItem uiItem, bool useButonVisible = false)
	{
		base.SetItemForDisplay(uiItem, useButonVisible);
		// The label is truncated to whole units of the largest bucket exceeded. 7200 seconds shows
		// "2" with the first special background, 5400 shows "1", 172800 shows "2" days with the
		// second background, and 1800 shows "30" minutes.
		if (Quantity > 3600 * 24)
		{
			uiItem.SetIconBackgroundSpecial2();
			uiItem.SetSpecialLabel(((int)(1.0f * Quantity / (3600 * 24))).ToString());
		}
		else if (Quantity > 3600)
		{
			uiItem.SetIconBackgroundSpecial();
			uiItem.SetSpecialLabel(((int)(1.0f * Quantity / 3600)).ToString());
		}
		else
			uiItem.SetSpecialLabel (((int)(1.0f * Quantity / 60)).ToString ());

		if (uiItem.useButton != null)
			EventDelegate.Add (uiItem.useButton.onClick, uiItem.UseItem);
	}

	public override void SetItemForBuy(UIItem uiItem)
	{
		base.SetItemForBuy (uiItem);
		if (Quantity > 3600 * 24)
		{
			uiItem.SetIconBackgroundSpecial2();
			uiItem.SetSpecialLabel(((int)(1.0f * Quantity / (3600 * 24))).ToString());
		}
		else if (Quantity > 3600)
		{
			uiItem.SetIconBackgroundSpecial();
			uiItem.SetSpecialLabel(((int)(1.0f * Quantity / 3600)).ToString());
		}
		else
			uiItem.SetSpecialLabel (((int)(1.0f * Quantity / 60)).ToString ());

		if (uiItem.purchaseButton != null)
			EventDelegate.Add (uiItem.purchaseButton.onClick, uiItem.BuyItem);

		uiItem.SetUseButtonState (false);
		// The use button is enabled only when Amount is above zero.
		uiItem.useButton.isEnabled = Amount <= 0 ? false : true;
	}

	public override void SetItemForBuyAndUse(UIItem uiItem)
	{
		base.SetItemForBuyAndUse(uiItem);
		if (Quantity > 3600 * 24)
		{
			uiItem.SetIconBackgroundSpecial2();
			uiItem.SetSpecialLabel(((int)(1.0f * Quantity / (3600 * 24))).ToString());
		}
		else if (Quantity > 3600)
		{
			uiItem.SetIconBackgroundSpecial();
			uiItem.SetSpecialLabel(((int)(1.0f * Quantity / 3600)).ToString());
		}
		else
			uiItem.SetSpecialLabel (((int)(1.0f * Quantity / 60)).ToString ());

		if (uiItem.purchaseButton != null)
			EventDelegate.Add (uiItem.purchaseButton.onClick, uiItem.BuyAndUseItem);

		// The use button is switched off only when it is a separate control from the purchase
		// button, so a shared button keeps the state the base call gave it.
		if (uiItem.purchaseButton != uiItem.useButton)
			uiItem.SetUseButtonState (false);
	}

	#endregion

}
