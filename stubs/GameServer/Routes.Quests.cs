// Stand-in for the game server: city, daily, alliance, VIP and Google Play quests.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		private static readonly string[] m_QuestResourceKeys = { null, "stone", "wood", "iron", "food", "silver" };

		partial void AddQuestRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.cityHandler.collectQuest"] = CollectCityQuest;
			routes["city.cityHandler.startDailyQuest"] = (p, msg) => StartRepeatable(p, msg, "daily");
			routes["city.cityHandler.startAllianceQuest"] = (p, msg) => StartRepeatable(p, msg, "alliance");
			routes["city.cityHandler.startVipQuest"] = (p, msg) => StartRepeatable(p, msg, "vip");
			routes["city.cityHandler.collectDailyQuest"] = (p, msg) => CollectRepeatable(p, msg, "daily");
			routes["city.cityHandler.collectAllianceQuest"] = (p, msg) => CollectRepeatable(p, msg, "alliance");
			routes["city.cityHandler.collectVipQuest"] = (p, msg) => CollectRepeatable(p, msg, "vip");
			routes["city.googleQuestsHandler.start"] = StartGoogleQuest;
			routes["city.googleQuestsHandler.collect"] = CollectGoogleQuest;
			routes["city.googleQuestsHandler.getCompletedQuests"] = GetCompletedGoogleQuests;
			Func<Player, JsonObject, JsonObject> useItem;
			if (routes.TryGetValue("city.cityHandler.useItem", out useItem))
			{
				routes["city.cityHandler.useItem"] = (p, msg) => UseRefreshQuestsItem(p, msg, useItem);
			}
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				SetQuestsRefresh(p);
				return initGame(p, msg);
			};
		}

		// A finished construction completes the first open build quest: it moves to the completed list and the game is told.
		private void CompleteBuildQuest(Player p)
		{
			JsonObject lists = p.State["quests"]?["questsLists"] as JsonObject;
			JsonArray build = lists?["build"] as JsonArray;
			if (build == null || build.Count == 0)
			{
				return;
			}
			JsonNode quest = build[0];
			build.RemoveAt(0);
			lists["completed"].AsArray().Add(quest);
			Push(p, "onQuestCompleted", new JsonObject { ["quest_id"] = quest["id"].DeepClone() });
			Push(p, "onRefreshQuests", Wrap("quests", p.State["quests"]));
		}

		private JsonObject CollectCityQuest(Player p, JsonObject msg)
		{
			int id = QuestIdOf(msg);
			JsonArray completed = p.State["quests"]["questsLists"]["completed"].AsArray();
			JsonNode quest = FindQuestNode(completed, id);
			if (quest == null)
			{
				return Error("quest not completed");
			}
			completed.Remove(quest);
			GiveQuestRewards(p, quest["rewards"] as JsonObject);
			Push(p, "onRefreshQuests", Wrap("quests", p.State["quests"]));
			return Ok();
		}

		// kind: daily, alliance or vip; the quest list is player.<kind>Quests, its timer player.<kind>QuestsTimer.
		private JsonObject StartRepeatable(Player p, JsonObject msg, string kind)
		{
			JsonArray quests = p.Data[kind + "Quests"] as JsonArray;
			JsonNode quest = quests == null ? null : FindQuestNode(quests, QuestIdOf(msg));
			if (quest == null || (int)QNum(quest["status"]) != 0)
			{
				return Error("quest not available");
			}
			if (kind == "alliance" && (int)QNum(p.User["allianceId"]) == 0)
			{
				return Error("not in an alliance");
			}
			if (kind == "vip" && !IsVipActive(p))
			{
				return Error("VIP is not active");
			}
			foreach (JsonNode q in quests)
			{
				if ((int)QNum(q["status"]) == 1)
				{
					return Error("a quest is already in progress");
				}
			}
			int seconds = quest["time"] != null ? (int)QNum(quest["time"]) : 3;
			quest["status"] = 1;
			JsonObject timer = new JsonObject();
			timer["time_left"] = seconds;
			timer["real_time"] = seconds;
			p.Data[kind + "QuestsTimer"] = timer;
			string pushName = kind == "daily" ? "Daily" : kind == "vip" ? "Vip" : "Alliance";
			Push(p, "onRefresh" + pushName + "QuestsTimer", timer.DeepClone());
			After(seconds, delegate ()
			{
				lock (p)
				{
					if (quest["status"] == null || (int)QNum(quest["status"]) != 1)
					{
						return;
					}
					quest["status"] = 2;
					p.Data.Remove(kind + "QuestsTimer");
				}
				Push(p, "on" + pushName + "QuestCompleted", new JsonObject());
			});
			return Ok();
		}

		private JsonObject CollectRepeatable(Player p, JsonObject msg, string kind)
		{
			JsonArray quests = p.Data[kind + "Quests"] as JsonArray;
			JsonNode quest = quests == null ? null : FindQuestNode(quests, QuestIdOf(msg));
			if (quest == null || ((int)QNum(quest["status"]) != 2 && !VipCompletes(p, kind)))
			{
				return Error("quest not completed");
			}
			quests.Remove(quest);
			GiveQuestRewards(p, quest["rewards"] as JsonObject);
			return Ok();
		}

		// Re-deals a kind's quests from the player's starting ones, with new ids, and pushes the list: the refresh-quests item.
		public void RefreshQuests(Player p, string kind)
		{
			JsonArray fresh;
			lock (p)
			{
				fresh = (JsonArray)m_Data["player"][kind + "Quests"].DeepClone();
				int round = p.Data["questRound"] != null ? (int)QNum(p.Data["questRound"]) + 1 : 1;
				p.Data["questRound"] = round;
				foreach (JsonNode q in fresh)
				{
					q["id"] = (int)QNum(q["id"]) + 1000 * round;
				}
				p.Data[kind + "Quests"] = fresh;
				p.Data.Remove(kind + "QuestsTimer");
			}
			Push(p, "onRefresh" + (kind == "daily" ? "Daily" : kind == "vip" ? "Vip" : "Alliance") + "Quests", fresh.DeepClone());
		}

		// Daily, alliance and VIP quests are dealt anew every 6 hours: player.repetitiveQuestsTimer.refreshAt (unix seconds).
		private void SetQuestsRefresh(Player p)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			JsonNode timer = p.Data["repetitiveQuestsTimer"];
			if (timer != null && QNum(timer["refreshAt"]) > now)
			{
				return;
			}
			if (timer != null)
			{
				RefreshQuests(p, "daily");
				RefreshQuests(p, "alliance");
				RefreshQuests(p, "vip");
			}
			JsonObject o = new JsonObject();
			o["refreshAt"] = now + 6 * 3600;
			p.Data["repetitiveQuestsTimer"] = o;
		}

		private static long QNum(JsonNode n)
		{
			return n == null ? 0 : (long)decimal.Parse(n.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
		}

		private static int QuestIdOf(JsonObject msg)
		{
			int id;
			int.TryParse(Str(msg, "questId"), out id);
			return id;
		}

		// A refresh-quests item (gameItems category "refreshQuests", type daily/alliance/vip) is used as any item, then re-deals.
		private JsonObject UseRefreshQuestsItem(Player p, JsonObject msg, Func<Player, JsonObject, JsonObject> useItem)
		{
			string id = Str(msg, "id");
			JsonNode item = id == null ? null : m_Data["config"]["gameItems"][id];
			JsonObject reply = useItem(p, msg);
			if (item != null && (string)item["category"] == "refreshQuests" && (int)QNum(reply["code"]) == 200)
			{
				RefreshQuests(p, (string)item["type"]);
			}
			return reply;
		}

		// An active VIP level with completeAllQuests or autoComplete<Kind>Quests collects quests not yet done.
		private bool VipCompletes(Player p, string kind)
		{
			if (!IsVipActive(p))
			{
				return false;
			}
			JsonNode level = m_Data["config"]["vipLevels"][QNum(p.Data["vip"]["level"]).ToString()];
			string auto = "autoComplete" + char.ToUpperInvariant(kind[0]) + kind.Substring(1) + "Quests";
			return level != null && ((bool)level["completeAllQuests"] || (bool)level[auto]);
		}

		private static bool IsVipActive(Player p)
		{
			JsonNode vip = p.Data["vip"];
			return vip != null && vip["expireAt"] != null && DateTime.Parse((string)vip["expireAt"]).ToUniversalTime() > DateTime.UtcNow;
		}

		private JsonObject StartGoogleQuest(Player p, JsonObject msg)
		{
			string id = Str(msg, "questId");
			if (string.IsNullOrEmpty(id) || msg["milestone"] == null)
			{
				return Error("questId and milestone are required");
			}
			JsonObject quests = p.Data["googleQuests"] as JsonObject;
			if (quests == null)
			{
				p.Data["googleQuests"] = quests = new JsonObject();
			}
			JsonObject quest = new JsonObject();
			quest["eventId"] = Str(msg, "eventId");
			quest["milestone"] = Str(msg, "milestone");
			quest["finishAt"] = Str(msg, "finishAt");
			quest["collected"] = false;
			quests[id] = quest;
			return Ok();
		}

		private JsonObject CollectGoogleQuest(Player p, JsonObject msg)
		{
			JsonObject quests = p.Data["googleQuests"] as JsonObject;
			JsonNode quest = quests == null ? null : quests[Str(msg, "questId") ?? ""];
			if (quest == null || (bool)quest["collected"])
			{
				return Error("quest not started or already collected");
			}
			quest["collected"] = true;
			JsonObject reward = new JsonObject();
			reward["gold"] = 10;
			GiveQuestRewards(p, reward);
			return Ok();
		}

		private JsonObject GetCompletedGoogleQuests(Player p, JsonObject msg)
		{
			JsonArray list = new JsonArray();
			if (p.Data["googleQuests"] is JsonObject quests)
			{
				foreach (KeyValuePair<string, JsonNode> q in quests)
				{
					if ((bool)q.Value["collected"])
					{
						JsonObject o = new JsonObject();
						o["id"] = q.Key;
						list.Add(o);
					}
				}
			}
			JsonObject reply = Ok();
			reply["quests"] = list;
			return reply;
		}

		private static JsonNode FindQuestNode(JsonArray quests, int id)
		{
			foreach (JsonNode q in quests)
			{
				if (q != null && (int)QNum(q["id"]) == id)
				{
					return q;
				}
			}
			return null;
		}

		// Adds rewards {gold, power, alliancePoints, stone, wood, iron, food, silver} and pushes what changed.
		private void GiveQuestRewards(Player p, JsonObject rewards)
		{
			if (rewards == null)
			{
				return;
			}
			bool resources = false;
			foreach (KeyValuePair<string, JsonNode> r in rewards)
			{
				int value = (int)QNum(r.Value);
				int type = Array.IndexOf(m_QuestResourceKeys, r.Key);
				if (type > 0)
				{
					JsonNode res = p.State["resources"][type.ToString()];
					res["amount"] = (int)(QNum(res["amount"]) + value);
					resources = true;
				}
				else if (r.Key == "gold")
				{
					p.Data["gold"]["amount"] = (int)(QNum(p.Data["gold"]["amount"]) + value);
					Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
				}
				else if (r.Key == "power")
				{
					p.User["power"] = (int)(QNum(p.User["power"]) + value);
					Push(p, "onRefreshPower", Wrap("power", p.User["power"]));
				}
				else if (r.Key == "alliancePoints")
				{
					p.Data["alliancePoints"]["total"] = (int)(QNum(p.Data["alliancePoints"]["total"]) + value);
					Push(p, "onRefreshAlliancePoints", p.Data["alliancePoints"].DeepClone());
				}
			}
			if (resources)
			{
				Push(p, "onRefreshResources", p.State["resources"].DeepClone());
			}
		}
	}
}
