/*
 * Base class for owned and store items. Subclasses supply the icon, title and description, and may
 * change whether several can be used at once and whether the default button actions apply. Each
 * SetItemFor method fills a UIItem row through the private Fill, then sets which of the buy and
 * use buttons show. For items with default actions it also attaches the matching UIItem handler.
 */
using UnityEngine;

public abstract class Item
{
	/// <summary>
	/// ItemsHandler sets MyItem for owned items and StoreItem for items offered for sale.
	/// </summary>
	public enum Kind
	{
		MyItem,
		StoreItem
	}

	// Set by ItemsHandler when the item is built from the item data.
	public string Id { get; set; }
	public int Amount { get; set; }
	/// <summary>
	/// What one item gives, in a unit each subclass picks (seconds, gold, resources, slots or
	/// percent); it is 1 for items with no size.
	/// </summary>
	public uint Quantity { get; set; }
	/// <summary>
	/// Gold price from the store list, or 0 when the item is not sold there.
	/// </summary>
	public int GoldCost { get; set; }
	public int OrderIndex { get; set; }
	public Kind ItemKind { get; set; }
	public ItemsHandler.ItemCategory ItemCategory { get; set; }

	public virtual bool CanUseMultiple
	{
		get
		{
			return true;
		}
	}

	// True for items that use, buy and buy-and-use with the plain UIItem actions.
	protected virtual bool UsesDefaultActions
	{
		get
		{
			return false;
		}
	}

	public virtual string GetIconSpriteName()
	{
		return string.Empty;
	}

	public virtual string GetTitle()
	{
		return string.Empty;
	}

	public virtual string GetDescription()
	{
		return string.Empty;
	}

	/// <summary>
	/// Clears every button's click list so that handlers from an item shown earlier in a reused row
	/// don't stay attached. Each widget is checked for null because any of them may be missing from
	/// the row.
	/// </summary>
	private void Fill(UIItem uiItem)
	{
		uiItem.Item = this;
		if (uiItem.title != null)
			uiItem.title.text = GetTitle();
		if (uiItem.description != null)
			uiItem.description.text = GetDescription();
		if (uiItem.icon != null)
			uiItem.icon.spriteName = GetIconSpriteName();
		if (uiItem.amount != null)
			uiItem.amount.text = Utils.FormatNumber(Amount);
		if (uiItem.itemCost != null)
			uiItem.itemCost.text = Utils.FormatNumber(GoldCost);
		if (uiItem.specialLabel != null)
			uiItem.specialLabel.gameObject.SetActive(false);
		if (uiItem.specialLabelBig != null)
			uiItem.specialLabelBig.gameObject.SetActive(false);
		if (uiItem.useButton != null)
			uiItem.useButton.onClick.Clear();
		if (uiItem.purchaseButton != null)
			uiItem.purchaseButton.onClick.Clear();
		if (uiItem.infoButton != null)
			uiItem.infoButton.onClick.Clear();
		uiItem.SetInfoButtonState(false);
	}

	public virtual void SetItemForDisplay(UIItem uiItem, bool useButtonVisible = false)
	{
		Fill(uiItem);
		uiItem.SetBuyButtonState(false);
		uiItem.SetUseButtonState(useButtonVisible);
		// Only the use button gets a handler here. Without default actions the button is left with
		// no click handler.
		if (UsesDefaultActions && uiItem.useButton != null)
			EventDelegate.Add(uiItem.useButton.onClick, uiItem.UseItem);
	}

	public virtual void SetItemForBuy(UIItem uiItem)
	{
		Fill(uiItem);
		uiItem.SetBuyButtonState(true);
		// When one button serves both roles, hiding the use button would also hide the buy button
		// just shown, so the use button is hidden only when the two differ.
		if (uiItem.useButton != uiItem.purchaseButton)
			uiItem.SetUseButtonState(false);
		if (UsesDefaultActions && uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyItem);
	}

	public virtual void SetItemForBuyAndUse(UIItem uiItem)
	{
		Fill(uiItem);
		uiItem.SetBuyButtonState(true);
		if (uiItem.useButton != uiItem.purchaseButton)
			uiItem.SetUseButtonState(false);
		if (UsesDefaultActions && uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyAndUseItem);
	}

	public virtual void SetItemForSmartPromo(UIItem uiItem)
	{
		SetItemForBuyAndUse(uiItem);
	}

	/// <summary>
	/// Called after an item is used; the base class does nothing.
	/// </summary>
	public virtual void AfterUseItem(Item item, uint amount, Response response)
	{
	}
}
