// Stand-in for the game server: city, daily, alliance, VIP and Google Play quests.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		private static readonly string[] m_ResourceKeys = { null, "stone", "wood", "iron", "food", "silver" };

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
		}

		private JsonObject CollectCityQuest(Player p, JsonObject msg)
		{
			int id = (int)(msg["questId"] ?? 0);
			JsonArray completed = p.State["quests"]["questsLists"]["completed"].AsArray();
			JsonNode quest = FindQuest(completed, id);
			if (quest == null)
			{
				return Error("quest not completed");
			}
			completed.Remove(quest);
			GiveRewards(p, quest["rewards"] as JsonObject);
			Push(p, "onRefreshQuests", Wrap("quests", p.State["quests"]));
			return Ok();
		}

		// kind: daily, alliance or vip; the quest list is player.<kind>Quests, its timer player.<kind>QuestsTimer.
		private JsonObject StartRepeatable(Player p, JsonObject msg, string kind)
		{
			JsonArray quests = p.Data[kind + "Quests"] as JsonArray;
			JsonNode quest = quests == null ? null : FindQuest(quests, (int)(msg["questId"] ?? 0));
			if (quest == null || (int)quest["status"] != 0)
			{
				return Error("quest not available");
			}
			if (kind == "alliance" && (int)p.User["allianceId"] == 0)
			{
				return Error("not in an alliance");
			}
			if (kind == "vip" && !VipActive(p))
			{
				return Error("VIP is not active");
			}
			foreach (JsonNode q in quests)
			{
				if ((int)q["status"] == 1)
				{
					return Error("a quest is already in progress");
				}
			}
			int seconds = quest["time"] != null ? (int)quest["time"] : 3;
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
					if (quest["status"] == null || (int)quest["status"] != 1)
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
			JsonNode quest = quests == null ? null : FindQuest(quests, (int)(msg["questId"] ?? 0));
			if (quest == null || (int)quest["status"] != 2)
			{
				return Error("quest not completed");
			}
			quests.Remove(quest);
			GiveRewards(p, quest["rewards"] as JsonObject);
			return Ok();
		}

		// Re-deals a kind's quests (all available) and pushes the new list: the refresh-quests item.
		public void RefreshQuests(Player p, string kind)
		{
			JsonArray fresh = new JsonArray();
			lock (p)
			{
				JsonArray all = m_Data["config"]["questPool"] as JsonArray;
				int n = 0;
				foreach (JsonNode q in all)
				{
					JsonObject quest = (JsonObject)q.DeepClone();
					quest["id"] = (int)quest["id"] + (kind == "alliance" ? 100 : kind == "vip" ? 200 : 0) + 1000 * (DateTime.UtcNow.Second % 9 + 1);
					quest["status"] = 0;
					fresh.Add(quest);
					if (++n == 3)
					{
						break;
					}
				}
				p.Data[kind + "Quests"] = fresh;
				p.Data.Remove(kind + "QuestsTimer");
			}
			Push(p, "onRefresh" + (kind == "daily" ? "Daily" : kind == "vip" ? "Vip" : "Alliance") + "Quests", fresh.DeepClone());
		}

		private static bool VipActive(Player p)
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
			quest["milestone"] = (int)msg["milestone"];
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
			GiveRewards(p, reward);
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

		private static JsonNode FindQuest(JsonArray quests, int id)
		{
			foreach (JsonNode q in quests)
			{
				if (q != null && (int)q["id"] == id)
				{
					return q;
				}
			}
			return null;
		}

		// Adds rewards {gold, power, alliancePoints, stone, wood, iron, food, silver} and pushes what changed.
		private void GiveRewards(Player p, JsonObject rewards)
		{
			if (rewards == null)
			{
				return;
			}
			bool resources = false;
			foreach (KeyValuePair<string, JsonNode> r in rewards)
			{
				int value = (int)r.Value;
				int type = Array.IndexOf(m_ResourceKeys, r.Key);
				if (type > 0)
				{
					JsonNode res = p.State["resources"][type.ToString()];
					res["amount"] = (long)res["amount"] + value;
					resources = true;
				}
				else if (r.Key == "gold")
				{
					p.Data["gold"]["amount"] = (long)p.Data["gold"]["amount"] + value;
					Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
				}
				else if (r.Key == "power")
				{
					p.User["power"] = (long)p.User["power"] + value;
					Push(p, "onRefreshPower", Wrap("power", p.User["power"]));
				}
				else if (r.Key == "alliancePoints")
				{
					p.Data["alliancePoints"]["total"] = (long)p.Data["alliancePoints"]["total"] + value;
				}
			}
			if (resources)
			{
				Push(p, "onRefreshResources", p.State["resources"].DeepClone());
			}
		}
	}
}
