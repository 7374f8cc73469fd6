// Stand-in for the game server: the in-app store (packs, purchase validation), subscriptions and video-ad speed-ups.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		// Store order ids already credited (each purchase pays once).
		private readonly HashSet<string> m_CreditedOrders = new HashSet<string>();

		partial void AddStoreRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.paymentsHandler.validateTransaction"] = ValidateTransaction;
			routes["city.cityHandler.collectDailySubscription"] = CollectDailySubscription;
			routes["city.cityHandler.rewardVideoAdd"] = RewardVideoAd;
			routes["city.trackingHandler.store"] = (p, msg) => Ok();
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				JsonObject o = initGame(p, msg);
				o["storePacks"] = StorePacksFor(p);
				if (o["player"] is JsonObject player && player["promoPackDisplay"] == null)
				{
					player["promoPackDisplay"] = 2;
				}
				return o;
			};
		}

		// The packs on offer to the player (data.json "storePacks"): a timed offer goes once bought.
		private JsonObject StorePacksFor(Player p)
		{
			JsonObject packs = new JsonObject();
			JsonArray bought = p.Data["boughtOffers"] as JsonArray;
			if (m_Data["storePacks"] is JsonObject all)
			{
				foreach (KeyValuePair<string, JsonNode> pack in all)
				{
					if (bought == null || !bought.ToJsonString().Contains("\"" + pack.Key + "\""))
					{
						packs[pack.Key] = pack.Value.DeepClone();
					}
				}
			}
			return packs;
		}

		// purchaseData: the store's purchase record {orderId, productId, purchaseState, purchaseToken}; signature.
		// Valid when the record names a pack on offer, is purchased (state 0) and its order has not been credited yet.
		private JsonObject ValidateTransaction(Player p, JsonObject msg)
		{
			JsonObject record;
			try
			{
				record = JsonNode.Parse(Str(msg, "purchaseData") ?? string.Empty) as JsonObject;
			}
			catch (Exception)
			{
				record = null;
			}
			if (record == null || Str(record, "orderId") == null || Str(record, "purchaseToken") == null || ItemInt(record, "purchaseState") != 0)
			{
				return Error("invalid purchase");
			}
			string packId = null;
			JsonObject pack = null;
			foreach (KeyValuePair<string, JsonNode> entry in StorePacksFor(p))
			{
				if (entry.Value["externalId"] is JsonObject ids && Str(ids, "android") == Str(record, "productId"))
				{
					packId = entry.Key;
					pack = (JsonObject)entry.Value;
				}
			}
			if (pack == null)
			{
				return Error("no such product on offer");
			}
			if (!(p.Data["subscriptions"] is JsonArray subscriptions))
			{
				subscriptions = new JsonArray();
				p.Data["subscriptions"] = subscriptions;
			}
			JsonObject daily = pack["dailyRewards"] as JsonObject;
			if (daily != null && StoreSubscription(p, ItemInt(pack, "internalId")) != null)
			{
				return Error("subscription already active");
			}
			lock (m_CreditedOrders)
			{
				if (!m_CreditedOrders.Add(Str(record, "orderId")))
				{
					return Error("order already credited");
				}
			}
			int gold = ItemInt(pack, "gold") + ItemInt(pack, "goldBonus");
			if (gold > 0)
			{
				ItemSetGold(p, ItemGold(p) + gold);
			}
			if (pack["items"] is JsonArray items)
			{
				foreach (JsonNode n in items)
				{
					ItemAddOwned(p, Str((JsonObject)n, "id"), ItemInt((JsonObject)n, "amount"));
				}
			}
			if (daily != null)
			{
				JsonObject sub = new JsonObject();
				sub["packId"] = ItemInt(pack, "internalId");
				JsonObject rewards = new JsonObject();
				rewards["gold"] = ItemInt(daily, "gold");
				rewards["items"] = daily["items"] != null ? daily["items"].DeepClone() : new JsonArray();
				sub["rewards"] = rewards;
				sub["collected"] = false;
				sub["specialTitle"] = Str(pack, "specialTitle") ?? string.Empty;
				sub["finishAt"] = DateTime.UtcNow.AddDays(ItemInt(daily, "days")).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
				subscriptions.Add(sub);
				JsonObject activated = new JsonObject();
				activated["storePackId"] = Str(pack, "internalId");
				Push(p, "onSubscriptionActivated", activated);
			}
			if (pack["timeLeft"] != null)
			{
				if (!(p.Data["boughtOffers"] is JsonArray bought))
				{
					bought = new JsonArray();
					p.Data["boughtOffers"] = bought;
				}
				bought.Add(packId);
			}
			return Ok();
		}

		// packId: today's reward of an active subscription, once a day.
		private JsonObject CollectDailySubscription(Player p, JsonObject msg)
		{
			JsonObject sub = StoreSubscription(p, ItemInt(msg, "packId"));
			if (sub == null)
			{
				return Error("no such subscription");
			}
			if (sub["collected"] != null && sub["collected"].GetValue<bool>())
			{
				return Error("already collected today");
			}
			sub["collected"] = true;
			JsonObject rewards = (JsonObject)sub["rewards"];
			int gold = ItemInt(rewards, "gold");
			if (gold > 0)
			{
				ItemSetGold(p, ItemGold(p) + gold);
			}
			foreach (JsonNode n in rewards["items"] as JsonArray ?? new JsonArray())
			{
				ItemAddOwned(p, Str((JsonObject)n, "id"), ItemInt((JsonObject)n, "amount"));
			}
			return Ok();
		}

		private static JsonObject StoreSubscription(Player p, int packId)
		{
			if (p.Data["subscriptions"] is JsonArray subscriptions)
			{
				foreach (JsonNode s in subscriptions)
				{
					if (ItemInt((JsonObject)s, "packId") == packId && DateTime.Parse(Str((JsonObject)s, "finishAt"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal) > DateTime.UtcNow)
					{
						return (JsonObject)s;
					}
				}
			}
			return null;
		}

		// speedUpType: the timer a watched video speeds up, by config videoAds speedUpPercent of its time left
		// (between min and max seconds), once every interval seconds.
		private JsonObject RewardVideoAd(Player p, JsonObject msg)
		{
			JsonObject ads = m_Data["config"]["videoAds"] as JsonObject;
			JsonObject seen = p.Data["ads"] as JsonObject;
			if (seen != null && Str(seen, "lastView") != null
				&& (DateTime.UtcNow - DateTime.Parse(Str(seen, "lastView"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal)).TotalSeconds < ItemInt(ads, "interval"))
			{
				return Error("next video not yet available");
			}
			string kind = Str(msg, "speedUpType");
			int left = string.IsNullOrEmpty(kind) ? -1 : CityTimerLeft(p, kind);
			if (left <= 0)
			{
				return Error("no timer to speed up");
			}
			int seconds = Math.Min(ItemInt(ads, "max"), Math.Max(ItemInt(ads, "min"), left * ItemInt(ads, "speedUpPercent") / 100));
			SpeedUpCityTimer(p, kind, seconds);
			seen = new JsonObject();
			seen["lastView"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
			p.Data["ads"] = seen;
			return Ok();
		}
	}
}
