// Stand-in for the game server: daily reward, secret gift, VIP, events, leaderboards, referrals, Facebook gold, tracking.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		partial void AddRewardRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.cityHandler.collectDailyBonus"] = CollectDailyBonus;
			routes["city.cityHandler.collectSecretGift"] = CollectSecretGift;
			Func<Player, JsonObject, JsonObject> useItem;
			if (routes.TryGetValue("city.cityHandler.useItem", out useItem))
			{
				routes["city.cityHandler.useItem"] = (p, msg) => UseVipItem(p, msg, useItem);
			}
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				if (p.Data["secretGift"] == null)
				{
					SetSecretGift(p, 5);
				}
				JsonObject o = initGame(p, msg);
				if (o["player"] is JsonObject player)
				{
					player["secretGift"] = SecretGiftNode(p);
				}
				return o;
			};
		}

		private static long RNum(JsonNode n)
		{
			return n == null ? 0 : (long)decimal.Parse(n.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
		}

		// Adds owned items and pushes the new counts.
		private void RewardItem(Player p, string id, int amount)
		{
			JsonObject items = p.Data["items"] as JsonObject;
			items[id] = RNum(items[id]) + amount;
			Push(p, "onRefreshItems", Wrap("items", items));
		}

		// dailyBonus {daysInARow, available, rewards:[{day, itemId}], rewardId (the day to collect)}; doubled by a video ad or a like.
		private JsonObject CollectDailyBonus(Player p, JsonObject msg)
		{
			JsonNode bonus = p.Data["dailyBonus"];
			if (bonus["available"] == null || !(bool)bonus["available"])
			{
				return Error("daily reward already collected");
			}
			JsonNode reward = bonus["rewards"].AsArray().FirstOrDefault(r => RNum(r["day"]) == RNum(bonus["rewardId"]));
			if (reward == null)
			{
				return Error("no reward today");
			}
			bool doubled = Str(msg, "videoAd") == "true" || Str(msg, "facebookLike") == "true";
			bonus["available"] = false;
			RewardItem(p, Str((JsonObject)reward, "itemId"), doubled ? 2 : 1);
			return Ok();
		}

		// secretGift {timeLeft (seconds), itemId}: the next gift is ready that many seconds later.
		private void SetSecretGift(Player p, int seconds)
		{
			JsonObject gift = new JsonObject();
			gift["readyAt"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + seconds;
			gift["itemId"] = "2";
			p.Data["secretGift"] = gift;
		}

		private JsonObject SecretGiftNode(Player p)
		{
			JsonObject o = new JsonObject();
			o["timeLeft"] = Math.Max(0, RNum(p.Data["secretGift"]["readyAt"]) - DateTimeOffset.UtcNow.ToUnixTimeSeconds());
			o["itemId"] = p.Data["secretGift"]["itemId"].DeepClone();
			return o;
		}

		private JsonObject CollectSecretGift(Player p, JsonObject msg)
		{
			if (p.Data["secretGift"] == null)
			{
				SetSecretGift(p, 5);
			}
			JsonObject reply;
			// A second's grace: the client's countdown ticks at once when it starts.
			if (RNum(SecretGiftNode(p)["timeLeft"]) > 1)
			{
				reply = Error("the secret gift is not ready");
			}
			else
			{
				RewardItem(p, (string)p.Data["secretGift"]["itemId"], 1);
				SetSecretGift(p, 5);
				reply = Ok();
			}
			reply["secretGift"] = SecretGiftNode(p);
			return reply;
		}

		// VIP items (gameItems category vipTime {seconds} or vipPoints {amount}) are used as any item, then change player.vip {level, points, expireAt}.
		private JsonObject UseVipItem(Player p, JsonObject msg, Func<Player, JsonObject, JsonObject> useItem)
		{
			string id = Str(msg, "id");
			JsonNode item = id == null ? null : m_Data["config"]["gameItems"][id];
			JsonObject reply = useItem(p, msg);
			string category = item == null ? null : (string)item["category"];
			if ((category != "vipTime" && category != "vipPoints") || RNum(reply["code"]) != 200)
			{
				return reply;
			}
			JsonObject vip = p.Data["vip"] as JsonObject;
			if (vip == null)
			{
				p.Data["vip"] = vip = new JsonObject { ["level"] = 0, ["points"] = 0 };
			}
			int amount = Math.Max(1, (int)RNum(msg["amount"]));
			if (category == "vipTime")
			{
				DateTime from = vip["expireAt"] == null ? DateTime.UtcNow : DateTime.Parse((string)vip["expireAt"]).ToUniversalTime();
				if (from < DateTime.UtcNow)
				{
					from = DateTime.UtcNow;
				}
				vip["expireAt"] = from.AddSeconds(RNum(item["seconds"]) * amount).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
			}
			else
			{
				vip["points"] = RNum(vip["points"]) + RNum(item["amount"]) * amount;
				int maxLevel = m_Data["config"]["vipLevels"].AsObject().Count - 1;
				vip["level"] = Math.Min(maxLevel, (int)(RNum(vip["points"]) / 1000));
			}
			Push(p, "onRefreshVip", vip.DeepClone());
			return reply;
		}
	}
}
