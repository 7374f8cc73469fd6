// Stand-in for the game server: the kingdom map (tiles, zone subscriptions), marches, gathering, bookmarks, teleport, rallies and wonder titles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		private const int CELL_SIZE = 10;
		private const double MARCH_SECONDS = 3;
		private const double GATHER_SECONDS = 6;

		private class MapMarch
		{
			public ulong Id;
			public Player Owner;
			public int Type;
			public int FromX, FromY, ToX, ToY;
			public JsonObject Troops;
			public JsonObject Resources;
			public bool Hero;
			public DateTime EndsAt;
			public bool Done;
			public int Gen;
			public Action OnEnd;
		}

		private readonly object m_MapLock = new object();
		private readonly Dictionary<long, JsonObject> m_Tiles = new Dictionary<long, JsonObject>();
		private readonly Dictionary<ulong, MapMarch> m_Marches = new Dictionary<ulong, MapMarch>();
		private readonly Dictionary<int, HashSet<int>> m_Zones = new Dictionary<int, HashSet<int>>();
		private readonly Dictionary<string, JsonObject> m_WonderTitles = new Dictionary<string, JsonObject>();
		private ulong m_NextMarchId = 1;
		private int m_NextNpcId = 90001;
		private bool m_UseItemHooked;
		private readonly List<KeyValuePair<int, int>> m_Seeded = new List<KeyValuePair<int, int>>();

		partial void AddMapRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["map.mapHandler.subscribe"] = SubscribeZones;
			routes["map.mapHandler.unSubscribe"] = UnsubscribeZones;
			routes["city.cityHandler.startMarch"] = StartMapMarch;
			routes["city.cityHandler.goHome"] = GoHome;
			routes["city.cityHandler.startRally"] = StartRally;
			routes["city.cityHandler.cancelRally"] = CancelRally;
			routes["city.cityHandler.getTargetEmbassy"] = GetTargetEmbassy;
			routes["city.bookmarkHandler.save"] = SaveBookmark;
			routes["city.bookmarkHandler.delete"] = DeleteBookmark;
			routes["city.wonderHandler.getTitles"] = GetWonderTitles;
			routes["city.wonderHandler.assignTitle"] = AssignWonderTitle;
			routes["city.cityHandler.recallReinforcements"] = RecallReinforcements;
			routes["city.presetsHandler.save"] = SaveMarchPreset;
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				JsonObject o = initGame(p, msg);
				lock (m_MapLock)
				{
					EnsureNeighbourhood(p); // the city stands on the map from the first login on
				}
				o["landmarks"] = Landmarks(p);
				lock (p)
				{
					if (p.User["titles"] != null)
					{
						o["player"]["titles"] = p.User["titles"].DeepClone(); // the player's wonder titles
					}
				}
				return o;
			};
		}

		private readonly JsonObject m_Landmarks = new JsonObject();

		// The kingdom's landmarks ({"<kingdomId>": {"<landmarkId>": {name, x, y}}}); one is raised near a city that has none within reach.
		private JsonObject Landmarks(Player p)
		{
			int x = Int(p.User["x"]);
			int y = Int(p.User["y"]);
			lock (m_MapLock)
			{
				if (!(m_Landmarks["1"] is JsonObject kingdom))
				{
					m_Landmarks["1"] = kingdom = new JsonObject();
				}
				if (!kingdom.Any(l => Math.Abs(Int(l.Value["x"]) - x) < 20 && Math.Abs(Int(l.Value["y"]) - y) < 20) && kingdom.Count < 5)
				{
					JsonObject l = new JsonObject();
					l["name"] = "Old Oak " + (kingdom.Count + 1);
					l["x"] = x - 1;
					l["y"] = y - 2;
					kingdom[(kingdom.Count + 1).ToString()] = l;
				}
				return (JsonObject)m_Landmarks.DeepClone();
			}
		}

		private static long Key(int x, int y)
		{
			return (long)x * 100000 + y;
		}

		private static int Int(JsonNode n, int fallback = 0)
		{
			if (n == null)
			{
				return fallback;
			}
			double d;
			return double.TryParse(n is JsonValue ? n.ToString() : n.ToJsonString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? (int)d : fallback;
		}

		private JsonObject TileAt(int x, int y)
		{
			JsonObject t;
			m_Tiles.TryGetValue(Key(x, y), out t);
			return t;
		}

		private static string Kind(JsonObject tile)
		{
			return tile == null ? null : (string)tile["kind"];
		}

		private JsonObject NewTile(string kind, int x, int y, int level)
		{
			JsonObject t = new JsonObject();
			t["kind"] = kind;
			t["x"] = x;
			t["y"] = y;
			t["level"] = level;
			return t;
		}

		private JsonObject Castle(int id, string name, int x, int y, int level, int power)
		{
			JsonObject t = NewTile("castle", x, y, level);
			t["id"] = id;
			t["name"] = name;
			t["power"] = power;
			t["kills"] = 0;
			t["side"] = 0;
			t["countryCode"] = "GB";
			t["castleState"] = "none";
			t["titles"] = new JsonObject();
			t["allianceId"] = 0;
			return t;
		}

		private readonly List<JsonObject> m_Placed = new List<JsonObject>();

		private void Place(JsonObject tile, bool onlyIfEmpty = true)
		{
			long key = Key(Int(tile["x"]), Int(tile["y"]));
			if (onlyIfEmpty && m_Tiles.ContainsKey(key))
			{
				return;
			}
			m_Tiles[key] = tile;
			m_Placed.Add(tile);
		}

		// The player's castle and, around it, the kingdom's other inhabitants: two castles, two resource fields, a monster, a wonder.
		private void EnsureNeighbourhood(Player p)
		{
			int x = Int(p.User["x"]);
			int y = Int(p.User["y"]);
			JsonObject own = TileAt(x, y);
			if (Kind(own) != "castle" || Int(own["id"]) != p.Id)
			{
				Place(Castle(p.Id, p.Name, x, y, 1, Int(p.User["power"])), false);
			}
			if (m_Seeded.Exists(c => c.Key == x && c.Value == y))
			{
				return;
			}
			m_Seeded.Add(new KeyValuePair<int, int>(x, y));
			Place(Castle(m_NextNpcId++, "Ulric", x + 2, y + 1, 6, 1500));
			JsonObject shielded = Castle(m_NextNpcId++, "Wren", x + 1, y + 3, 9, 12000);
			shielded["castleState"] = "shield";
			shielded["allianceId"] = 77;
			shielded["allianceAcronym"] = "OAK";
			shielded["allianceName"] = "Oakhold";
			Place(shielded);
			JsonObject food = NewTile("resource", x - 2, y + 2, 2);
			food["resourceType"] = 4;
			Place(food);
			JsonObject wood = NewTile("resource", x - 3, y - 1, 1);
			wood["resourceType"] = 2;
			Place(wood);
			Place(NewTile("monster", x + 1, y - 3, 1));
			JsonObject rival = Castle(m_NextNpcId++, "Brand", x + 3, y - 2, 8, 900);
			rival["allianceId"] = 3;
			rival["allianceAcronym"] = "SHK";
			rival["allianceName"] = "SilverHawks";
			Place(rival);
			JsonObject ally = Castle(m_NextNpcId++, "Greta", x - 3, y + 1, 7, 31000);
			ally["allianceId"] = 1;
			ally["allianceAcronym"] = "IWF";
			ally["allianceName"] = "IronWolves";
			ally["embassyCapacity"] = 500;
			Place(ally);
			bool wonderNear = m_Tiles.Values.Any(t => Kind(t) == "wonder" && Math.Abs(Int(t["x"]) - x) < 20 && Math.Abs(Int(t["y"]) - y) < 20);
			if (!wonderNear)
			{
				JsonObject wonder = NewTile("wonder", x + 9, y + 9, 1);
				wonder["status"] = 2;
				wonder["id"] = m_NextNpcId++;
				wonder["name"] = "Wonder";
				wonder["allianceId"] = 1;
				wonder["allianceAcronym"] = "IWF";
				wonder["allianceName"] = "IronWolves";
				wonder["kingName"] = "Wolfgang";
				wonder["embassyCapacity"] = 5000;
				Place(wonder);
				m_WonderTitles.TryAdd(Int(p.User["k"]) + ":1", new JsonObject { ["titleId"] = 1, ["ownerId"] = 2001, ["ownerName"] = "Wolfgang", ["ownerAllianceAcronym"] = "IWF" });
			}
		}

		private static int CellOf(int x, int y)
		{
			return (x / CELL_SIZE) * 10000 + y / CELL_SIZE;
		}

		private static JsonObject ClientNode(JsonObject tile)
		{
			JsonObject o = (JsonObject)tile.DeepClone();
			o.Remove("kind");
			return o;
		}

		private static JsonObject MarchNode(MapMarch m)
		{
			JsonObject o = new JsonObject();
			o["id"] = m.Id;
			o["userId"] = m.Owner.Id;
			o["type"] = m.Type;
			o["initCoordinateX"] = m.FromX;
			o["initCoordinateY"] = m.FromY;
			o["finishCoordinateX"] = m.ToX;
			o["finishCoordinateY"] = m.ToY;
			int left = Math.Max(0, (int)Math.Ceiling((m.EndsAt - DateTime.UtcNow).TotalSeconds));
			o["time_left"] = m.Done ? 0 : Math.Max(1, left);
			o["real_time"] = (int)MARCH_SECONDS;
			o["troops"] = m.Troops != null ? m.Troops.DeepClone() : new JsonObject();
			if (m.Hero)
			{
				o["hero"] = 1;
			}
			return o;
		}

		private JsonObject SubscribeZones(Player p, JsonObject msg)
		{
			HookUseItem();
			JsonObject zone = new JsonObject();
			string[] lists = { "castles", "marches", "resources", "gatherings", "monsters", "wonders" };
			foreach (string l in lists)
			{
				zone[l] = new JsonArray();
			}
			lock (m_MapLock)
			{
				EnsureNeighbourhood(p);
				HashSet<int> cells;
				if (!m_Zones.TryGetValue(p.Id, out cells))
				{
					m_Zones[p.Id] = cells = new HashSet<int>();
				}
				HashSet<int> added = new HashSet<int>();
				if (msg["zones"] is JsonArray zones)
				{
					foreach (JsonNode z in zones)
					{
						cells.Add(Int(z));
						added.Add(Int(z));
					}
				}
				foreach (JsonObject t in m_Tiles.Values)
				{
					if (!added.Contains(CellOf(Int(t["x"]), Int(t["y"]))))
					{
						continue;
					}
					string list = Kind(t) == "resource" ? "resources" : Kind(t) + "s";
					zone[list].AsArray().Add(ClientNode(t));
				}
				foreach (MapMarch m in m_Marches.Values)
				{
					if (!m.Done && (added.Contains(CellOf(m.FromX, m.FromY)) || added.Contains(CellOf(m.ToX, m.ToY))))
					{
						zone["marches"].AsArray().Add(MarchNode(m));
					}
				}
			}
			JsonObject body = new JsonObject();
			body["zoneSubscribe"] = zone;
			After(0.05, () => Push(p, "onMap", body));
			return Ok();
		}

		private JsonObject UnsubscribeZones(Player p, JsonObject msg)
		{
			lock (m_MapLock)
			{
				HashSet<int> cells;
				if (m_Zones.TryGetValue(p.Id, out cells))
				{
					if (msg["lastUnsubscribe"] != null)
					{
						cells.Clear();
					}
					else if (msg["zones"] is JsonArray zones)
					{
						foreach (JsonNode z in zones)
						{
							cells.Remove(Int(z));
						}
					}
				}
			}
			return Ok();
		}

		// A changed tile goes to every player who has its cell subscribed (emptyTile when nothing is left there).
		// A player's castle on the map carries the alliance the player is in.
		private void CastleAlliance(Player p, int allianceId, string acronym, string name)
		{
			JsonObject castle;
			lock (m_MapLock)
			{
				castle = TileAt(Int(p.User["x"]), Int(p.User["y"]));
				if (Kind(castle) != "castle" || Int(castle["id"]) != p.Id)
				{
					return;
				}
				castle["allianceId"] = allianceId;
				castle.Remove("allianceAcronym");
				castle.Remove("allianceName");
				if (allianceId != 0)
				{
					castle["allianceAcronym"] = acronym;
					castle["allianceName"] = name;
				}
			}
			PushTile(Int(castle["x"]), Int(castle["y"]));
		}

		private void PushTile(int x, int y)
		{
			JsonObject body = new JsonObject();
			List<Player> to = new List<Player>();
			lock (m_MapLock)
			{
				JsonObject t = TileAt(x, y);
				if (t == null)
				{
					JsonObject empty = new JsonObject();
					empty["x"] = x;
					empty["y"] = y;
					body["emptyTile"] = empty;
				}
				else
				{
					body[Kind(t)] = ClientNode(t);
				}
				int cell = CellOf(x, y);
				foreach (KeyValuePair<int, HashSet<int>> z in m_Zones)
				{
					if (z.Value.Contains(cell))
					{
						Player p = FindPlayer(z.Key);
						if (p != null)
						{
							to.Add(p);
						}
					}
				}
			}
			foreach (Player p in to)
			{
				Push(p, "onRefreshTile", body.DeepClone());
			}
		}

		private static int TroopCount(JsonObject troops)
		{
			int n = 0;
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				if (tier.Value is JsonObject types)
				{
					foreach (KeyValuePair<string, JsonNode> type in types)
					{
						n += Int(type.Value);
					}
				}
			}
			return n;
		}

		private static int TroopStrength(JsonObject troops)
		{
			int n = 0;
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				if (tier.Value is JsonObject types)
				{
					foreach (KeyValuePair<string, JsonNode> type in types)
					{
						n += Int(type.Value) * (int.Parse(tier.Key) * 10);
					}
				}
			}
			return n;
		}

		// Moves troops between the city and a march: sign -1 takes them out, +1 brings them (or a share of them) back.
		private static bool MoveTroops(Player p, JsonObject troops, int sign, double share = 1)
		{
			JsonObject city = p.State["troops"] as JsonObject;
			if (city == null)
			{
				p.State["troops"] = city = new JsonObject();
			}
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
				{
					int owned = city[tier.Key] is JsonObject t ? Int(t[type.Key]) : 0;
					if (sign < 0 && owned < Int(type.Value))
					{
						return false;
					}
				}
			}
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				if (!(city[tier.Key] is JsonObject t))
				{
					city[tier.Key] = t = new JsonObject();
				}
				foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
				{
					t[type.Key] = Int(t[type.Key]) + sign * (int)Math.Round(Int(type.Value) * share);
				}
			}
			return true;
		}

		private void PushTroops(Player p)
		{
			JsonObject body;
			lock (p)
			{
				body = Wrap("troops", p.State["troops"]);
			}
			Push(p, "onRefreshTroops", body);
		}

		private static JsonObject Scaled(JsonObject troops, double share)
		{
			JsonObject o = new JsonObject();
			foreach (KeyValuePair<string, JsonNode> tier in troops)
			{
				JsonObject t = new JsonObject();
				foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
				{
					t[type.Key] = (int)Math.Round(Int(type.Value) * share);
				}
				o[tier.Key] = t;
			}
			return o;
		}

		private JsonObject StartMapMarch(Player p, JsonObject msg)
		{
			int type = Int(msg["type"]);
			int toX = Int(msg["finishCoordinateX"]);
			int toY = Int(msg["finishCoordinateY"]);
			JsonObject troops = msg["troops"] as JsonObject ?? new JsonObject();
			JsonObject resources = msg["resources"] as JsonObject;
			if (resources != null)
			{
				string[] names = { "", "stone", "wood", "iron", "food", "silver" };
				JsonObject byIndex = new JsonObject();
				foreach (KeyValuePair<string, JsonNode> r in resources)
				{
					int i = Array.IndexOf(names, r.Key);
					byIndex[i > 0 ? i.ToString() : r.Key] = Int(r.Value);
				}
				resources = byIndex;
			}
			if (type != 2 && type != 7 && TroopCount(troops) <= 0)
			{
				return Error("No troops in the march");
			}
			if (type == 7 && (resources == null || resources.Count == 0))
			{
				return Error("No resources in the march");
			}
			MapMarch m = new MapMarch();
			lock (m_MapLock)
			{
				JsonObject target = TileAt(toX, toY);
				string kind = Kind(target);
				bool own = kind == "castle" && Int(target["id"]) == p.Id;
				switch (type)
				{
					case 1:
						if ((kind != "castle" && kind != "wonder") || own)
						{
							return Error("Invalid target");
						}
						if ((string)target["castleState"] == "shield" || (kind == "wonder" && Int(target["status"]) == 1))
						{
							return Error("Target has a shield");
						}
						break;
					case 2:
						if (kind != "castle" && kind != "wonder" || own)
						{
							return Error("Invalid target");
						}
						break;
					case 3:
						if (kind != "resource")
						{
							return Error("Nothing to gather there");
						}
						break;
					case 10:
						if (kind != "monster")
						{
							return Error("No monster there");
						}
						break;
					case 4:
					case 7:
						// Allies' castles take reinforcements and trade; a wonder held by the alliance takes reinforcements.
						if ((kind != "castle" && !(kind == "wonder" && type == 4)) || own || Int(target["allianceId"]) == 0 || Int(target["allianceId"]) != Int(p.User["allianceId"]))
						{
							return Error("Target is not an ally");
						}
						break;
					default:
						return Error("Unknown march type");
				}
				if (m_Marches.Values.Count(x => x.Owner == p && !x.Done) >= 3)
				{
					return Error("Cannot modify active marches amount");
				}
				if (type == 7)
				{
					foreach (KeyValuePair<string, JsonNode> r in resources)
					{
						if (Int(p.State["resources"][r.Key]?["amount"]) < Int(r.Value))
						{
							return Error("Not enough resources");
						}
					}
					foreach (KeyValuePair<string, JsonNode> r in resources)
					{
						p.State["resources"][r.Key]["amount"] = Int(p.State["resources"][r.Key]["amount"]) - Int(r.Value);
					}
					Push(p, "onRefreshResources", p.State["resources"].DeepClone());
				}
				else if (!MoveTroops(p, troops, -1))
				{
					return Error("Not enough troops");
				}
				m.Id = m_NextMarchId++;
				m.Owner = p;
				m.Type = type;
				m.FromX = Int(p.User["x"]);
				m.FromY = Int(p.User["y"]);
				m.ToX = toX;
				m.ToY = toY;
				m.Troops = troops;
				m.Resources = resources;
				m.Hero = msg["useHero"] != null;
				m.EndsAt = DateTime.UtcNow.AddSeconds(MARCH_SECONDS);
				m_Marches[m.Id] = m;
			}
			PushTroops(p);
			Push(p, "onRefreshMarch", MarchNode(m));
			TellTarget(m, true);
			m.OnEnd = () => Arrive(m);
			Schedule(m);
			return Ok();
		}

		// The player whose castle a march heads for sees it coming, until it arrives or turns back (the watchtower's icon).
		private void TellTarget(MapMarch m, bool coming)
		{
			JsonObject target;
			lock (m_MapLock)
			{
				target = TileAt(m.ToX, m.ToY);
			}
			Player defender = Kind(target) == "castle" ? FindPlayer(Int(target["id"])) : null;
			if (defender != null && defender != m.Owner)
			{
				Push(defender, coming ? "onRefreshIncomingMarch" : "onFinishIncomingMarch", new JsonObject { ["id"] = m.Id, ["type"] = m.Type });
			}
		}

		// The march reached its target: the battle, the gathering start or the delivery; then the way home.
		private void Arrive(MapMarch m)
		{
			Player p = m.Owner;
			lock (m_MapLock)
			{
				if (m.Done)
				{
					return;
				}
				m.Done = true;
			}
			Push(p, "onRefreshMarch", MarchNode(m));
			TellTarget(m, false);
			JsonObject target;
			lock (m_MapLock)
			{
				target = TileAt(m.ToX, m.ToY);
			}
			string kind = Kind(target);
			double survivors = 1;
			if (m.Type == 3 && kind == "resource")
			{
				StartGathering(m, target);
				return;
			}
			if (m.Type == 1 || m.Type == 10)
			{
				survivors = Battle(m, target);
			}
			else if (m.Type == 2)
			{
				MapReport(p, "scout", m, target);
			}
			else if (m.Type == 7 && kind == "castle")
			{
				Player ally = FindPlayer(Int(target["id"]));
				if (ally != null)
				{
					lock (ally)
					{
						foreach (KeyValuePair<string, JsonNode> r in m.Resources)
						{
							ally.State["resources"][r.Key]["amount"] = Int(ally.State["resources"][r.Key]["amount"]) + Int(r.Value);
						}
						Push(ally, "onRefreshResources", ally.State["resources"].DeepClone());
					}
				}
			}
			else if (m.Type == 4 && (kind == "castle" || kind == "wonder") && Stay(m, target))
			{
				return;
			}
			int back = m.Type == 1 ? 5 : m.Type == 10 ? 11 : m.Type == 2 ? 6 : m.Type == 7 ? 8 : m.Type == 4 ? 9 : 15;
			ReturnHome(m, back, m.Troops != null ? Scaled(m.Troops, survivors) : null, null);
		}

		private double Battle(MapMarch m, JsonObject target)
		{
			Player p = m.Owner;
			int attack = TroopStrength(m.Troops);
			int defence = target == null ? 0 : Kind(target) == "monster" ? Int(target["level"]) * 50 : Kind(target) == "castle" ? Int(target["power"]) / 10 : 1000;
			bool won = target != null && attack >= defence;
			double survivors = won ? 0.9 : 0.5;
			int lost = TroopCount(m.Troops) - TroopCount(Scaled(m.Troops, survivors));
			JsonObject result = new JsonObject();
			result["winner"] = won ? "attacker" : "defender";
			JsonObject a = new JsonObject();
			a["id"] = p.Id;
			a["troopsLostAmount"] = lost;
			a["powerLost"] = lost * 2;
			result["attacker"] = a;
			JsonObject d = new JsonObject();
			d["id"] = target != null && Kind(target) == "castle" ? Int(target["id"]) : 0;
			d["troopsLostAmount"] = won ? 10 : 2;
			d["powerLost"] = won ? 20 : 4;
			result["defender"] = d;
			Push(p, "onFinishAttack", result);
			if (won && Kind(target) == "monster")
			{
				lock (m_MapLock)
				{
					m_Tiles.Remove(Key(m.ToX, m.ToY));
				}
				PushTile(m.ToX, m.ToY);
				After(5, () =>
				{
					lock (m_MapLock)
					{
						Place(NewTile("monster", m.ToX, m.ToY, Int(target["level"])));
					}
					PushTile(m.ToX, m.ToY);
				});
				Push(p, "onRefreshKilledMonster", Wrap("level", target["level"]));
				lock (p)
				{
					JsonObject counters = p.Data["counters"] as JsonObject;
					if (counters != null)
					{
						counters["monstersKilled"] = Int(counters["monstersKilled"]) + 1;
						Push(p, "onRefreshCounters", counters.DeepClone());
					}
				}
			}
			else if (won && Kind(target) == "castle")
			{
				lock (m_MapLock)
				{
					target["castleState"] = "fire";
				}
				PushTile(m.ToX, m.ToY);
			}
			else if (won && Kind(target) == "wonder")
			{
				Crown(p, target);
			}
			MapReport(p, Kind(target) == "monster" ? "monster" : "attack", m, target, won, lost);
			return survivors;
		}

		// The march's report in the player's mail (the keys of the client's report classes).
		private void MapReport(Player p, string type, MapMarch m, JsonObject target, bool won = false, int lost = 0, JsonObject carried = null)
		{
			JsonObject d = new JsonObject();
			JsonObject at = new JsonObject();
			at["x"] = m.ToX;
			at["y"] = m.ToY;
			if (type == "gather")
			{
				JsonObject from = new JsonObject();
				from["resourceType"] = Int(target?["resourceType"], 4);
				from["resourceLevel"] = Int(target?["level"], 1);
				d["fromTile"] = from;
				d["resources"] = carried != null ? carried.DeepClone() : new JsonObject();
				d["items"] = new JsonObject();
			}
			else if (type == "monster")
			{
				JsonObject monster = new JsonObject();
				monster["level"] = Int(target?["level"], 1);
				d["monster"] = monster;
				d["location"] = at;
				d["result"] = won ? "victory" : "defeat";
				d["isFirstKill"] = false;
				d["troopSent"] = TroopCount(m.Troops);
				d["troopsLost"] = lost;
				d["troopsRemaining"] = TroopCount(m.Troops) - lost;
				d["powerLost"] = lost * 2;
				if (won)
				{
					d["loot"] = new JsonObject { ["items"] = new JsonArray(), ["xp"] = Int(m_Data["config"]["monsters"][monster["level"].ToString()]?["rewards"]?["xp"]) };
				}
			}
			else
			{
				JsonObject attacker = new JsonObject();
				attacker["id"] = p.Id;
				attacker["name"] = p.Name;
				JsonObject defender = new JsonObject();
				defender["id"] = Int(target?["id"]);
				defender["name"] = target != null ? (string)target["name"] ?? Kind(target) : "";
				defender["allianceAcronym"] = target != null ? (string)target["allianceAcronym"] ?? "" : "";
				Player scouted = type == "scout" && Kind(target) == "castle" ? FindPlayer(Int(target["id"])) : null;
				if (scouted != null)
				{
					// What the scouts saw: the target's troops and resources.
					lock (scouted)
					{
						defender["estimatedTroopsNumber"] = TroopCount((JsonObject)scouted.State["troops"]);
						defender["resources"] = new JsonObject(((JsonObject)scouted.State["resources"]).Select(r => new KeyValuePair<string, JsonNode>(r.Key, Int(r.Value["amount"]))));
					}
				}
				else if (type == "scout" && Kind(target) == "castle")
				{
					defender["estimatedTroopsNumber"] = Int(target["power"]) / 100; // a lord's castle holds the tier 1 troops of its defence in a battle
				}
				d["attacker"] = attacker;
				d["defender"] = defender;
				d["battleAt"] = at;
				d["targetType"] = Kind(target) == "wonder" ? "Wonder" : "Player";
				d["result"] = won ? "victory" : "defeat";
				d["troopsLost"] = lost;
			}
			AddReport(p, type, d);
		}

		// A new march from the target back to the city; on arrival the troops (and what they carry) are back.
		// Runs the march's end when its time is up, unless a speed-up has rescheduled it meanwhile.
		private void Schedule(MapMarch m)
		{
			int gen = m.Gen;
			After(Math.Max(0.05, (m.EndsAt - DateTime.UtcNow).TotalSeconds), () =>
			{
				if (m.Gen == gen)
				{
					m.OnEnd();
				}
			});
		}

		private JsonObject SpeedUpMarch(Player p, JsonObject msg, Func<Player, JsonObject, JsonObject> items)
		{
			MapMarch m;
			lock (m_MapLock)
			{
				if (!m_Marches.TryGetValue((ulong)Int(msg["marchId"]), out m) || m.Owner != p || m.Done)
				{
					return Error("No march to speed up");
				}
			}
			JsonObject reply = items != null ? items(p, msg) : Error("not implemented");
			if (Int(reply["code"]) != 200)
			{
				return reply;
			}
			lock (m_MapLock)
			{
				m.Gen++;
				m.EndsAt = DateTime.UtcNow.AddSeconds(Math.Max(0, (m.EndsAt - DateTime.UtcNow).TotalSeconds) / 2);
			}
			Push(p, "onRefreshMarch", MarchNode(m));
			Schedule(m);
			return reply;
		}

		private void ReturnHome(MapMarch from, int type, JsonObject troops, JsonObject carried)
		{
			MapMarch back = new MapMarch();
			lock (m_MapLock)
			{
				back.Id = m_NextMarchId++;
				back.Owner = from.Owner;
				back.Type = type;
				back.FromX = from.ToX;
				back.FromY = from.ToY;
				back.ToX = from.FromX;
				back.ToY = from.FromY;
				back.Troops = troops;
				back.Hero = from.Hero;
				back.EndsAt = DateTime.UtcNow.AddSeconds(MARCH_SECONDS);
				m_Marches[back.Id] = back;
			}
			Push(back.Owner, "onRefreshMarch", MarchNode(back));
			back.OnEnd = () =>
			{
				Player p = back.Owner;
				lock (m_MapLock)
				{
					if (back.Done)
					{
						return;
					}
					back.Done = true;
					m_Marches.Remove(back.Id);
					m_Marches.Remove(from.Id);
				}
				Push(p, "onRefreshMarch", MarchNode(back));
				lock (p)
				{
					if (troops != null)
					{
						MoveTroops(p, troops, 1);
					}
					if (carried != null)
					{
						foreach (KeyValuePair<string, JsonNode> r in carried)
						{
							JsonNode res = p.State["resources"][r.Key];
							res["amount"] = Math.Min(Int(res["amount"]) + Int(r.Value), Math.Max(Int(res["capacity"]), Int(res["amount"])));
						}
					}
				}
				PushTroops(p);
				if (carried != null)
				{
					Push(p, "onRefreshResources", p.State["resources"].DeepClone());
				}
			};
			Schedule(back);
		}

		private readonly Dictionary<ulong, MapMarch> m_Gatherings = new Dictionary<ulong, MapMarch>();

		private void StartGathering(MapMarch m, JsonObject tile)
		{
			Player p = m.Owner;
			JsonObject node = new JsonObject();
			lock (m_MapLock)
			{
				tile["kind"] = "gathering";
				tile["gatheringId"] = m.Id;
				tile["userId"] = p.Id;
				tile["watchtowerLevel"] = 0;
				m.EndsAt = DateTime.UtcNow.AddSeconds(GATHER_SECONDS);
				m.Done = false;
				m_Gatherings[m.Id] = m;
				node["gatheringId"] = m.Id;
				node["x"] = m.ToX;
				node["y"] = m.ToY;
				node["time_left"] = (int)GATHER_SECONDS;
				node["real_time"] = (int)GATHER_SECONDS;
				node["resourceType"] = Int(tile["resourceType"]);
				node["level"] = Int(tile["level"]);
				node["troops"] = m.Troops.DeepClone();
			}
			PushTile(m.ToX, m.ToY);
			Push(p, "onStartGathering", node);
			After(GATHER_SECONDS, () => FinishGathering(m, 1));
		}

		// Ends a gathering (share of the field gathered: 1 when it ran its time), frees the tile and sends the troops home with the load.
		private void FinishGathering(MapMarch m, double share)
		{
			Player p = m.Owner;
			JsonObject carried = new JsonObject();
			JsonObject gathered = null;
			lock (m_MapLock)
			{
				if (!m_Gatherings.Remove(m.Id))
				{
					return;
				}
				m.Done = true;
				JsonObject tile = TileAt(m.ToX, m.ToY);
				if (tile != null)
				{
					gathered = (JsonObject)tile.DeepClone();
					carried[Int(tile["resourceType"], 4).ToString()] = (int)(Int(tile["level"]) * 1000 * share);
					tile["kind"] = "resource";
					tile.Remove("gatheringId");
					tile.Remove("userId");
					tile.Remove("watchtowerLevel");
				}
			}
			PushTile(m.ToX, m.ToY);
			Push(p, "onFinishGathering", Wrap("gatheringId", JsonValue.Create(m.Id)));
			MapReport(p, "gather", m, gathered, false, 0, carried);
			ReturnHome(m, 15, m.Troops, carried);
		}

		private JsonObject GoHome(Player p, JsonObject msg)
		{
			ulong id = (ulong)Int(msg["gatheringId"]);
			MapMarch m;
			lock (m_MapLock)
			{
				if (!m_Gatherings.TryGetValue(id, out m) || m.Owner != p)
				{
					return Error("No such gathering");
				}
			}
			double share = 1 - Math.Max(0, (m.EndsAt - DateTime.UtcNow).TotalSeconds) / GATHER_SECONDS;
			FinishGathering(m, share);
			return Ok();
		}

		// useItem carries a march recall (marchId) or a teleport (destination); other items go on to the item routes.
		private void HookUseItem()
		{
			lock (m_MapLock)
			{
				if (m_UseItemHooked)
				{
					return;
				}
				m_UseItemHooked = true;
				Func<Player, JsonObject, JsonObject> items;
				Routes.TryGetValue("city.cityHandler.useItem", out items);
				Routes["city.cityHandler.useItem"] = (p, msg) =>
				{
					if (msg["marchId"] != null)
					{
						return Str(msg, "speedUpType") == "marchSpeedUp" ? SpeedUpMarch(p, msg, items) : RecallMarch(p, msg);
					}
					if (msg["destination"] != null)
					{
						return Teleport(p, msg);
					}
					return items != null ? items(p, msg) : Error("not implemented");
				};
			}
		}

		private bool SpendItem(Player p, JsonObject msg)
		{
			string id = Str(msg, "id");
			JsonObject owned = p.Data["items"] as JsonObject;
			if (id == null || owned == null || Int(owned[id]) <= 0)
			{
				return false;
			}
			owned[id] = Int(owned[id]) - 1;
			JsonObject body = new JsonObject();
			body["items"] = owned.DeepClone();
			Push(p, "onRefreshItems", body);
			return true;
		}

		private JsonObject RecallMarch(Player p, JsonObject msg)
		{
			ulong id = (ulong)Int(msg["marchId"]);
			MapMarch m;
			lock (m_MapLock)
			{
				if (!m_Marches.TryGetValue(id, out m) || m.Owner != p || m.Done || m.Type == 5 || m.Type == 6 || m.Type == 8 || m.Type == 9 || m.Type == 11 || m.Type == 15)
				{
					return Error("No march to recall");
				}
			}
			if (!SpendItem(p, msg))
			{
				return Error("No march recall item");
			}
			lock (m_MapLock)
			{
				m.Done = true;
				m.Gen++;
			}
			Push(p, "onRefreshMarch", MarchNode(m));
			TellTarget(m, false);
			int back = m.Type == 7 ? 8 : m.Type == 2 ? 6 : 15;
			MapMarch turned = new MapMarch { Id = m.Id, Owner = p, FromX = m.FromX, FromY = m.FromY, Hero = m.Hero };
			double done = 1 - Math.Max(0, (m.EndsAt - DateTime.UtcNow).TotalSeconds) / MARCH_SECONDS;
			turned.ToX = (int)Math.Round(m.FromX + (m.ToX - m.FromX) * done);
			turned.ToY = (int)Math.Round(m.FromY + (m.ToY - m.FromY) * done);
			ReturnHome(turned, back, m.Troops, m.Resources);
			return Ok();
		}

		private JsonObject Teleport(Player p, JsonObject msg)
		{
			JsonObject dest = msg["destination"] as JsonObject;
			int x = Int(dest?["x"], -1);
			int y = Int(dest?["y"], -1);
			int oldX = Int(p.User["x"]);
			int oldY = Int(p.User["y"]);
			lock (m_MapLock)
			{
				if (x < 0 || y < 0 || TileAt(x, y) != null)
				{
					return Error("Tile is not empty");
				}
				if (m_Marches.Values.Any(m => m.Owner == p && !m.Done) || m_Gatherings.Values.Any(m => m.Owner == p))
				{
					return Error("Active marches");
				}
				if (!SpendItem(p, msg))
				{
					return Error("No teleport item");
				}
				JsonObject castle = TileAt(oldX, oldY);
				m_Tiles.Remove(Key(oldX, oldY));
				if (castle == null)
				{
					castle = Castle(p.Id, p.Name, x, y, 1, Int(p.User["power"]));
				}
				castle["x"] = x;
				castle["y"] = y;
				m_Tiles[Key(x, y)] = castle;
				p.User["x"] = x;
				p.User["y"] = y;
				m_Placed.Clear();
				EnsureNeighbourhood(p);
			}
			PushTile(oldX, oldY);
			PushTile(x, y);
			foreach (JsonObject t in m_Placed.ToArray())
			{
				PushTile(Int(t["x"]), Int(t["y"]));
			}
			Push(p, "onRefreshUser", Wrap("user", p.User));
			return Ok();
		}

		private class MapRally
		{
			public Player Owner;
			public JsonObject Node;
			public JsonObject Troops;
			public bool Over;
		}

		private readonly Dictionary<int, MapRally> m_Rallies = new Dictionary<int, MapRally>();

		// A rally on a castle: the owner's troops wait (a few seconds stand for the rally's minutes), then march as one attack.
		private JsonObject StartRally(Player p, JsonObject msg)
		{
			int alliance = Int(p.User["allianceId"]);
			JsonObject troops = msg["troops"] as JsonObject ?? new JsonObject();
			int x = Int(msg["x"]);
			int y = Int(msg["y"]);
			MapRally r = new MapRally { Owner = p, Troops = troops };
			lock (m_MapLock)
			{
				JsonObject target = TileAt(x, y);
				if (alliance == 0)
				{
					return Error("Rallies need an alliance");
				}
				if (m_Rallies.ContainsKey(p.Id))
				{
					return Error("One rally per player");
				}
				if (Kind(target) != "castle" || Int(target["id"]) == p.Id || Int(target["allianceId"]) == alliance)
				{
					return Error("Invalid target");
				}
				if ((string)target["castleState"] == "shield")
				{
					return Error("Target has a shield");
				}
				if (TroopCount(troops) <= 0 || !MoveTroops(p, troops, -1))
				{
					return Error("Not enough troops");
				}
				JsonObject node = new JsonObject();
				node["owner"] = new JsonObject { ["id"] = p.Id, ["allianceId"] = alliance };
				node["target"] = new JsonObject { ["id"] = Int(target["id"]), ["name"] = (string)target["name"], ["allianceAcronym"] = (string)target["allianceAcronym"] ?? "", ["x"] = x, ["y"] = y };
				node["members"] = new JsonArray();
				node["minutes"] = Math.Max(1, Int(msg["minutes"]));
				node["createdAt"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
				node["hasHero"] = msg["useHero"] != null;
				r.Node = node;
				m_Rallies[p.Id] = r;
			}
			PushTroops(p);
			Push(p, "onRefreshRally", r.Node.DeepClone());
			Push(p, "onRefreshRallyMember", new JsonObject { ["rallyId"] = p.Id, ["member"] = new JsonObject { ["id"] = p.Id, ["name"] = p.Name, ["troops"] = TroopCount(troops) } });
			After(MARCH_SECONDS * 2, () =>
			{
				lock (m_MapLock)
				{
					if (r.Over)
					{
						return;
					}
					r.Over = true;
					m_Rallies.Remove(p.Id);
				}
				JsonObject gone = new JsonObject { ["cancelled"] = false, ["owner"] = new JsonObject { ["id"] = p.Id } };
				Push(p, "onRefreshRally", gone);
				MapMarch m = new MapMarch { Id = m_NextMarchId++, Owner = p, Type = 12, FromX = Int(p.User["x"]), FromY = Int(p.User["y"]), ToX = x, ToY = y, Troops = troops, EndsAt = DateTime.UtcNow.AddSeconds(MARCH_SECONDS) };
				lock (m_MapLock)
				{
					m_Marches[m.Id] = m;
				}
				Push(p, "onRefreshMarch", MarchNode(m));
				m.OnEnd = () =>
				{
					lock (m_MapLock)
					{
						m.Done = true;
					}
					Push(p, "onRefreshMarch", MarchNode(m));
					JsonObject target;
					lock (m_MapLock)
					{
						target = TileAt(x, y);
					}
					ReturnHome(m, 5, Scaled(troops, Battle(m, target)), null);
				};
				Schedule(m);
			});
			return Ok();
		}

		private JsonObject CancelRally(Player p, JsonObject msg)
		{
			MapRally r;
			lock (m_MapLock)
			{
				if (!m_Rallies.TryGetValue(p.Id, out r) || r.Over)
				{
					return Error("No rally to cancel");
				}
				r.Over = true;
				m_Rallies.Remove(p.Id);
				MoveTroops(p, r.Troops, 1);
			}
			PushTroops(p);
			Push(p, "onRefreshRally", new JsonObject { ["cancelled"] = true, ["owner"] = new JsonObject { ["id"] = p.Id } });
			return Ok();
		}

		// The embassy of the castle at x, y: its level and room for reinforcements (castles of the kingdom's lords have none).
		private JsonObject GetTargetEmbassy(Player p, JsonObject msg)
		{
			JsonObject target;
			lock (m_MapLock)
			{
				target = TileAt(Int(msg["x"]), Int(msg["y"]));
			}
			if (Kind(target) != "castle" && Kind(target) != "wonder")
			{
				return Error("No castle there");
			}
			Player owner = FindPlayer(Int(target["id"]));
			JsonObject o;
			if (owner != null)
			{
				lock (owner)
				{
					o = (JsonObject)MilEmbassy(owner).DeepClone();
				}
			}
			else
			{
				o = (JsonObject)JsonNode.Parse("{\"level\":0,\"troopCapacity\":0,\"reinforcements\":{\"received\":{},\"sent\":{}},\"totalReinforcements\":{\"received\":0,\"sent\":0}}");
				if (Int(target["embassyCapacity"]) > 0)
				{
					int held = 0;
					JsonObject received = (JsonObject)o["reinforcements"]["received"];
					lock (m_MapLock)
					{
						foreach (SentReinforcement r in m_Reinforcements.Values.Where(r => r.TargetId == Int(target["id"])))
						{
							held += TroopCount(r.March.Troops);
							foreach (KeyValuePair<string, JsonNode> tier in r.March.Troops)
							{
								foreach (KeyValuePair<string, JsonNode> troop in (JsonObject)tier.Value)
								{
									MilAddTroops(received, tier.Key, troop.Key, MilInt(troop.Value));
								}
							}
						}
					}
					o["level"] = 1;
					o["troopCapacity"] = Int(target["embassyCapacity"]);
					o["totalReinforcements"]["received"] = held;
				}
			}
			o["code"] = 200;
			return o;
		}

		private JsonObject SaveBookmark(Player p, JsonObject msg)
		{
			string name = Str(msg, "name");
			if (string.IsNullOrWhiteSpace(name))
			{
				return Error("Empty bookmark name");
			}
			if (!(p.Data["bookmarks"] is JsonArray bookmarks))
			{
				p.Data["bookmarks"] = bookmarks = new JsonArray();
			}
			int slot = Int(msg["slot"]);
			JsonObject b = new JsonObject();
			b["coordinate"] = Int(msg["coordinate"]);
			b["avatar"] = Int(msg["avatar"]);
			b["name"] = name;
			JsonObject o = Ok();
			if (slot > 0)
			{
				JsonNode kept = bookmarks.FirstOrDefault(x => Int(x["slot"]) == slot);
				if (kept == null)
				{
					return Error("No bookmark in that slot");
				}
				b["slot"] = slot;
				bookmarks[bookmarks.IndexOf(kept)] = b;
				return o;
			}
			if (bookmarks.Count >= Int(p.Data["bookmarkCapacity"], 5))
			{
				return Error("No free bookmark slot");
			}
			if (bookmarks.Any(x => Int(x["coordinate"]) == Int(msg["coordinate"])))
			{
				return Error("Tile already bookmarked");
			}
			int free = 1;
			while (bookmarks.Any(x => Int(x["slot"]) == free))
			{
				free++;
			}
			b["slot"] = free;
			bookmarks.Add(b);
			o["slot"] = free;
			return o;
		}

		private JsonObject DeleteBookmark(Player p, JsonObject msg)
		{
			JsonArray bookmarks = p.Data["bookmarks"] as JsonArray;
			JsonNode kept = bookmarks == null ? null : bookmarks.FirstOrDefault(x => Int(x["slot"]) == Int(msg["slot"]));
			if (kept == null)
			{
				return Error("No bookmark in that slot");
			}
			bookmarks.Remove(kept);
			return Ok();
		}

		private JsonObject GetWonderTitles(Player p, JsonObject msg)
		{
			JsonObject o = Ok();
			JsonArray titles = new JsonArray();
			lock (m_MapLock)
			{
				foreach (KeyValuePair<string, JsonObject> t in m_WonderTitles)
				{
					if (t.Key.StartsWith(Str(msg, "kingdomId") + ":"))
					{
						titles.Add(t.Value.DeepClone());
					}
				}
			}
			o["titles"] = titles;
			return o;
		}

		// The kingdom's king gives a title to a player or to a castle's owner on the map.
		private JsonObject AssignWonderTitle(Player p, JsonObject msg)
		{
			if (!(p.User["titles"] is JsonObject mine) || Int(mine[Str(msg, "kingdomId") ?? ""]) != 1)
			{
				return Error("Only the king gives titles");
			}
			return GiveTitle(Str(msg, "kingdomId"), Int(msg["titleId"]), Int(msg["userId"]));
		}

		// The leader of a won attack or rally on the wonder is the kingdom's king, and the winner's alliance holds the wonder.
		// The wonder is then protected (status 1) for the config's wonderProtectedSeconds, and contested (status 2) again after.
		private void Crown(Player p, JsonObject wonder)
		{
			AllianceState a = AllianceOf(p);
			lock (m_MapLock)
			{
				wonder["allianceId"] = a == null ? 0 : a.Id;
				wonder["allianceAcronym"] = a == null ? "" : a.Acronym;
				wonder["allianceName"] = a == null ? "" : a.Name;
				wonder["kingName"] = p.Name;
				wonder["status"] = 1;
			}
			PushTile(Int(wonder["x"]), Int(wonder["y"]));
			GiveTitle(Int(p.User["k"]).ToString(), 1, p.Id);
			PushAll("onWonderEnteredProtectedMode", new JsonObject { ["kingName"] = p.Name, ["kingAllianceAcronym"] = a == null ? "" : a.Acronym });
			After(Int(m_Data["config"]["wonderProtectedSeconds"]), () =>
			{
				lock (m_MapLock)
				{
					wonder["status"] = 2;
				}
				PushTile(Int(wonder["x"]), Int(wonder["y"]));
				PushAll("onWonderEnteredContestedMode", new JsonObject());
			});
		}

		private void PushAll(string route, JsonObject body)
		{
			foreach (Player x in Players)
			{
				Push(x, route, body.DeepClone());
			}
		}

		// A title of the kingdom goes to a player or to a castle's owner on the map; its former holder, and the new holder's former title, are given up.
		private JsonObject GiveTitle(string kingdom, int titleId, int userId)
		{
			Player target = FindPlayer(userId);
			List<int> holders = new List<int> { userId };
			JsonObject notice;
			lock (m_MapLock)
			{
				JsonObject castle = CastleOf(userId);
				if (target == null && castle == null)
				{
					return Error("No such player");
				}
				foreach (string key in m_WonderTitles.Keys.Where(k => k == kingdom + ":" + titleId || (k.StartsWith(kingdom + ":") && Int(m_WonderTitles[k]["ownerId"]) == userId)).ToList())
				{
					holders.Add(Int(m_WonderTitles[key]["ownerId"]));
					m_WonderTitles.Remove(key);
				}
				JsonObject t = new JsonObject();
				t["titleId"] = titleId;
				t["ownerId"] = userId;
				t["ownerName"] = target != null ? target.Name : (string)castle["name"];
				t["ownerAllianceAcronym"] = castle != null ? (string)castle["allianceAcronym"] ?? "" : "";
				m_WonderTitles[kingdom + ":" + titleId] = t;
				notice = new JsonObject { ["id"] = titleId, ["ownerName"] = t["ownerName"].DeepClone(), ["ownerAllianceAcronym"] = t["ownerAllianceAcronym"].DeepClone() };
			}
			PushAll("onRefreshTitle", notice);
			foreach (int holder in holders.Distinct().Reverse())
			{
				SetTitle(kingdom, holder, holder == userId ? titleId : 0);
			}
			return Ok();
		}

		// The title (0: none) a player holds in the kingdom, kept with the player and shown on the player's castle.
		private void SetTitle(string kingdom, int userId, int titleId)
		{
			Player p = FindPlayer(userId);
			if (p != null)
			{
				lock (p)
				{
					Titled(p.User, kingdom, titleId);
				}
			}
			JsonObject castle;
			lock (m_MapLock)
			{
				castle = CastleOf(userId);
				if (castle != null)
				{
					Titled(castle, kingdom, titleId);
				}
			}
			if (castle != null)
			{
				PushTile(Int(castle["x"]), Int(castle["y"]));
			}
		}

		// The player's castle tile, or null (the caller holds m_MapLock).
		private JsonObject CastleOf(int userId)
		{
			return m_Tiles.Values.FirstOrDefault(x => Kind(x) == "castle" && Int(x["id"]) == userId);
		}

		private static void Titled(JsonObject holder, string kingdom, int titleId)
		{
			if (!(holder["titles"] is JsonObject titles))
			{
				holder["titles"] = titles = new JsonObject();
			}
			titles.Remove(kingdom);
			if (titleId != 0)
			{
				titles[kingdom] = titleId;
			}
		}

		private class SentReinforcement
		{
			public Player Owner;
			public int TargetId;
			public JsonObject Node;
			public MapMarch March;
		}

		private readonly Dictionary<string, SentReinforcement> m_Reinforcements = new Dictionary<string, SentReinforcement>();

		// A reinforcement march at an ally's castle: the troops stay there (a player's embassy takes them in) until recalled.
		private bool Stay(MapMarch m, JsonObject target)
		{
			Player ally = FindPlayer(Int(target["id"]));
			if (ally != null && !Reinforce(m.Owner.Id, ally, m.Troops))
			{
				return false;
			}
			SentReinforcement r = new SentReinforcement { Owner = m.Owner, TargetId = Int(target["id"]), March = m };
			r.Node = new JsonObject { ["playerId"] = r.TargetId, ["playerName"] = (string)target["name"], ["troops"] = TroopCount(m.Troops), ["x"] = m.ToX, ["y"] = m.ToY };
			lock (m_MapLock)
			{
				m_Marches.Remove(m.Id);
				m_Reinforcements[m.Owner.Id + ":" + r.TargetId] = r;
			}
			Push(m.Owner, "onReinforcementsSent", r.Node.DeepClone());
			return true;
		}

		private JsonObject RecallReinforcements(Player p, JsonObject msg)
		{
			SentReinforcement r;
			lock (m_MapLock)
			{
				if (!m_Reinforcements.TryGetValue(p.Id + ":" + Int(msg["playerId"]), out r))
				{
					return Error("No reinforcements there");
				}
				m_Reinforcements.Remove(p.Id + ":" + r.TargetId);
			}
			Player ally = FindPlayer(r.TargetId);
			if (ally != null)
			{
				lock (ally)
				{
					JsonObject embassy = MilEmbassy(ally);
					JsonObject received = (JsonObject)embassy["reinforcements"]["received"];
					foreach (KeyValuePair<string, JsonNode> tier in r.March.Troops)
					{
						foreach (KeyValuePair<string, JsonNode> type in (JsonObject)tier.Value)
						{
							MilAddTroops(received, tier.Key, type.Key, -MilInt(type.Value), true);
						}
					}
					embassy["totalReinforcements"]["received"] = Math.Max(0, Int(embassy["totalReinforcements"]["received"]) - TroopCount(r.March.Troops));
					(ally.State["reinforcementsFrom"] as JsonObject)?.Remove(p.Id.ToString());
					Push(ally, "onRefreshEmbassy", embassy.DeepClone());
				}
			}
			ReturnHome(r.March, 9, r.March.Troops, null);
			return Ok();
		}

		// A march preset in an unlocked slot (research 41's benefit): kept with the hero presets, sent back at initGame.
		private JsonObject SaveMarchPreset(Player p, JsonObject msg)
		{
			string name = Str(msg, "name");
			int slot = Int(msg["slot"]);
			int level = Int(p.State["researches"]?["41"]);
			int unlocked = level > 0 ? Int(m_Data["config"]["researches"]["41"]?[level.ToString()]?["totalBenefits"]) : 0;
			if (string.IsNullOrWhiteSpace(name) || !(msg["preset"] is JsonObject preset))
			{
				return Error("a preset needs a name");
			}
			if (slot <= 0 || slot > unlocked)
			{
				return Error("preset slot locked");
			}
			lock (p)
			{
				if (!(p.Data["heroPresets"] is JsonObject presets))
				{
					p.Data["heroPresets"] = presets = new JsonObject();
				}
				if (!(presets["march"] is JsonObject march))
				{
					presets["march"] = march = new JsonObject();
				}
				JsonObject saved = (JsonObject)preset.DeepClone();
				saved["name"] = name;
				march[slot.ToString()] = saved;
			}
			return Ok();
		}
	}
}