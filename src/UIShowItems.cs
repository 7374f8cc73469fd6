/*
 * Lists the items for one need in a shared scrollable window. Each Show entry point calls Show,
 * which writes a title, a required text, a buy-only flag and a deferred item query onto the
 * UIShowItems of uiWindows.showItems rather than onto this instance. It then shows that window and
 * refreshes it. IRefreshView waits for the end of the frame, runs the stored query and displays
 * the result ordered by item kind. SetStoreItem uses the buy-only flag to choose between buy and
 * buy-and-use setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIShowItems : UIScrollableUIItemsList
{
	public GameObject itemPrefab;
	public GameObject itemStorePrefab;
	public UILabel title;
	public UILabel requiredLabel;

	private Func<List<Item>> m_ListItems;
	private bool m_BuyOnly;

	private void Awake()
	{
		myItemPrefab = itemPrefab;
		storeItemPrefab = itemStorePrefab;
	}

	public void ShowSpecialItems(uint amountRequired, Item item)
	{
		// An amount of 0 leaves the required label empty.
		string required = amountRequired > 0 ? I2.Loc.ScriptLocalization.Get("Required") + ": " + amountRequired : string.Empty;
		// Refresh-quest items are offered for buy and use; every other special item is buy-only.
		Show(item.GetTitle(), required, !(item is ItemRefreshQuests), () => SameItems(item.Id));
	}

	public void ShowBoostItems(string boostName)
	{
		Show(boostName, string.Empty, false, () => Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.War).FindAll(x => x is ItemBoost && ((ItemBoost)x).BoostName == boostName));
	}

	public void ShowRefreshQuestsItems(int amountRequired, ItemRefreshQuests item)
	{
		ShowSpecialItems((uint)amountRequired, item);
	}

	private List<Item> SameItems(string itemId)
	{
		List<Item> items = new List<Item>();
		// The owned copy, if any, is listed first and the store copy is added after it.
		Item mine = Game.Instance.Items.GetMyItems(itemId).Find(x => x.Id == itemId);
		if (mine != null)
		{
			items.Add(mine);
		}
		Item store = Game.Instance.Items.GetItem(itemId);
		// Items without a gold cost are not offered for purchase; an offered one is marked as a
		// store item before it is listed.
		if (store != null && store.GoldCost > 0)
		{
			store.ItemKind = Item.Kind.StoreItem;
			items.Add(store);
		}
		return items;
	}

	private void Show(string titleText, string requiredText, bool buyOnly, Func<List<Item>> listItems)
	{
		UIShowItems window = GameManager.Instance.uiWindows.showItems.GetComponent<UIShowItems>();
		window.title.text = titleText;
		window.requiredLabel.text = requiredText;
		window.m_BuyOnly = buyOnly;
		window.m_ListItems = listItems;
		UIWindow.Show(GameManager.Instance.uiWindows.showItems);
		window.RefreshView();
	}

	public override IEnumerator IRefreshView()
	{
		yield return new WaitForEndOfFrame();
		if (m_ListItems != null)
		{
			DisplayContent(m_ListItems().OrderBy(x => x.ItemKind).ToList());
		}
	}

	protected override void SetStoreItem(Item item, UIItem uiItem)
	{
		if (m_BuyOnly)
		{
			item.SetItemForBuy(uiItem);
		}
		else
		{
			item.SetItemForBuyAndUse(uiItem);
		}
	}
}
