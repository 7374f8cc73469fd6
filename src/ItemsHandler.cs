/*
 * Builds Item objects from the config item data and tracks how many of each item the player owns.
 * Setting PlayerItems rebuilds the owned-count map, and RefreshOwnedItem patches one id at a time.
 * CreateItem turns an item id into the subclass for its category and fills in the id, order, owned
 * count and gold price. The GetMyItems overloads list owned items that match a filter,
 * GetStoreItems lists the ids priced in the store, and the typed getters pick single items from
 * those lists. Each call builds new Item objects, so changing a returned item leaves the handler's
 * data unchanged.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

// Item data. config "gameItems": { "<itemId>": { "category": <ItemCategoryTypeNames name>, "order": n, ...the keys
// of the item class (seconds, amount, type, resourceType, boost, bonus, gameItems) } };
// config "storeItems" and "allianceStoreItems": { "<itemId>": price in gold / alliance points };
// player "items" and onRefreshItems: { "<itemId>": owned count }.
public class ItemsHandler
{
	/// <summary>
	/// The group an item falls in; each item class sets its own in its constructor, and the list
	/// methods filter on it.
	/// </summary>
	public enum ItemCategory
	{
		Special,
		Resource,
		Speedup,
		War,
		Tresure
	}

	/// <summary>
	/// Names must match the "category" strings in the item data exactly, because CreateItem parses
	/// them with Enum.TryParse. Both vipPoints and vipTime become ItemVipItem.
	/// </summary>
	public enum ItemCategoryTypeNames
	{
		speedUp,
		marchSpeedUp,
		resource,
		resourcesPack,
		teleport,
		upgradeScroll,
		vipPoints,
		vipTime,
		boost,
		bookmarkSlots,
		bookOfWarPack,
		equipHeroPreset,
		resetHeroPreset,
		resetMarchPreset,
		gold,
		marchRecall,
		refreshQuests
	}

	// Boost kind (as the server names it in player "boosts") -> booster name (sprite and text key).
	public static Dictionary<string, string> AvailableBoosts = new Dictionary<string, string>
	{
		{ "kingdomPass", "kingdomPassBooster" },
		{ "constructionSpeed", "constructionSpeedBooster" },
		{ "researchSpeed", "researchSpeedBooster" },
		{ "trainingSpeed", "trainingSpeedBooster" },
		{ "foodProduction", "foodProductionBooster" },
		{ "woodProduction", "woodProductionBooster" },
		{ "stoneProduction", "stoneProductionBooster" },
		{ "ironProduction", "ironProductionBooster" },
		{ "silverProduction", "silverProductionBooster" },
		{ "gatheringSpeed", "gatheringSpeedBooster" },
		{ "upkeepReduction", "upkeepReductionBooster" },
		{ "marchSpeed", "marchSpeedBooster" },
		{ "marchSize", "marchSizeBooster" },
		{ "troopAttack", "troopAttackBooster" },
		{ "troopDefense", "troopDefenseBooster" },
		{ "troopHealth", "troopHealthBooster" },
		{ "troopAttackDebuff", "troopAttackDebuffBooster" },
		{ "troopDefenseDebuff", "troopDefenseDebuffBooster" },
		{ "troopHealthDebuff", "troopHealthDebuffBooster" },
		{ "antiscout", "antiscoutBooster" },
		{ "lordXp", "lordXpBooster" }
	};

	// Boosts listed only while the player owns one, has one running or can buy one in a store pack.
	public static List<string> TemporaryBoosts = new List<string>
	{
		"troopAttackDebuffBooster",
		"troopDefenseDebuffBooster",
		"troopHealthDebuffBooster",
		"antiscoutBooster",
		"lordXpBooster"
	};

	// Item id -> booster name / store pack product id, filled from the store packs.
	public static Dictionary<string, string> BoostsInActiveStorePacks = new Dictionary<string, string>();
	public static Dictionary<string, string> PromoPacksWithTempBoosts = new Dictionary<string, string>();

	/// <summary>
	/// Config "gameItems". CreateItem returns null for every id while this is unset.
	/// </summary>
	public JSONNode ItemDetails;
	/// <summary>
	/// Config "storeItems". GetStoreItems lists exactly these ids, and GetPrice reads gold costs
	/// from it.
	/// </summary>
	public JSONNode StoreItems;
	public JSONNode AllianceStoreItems;

	private JSONNode m_PlayerItems;
	/// <summary>
	/// Owned count per item id, rebuilt when PlayerItems is set. Patches from RefreshOwnedItem
	/// change only this map, not the PlayerItems node.
	/// </summary>
	private Dictionary<string, int> m_OwnedItems = new Dictionary<string, int>();

	public JSONNode PlayerItems
	{
		get
		{
			return m_PlayerItems;
		}
		set
		{
			m_PlayerItems = value;
			// Clearing first drops ids that are missing from the new node. A null node leaves the
			// map empty, so every count reads 0.
			m_OwnedItems.Clear();
			if (value != null)
			{
				foreach (KeyValuePair<string, JSONNode> item in value.NodesWithKeys)
				{
					m_OwnedItems[item.Key] = ConvertJson.ToInt32(item.Value);
				}
			}
		}
	}

	public void RefreshOwnedItem(string itemId, int amount)
	{
		// Overwrites the count rather than adding to it, and keeps zero or negative counts;
		// GetMyItems skips those.
		m_OwnedItems[itemId] = amount;
	}

	public int GetItemsNoOwned(string itemId)
	{
		int amount;
		return m_OwnedItems.TryGetValue(itemId, out amount) ? amount : 0;
	}

	private int GetPrice(JSONNode prices, string itemId)
	{
		object price;
		// A missing list or id gives 0, so an item not for sale shows a cost of 0.
		if (prices != null && prices.TryGetValue(itemId, out price))
			return ConvertJson.ToInt32(price);
		return 0;
	}

	private Item CreateItem(string itemId)
	{
		object detailsObject;
		// An unknown id, a missing or null details entry, or unset item data gives null instead of
		// an exception.
		if (ItemDetails == null || itemId == null || !ItemDetails.TryGetValue(itemId, out detailsObject) || detailsObject == null)
			return null;
		JSONNode details = (JSONNode)detailsObject;
		string category = ConvertJson.ToString(details.GetValue("category"));
		Item item;
		ItemCategoryTypeNames categoryName;
		// A category string that doesn't parse also gives null.
		if (!Enum.TryParse(category, out categoryName))
			return null;
		switch (categoryName)
		{
			case ItemCategoryTypeNames.speedUp: item = new ItemSpeedUp(details); break;
			case ItemCategoryTypeNames.marchSpeedUp: item = new ItemMarchSpeedUp(details); break;
			case ItemCategoryTypeNames.resource: item = new ItemResource(details); break;
			case ItemCategoryTypeNames.resourcesPack: item = new ItemResourcePack(details); break;
			case ItemCategoryTypeNames.teleport: item = new ItemTeleport(details); break;
			case ItemCategoryTypeNames.upgradeScroll: item = new ItemUpgradeScroll(details); break;
			case ItemCategoryTypeNames.vipPoints:
			case ItemCategoryTypeNames.vipTime: item = new ItemVipItem(details); break;
			case ItemCategoryTypeNames.boost: item = new ItemBoost(details); break;
			case ItemCategoryTypeNames.bookmarkSlots: item = new ItemBookmark(details); break;
			case ItemCategoryTypeNames.bookOfWarPack: item = new ItemBookOfWarPack(details); break;
			case ItemCategoryTypeNames.equipHeroPreset: item = new ItemEquipHeroPreset(details); break;
			case ItemCategoryTypeNames.resetHeroPreset: item = new ItemResetHeroPreset(details); break;
			case ItemCategoryTypeNames.resetMarchPreset: item = new ItemResetMarchPreset(details); break;
			case ItemCategoryTypeNames.gold: item = new ItemGold(details); break;
			case ItemCategoryTypeNames.marchRecall: item = new ItemMarchRecall(details); break;
			// refreshQuests, and any parsed value that has no case above, becomes an
			// ItemRefreshQuests.
			default: item = new ItemRefreshQuests(details); break;
		}
		item.Id = itemId;
		item.OrderIndex = ConvertJson.ToInt32(details.GetValue("order"));
		item.Amount = GetItemsNoOwned(itemId);
		item.GoldCost = GetPrice(StoreItems, itemId);
		// The kind follows the owned count: with 2 owned it is MyItem, with 0 it is StoreItem. The
		// list methods then overwrite it for their own list.
		item.ItemKind = item.Amount > 0 ? Item.Kind.MyItem : Item.Kind.StoreItem;
		return item;
	}

	/// <summary>
	/// Returns the raw category string for an item id, or an empty string when the id has no entry.
	/// </summary>
	private static string CategoryName(string itemId, JSONNode details)
	{
		object detailsObject;
		if (details != null && details.TryGetValue(itemId, out detailsObject))
			return ConvertJson.ToString(DictionaryExtensions.GetValue(detailsObject as JSONNode, "category"));
		return string.Empty;
	}

	public Item GetItem(string itemId)
	{
		return CreateItem(itemId);
	}

	private List<Item> GetMyItems(Predicate<Item> match)
	{
		// Items come in the dictionary's enumeration order, not sorted by OrderIndex.
		List<Item> items = new List<Item>();
		foreach (KeyValuePair<string, int> owned in m_OwnedItems)
		{
			// Counts of zero or less are skipped, so an id patched down to 0 drops out of the
			// list.
			if (owned.Value <= 0)
				continue;
			Item item = CreateItem(owned.Key);
			if (item != null && match(item))
			{
				item.ItemKind = Item.Kind.MyItem;
				items.Add(item);
			}
		}
		return items;
	}

	public List<Item> GetMyItems(ItemCategory category)
	{
		return GetMyItems(x => x.ItemCategory == category);
	}

	// By category name (ItemCategoryTypeNames) or item id.
	public List<Item> GetMyItems(string name)
	{
		// Matching either test means that if an id equals a category name, both sets come back.
		// For example "gold" returns the item with id gold and every owned item of category gold.
		return GetMyItems(x => x.Id == name || CategoryName(x.Id, ItemDetails) == name);
	}

	public List<Item> GetStoreItems(ItemCategory category)
	{
		List<Item> items = new List<Item>();
		// With no store list the result is an empty list, not null.
		if (StoreItems == null)
			return items;
		// Amount still holds the owned count from CreateItem, even though ItemKind is forced to
		// StoreItem.
		foreach (KeyValuePair<string, JSONNode> storeItem in StoreItems.NodesWithKeys)
		{
			Item item = CreateItem(storeItem.Key);
			if (item != null && item.ItemCategory == category)
			{
				item.ItemKind = Item.Kind.StoreItem;
				items.Add(item);
			}
		}
		return items;
	}

	public List<Item> GetMyAndStoreItems(ItemCategory category)
	{
		// Owned items come first, then store items, so an item that is both owned and on sale
		// appears twice, first as MyItem and then as StoreItem.
		List<Item> items = GetMyItems(category);
		items.AddRange(GetStoreItems(category));
		return items;
	}

	public ItemTeleport GetTeleportItem()
	{
		List<Item> teleports = GetMyItems(x => x is ItemTeleport);
		Item beginner = teleports.Find(x => ((ItemTeleport)x).TeleportType == ItemTeleport.Type.Beginner);
		// Prefers a beginner teleport, then the first owned teleport, and returns null when none
		// is owned.
		return (beginner ?? teleports.Find(x => true)) as ItemTeleport;
	}

	public bool AreBeginnerTeleportsAvailable()
	{
		return GetMyItems(x => x is ItemTeleport && ((ItemTeleport)x).TeleportType == ItemTeleport.Type.Beginner).Count > 0;
	}

	public ItemMarchRecall GetMarchRecallItem()
	{
		// Returns the first owned item in enumeration order, or null when none is owned; the two
		// getters below work the same way.
		return GetMyItems(x => x is ItemMarchRecall).Find(x => true) as ItemMarchRecall;
	}

	public ItemEquipHeroPreset GetEquipHeroPresetItem()
	{
		return GetMyItems(x => x is ItemEquipHeroPreset).Find(x => true) as ItemEquipHeroPreset;
	}

	public ItemResetHeroPreset GetResetHeroPresetItem()
	{
		return GetMyItems(x => x is ItemResetHeroPreset).Find(x => true) as ItemResetHeroPreset;
	}

	public ItemRefreshQuests GetRefreshQuestsStoreItem(ItemRefreshQuests.Type type)
	{
		// Searches store items, not owned ones, so it finds the item to buy even when the player
		// owns none. It returns null if the store has none of that type.
		return GetStoreItems(ItemCategory.Special).Find(x => x is ItemRefreshQuests && ((ItemRefreshQuests)x).QuestsType == type) as ItemRefreshQuests;
	}

	public bool HasTemporaryBooster(string boostName)
	{
		// Compares the mapped booster name, such as "lordXpBooster", not the server's boost key.
		// It is true only while at least one is owned.
		return GetMyItems(x => x is ItemBoost && ((ItemBoost)x).BoostName == boostName).Count > 0;
	}
}
