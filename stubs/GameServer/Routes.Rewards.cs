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
			routes["city.leaderboardHandler.getLeaderboard"] = GetLeaderboard;
			routes["city.cityHandler.getEventsHistory"] = (p, msg) => EventsHistory("events", false);
			routes["city.cityHandler.getKingdomEventsHistory"] = (p, msg) => EventsHistory("events", true);
			if (!routes.ContainsKey("city.allianceHandler.getEventsHistory"))
			{
				routes["city.allianceHandler.getEventsHistory"] = (p, msg) => EventsHistory("allianceEvents", false);
			}
			routes["city.facebookHandler.setReferrer"] = SetReferrer;
			routes["city.facebookHandler.getReferrals"] = GetReferrals;
			routes["city.facebookHandler.getGoldSent"] = GetGoldSent;
			routes["city.facebookHandler.sendGold"] = SendGold;
			routes["city.facebookHandler.collectGoldReceived"] = CollectGoldReceived;
			routes["city.facebookHandler.logInviteRequest"] = LogInviteRequest;
			// The answer to the rate-the-app prompt: it is not asked again.
			routes["city.trackingHandler.rateMyApp"] = (p, msg) =>
			{
				p.Data["shouldShowRateMyApp"] = false;
				return Ok();
			};
			foreach (string route in new[] { "city.trackingHandler.onboarding", "city.trackingHandler.tutorial" })
			{
				if (!routes.ContainsKey(route))
				{
					routes[route] = (p, msg) => Ok();
				}
			}
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				if (p.Data["referralCode"] == null)
				{
					p.Data["referralCode"] = "R" + p.Id;
				}
				if (p.Data["secretGift"] == null)
				{
					SetSecretGift(p, 5);
				}
				JsonObject o = initGame(p, msg);
				if (o["player"] is JsonObject player)
				{
					player["secretGift"] = SecretGiftNode(p);
					// The running events: the player's, its alliance's (for a member) and the one between its kingdom and another (solo and alliance parts).
					player["event"] = EventNode("player", RNum(p.Data["eventPoints"]));
					AllianceState a = AllianceOf(p);
					if (a != null)
					{
						player["allianceEvent"] = EventNode("alliance", a.EventPoints);
					}
					JsonObject kvk = EventNode("kingdom", 0);
					kvk["kingdoms"] = new JsonArray(RNum(p.User["k"]), RNum(kvk["otherKingdom"]));
					kvk["solo"]["points"] = RNum(p.Data["kvkPoints"]);
					kvk["alliance"]["points"] = a == null ? 0 : a.KvkPoints;
					player["kingdomEvent"] = kvk;
				}
				return o;
			};
		}

		// An event of the data's "events" (player, alliance, kingdom) with its points, running from today for its days.
		private JsonObject EventNode(string kind, long points)
		{
			JsonObject ev = (JsonObject)m_Data["events"][kind].DeepClone();
			ev["points"] = points;
			ev["startAt"] = Stamp(DateTime.UtcNow.Date);
			ev["finishAt"] = Stamp(DateTime.UtcNow.Date.AddDays(RNum(ev["days"])));
			return ev;
		}

		// An action that the running events count (howToEarnPoints: the points each) adds to the player's points and to its
		// alliance's, and pushes them: the KvK event's solo and alliance parts with the scope "kvk".
		private void EarnEventPoints(Player p, string action, int amount)
		{
			JsonNode events = m_Data["events"];
			long player, kvk;
			lock (p)
			{
				player = RNum(p.Data["eventPoints"]) + RNum(events["player"]["howToEarnPoints"][action]) * amount;
				kvk = RNum(p.Data["kvkPoints"]) + RNum(events["kingdom"]["howToEarnPoints"][action]) * amount;
				p.Data["eventPoints"] = player;
				p.Data["kvkPoints"] = kvk;
			}
			Push(p, "onRefreshEvent", new JsonObject { ["points"] = player });
			Push(p, "onRefreshEvent", new JsonObject { ["points"] = kvk, ["scope"] = "kvk" });
			AllianceState a = AllianceOf(p);
			if (a == null)
			{
				return;
			}
			lock (m_AllianceLock)
			{
				a.EventPoints += RNum(events["alliance"]["howToEarnPoints"][action]) * amount;
				a.KvkPoints += RNum(events["kingdom"]["howToEarnPoints"][action]) * amount;
				player = a.EventPoints;
				kvk = a.KvkPoints;
			}
			foreach (Player member in PlayersOf(a))
			{
				Push(member, "onRefreshAllianceEventPoints", new JsonObject { ["points"] = player });
				Push(member, "onRefreshAllianceEventPoints", new JsonObject { ["points"] = kvk, ["scope"] = "kvk" });
			}
		}

		private static long RNum(JsonNode n)
		{
			return n == null ? 0 : (long)decimal.Parse(n.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
		}

		// Adds owned items and pushes the new counts.
		private void RewardItem(Player p, string id, int amount)
		{
			JsonObject items = p.Data["items"] as JsonObject;
			items[id] = (int)(RNum(items[id]) + amount);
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
				vip["points"] = (int)(RNum(vip["points"]) + RNum(item["amount"]) * amount);
				int maxLevel = m_Data["config"]["vipLevels"].AsObject().Count - 1;
				vip["level"] = Math.Min(maxLevel, (int)(RNum(vip["points"]) / 1000));
			}
			Push(p, "onRefreshVip", vip.DeepClone());
			return reply;
		}

		// type: playersBy<Metric> or alliancesBy<Metric>, Metric Power, ResourcesGathered, TroopsKilled or MonstersKilled.
		private JsonObject GetLeaderboard(Player p, JsonObject msg)
		{
			string type = Str(msg, "type") ?? "";
			bool alliances = type.StartsWith("alliancesBy");
			string metric = type.Substring(type.IndexOf("By") + 2);
			if (!type.StartsWith("playersBy") && !alliances || Array.IndexOf(new[] { "Power", "ResourcesGathered", "TroopsKilled", "MonstersKilled" }, metric) < 0)
			{
				return Error("unknown leaderboard");
			}
			string counter = char.ToLowerInvariant(metric[0]) + metric.Substring(1);
			List<JsonObject> rows = new List<JsonObject>();
			if (alliances)
			{
				List<AllianceState> all;
				lock (m_AllianceLock)
				{
					all = Alliances.FindAll(a => true);
				}
				// An alliance's power counts all its members (the seeded ones too); the other counters are its players'.
				foreach (AllianceState a in all)
				{
					long value = metric == "Power" ? RNum(AllianceNode(a)["power"]) : PlayersOf(a).Sum(x => { lock (x) return RNum(x.Data["counters"]?[counter]); });
					rows.Add(new JsonObject { ["id"] = a.Id, ["name"] = a.Name, ["allianceAcronym"] = a.Acronym, ["value"] = value });
				}
			}
			else
			{
				foreach (Player x in Players)
				{
					JsonObject row;
					long value;
					lock (x)
					{
						value = metric == "Power" ? RNum(x.User["power"]) : RNum(x.Data["counters"]?[counter]);
						row = new JsonObject { ["id"] = x.Id, ["name"] = x.Name, ["avatarId"] = x.User["avatarId"]?.DeepClone(), ["countryCode"] = x.User["countryCode"]?.DeepClone(), ["allianceAcronym"] = x.User["allianceAcronym"]?.DeepClone() ?? "" };
					}
					row["value"] = value;
					rows.Add(row);
				}
			}
			JsonArray sorted = new JsonArray();
			int rank = 0;
			foreach (JsonObject row in rows.OrderByDescending(r => RNum(r["value"])))
			{
				row["rank"] = ++rank;
				sorted.Add(row);
			}
			JsonObject reply = Ok();
			reply["rows"] = sorted;
			return reply;
		}

		// One finished event a kind, its winners the players by power: {id, type, startAt, finishAt, winners|players+alliances}.
		private JsonObject EventsHistory(string key, bool kingdom)
		{
			JsonArray winners = new JsonArray();
			int rank = 0;
			foreach (Player x in Players.OrderByDescending(x => RNum(x.User["power"])).Take(10))
			{
				winners.Add(new JsonObject { ["rank"] = ++rank, ["name"] = x.Name, ["allianceAcronym"] = "", ["kingdomName"] = "K" + RNum(x.User["k"]), ["points"] = RNum(x.User["power"]), ["items"] = new JsonArray(), ["gifts"] = new JsonArray() });
			}
			JsonObject ev = new JsonObject { ["id"] = 1, ["type"] = "train", ["startAt"] = DateTime.UtcNow.AddDays(-2).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"), ["finishAt"] = DateTime.UtcNow.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") };
			if (kingdom)
			{
				ev["players"] = winners;
				ev["alliances"] = new JsonArray();
				ev["kingdoms"] = new JsonArray(new JsonObject { ["k"] = 1, ["points"] = 100 }, new JsonObject { ["k"] = 2, ["points"] = 50 });
			}
			else
			{
				ev["winners"] = winners;
			}
			JsonObject reply = Ok();
			reply[key] = new JsonArray(ev);
			return reply;
		}

		// referralCode: another player's code (player.referralCode); once, never one's own.
		private JsonObject SetReferrer(Player p, JsonObject msg)
		{
			string code = (Str(msg, "referralCode") ?? "").ToUpperInvariant();
			Player referrer = Players.Find(x => x != p && "R" + x.Id == code);
			if (referrer == null || p.Data["referrer"] != null)
			{
				return Error("invalid referral code");
			}
			JsonObject castle = new JsonObject { ["level"] = 1 };
			lock (referrer)
			{
				p.Data["referrer"] = new JsonObject { ["id"] = referrer.Id, ["name"] = referrer.Name, ["allianceAcronym"] = referrer.User["allianceAcronym"]?.DeepClone() ?? "", ["castle"] = castle };
			}
			p.Data["referrerId"] = referrer.Id;
			JsonNode gold = m_Data["config"]["referralRewards"]?["1"]?["gold"];
			if (gold != null)
			{
				p.Data["gold"]["amount"] = (int)(RNum(p.Data["gold"]["amount"]) + RNum(gold));
				Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
			}
			return Ok();
		}

		private JsonObject GetReferrals(Player p, JsonObject msg)
		{
			JsonArray list = new JsonArray();
			foreach (Player x in Players)
			{
				if (x != p && RNum(x.Data["referrerId"]) == p.Id)
				{
					JsonNode castle = x.Data["buildings"].AsArray().FirstOrDefault(b => b != null && RNum(b["type"]) == 1);
					list.Add(new JsonObject { ["id"] = x.Id, ["name"] = x.Name, ["allianceAcronym"] = x.User["allianceAcronym"]?.DeepClone() ?? "", ["castleLevel"] = castle == null ? 1 : RNum(castle["level"]) });
				}
			}
			JsonObject reply = Ok();
			reply["referrals"] = list;
			return reply;
		}

		private static string Stamp(DateTime t)
		{
			return t.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
		}

		// Keeps the invited friends' tokens in player.facebookInviteTokens (initGame gives them back, so they are not offered again).
		private JsonObject LogInviteRequest(Player p, JsonObject msg)
		{
			JsonArray tokens = msg["inviteTokens"] as JsonArray;
			if (tokens == null || tokens.Count == 0)
			{
				return Error("no friends invited");
			}
			lock (p)
			{
				JsonArray kept = p.Data["facebookInviteTokens"] as JsonArray;
				if (kept == null)
				{
					p.Data["facebookInviteTokens"] = kept = new JsonArray();
				}
				foreach (JsonNode t in tokens)
				{
					kept.Add((string)t);
				}
			}
			return Ok();
		}

		// player.goldSent [{receiverId, sentOn}]: one gift a friend a day.
		private static long GiftSecondsLeft(JsonNode sent)
		{
			return Math.Max(0, (long)(DateTime.Parse((string)sent["sentOn"]).ToUniversalTime().AddHours(24) - DateTime.UtcNow).TotalSeconds);
		}

		private JsonObject GetGoldSent(Player p, JsonObject msg)
		{
			JsonArray list = new JsonArray();
			foreach (JsonNode sent in p.Data["goldSent"] as JsonArray ?? new JsonArray())
			{
				if (GiftSecondsLeft(sent) > 0)
				{
					list.Add(new JsonObject { ["receiverId"] = sent["receiverId"].DeepClone(), ["timeLeft"] = GiftSecondsLeft(sent) });
				}
			}
			JsonObject reply = Ok();
			reply["goldSent"] = list;
			return reply;
		}

		// fbUsers: the friends' Facebook ids; each gets player.fbGoldReceived {senderId, sentOn, collected} and an onFbGoldReceived push.
		private JsonObject SendGold(Player p, JsonObject msg)
		{
			JsonArray to = msg["fbUsers"] as JsonArray;
			if (to == null || to.Count == 0 || p.FacebookId == null)
			{
				return Error("no friends to send gold to");
			}
			JsonArray sentList = p.Data["goldSent"] as JsonArray;
			if (sentList == null)
			{
				p.Data["goldSent"] = sentList = new JsonArray();
			}
			foreach (JsonNode id in to)
			{
				string fbId = id.ToString();
				if (sentList.Any(x => (string)x["receiverId"] == fbId && GiftSecondsLeft(x) > 0))
				{
					return Error("gold already sent to this friend today");
				}
			}
			string now = Stamp(DateTime.UtcNow);
			foreach (JsonNode id in to)
			{
				string fbId = id.ToString();
				sentList.Add(new JsonObject { ["receiverId"] = fbId, ["sentOn"] = now });
				Player friend = Players.Find(x => x.FacebookId == fbId);
				if (friend != null && friend != p)
				{
					lock (friend)
					{
						JsonArray received = friend.Data["fbGoldReceived"] as JsonArray;
						if (received == null)
						{
							friend.Data["fbGoldReceived"] = received = new JsonArray();
						}
						received.Add(new JsonObject { ["senderId"] = p.FacebookId, ["timeLeft"] = 86400, ["sentOn"] = now, ["collected"] = "no" });
					}
					Push(friend, "onFbGoldReceived", new JsonObject { ["fbSenderId"] = p.FacebookId, ["fbName"] = Str(msg, "fbName") });
				}
			}
			return Ok();
		}

		// Collects the gifts not yet collected, 10 gold each, up to 10 a day (player.fbGoldCollected).
		private JsonObject CollectGoldReceived(Player p, JsonObject msg)
		{
			int count = 0;
			int collected = (int)RNum(p.Data["fbGoldCollected"]);
			foreach (JsonNode gift in p.Data["fbGoldReceived"] as JsonArray ?? new JsonArray())
			{
				if ((string)gift["collected"] == "no" && collected + count < 10)
				{
					gift["collected"] = "yes";
					count++;
				}
			}
			if (count == 0)
			{
				return Error("no gold to collect");
			}
			p.Data["fbGoldCollected"] = collected + count;
			p.Data["gold"]["amount"] = (int)(RNum(p.Data["gold"]["amount"]) + 10 * count);
			Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
			JsonObject reply = Ok();
			reply["collectCount"] = count;
			return reply;
		}
	}
}
