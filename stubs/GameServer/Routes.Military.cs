// Stand-in for the game server: training (the troop's costs and seconds of the config, by amount), healing and the embassy's reinforcements.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		public const int HealSeconds = 3;
		public const int HealGoldPerTroop = 2;

		partial void AddMilitaryRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.cityHandler.startTrain"] = StartTrain;
			routes["city.cityHandler.startHeal"] = StartHeal;
			routes["city.cityHandler.releaseReinforcements"] = ReleaseReinforcements;
		}

		private JsonObject StartTrain(Player p, JsonObject msg)
		{
			string tier = Str(msg, "tier");
			string type = Str(msg, "type");
			int amount = MilInt(msg["amount"]);
			JsonObject troop = null;
			foreach (JsonNode t in m_Data["config"]["troops"].AsArray())
			{
				if (Str((JsonObject)t, "tier") == tier && Str((JsonObject)t, "type") == type)
				{
					troop = (JsonObject)t.DeepClone();
				}
			}
			if (troop == null)
			{
				return Error("unknown troop");
			}
			if (amount <= 0 || amount > MilInt(p.Data["trainCapacity"]))
			{
				return Error("amount out of range");
			}
			if (p.State["trainTimer"] != null)
			{
				return Error("a training is in progress");
			}
			// The config's requirements are those of one troop: the amount costs as many times its resources and its seconds.
			if (troop["requirements"]?["resources"] is JsonObject costs)
			{
				foreach (string resource in new List<string>(((IDictionary<string, JsonNode>)costs).Keys))
				{
					costs[resource] = MilInt(costs[resource]) * amount;
				}
			}
			string problem = CityCheckRequirements(p, troop);
			if (problem != null)
			{
				return Error(problem);
			}
			CitySpend(p, troop);
			int seconds = MilInt(troop["timeToComplete"]) * amount;
			p.State["trainTimer"] = MilTimer(seconds);
			Push(p, "onRefreshTrainTimer", MilTimer(seconds));
			After(seconds, delegate
			{
				lock (p)
				{
					p.State["trainTimer"] = null;
					MilAddTroops(MilTroops(p, "troops"), tier, type, amount);
					Push(p, "onRefreshTroops", Wrap("troops", p.State["troops"]));
				}
				Push(p, "onFinishTrain", new JsonObject());
				EarnEventPoints(p, "train", amount);
			});
			return Ok();
		}

		private JsonObject StartHeal(Player p, JsonObject msg)
		{
			JsonObject troops = JsonNode.Parse(Str(msg, "troops") ?? "{}") as JsonObject;
			bool instant = Str(msg, "instant") == "true";
			JsonObject injured = MilTroops(p, "troopsInjured");
			int total = 0;
			foreach (KeyValuePair<string, JsonNode> tier in troops ?? new JsonObject())
			{
				foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
				{
					int n = MilInt(type.Value);
					if (n <= 0 || injured[tier.Key] == null || n > MilInt(injured[tier.Key][type.Key]))
					{
						return Error("not that many injured troops");
					}
					total += n;
				}
			}
			if (total == 0)
			{
				return Error("no troops to heal");
			}
			if (!instant && p.State["healTroopsTimer"] != null)
			{
				return Error("a heal is in progress");
			}
			JsonObject gold = (JsonObject)p.Data["gold"];
			if (instant && MilInt(gold["amount"]) < total * HealGoldPerTroop)
			{
				return Error("not enough gold");
			}
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
				{
					MilAddTroops(injured, tier.Key, type.Key, -MilInt(type.Value), true);
				}
			}
			Push(p, "onRefreshTroopsInjured", Wrap("troopsInjured", injured));
			if (instant)
			{
				gold["amount"] = MilInt(gold["amount"]) - total * HealGoldPerTroop;
				MilHeal(p, troops);
				Push(p, "onRefreshGold", Wrap("gold", gold));
				return Ok();
			}
			JsonObject timer = MilTimer(HealSeconds);
			timer["helps_requested"] = 0;
			p.State["healTroopsTimer"] = timer.DeepClone();
			Push(p, "onRefreshHealTroopsTimer", timer);
			After(HealSeconds, delegate
			{
				lock (p)
				{
					p.State["healTroopsTimer"] = null;
					MilHeal(p, troops);
				}
				Push(p, "onFinishHealTroops", new JsonObject());
			});
			return Ok();
		}

		private void MilHeal(Player p, JsonObject troops)
		{
			JsonObject own = MilTroops(p, "troops");
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
				{
					MilAddTroops(own, tier.Key, type.Key, MilInt(type.Value));
				}
			}
			Push(p, "onRefreshTroops", Wrap("troops", own));
		}

		// Troops wounded in a battle go to the player's hospital.
		public void Injure(Player p, JsonObject troops)
		{
			lock (p)
			{
				JsonObject injured = MilTroops(p, "troopsInjured");
				foreach (KeyValuePair<string, JsonNode> tier in troops)
				{
					foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
					{
						MilAddTroops(injured, tier.Key, type.Key, MilInt(type.Value), true);
					}
				}
				Push(p, "onRefreshTroopsInjured", Wrap("troopsInjured", injured));
			}
		}

		// An ally's (player's or bot's id) reinforcement march arrives in the player's city: its troops stay in the embassy.
		// False when they don't fit.
		public bool Reinforce(int fromId, Player to, JsonObject troops)
		{
			lock (to)
			{
				JsonObject embassy = MilEmbassy(to);
				int total = 0;
				foreach (KeyValuePair<string, JsonNode> tier in troops)
				{
					foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
					{
						total += MilInt(type.Value);
					}
				}
				JsonObject totals = (JsonObject)embassy["totalReinforcements"];
				if (total <= 0 || MilInt(totals["received"]) + total > MilInt(embassy["troopCapacity"]))
				{
					return false;
				}
				JsonObject received = (JsonObject)embassy["reinforcements"]["received"];
				JsonObject senders = to.State["reinforcementsFrom"] as JsonObject ?? new JsonObject();
				to.State["reinforcementsFrom"] = senders;
				string key = fromId.ToString();
				if (senders[key] == null)
				{
					senders[key] = new JsonObject();
				}
				foreach (KeyValuePair<string, JsonNode> tier in troops)
				{
					foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
					{
						MilAddTroops(received, tier.Key, type.Key, MilInt(type.Value));
						MilAddTroops((JsonObject)senders[key], tier.Key, type.Key, MilInt(type.Value));
					}
				}
				totals["received"] = MilInt(totals["received"]) + total;
				Push(to, "onReinforcementsReceived", embassy.DeepClone());
			}
			return true;
		}

		private JsonObject ReleaseReinforcements(Player p, JsonObject msg)
		{
			JsonObject embassy = MilEmbassy(p);
			if (MilInt(embassy["totalReinforcements"]["received"]) == 0)
			{
				return Error("no reinforcements");
			}
			embassy["reinforcements"]["received"] = new JsonObject();
			embassy["totalReinforcements"]["received"] = 0;
			JsonObject senders = p.State["reinforcementsFrom"] as JsonObject ?? new JsonObject();
			p.State["reinforcementsFrom"] = new JsonObject();
			foreach (KeyValuePair<string, JsonNode> sender in senders)
			{
				Player from = FindPlayer(int.Parse(sender.Key));
				if (from == null || from == p)
				{
					continue;
				}
				JsonObject back = (JsonObject)sender.Value;
				After(0, delegate
				{
					JsonObject sent = new JsonObject();
					lock (from)
					{
						JsonObject own = MilTroops(from, "troops");
						foreach (KeyValuePair<string, JsonNode> tier in back)
						{
							foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
							{
								MilAddTroops(own, tier.Key, type.Key, MilInt(type.Value));
							}
						}
						Push(from, "onRefreshTroops", Wrap("troops", own));
						Push(from, "onReinforcementsReleased", MilEmbassy(from).DeepClone());
					}
					sent["playerId"] = p.Id;
					sent["playerName"] = p.Name;
					sent["troops"] = 0;
					sent["x"] = p.User["x"].DeepClone();
					sent["y"] = p.User["y"].DeepClone();
					Push(from, "onRefreshReinforcementsSent", sent);
				});
			}
			return Ok();
		}

		private static JsonObject MilEmbassy(Player p)
		{
			if (!(p.Data["embassy"] is JsonObject embassy))
			{
				embassy = (JsonObject)JsonNode.Parse("{\"level\":1,\"troopCapacity\":1000,\"reinforcements\":{\"received\":{},\"sent\":{}},\"totalReinforcements\":{\"received\":0,\"sent\":0}}");
				p.Data["embassy"] = embassy;
			}
			return embassy;
		}

		private static JsonObject MilTroops(Player p, string key)
		{
			if (!(p.State[key] is JsonObject troops))
			{
				troops = new JsonObject();
				p.State[key] = troops;
			}
			return troops;
		}

		private static void MilAddTroops(JsonObject troops, string tier, string type, int amount, bool dropEmpty = false)
		{
			if (!(troops[tier] is JsonObject types))
			{
				types = new JsonObject();
				troops[tier] = types;
			}
			int n = MilInt(types[type]) + amount;
			if (n > 0 || !dropEmpty)
			{
				types[type] = n;
			}
			else
			{
				types.Remove(type);
				if (types.Count == 0)
				{
					troops.Remove(tier);
				}
			}
		}

		private static JsonObject MilTimer(int seconds)
		{
			JsonObject o = new JsonObject();
			o["time_left"] = seconds;
			o["real_time"] = seconds;
			return o;
		}

		private static int MilInt(JsonNode n)
		{
			if (n == null)
			{
				return 0;
			}
			string s = n is JsonValue ? n.ToString() : n.ToJsonString();
			double d;
			return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? (int)d : 0;
		}
	}
}
