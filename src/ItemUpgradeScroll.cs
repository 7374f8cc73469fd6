/*
 * Represents a stack of upgrade scrolls whose count comes from the "amount" key, with a fixed
 * icon, a localized title and a tooltip description.
 */
using UnityEngine;
using I2.Loc;
using SimpleJson;

public class ItemUpgradeScroll : Item {

	#region Constructor

	public ItemUpgradeScroll(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Special;
		object obj;
		if (itemObject.TryGetValue("amount", out obj))
			Quantity = ConvertJson.ToUInt32(obj);
	}
	#endregion

	#region Item things

	public override string GetIconSpriteName()
	{
		return "upgrade_scrolls";
	}

	public override string GetTitle()
	{
		return ScriptLocalization.UpgradeScroll;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.UpgradeScrollsToolTip;
	}

	public override void SetItemForDisplay(UIItem uiItem, bool useButtonVisible = false)
	{
		// false is passed in place of useButtonVisible, and an info button is added that opens a
		// modal explaining upgrade scrolls.
		base.SetItemForDisplay(uiItem, false);
		uiItem.SetIconSize(92, 92);

		uiItem.SetInfoButtonState (true);
		if (uiItem.infoButton != null)
			EventDelegate.Add (uiItem.infoButton.onClick, delegate() {
				GameManager.Instance.ShowGeneralModal(ScriptLocalization.UpgradeScroll, string.Empty, ScriptLocalization.UpgradeScrollInformation, true);
			});
	}

	public override void SetItemForBuy(UIItem uiItem)
	{
		base.SetItemForBuy(uiItem);

		uiItem.SetBuyButtonState (true);
		if (uiItem.purchaseButton != null)
			EventDelegate.Add (uiItem.purchaseButton.onClick, uiItem.BuyItem);
		uiItem.SetUseButtonState (false);
	}

	public override void SetItemForBuyAndUse(UIItem uiItem)
	{
		// Buy-and-use is set up exactly like a plain purchase. The base buy-and-use setup is not
		// called, and the purchase button gets BuyItem, not BuyAndUseItem.
		SetItemForBuy(uiItem);
	}

	#endregion

}
