/*
 * Reuses the resource plan for bookmark slot items, with a fixed name and icon.
 */
using System.Collections.Generic;

public class UIResourcesItemsAmountSpecific : UIResourcesItemsAmount
{
	public void ShowItemsAmountBookmarks()
	{
		Item myItem = Game.Instance.Items.GetMyItems("bookmarkSlots").Find(x => x != null);
		Item slotItem = myItem ?? Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Special).Find(x => x is ItemBookmark);
		// The need is one item's quantity, taken from an owned bookmark slot item if any, or else
		// the store one. With neither, the need is 0 and confirm stays disabled.
		selectedQuantity = slotItem != null ? slotItem.Quantity : 0;
		UIWindow.Show(GetComponent<UIPanel>());
		UpdateView();
	}

	protected override List<Item> GetItems()
	{
		return Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Special).FindAll(x => x is ItemBookmark);
	}

	protected override string ResourceName
	{
		get { return "Bookmark Slots"; }
	}

	protected override string IconName
	{
		get { return "bookmark_slots"; }
	}
}
