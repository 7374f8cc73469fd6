/*
 * UpdateView turns the needed quantity into a plan. It uses owned items of the resource, largest
 * first and one at a time, until the need is met, then buys enough of one store item to cover the
 * rest. The plan is kept in m_Use and m_Buy as (item id, count) pairs, along with the total and
 * gold cost. Confirm passes them to GameManager.BuyAndUseAmountItems. Subclasses change the item
 * list, name and icon.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Covers a resource shortfall: uses owned resource items first, then buys the biggest store items.
public class UIResourcesItemsAmount : MonoBehaviour
{
	public int selectedResource;
	public uint selectedQuantity;

	public UISprite icon;
	public UILabel title;
	public UILabel neededLabel;
	public UILabel planLabel;
	public UILabel costLabel;
	public UIButton confirmButton;

	/// <summary>
	/// Pairs of numeric item id and count.
	/// </summary>
	private List<KeyValuePair<int, uint>> m_Use = new List<KeyValuePair<int, uint>>();
	private List<KeyValuePair<int, uint>> m_Buy = new List<KeyValuePair<int, uint>>();
	private long m_Total;
	private long m_Cost;

	private void Awake()
	{
		EventDelegate.Set(confirmButton.onClick, Confirm);
	}

	private void OnEnable()
	{
		UpdateView();
	}

	protected virtual List<Item> GetItems()
	{
		List<Item> items = Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Resource);
		items.RemoveAll(x => !(x is ItemResource) || ((ItemResource)x).Type != selectedResource);
		return items;
	}

	protected virtual string ResourceName
	{
		// Index 0 or an out-of-range index gives an empty name.
		get { return selectedResource > 0 && selectedResource < ResourcesTypes.names.Length ? ResourcesTypes.names[selectedResource] : string.Empty; }
	}

	protected virtual string IconName
	{
		get { return selectedResource > 0 && selectedResource < ResourcesTypes.stringId.Length ? ResourcesTypes.stringId[selectedResource] + "_s" : string.Empty; }
	}

	public void UpdateView()
	{
		m_Use.Clear();
		m_Buy.Clear();
		m_Total = 0;
		long cost = 0;
		List<string> lines = new List<string>();
		// Sorted by resource quantity per item, largest first.
		List<Item> items = GetItems().Where(x => x.Quantity > 0).OrderByDescending(x => x.Quantity).ToList();
		foreach (Item item in items.Where(x => x.ItemKind == Item.Kind.MyItem))
		{
			uint count = 0;
			// Whole items are used, so the total can pass the need. Needing 25000 with two owned
			// 10000 items and five 5000 items uses 2 and 1, for a total of 25000.
			while (count < item.Amount && m_Total < selectedQuantity)
			{
				count++;
				m_Total += item.Quantity;
			}
			if (count > 0)
			{
				m_Use.Add(new KeyValuePair<int, uint>(ItemId(item), count));
				lines.Add(I2.Loc.ScriptLocalization.Use + " " + count + "x " + item.GetTitle());
			}
		}
		// The first priced item in the sorted list, so the one with the largest quantity.
		Item storeItem = items.FirstOrDefault(x => x.GoldCost > 0);
		if (storeItem != null && m_Total < selectedQuantity)
		{
			// Ceiling division. Being 15000 short with 10000 per item gives (15000 + 9999) / 10000
			// = 2, raising a total of 10000 to 30000.
			uint count = (uint)((selectedQuantity - m_Total + storeItem.Quantity - 1) / storeItem.Quantity);
			m_Buy.Add(new KeyValuePair<int, uint>(ItemId(storeItem), count));
			m_Total += count * storeItem.Quantity;
			cost = count * storeItem.GoldCost;
			lines.Add(I2.Loc.ScriptLocalization.Get("Buy") + " " + count + "x " + storeItem.GetTitle());
		}
		title.text = ResourceName;
		icon.spriteName = IconName;
		neededLabel.text = Utils.FormatNumber((long)selectedQuantity);
		planLabel.text = string.Join("\n", lines.ToArray());
		costLabel.text = Utils.FormatNumber(cost);
		m_Cost = cost;
		// A zero need, or a need that nothing covers, leaves the button disabled.
		confirmButton.isEnabled = m_Total >= selectedQuantity && (m_Use.Count > 0 || m_Buy.Count > 0);
	}

	private static int ItemId(Item item)
	{
		int id;
		// An id that doesn't parse becomes 0.
		int.TryParse(item.Id, out id);
		return id;
	}

	private void Confirm()
	{
		// Nothing is sent unless the gold check passes.
		if (!GameManager.Instance.CheckIfEnoughGoldAvailable((int)m_Cost))
		{
			return;
		}
		GameManager.Instance.BuyAndUseAmountItems(m_Use.ToArray(), m_Buy.ToArray(), (int)m_Total, ResourceName, IconName);
		UIWindow.GoBack();
	}
}
