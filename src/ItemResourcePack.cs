/*
 * Models a pack item that bundles other items and is built from JSON. The constructor looks up
 * each "gameItems" entry in the game's item registry, sets its amount, and maps the "type" string
 * onto a chest kind. That kind selects the icon, title and description, and for equipment chests
 * the raw type string is also used. The display and buy setup methods attach button handlers, then
 * fill a container with one row per bundled item and grow the frame to fit. After use, an
 * equipment chest hands the response's "chestEquipment" array to the game manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemResourcePack : Item
{
	/// <summary>
	/// None is the value left in m_chestType when JSON has no "type" key or its string matches no
	/// branch, so every switch below falls to its default case for it.
	/// </summary>
	public enum Type
	{
		None,
		ResourcesChest, // AKA ResourcesPack
		HolidayChest,
		EasterChest,
		ResourcesPack1,
		ResourcesPack2,
		ResourcesPack3,
		SpeedUpPack1,
		SpeedUpPack2,
		SpeedUpPack3,
		HeroEquipment
	}

	public List<Item> m_Items;
	private Type m_chestType;
	/// <summary>
	/// Raw "type" string, kept because several equipment strings all map to HeroEquipment and later
	/// need telling apart.
	/// </summary>
	private string chestType;
	/// <summary>
	/// Set only for HeroEquipment chests, and only used to fill the equipment description.
	/// </summary>
	private int heroItemsAmmount;

	// Constructors
	public ItemResourcePack(SimpleJson.JSONNode itemObject)
		: base()
	{
		m_Items = new List<Item>();
		ItemCategory = ItemsHandler.ItemCategory.Tresure;

		object countObj;
		object idObj;
		// idObj is reused inside the lambda as the out target for each entry's "id".
		if (itemObject.TryGetValue("gameItems", out idObj))
		{
			var itemsData = (idObj as SimpleJson.JSONArray);
			if (itemsData != null) {
				itemsData.ForEach((x)=>{
					// Entries lacking "id" or "amount", or whose id the registry returns null for,
					// are skipped without error.
					if (x.TryGetValue("id", out idObj) &&
					    x.TryGetValue("amount", out countObj))
					{
						var item = Game.Instance.Items.GetItem(ConvertJson.ToString(idObj));
						if (item != null)
						{
							item.Amount = ConvertJson.ToInt32(countObj);
							m_Items.Add(item);
						}
					}
				});
			}
		}
		object itemType;
		if (itemObject.TryGetValue("type", out itemType))
		{
			chestType = ConvertJson.ToString(itemType);
			// Matches are exact and case-sensitive. The Contains("equipment") test comes last, so
			// any other string holding "equipment" (e.g. "equipmentChestSmall") becomes
			// HeroEquipment.
			if(chestType.Equals("resourcesPack")){
				m_chestType = Type.ResourcesChest;
			} else if(chestType.Equals("holidayPack")){
				m_chestType = Type.HolidayChest;
			} else if(chestType.Equals("easterChest")){
				m_chestType = Type.EasterChest;
			} else if(chestType.Equals("resourcesPack1")){
				m_chestType = Type.ResourcesPack1;
			} else if(chestType.Equals("resourcesPack2")){
				m_chestType = Type.ResourcesPack2;
			} else if(chestType.Equals("resourcesPack3")){
				m_chestType = Type.ResourcesPack3;
			} else if(chestType.Equals("speedUpPack1")){
				m_chestType = Type.SpeedUpPack1;
			} else if(chestType.Equals("speedUpPack2")){
				m_chestType = Type.SpeedUpPack2;
			} else if(chestType.Equals("speedUpPack3")){
				m_chestType = Type.SpeedUpPack3;
			} else if(chestType.Contains("equipment")){
				m_chestType = Type.HeroEquipment;
				// This amount comes from the pack's own JSON, not from the "gameItems" entries.
				heroItemsAmmount = ConvertJson.ToInt32(itemObject.GetValue("amount"));
			}
		}
	}

	public List<Item> Items
	{
		get { return m_Items; }
	}

	public Type ChestType
	{
		get
		{
			return m_chestType;
		}
	}

	public override string GetIconSpriteName()
	{
		switch (m_chestType)
		{
			case Type.HolidayChest:
				return "resource_pack_special";
			case Type.EasterChest:
				return "chest_easter";
			case Type.SpeedUpPack1:
			case Type.SpeedUpPack2:
			case Type.SpeedUpPack3:
				return "speedup_l";
			case Type.HeroEquipment:
				// e.g. "equipmentChestMedium" gives "equipmentChest2". Any other equipment string,
				// including one with no size suffix, gives "equipmentChest3".
				if(chestType == "equipmentChestSmall") return "equipmentChest1";
				else if(chestType == "equipmentChestMedium") return "equipmentChest2";
				else if(chestType == "equipmentChestConstruction") return "item_construction_chest";
				else return "equipmentChest3";
			default:
				return "resource_pack_l";
		}
	}

	public override string GetTitle()
	{
		switch (m_chestType)
		{
			case Type.HolidayChest:
				return I2.Loc.ScriptLocalization.HolidayPackTitle;
			case Type.EasterChest:
				return I2.Loc.ScriptLocalization.EasterChestTitle;
			case Type.SpeedUpPack1:
				return I2.Loc.ScriptLocalization.SpeedUpPack1Title;
			case Type.SpeedUpPack2:
				return I2.Loc.ScriptLocalization.SpeedUpPack2Title;
			case Type.SpeedUpPack3:
				return I2.Loc.ScriptLocalization.SpeedUpPack3Title;
			case Type.ResourcesPack1:
				return I2.Loc.ScriptLocalization.ResourcePack1Title;
			case Type.ResourcesPack2:
				return I2.Loc.ScriptLocalization.ResourcePack2Title;
			case Type.ResourcesPack3:
				return I2.Loc.ScriptLocalization.ResourcePack3Title;
			case Type.HeroEquipment:
				// The key is built from the raw string, e.g. "equipmentChestSmall" looks up
				// "equipmentChestSmallTitle".
				return I2.Loc.ScriptLocalization.Get(chestType + "Title");
			default:
				return I2.Loc.ScriptLocalization.ResourcesPackItem;
		}
	}

	public override string GetDescription()
	{
		switch (m_chestType)
		{
			case Type.HolidayChest:
				return I2.Loc.ScriptLocalization.Get("HolidayPackDescription");
			case Type.EasterChest:
				return I2.Loc.ScriptLocalization.Get("EasterChestkDescription");
			case Type.SpeedUpPack1:
				return I2.Loc.ScriptLocalization.Get("SpeedUpPack1Description");
			case Type.SpeedUpPack2:
				return I2.Loc.ScriptLocalization.Get("SpeedUpPack2Description");
			case Type.SpeedUpPack3:
				return I2.Loc.ScriptLocalization.Get("SpeedUpPack3Description");
			case Type.ResourcesPack1:
				return I2.Loc.ScriptLocalization.Get("ResourcePack1Description");
			case Type.ResourcesPack2:
				return I2.Loc.ScriptLocalization.Get("ResourcePack2Description");
			case Type.ResourcesPack3:
				return I2.Loc.ScriptLocalization.Get("ResourcePack3Description");
			case Type.HeroEquipment:
				if(chestType == "equipmentChestConstruction"){
					return I2.Loc.ScriptLocalization.Get("equipmentChestConstructionDescription");
				}else{
					// The placeholder is replaced before the RTL fix, so the inserted number is
					// reordered along with the text.
					string desc = I2.Loc.ScriptLocalization.Get("EquipmentChestDescription", false);
					desc = desc.Replace("{EQUIPMENT_AMOUNT}", Utils.FormatNumber(heroItemsAmmount));
					if(I2.Loc.LocalizationManager.IsRight2Left){
						desc = I2.Loc.LocalizationManager.ApplyRTLfix(desc);
					}
					return desc;
				}
			default:
				return I2.Loc.ScriptLocalization.Get("ResourcesPackItemDetails");
		}
	}

	private void AddRows(UIItem uiItem)
	{
		float rowHeight = 55f;

		UIWidget m_ItemDetailsFrame = uiItem.GetComponent<UIWidget>();
		// Grows the frame by 55 per bundled item, e.g. InitialHeight 200 with 3 items gives 200 +
		// 165 = 365, then 395 after the extra 30.
		m_ItemDetailsFrame.height = (int)(uiItem.InitialHeight + rowHeight * m_Items.Count);
		m_ItemDetailsFrame.height += 30;		// FIX FOR OLD UIWIDGET VERSION

		GameObject prefab = GameManager.Instance.uiScripts.uiItems.resourcePackRowPrefab;

		if (uiItem.extraItemsContainer != null)
		{
			// Clears rows from any earlier call so that showing the same UIItem again does not
			// stack duplicate rows.
			while (uiItem.extraItemsContainer.transform.childCount > 0)
			{
				NGUITools.Destroy(uiItem.extraItemsContainer.transform.GetChild(0).gameObject);
			}
			foreach (Item i in m_Items)
			{
				GameObject go = NGUITools.AddChild(uiItem.extraItemsContainer.gameObject, prefab);
				// The row prefab must have children named "Amount", "Label" and "Icon" carrying
				// these components.
				go.transform.Find("Amount").GetComponent<UILabel>().text = i.Amount.ToString();
				go.transform.Find("Label").GetComponent<UILabel>().text = i.GetTitle();
				go.transform.Find("Icon").GetComponent<UISprite>().spriteName = i.GetIconSpriteName();

				UIWidget w = go.GetComponent<UIWidget>();
				// Stretches each row across the container with a 20-unit inset on both sides.
				w.leftAnchor.target = uiItem.extraItemsContainer.transform;
				w.leftAnchor.absolute = 20;

				w.rightAnchor.target = uiItem.extraItemsContainer.transform;
				w.rightAnchor.absolute = -20;

				w.ResetAnchors();
				w.UpdateAnchors();
			}

			UIGrid grid;
			if ((grid = uiItem.extraItemsContainer.GetComponent<UIGrid>()) != null)
			{
				// Lays the newly added rows out in order. Without a UIGrid they stay where
				// AddChild placed them.
				grid.Reposition();
			}

			// We need to update UI on the next frame, because UIs get disabled on this frame
			WidgetAnchorsCoroutine coroutine = new WidgetAnchorsCoroutine();
			coroutine.Start(m_ItemDetailsFrame);
		}
	}

	public override void SetItemForDisplay(UIItem uiItem, bool useButtonVisible = false)
	{
		base.SetItemForDisplay(uiItem, useButtonVisible);

		if (uiItem.useButton != null)
			EventDelegate.Add(uiItem.useButton.onClick, uiItem.UseItem);

		AddRows(uiItem);
	}

	public override void SetItemForBuy(UIItem uiItem)
	{
		base.SetItemForBuy(uiItem);

		if (uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyItem);

		if (uiItem.useButton != null)
		{
			EventDelegate.Add(uiItem.useButton.onClick, uiItem.UseItem);
			uiItem.SetUseButtonState(true);
		}
		// The use button is disabled while the owned Amount is zero or less.
		if (uiItem.useButton != null)
			uiItem.useButton.isEnabled = !(Amount <= 0);

		AddRows(uiItem);
	}

	public override void SetItemForBuyAndUse(UIItem uiItem)
	{
		base.SetItemForBuyAndUse(uiItem);

		if (uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyAndUseItem);

		// Unlike the other two setups, buy-and-use adds no item rows and leaves the use button in
		// the false state.
		uiItem.SetUseButtonState(false);
	}

	public override void AfterUseItem(Item item, uint amount, Response response)
	{
		// Reads the chest type from the item passed in, not from this instance.
		ItemResourcePack resourcePack = item as ItemResourcePack;
		if(resourcePack.ChestType == ItemResourcePack.Type.HeroEquipment){
			// Only equipment chests react after use. Other chest types do nothing here.
			GameManager.Instance.EquipmentChestOpened(response.Message.GetValue("chestEquipment") as SimpleJson.JSONArray);
		}
	}
}
