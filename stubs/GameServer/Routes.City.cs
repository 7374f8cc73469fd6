// Stand-in for the game server: the city routes (construction, research, speed-ups, help requests) and their timers.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		// A running construction ("upgrade") or research timer of a player.
		private class CityTimer
		{
			public string Kind;
			public int Tile;
			public int Type;
			public int Level;
			public DateTime EndsAt;
			public int RealTime;
			public int HelpsRequested;
			public int HelpsReceived;
			public int Generation;
		}

		private readonly Dictionary<Player, Dictionary<string, CityTimer>> m_CityTimers = new Dictionary<Player, Dictionary<string, CityTimer>>();

		partial void AddCityRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.cityHandler.startUpgrade"] = CityStartUpgrade;
			routes["city.cityHandler.instantBuild"] = CityInstantBuild;
			routes["city.cityHandler.instantDemolish"] = CityInstantDemolish;
			routes["city.cityHandler.useFreeSpeedUp"] = CityUseFreeSpeedUp;
			routes["city.researchHandler.start"] = CityStartResearch;
			routes["city.researchHandler.instantResearch"] = CityInstantResearch;
			routes["city.cityHandler.requestHelp"] = CityRequestHelp;
		}

		private JsonObject CityStartUpgrade(Player p, JsonObject msg)
		{
			int tile = CityInt(msg, "tile_id");
			int type = CityInt(msg, "type_id");
			if (CityTimerOf(p, "upgrade") != null)
			{
				return Error("a construction is in progress");
			}
			int level;
			string problem = CityCheckBuild(p, tile, type, out level);
			if (problem != null)
			{
				return Error(problem);
			}
			JsonObject needed = CityBuildingLevel(type, level);
			CitySpend(p, needed);
			CityTimer t = new CityTimer { Kind = "upgrade", Tile = tile, Type = type, Level = level, RealTime = CityConstructionTime(p, needed) };
			StartCityTimer(p, t);
			p.Data["upgradeTimer"] = CityTimerNode(t);
			JsonObject o = Ok();
			o["upgradeTimer"] = CityTimerNode(t);
			return o;
		}

		private JsonObject CityInstantBuild(Player p, JsonObject msg)
		{
			int tile = CityInt(msg, "tile_id");
			int type = CityInt(msg, "type_id");
			CityTimer running = CityTimerOf(p, "upgrade");
			if (running != null && running.Tile == tile)
			{
				return Error("this tile is under construction");
			}
			int level;
			string problem = CityCheckBuild(p, tile, type, out level);
			if (problem != null)
			{
				return Error(problem);
			}
			JsonObject needed = CityBuildingLevel(type, level);
			int gold = CityGoldFor(CityConstructionTime(p, needed));
			if (CityGold(p) < gold)
			{
				return Error("not enough gold");
			}
			CitySpend(p, needed);
			CitySetGold(p, CityGold(p) - gold);
			CityPlaceBuilding(p, tile, type, level);
			return Ok();
		}

		private JsonObject CityInstantDemolish(Player p, JsonObject msg)
		{
			int tile = CityInt(msg, "tileId");
			JsonArray buildings = (JsonArray)p.Data["buildings"];
			JsonObject building = tile >= 0 && tile < buildings.Count ? buildings[tile] as JsonObject : null;
			if (building == null)
			{
				return Error("no building on this tile");
			}
			CityTimer running = CityTimerOf(p, "upgrade");
			if (running != null && running.Tile == tile)
			{
				return Error("this tile is under construction");
			}
			JsonNode canDemolish = CityConfig("buildings")[CityInt(building, "type").ToString()]["canDemolish"];
			if (canDemolish == null || !canDemolish.GetValue<bool>())
			{
				return Error("this building can't be demolished");
			}
			if (CityGold(p) < 1)
			{
				return Error("not enough gold");
			}
			CitySetGold(p, CityGold(p) - 1);
			buildings[tile] = null;
			return Ok();
		}

		// The free speed-up ends a construction in its last minutes (the VIP level's freeSpeedUp minutes, else 5).
		private JsonObject CityUseFreeSpeedUp(Player p, JsonObject msg)
		{
			CityTimer t = CityTimerOf(p, "upgrade");
			if (t == null)
			{
				return Error("no construction in progress");
			}
			int minutes = 5;
			JsonObject vip = p.Data["vip"] as JsonObject;
			DateTime expireAt;
			if (vip != null && DateTime.TryParse(Str(vip, "expireAt"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out expireAt) && expireAt > DateTime.UtcNow)
			{
				minutes = CityInt(CityConfig("vipLevels")[Str(vip, "level")] as JsonObject, "freeSpeedUp");
			}
			if (CityTimeLeft(t) > minutes * 60)
			{
				return Error("too early for the free speed-up");
			}
			FinishCityTimer(p, t);
			return Ok();
		}

		private JsonObject CityStartResearch(Player p, JsonObject msg)
		{
			int type = CityInt(msg, "researchType");
			int level = CityInt(msg, "level");
			if (CityTimerOf(p, "research") != null)
			{
				return Error("a research is in progress");
			}
			string problem = CityCheckResearch(p, type, level);
			if (problem != null)
			{
				return Error(problem);
			}
			JsonObject needed = CityResearchLevel(type, level);
			CitySpend(p, needed);
			CityTimer t = new CityTimer { Kind = "research", Type = type, Level = level, RealTime = CityInt(needed, "timeToComplete") };
			StartCityTimer(p, t);
			Push(p, "onRefreshResearchTimer", CityTimerNode(t));
			return Ok();
		}

		private JsonObject CityInstantResearch(Player p, JsonObject msg)
		{
			int type = CityInt(msg, "researchType");
			int level = CityInt(msg, "level");
			CityTimer running = CityTimerOf(p, "research");
			if (running != null && running.Type == type)
			{
				return Error("this research is in progress");
			}
			string problem = CityCheckResearch(p, type, level);
			if (problem != null)
			{
				return Error(problem);
			}
			JsonObject needed = CityResearchLevel(type, level);
			int gold = CityGoldFor(CityInt(needed, "timeToComplete"));
			if (CityGold(p) < gold)
			{
				return Error("not enough gold");
			}
			CitySpend(p, needed);
			CitySetGold(p, CityGold(p) - gold);
			CitySetResearch(p, type, level);
			return Ok();
		}

		// Asks the alliance to help a timer ("upgrade", "research", "heal" ...): the alliance area keeps and spreads the request;
		// a construction or research timer keeps its count, once.
		private JsonObject CityRequestHelp(Player p, JsonObject msg)
		{
			CityTimer t = CityTimerOf(p, Str(msg, "type"));
			if (t != null && t.HelpsRequested > 0)
			{
				return Error("help already requested");
			}
			JsonObject o = AllianceRequestHelp(p, msg);
			if (t != null && CityInt(o, "code") == 200)
			{
				t.HelpsRequested = CityInt(o, "helps_requested");
			}
			return o;
		}

		// Takes seconds off the player's timer of that kind ("upgrade" or "research"): a speed-up item's work.
		// False when there is no such timer. Call it with the player locked.
		public bool SpeedUpCityTimer(Player p, string kind, int seconds)
		{
			CityTimer t = CityTimerOf(p, kind);
			if (t == null)
			{
				return false;
			}
			t.EndsAt = t.EndsAt.AddSeconds(-seconds);
			if (CityTimeLeft(t) <= 0)
			{
				FinishCityTimer(p, t);
				return true;
			}
			ScheduleCityTimer(p, t);
			Push(p, t.Kind == "upgrade" ? "onRefreshUpgradeTimer" : "onRefreshResearchTimer", CityTimerNode(t));
			return true;
		}

		// The time left of the player's timer of that kind, -1 when none runs.
		public int CityTimerLeft(Player p, string kind)
		{
			lock (p)
			{
				CityTimer t = CityTimerOf(p, kind);
				return t == null ? -1 : CityTimeLeft(t);
			}
		}

		private CityTimer CityTimerOf(Player p, string kind)
		{
			lock (m_CityTimers)
			{
				Dictionary<string, CityTimer> timers;
				CityTimer t;
				return kind != null && m_CityTimers.TryGetValue(p, out timers) && timers.TryGetValue(kind, out t) ? t : null;
			}
		}

		private void StartCityTimer(Player p, CityTimer t)
		{
			t.EndsAt = DateTime.UtcNow.AddSeconds(t.RealTime);
			lock (m_CityTimers)
			{
				if (!m_CityTimers.ContainsKey(p))
				{
					m_CityTimers[p] = new Dictionary<string, CityTimer>();
				}
				m_CityTimers[p][t.Kind] = t;
			}
			ScheduleCityTimer(p, t);
		}

		// Each (re)scheduling makes the earlier one void.
		private void ScheduleCityTimer(Player p, CityTimer t)
		{
			int generation = ++t.Generation;
			After(Math.Max(0, (t.EndsAt - DateTime.UtcNow).TotalSeconds), delegate
			{
				lock (p)
				{
					if (t.Generation == generation && CityTimerOf(p, t.Kind) == t)
					{
						FinishCityTimer(p, t);
					}
				}
			});
		}

		private void FinishCityTimer(Player p, CityTimer t)
		{
			lock (m_CityTimers)
			{
				m_CityTimers[p].Remove(t.Kind);
			}
			t.Generation++;
			JsonObject done = new JsonObject();
			done["type"] = t.Type;
			done["level"] = t.Level;
			if (t.Kind == "upgrade")
			{
				p.Data.Remove("upgradeTimer");
				done["tile_id"] = t.Tile;
				CityPlaceBuilding(p, t.Tile, t.Type, t.Level);
				Push(p, "onFinishUpgrade", done);
			}
			else
			{
				Push(p, "onFinishResearch", done);
				CitySetResearch(p, t.Type, t.Level);
			}
		}

		private static int CityTimeLeft(CityTimer t)
		{
			return Math.Max(0, (int)Math.Ceiling((t.EndsAt - DateTime.UtcNow).TotalSeconds));
		}

		private static JsonObject CityTimerNode(CityTimer t)
		{
			JsonObject o = new JsonObject();
			if (t.Kind == "upgrade")
			{
				o["tile_id"] = t.Tile;
			}
			o["type"] = t.Type;
			o["level"] = t.Level;
			o["time_left"] = CityTimeLeft(t);
			o["real_time"] = t.RealTime;
			o["helps_requested"] = t.HelpsRequested;
			o["helps_received"] = t.HelpsReceived;
			return o;
		}

		// Null when the building can go up on the tile; the level it reaches comes out.
		private string CityCheckBuild(Player p, int tile, int type, out int level)
		{
			level = 1;
			JsonArray buildings = (JsonArray)p.Data["buildings"];
			if (tile < 0 || tile >= buildings.Count)
			{
				return "no such tile";
			}
			JsonObject building = buildings[tile] as JsonObject;
			if (building != null)
			{
				if (CityInt(building, "type") != type)
				{
					return "the tile holds another building";
				}
				level = CityInt(building, "level") + 1;
			}
			JsonObject needed = CityBuildingLevel(type, level);
			if (needed == null)
			{
				return "no such building or level";
			}
			return CityCheckRequirements(p, needed);
		}

		private string CityCheckResearch(Player p, int type, int level)
		{
			JsonObject needed = CityResearchLevel(type, level);
			if (needed == null)
			{
				return "no such research or level";
			}
			if (level != CityResearchLevelOf(p, type) + 1)
			{
				return "the research is not at the level before";
			}
			return CityCheckRequirements(p, needed);
		}

		private string CityCheckRequirements(Player p, JsonObject needed)
		{
			JsonObject requirements = needed["requirements"] as JsonObject;
			if (requirements == null)
			{
				return null;
			}
			if (requirements["buildings"] is JsonObject buildings)
			{
				foreach (KeyValuePair<string, JsonNode> b in buildings)
				{
					if (CityMaxBuildingLevel(p, int.Parse(b.Key)) < CityNum(b.Value))
					{
						return "building requirements not met";
					}
				}
			}
			if (requirements["researches"] is JsonObject researches)
			{
				foreach (KeyValuePair<string, JsonNode> r in researches)
				{
					if (CityResearchLevelOf(p, int.Parse(r.Key)) < CityNum(r.Value))
					{
						return "research requirements not met";
					}
				}
			}
			if (requirements["resources"] is JsonObject resources)
			{
				foreach (KeyValuePair<string, JsonNode> r in resources)
				{
					JsonNode have = p.State["resources"][r.Key];
					if (have == null || CityNum(have["amount"]) < CityNum(r.Value))
					{
						return "not enough resources";
					}
				}
			}
			return null;
		}

		private void CitySpend(Player p, JsonObject needed)
		{
			if (needed["requirements"]?["resources"] is JsonObject resources && resources.Count > 0)
			{
				foreach (KeyValuePair<string, JsonNode> r in resources)
				{
					JsonObject have = (JsonObject)p.State["resources"][r.Key];
					have["amount"] = (int)(CityNum(have["amount"]) - CityNum(r.Value));
				}
				Push(p, "onRefreshResources", p.State["resources"].DeepClone());
			}
		}

		private void CityPlaceBuilding(Player p, int tile, int type, int level)
		{
			JsonObject building = new JsonObject();
			building["type"] = type;
			building["level"] = level;
			p.Data["buildings"][tile] = building;
			CityAddPower(p, CityBuildingLevel(type, level));
			CompleteBuildQuest(p);
		}

		private void CitySetResearch(Player p, int type, int level)
		{
			p.State["researches"][type.ToString()] = level;
			Push(p, "onRefreshResearches", p.State["researches"].DeepClone());
			CityAddPower(p, CityResearchLevel(type, level));
		}

		private void CityAddPower(Player p, JsonObject levelNode)
		{
			int power = CityInt(levelNode["rewards"] as JsonObject, "power");
			if (power != 0)
			{
				p.User["power"] = CityInt(p.User, "power") + power;
				Push(p, "onRefreshPower", Wrap("power", p.User["power"]));
			}
		}

		private int CityMaxBuildingLevel(Player p, int type)
		{
			int max = 0;
			foreach (JsonNode b in (JsonArray)p.Data["buildings"])
			{
				if (b != null && CityInt((JsonObject)b, "type") == type)
				{
					max = Math.Max(max, CityInt((JsonObject)b, "level"));
				}
			}
			return max;
		}

		private int CityResearchLevelOf(Player p, int type)
		{
			return CityInt(p.State["researches"] as JsonObject, type.ToString());
		}

		private static int CityGold(Player p)
		{
			return CityInt(p.Data["gold"] as JsonObject, "amount");
		}

		private void CitySetGold(Player p, int amount)
		{
			p.Data["gold"]["amount"] = amount;
			Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
		}

		// The gold price of skipping so many seconds (config instantBuild: the first bucket the time fits in, else the last rate).
		private int CityGoldFor(int seconds)
		{
			JsonArray buckets = (JsonArray)CityConfig("instantBuild");
			foreach (JsonNode b in buckets)
			{
				if (seconds <= CityInt((JsonObject)b, "time"))
				{
					return CityInt((JsonObject)b, "amount");
				}
			}
			JsonObject last = (JsonObject)buckets[buckets.Count - 1];
			return (int)Math.Floor((double)CityInt(last, "amount") / CityInt(last, "time") * seconds);
		}

		private JsonObject CityBuildingLevel(int type, int level)
		{
			return CityConfig("buildings")[type.ToString()]?[level.ToString()] as JsonObject;
		}

		private JsonObject CityResearchLevel(int type, int level)
		{
			return CityConfig("researches")[type.ToString()]?[level.ToString()] as JsonObject;
		}

		private JsonNode CityConfig(string key)
		{
			return m_Data["config"][key];
		}

		// A construction level's time, shortened by the player's construction speed bonus (id 3) as the client shortens it.
		private static int CityConstructionTime(Player p, JsonObject needed)
		{
			return (int)Math.Ceiling(CityInt(needed, "timeToComplete") / (1 + CityNum(ItemBonuses(p)["3"]) / 100.0));
		}

		// A number however it is held (parsed, int, long or double).
		private static long CityNum(JsonNode n)
		{
			return n == null ? 0 : (long)double.Parse(n.ToJsonString().Trim('"'), System.Globalization.CultureInfo.InvariantCulture);
		}

		private static int CityInt(JsonObject o, string key)
		{
			JsonNode n = o == null ? null : o[key];
			if (n == null)
			{
				return 0;
			}
			int value;
			return n is JsonValue v && v.TryGetValue(out value) ? value : int.TryParse(n.ToString(), out value) ? value : 0;
		}
	}
}
