// Stand-in for the game server: items (use, buy, buy and use, resource items for a shortfall), boosts and coupons.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		partial void AddItemRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.cityHandler.useItem"] = UseItem;
			routes["city.cityHandler.useItems"] = UseItems;
			routes["city.storeItemsHandler.purchaseItem"] = PurchaseItem;
			routes["city.couponsHandler.validate"] = ValidateCoupon;
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				JsonObject o = initGame(p, msg);
				if (o["player"] is JsonObject player)
				{
					player["boosts"] = ItemActiveBoosts(p);
				}
				return o;
			};
		}

		// id, amount, speedUpType?, marchId?, spendGold? (buy with gold and use at once).
		private JsonObject UseItem(Player p, JsonObject msg)
		{
			string id = Str(msg, "id");
			int amount = Math.Max(1, ItemInt(msg, "amount"));
			JsonObject item = ItemDetails(id);
			if (item == null)
			{
				return Error("no such item");
			}
			bool buy = Str(msg, "spendGold") == "true";
			if (!buy && ItemOwned(p, id) < amount)
			{
				return Error("not enough items");
			}
			int cost = buy ? ItemPrice("storeItems", id) * amount : 0;
			if (buy && (cost == 0 || ItemGold(p) < cost))
			{
				return Error("not enough gold");
			}
			string problem = ItemApply(p, id, item, amount, Str(msg, "speedUpType"), true);
			if (problem != null)
			{
				return Error(problem);
			}
			if (buy)
			{
				ItemSetGold(p, ItemGold(p) - cost);
			}
			else
			{
				ItemAddOwned(p, id, -amount);
			}
			return Ok();
		}

		// items: [{id, amount}] owned items to use; buyItems: [{id, amount}] items bought with gold and used.
		private JsonObject UseItems(Player p, JsonObject msg)
		{
			JsonArray use = msg["items"] as JsonArray ?? new JsonArray();
			JsonArray buy = msg["buyItems"] as JsonArray ?? new JsonArray();
			int cost = 0;
			foreach (JsonNode n in buy)
			{
				cost += ItemPrice("storeItems", Str((JsonObject)n, "id")) * ItemInt((JsonObject)n, "amount");
			}
			if (ItemGold(p) < cost)
			{
				return Error("not enough gold");
			}
			foreach (JsonNode n in use)
			{
				if (ItemOwned(p, Str((JsonObject)n, "id")) < ItemInt((JsonObject)n, "amount"))
				{
					return Error("not enough items");
				}
			}
			List<JsonNode> all = new List<JsonNode>(use);
			all.AddRange(buy);
			int slots = 0;
			foreach (JsonNode n in all)
			{
				string id = Str((JsonObject)n, "id");
				JsonObject item = ItemDetails(id);
				string category = item == null ? null : Str(item, "category");
				if ((category != "resource" && category != "bookmarkSlots") || ItemInt((JsonObject)n, "amount") <= 0 || (buy.Contains(n) && ItemPrice("storeItems", id) == 0))
				{
					return Error("no such item");
				}
				if (category == "bookmarkSlots")
				{
					slots += ItemInt(item, "amount") * ItemInt((JsonObject)n, "amount");
				}
			}
			if (slots > 0 && ItemInt(p.Data, "bookmarkCapacity") + slots > ItemInt(m_Data["config"] as JsonObject, "maxBookmarkSlots"))
			{
				return Error("bookmark slots at maximum");
			}
			foreach (JsonNode n in all)
			{
				string id = Str((JsonObject)n, "id");
				ItemApply(p, id, ItemDetails(id), ItemInt((JsonObject)n, "amount"), null, false);
				if (use.Contains(n))
				{
					ItemAddOwned(p, id, -ItemInt((JsonObject)n, "amount"));
				}
			}
			if (cost > 0)
			{
				ItemSetGold(p, ItemGold(p) - cost);
			}
			Push(p, "onRefreshResources", p.State["resources"].DeepClone());
			return Ok();
		}

		// id, amount, store? ("alliance": paid with alliance points from allianceStoreItems).
		private JsonObject PurchaseItem(Player p, JsonObject msg)
		{
			string id = Str(msg, "id");
			int amount = ItemInt(msg, "amount");
			bool alliance = Str(msg, "store") == "alliance";
			int price = ItemPrice(alliance ? "allianceStoreItems" : "storeItems", id);
			if (ItemDetails(id) == null || price == 0 || amount <= 0)
			{
				return Error("not for sale");
			}
			int cost = price * amount;
			if (alliance)
			{
				JsonObject points = (JsonObject)p.Data["alliancePoints"];
				if (ItemInt(points, "total") < cost)
				{
					return Error("not enough alliance points");
				}
				points["total"] = ItemInt(points, "total") - cost;
				Push(p, "onRefreshAlliancePoints", points.DeepClone());
			}
			else
			{
				if (ItemGold(p) < cost)
				{
					return Error("not enough gold");
				}
				ItemSetGold(p, ItemGold(p) - cost);
			}
			ItemAddOwned(p, id, amount);
			return Ok();
		}

		// code: a coupon of data.json "coupons" {gold, items:[{id, amount}]}, once per player.
		private JsonObject ValidateCoupon(Player p, JsonObject msg)
		{
			string code = (Str(msg, "code") ?? string.Empty).Trim().ToUpperInvariant();
			JsonObject coupon = m_Data["coupons"] != null ? m_Data["coupons"][code] as JsonObject : null;
			if (coupon == null)
			{
				return Error("invalid coupon");
			}
			if (!(p.Data["coupons"] is JsonArray used))
			{
				used = new JsonArray();
				p.Data["coupons"] = used;
			}
			foreach (JsonNode u in used)
			{
				if (u.ToString() == code)
				{
					return Error("coupon already used");
				}
			}
			used.Add(code);
			int gold = ItemInt(coupon, "gold");
			if (gold > 0)
			{
				ItemSetGold(p, ItemGold(p) + gold);
			}
			JsonArray items = coupon["items"] as JsonArray ?? new JsonArray();
			foreach (JsonNode n in items)
			{
				ItemAddOwned(p, Str((JsonObject)n, "id"), ItemInt((JsonObject)n, "amount"));
			}
			JsonObject o = Ok();
			o["gold"] = gold;
			o["items"] = items.DeepClone();
			return o;
		}

		// What one kind of item does; null when done, else why not. Speed-ups need a running timer of speedUpType.
		private string ItemApply(Player p, string id, JsonObject item, int amount, string speedUpType, bool pushResources)
		{
			int each = ItemInt(item, "amount");
			switch (Str(item, "category"))
			{
				case "speedUp":
					if (string.IsNullOrEmpty(speedUpType) || !SpeedUpCityTimer(p, speedUpType, ItemInt(item, "seconds") * amount))
					{
						return "no timer to speed up";
					}
					break;
				case "resource":
					JsonObject res = p.State["resources"][Str(item, "resourceType")] as JsonObject;
					if (res == null)
					{
						return "no such resource";
					}
					res["amount"] = ItemLong(res, "amount") + (long)each * amount;
					if (pushResources)
					{
						Push(p, "onRefreshResources", p.State["resources"].DeepClone());
					}
					break;
				case "bookmarkSlots":
					int capacity = ItemInt(p.Data, "bookmarkCapacity") + each * amount;
					if (capacity > ItemInt(m_Data["config"] as JsonObject, "maxBookmarkSlots"))
					{
						return "bookmark slots at maximum";
					}
					p.Data["bookmarkCapacity"] = capacity;
					break;
				case "boost":
					if (!(p.Data["boosts"] is JsonObject boosts))
					{
						boosts = new JsonObject();
						p.Data["boosts"] = boosts;
					}
					JsonObject boost = new JsonObject();
					boost["endsAt"] = DateTime.UtcNow.AddSeconds(ItemInt(item, "seconds")).ToString("o");
					boost["bonus"] = ItemInt(item, "bonus");
					boosts[Str(item, "boost")] = boost;
					Push(p, "onRefreshBonuses", ItemBonuses(p));
					After(ItemInt(item, "seconds"), delegate { lock (p) { Push(p, "onRefreshBonuses", ItemBonuses(p)); } });
					break;
				case "gold":
					ItemSetGold(p, ItemGold(p) + each * amount);
					break;
			}
			return null;
		}

		// The player's boosts as initGame carries them: {kind: {timeLeft, bonus}} for those still running.
		private static JsonObject ItemActiveBoosts(Player p)
		{
			JsonObject o = new JsonObject();
			if (p.Data["boosts"] is JsonObject boosts)
			{
				foreach (KeyValuePair<string, JsonNode> b in boosts)
				{
					int left = (int)(DateTime.Parse(Str((JsonObject)b.Value, "endsAt"), null, System.Globalization.DateTimeStyles.RoundtripKind) - DateTime.UtcNow).TotalSeconds;
					if (left > 0)
					{
						JsonObject one = new JsonObject();
						one["timeLeft"] = left;
						one["bonus"] = b.Value["bonus"].DeepClone();
						o[b.Key] = one;
					}
				}
			}
			return o;
		}

		// The bonus id (the client's Bonuses.Type) that a running boost of a kind adds its bonus to.
		private static readonly Dictionary<string, string> ItemBoostBonusIds = new Dictionary<string, string> { { "constructionSpeed", "3" } };

		// The player's bonuses as onRefreshBonuses carries them: the city's own, with the running boosts' on top.
		private static JsonObject ItemBonuses(Player p)
		{
			JsonObject o = p.State["bonuses"] is JsonObject own ? (JsonObject)own.DeepClone() : new JsonObject();
			foreach (KeyValuePair<string, JsonNode> b in ItemActiveBoosts(p))
			{
				string id;
				if (ItemBoostBonusIds.TryGetValue(b.Key, out id))
				{
					o[id] = ItemInt(o, id) + ItemInt((JsonObject)b.Value, "bonus");
				}
			}
			return o;
		}

		private JsonObject ItemDetails(string id)
		{
			return id == null ? null : m_Data["config"]["gameItems"][id] as JsonObject;
		}

		private int ItemPrice(string store, string id)
		{
			return id == null ? 0 : ItemInt(m_Data["config"][store] as JsonObject, id);
		}

		private static int ItemOwned(Player p, string id)
		{
			return id == null ? 0 : ItemInt(p.Data["items"] as JsonObject, id);
		}

		private void ItemAddOwned(Player p, string id, int amount)
		{
			JsonObject owned = (JsonObject)p.Data["items"];
			owned[id] = ItemOwned(p, id) + amount;
			JsonObject items = new JsonObject();
			items[id] = owned[id].DeepClone();
			Push(p, "onRefreshItems", Wrap("items", items));
		}

		private static int ItemGold(Player p)
		{
			return ItemInt(p.Data["gold"] as JsonObject, "amount");
		}

		private void ItemSetGold(Player p, int amount)
		{
			p.Data["gold"]["amount"] = amount;
			Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
		}

		private static int ItemInt(JsonObject o, string key)
		{
			return (int)ItemLong(o, key);
		}

		private static long ItemLong(JsonObject o, string key)
		{
			JsonNode n = o == null ? null : o[key];
			double v;
			return n != null && double.TryParse(n is JsonValue ? n.ToString() : n.ToJsonString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? (long)v : 0;
		}
	}
}
