// Stand-in for the game server: alliances (list, search, join, create, members, ranks, kick, leave, flag), help requests, gifts and the alliance store.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		// Members are the data file's members (players who never connect) and the players whose user names the alliance.
		private class AllianceState
		{
			public int Id;
			public string Name;
			public string Acronym;
			public string CountryCode;
			public int GiftLevel;
			public long EventPoints;
			public long KvkPoints;
			public List<JsonObject> Bots = new List<JsonObject>();
			public List<JsonObject> Helps = new List<JsonObject>();
		}

		private readonly object m_AllianceLock = new object();
		private List<AllianceState> m_Alliances;
		private int m_NextAllianceId = 100;
		private int m_NextGiftId = 1;
		private const int AllianceHelpPoints = 50;

		partial void AddAllianceRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.cityHandler.getAlliances"] = GetAlliances;
			routes["city.allianceHandler.getByName"] = GetAlliancesByName;
			routes["city.allianceHandler.join"] = JoinAlliance;
			routes["city.allianceHandler.checkName"] = (p, msg) => AllianceTaken("nameTaken", FindAlliance(null, Str(msg, "name"), null) != null);
			routes["city.allianceHandler.checkAcronym"] = (p, msg) => AllianceTaken("acronymTaken", FindAlliance(null, null, Str(msg, "acronym")) != null);
			routes["city.allianceHandler.createAlliance"] = CreateAlliance;
			routes["city.cityHandler.getAlliance"] = GetAlliance;
			routes["city.cityHandler.getAllianceMembers"] = GetAllianceMembers;
			routes["city.allianceHandler.kick"] = KickAllianceMember;
			routes["city.allianceHandler.setUserRank"] = SetAllianceUserRank;
			routes["city.allianceHandler.leave"] = LeaveAlliance;
			routes["city.allianceHandler.setCountryCode"] = SetAllianceCountryCode;
			routes["city.allianceHandler.collectGift"] = CollectAllianceGift;
			routes["city.cityHandler.helpAll"] = AllianceHelpAll;
			if (!routes.ContainsKey("city.cityHandler.requestHelp"))
			{
				routes["city.cityHandler.requestHelp"] = AllianceRequestHelp;
			}
			Func<Player, JsonObject, JsonObject> purchase;
			routes.TryGetValue("city.storeItemsHandler.purchaseItem", out purchase);
			routes["city.storeItemsHandler.purchaseItem"] = (p, msg) => Str(msg, "store") == "alliance" || purchase == null ? PurchaseAllianceItem(p, msg) : purchase(p, msg);
		}

		private List<AllianceState> Alliances
		{
			get
			{
				lock (m_AllianceLock)
				{
					if (m_Alliances == null)
					{
						m_Alliances = new List<AllianceState>();
						foreach (JsonNode n in m_Data["alliances"] as JsonArray ?? new JsonArray())
						{
							AllianceState a = new AllianceState();
							a.Id = AllianceInt(n["id"]);
							a.Name = (string)n["name"];
							a.Acronym = (string)n["acronym"];
							a.CountryCode = (string)n["countryCode"];
							a.GiftLevel = AllianceInt(n["giftLevel"]);
							foreach (JsonNode m in (JsonArray)n["members"])
							{
								a.Bots.Add((JsonObject)m.DeepClone());
							}
							foreach (JsonNode h in (JsonArray)n["helps"])
							{
								JsonObject help = (JsonObject)h.DeepClone();
								help["playerName"] = help["name"].DeepClone();
								help["helpers"] = new JsonObject();
								a.Helps.Add(help);
							}
							m_Alliances.Add(a);
						}
					}
					return m_Alliances;
				}
			}
		}

		private AllianceState FindAlliance(int? id, string name, string acronym)
		{
			lock (m_AllianceLock)
			{
				return Alliances.Find(a => (id.HasValue && a.Id == id.Value)
					|| (name != null && string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase))
					|| (acronym != null && string.Equals(a.Acronym, acronym, StringComparison.OrdinalIgnoreCase)));
			}
		}

		private static int AllianceInt(JsonNode n)
		{
			int v;
			return n != null && int.TryParse(n is JsonValue ? n.ToString() : n.ToJsonString(), out v) ? v : 0;
		}

		private static int AllianceIdOf(Player p)
		{
			return p.User["allianceId"] != null ? AllianceInt(p.User["allianceId"]) : 0;
		}

		private static int RankOf(Player p)
		{
			return p.User["allianceRank"] != null ? AllianceInt(p.User["allianceRank"]) : 0;
		}

		private AllianceState AllianceOf(Player p)
		{
			int id = AllianceIdOf(p);
			return id == 0 ? null : FindAlliance(id, null, null);
		}

		private List<Player> PlayersOf(AllianceState a)
		{
			return Players.FindAll(x => AllianceIdOf(x) == a.Id);
		}

		// Every member as the client's AllianceMember reads it.
		private JsonArray MembersOf(AllianceState a)
		{
			JsonArray list = new JsonArray();
			lock (m_AllianceLock)
			{
				foreach (JsonObject bot in a.Bots)
				{
					list.Add(bot.DeepClone());
				}
			}
			foreach (Player x in PlayersOf(a))
			{
				JsonObject m = new JsonObject();
				m["id"] = x.Id;
				m["name"] = x.Name;
				m["rank"] = RankOf(x);
				m["power"] = x.User["power"] != null ? x.User["power"].DeepClone() : 0;
				m["avatarId"] = x.User["avatarId"] != null ? x.User["avatarId"].DeepClone() : 1;
				m["countryCode"] = x.User["countryCode"] != null ? x.User["countryCode"].DeepClone() : "US";
				m["x"] = x.User["x"] != null ? x.User["x"].DeepClone() : 0;
				m["y"] = x.User["y"] != null ? x.User["y"].DeepClone() : 0;
				m["k"] = x.User["k"] != null ? x.User["k"].DeepClone() : 1;
				list.Add(m);
			}
			return list;
		}

		private JsonObject AllianceNode(AllianceState a)
		{
			JsonArray members = MembersOf(a);
			long power = 0;
			JsonObject o = new JsonObject();
			o["id"] = a.Id;
			o["name"] = a.Name;
			o["acronym"] = a.Acronym;
			o["countryCode"] = a.CountryCode;
			o["giftLevel"] = a.GiftLevel;
			o["members"] = members.Count;
			foreach (JsonNode m in members)
			{
				power += long.Parse(m["power"].ToString());
				if (AllianceInt(m["rank"]) == 5)
				{
					o["leaderId"] = m["id"].DeepClone();
					o["leaderName"] = m["name"].DeepClone();
				}
			}
			o["power"] = power;
			return o;
		}

		private JsonObject AllianceList(Predicate<AllianceState> match)
		{
			JsonArray list = new JsonArray();
			List<AllianceState> all;
			lock (m_AllianceLock)
			{
				all = Alliances.FindAll(match);
			}
			foreach (AllianceState a in all)
			{
				list.Add(AllianceNode(a));
			}
			JsonObject o = Ok();
			o["alliances"] = list;
			return o;
		}

		private JsonObject GetAlliances(Player p, JsonObject msg)
		{
			return AllianceList(a => a.Id != AllianceIdOf(p));
		}

		private JsonObject GetAlliancesByName(Player p, JsonObject msg)
		{
			string key = Str(msg, "name") ?? string.Empty;
			return AllianceList(a => a.Name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0 || a.Acronym.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0);
		}

		private static JsonObject AllianceTaken(string key, bool taken)
		{
			JsonObject o = Ok();
			o[key] = taken;
			return o;
		}

		// Changes another player's user (or this one's) and tells its game.
		private void SetMembership(Player x, int allianceId, int rank)
		{
			MoveAllianceChannel(x, AllianceIdOf(x), allianceId);
			AllianceState a = allianceId == 0 ? null : FindAlliance(allianceId, null, null);
			bool mine = Monitor.TryEnter(x, 2000);
			try
			{
				x.User["allianceId"] = allianceId;
				x.User["allianceRank"] = rank;
				x.User["allianceAcronym"] = a == null ? "" : a.Acronym;
				if (allianceId != 0)
				{
					x.User["neverBeenInAlliance"] = false;
				}
			}
			finally
			{
				if (mine)
				{
					Monitor.Exit(x);
				}
			}
			Push(x, "onRefreshUser", Wrap("user", x.User));
			CastleAlliance(x, allianceId, a == null ? null : a.Acronym, a == null ? null : a.Name);
		}

		private JsonObject JoinAlliance(Player p, JsonObject msg)
		{
			if (AllianceIdOf(p) != 0)
			{
				return Error("Already in an alliance");
			}
			AllianceState a = msg["id"] != null ? FindAlliance(AllianceInt(msg["id"]), null, null) : FindAlliance(null, null, Str(msg, "allianceAcronym"));
			if (a == null)
			{
				return Error("Alliance not found");
			}
			bool first = p.User["neverBeenInAlliance"] == null || (bool)p.User["neverBeenInAlliance"];
			if (first)
			{
				p.Data["gold"]["amount"] = AllianceInt(p.Data["gold"]["amount"]) + 100;
				Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
			}
			SetMembership(p, a.Id, 1);
			AllianceWelcome(p, a);
			Push(p, "onRefreshAllianceEvent", EventNode("alliance", a.EventPoints));
			return Ok();
		}

		// What a new member gets: the open help requests, a gift from the alliance and its gift level.
		private void AllianceWelcome(Player p, AllianceState a)
		{
			List<JsonObject> helps;
			lock (m_AllianceLock)
			{
				helps = a.Helps.ConvertAll(h => (JsonObject)h.DeepClone());
			}
			foreach (JsonObject h in helps)
			{
				Push(p, "onHelpRequest", h);
			}
			JsonObject gift = new JsonObject();
			gift["id"] = Interlocked.Increment(ref m_NextGiftId);
			gift["giftType"] = a.GiftLevel >= 2 ? 2 : 1;
			gift["senderName"] = a.Name;
			gift["timeLeft"] = 86400;
			gift["collected"] = false;
			gift["items"] = JsonNode.Parse("{\"1\":1}");
			if (!(p.Data["allianceGifts"] is JsonArray))
			{
				p.Data["allianceGifts"] = new JsonArray();
			}
			((JsonArray)p.Data["allianceGifts"]).Add(gift.DeepClone());
			JsonObject level = new JsonObject();
			level["level"] = a.GiftLevel;
			level["points"] = 40;
			level["pointsRequired"] = 100;
			p.Data["allianceGiftLevel"] = level.DeepClone();
			Push(p, "onRefreshAllianceGift", gift);
			Push(p, "onRefreshAllianceGiftLevel", level);
		}

		private JsonObject CreateAlliance(Player p, JsonObject msg)
		{
			string name = (Str(msg, "name") ?? string.Empty).Trim();
			string acronym = (Str(msg, "acronym") ?? string.Empty).Trim();
			if (AllianceIdOf(p) != 0)
			{
				return Error("Already in an alliance");
			}
			if (name.Length < 3 || name.Length > 20 || acronym.Length != 3)
			{
				return Error("Invalid name or acronym");
			}
			AllianceState a;
			lock (m_AllianceLock)
			{
				if (FindAlliance(null, name, acronym) != null)
				{
					return Error("Name or acronym taken");
				}
				a = new AllianceState();
				a.Id = m_NextAllianceId++;
				a.Name = name;
				a.Acronym = acronym.ToUpperInvariant();
				a.CountryCode = p.User["countryCode"] != null ? (string)p.User["countryCode"] : "US";
				a.GiftLevel = 1;
				Alliances.Add(a);
			}
			SetMembership(p, a.Id, 5);
			Push(p, "onRefreshAllianceEvent", EventNode("alliance", a.EventPoints));
			return Ok();
		}

		private JsonObject GetAlliance(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			JsonObject o = Ok();
			if (a != null)
			{
				o["alliance"] = AllianceNode(a);
			}
			return o;
		}

		private JsonObject GetAllianceMembers(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			if (a == null)
			{
				return Error("Not in an alliance");
			}
			JsonObject o = Ok();
			o["members"] = MembersOf(a);
			return o;
		}

		// The member's rank, or -1 when the id is no member; bot is the data file's member, player the connected one.
		private int AllianceMemberRank(AllianceState a, int id, out JsonObject bot, out Player player)
		{
			player = null;
			lock (m_AllianceLock)
			{
				bot = a.Bots.Find(b => AllianceInt(b["id"]) == id);
			}
			if (bot != null)
			{
				return AllianceInt(bot["rank"]);
			}
			player = FindPlayer(id);
			return player != null && AllianceIdOf(player) == a.Id ? RankOf(player) : -1;
		}

		private void SetAllianceRank(AllianceState a, JsonObject bot, Player player, int rank)
		{
			if (bot != null)
			{
				lock (m_AllianceLock)
				{
					bot["rank"] = rank;
				}
			}
			else
			{
				SetMembership(player, rank == 0 ? 0 : a.Id, rank);
			}
		}

		private JsonObject KickAllianceMember(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			int id = msg["memberId"] != null ? AllianceInt(msg["memberId"]) : 0;
			JsonObject bot = null;
			Player player = null;
			int rank = a == null ? -1 : AllianceMemberRank(a, id, out bot, out player);
			if (rank < 0 || id == p.Id)
			{
				return Error("No such member");
			}
			if (RankOf(p) < 4 || rank >= RankOf(p))
			{
				return Error("Rank too low");
			}
			if (bot != null)
			{
				lock (m_AllianceLock)
				{
					a.Bots.Remove(bot);
				}
			}
			else
			{
				SetMembership(player, 0, 0);
			}
			return Ok();
		}

		private JsonObject SetAllianceUserRank(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			int id = msg["memberId"] != null ? AllianceInt(msg["memberId"]) : 0;
			int newRank = msg["newRank"] != null ? AllianceInt(msg["newRank"]) : 0;
			JsonObject bot = null;
			Player player = null;
			int rank = a == null ? -1 : AllianceMemberRank(a, id, out bot, out player);
			int myRank = RankOf(p);
			if (rank < 0 || id == p.Id)
			{
				return Error("No such member");
			}
			if (newRank == 5)
			{
				if (myRank != 5)
				{
					return Error("Only the leader can hand over leadership");
				}
				SetAllianceRank(a, bot, player, 5);
				SetMembership(p, a.Id, 4);
				return Ok();
			}
			if (newRank < 1 || newRank >= myRank || rank >= myRank || myRank < 3)
			{
				return Error("Rank too low");
			}
			SetAllianceRank(a, bot, player, newRank);
			return Ok();
		}

		private JsonObject LeaveAlliance(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			if (a == null)
			{
				return Error("Not in an alliance");
			}
			if (RankOf(p) == 5)
			{
				if (MembersOf(a).Count > 1)
				{
					return Error("The leader must hand over leadership first");
				}
				lock (m_AllianceLock)
				{
					Alliances.Remove(a);
				}
			}
			SetMembership(p, 0, 0);
			return Ok();
		}

		private JsonObject SetAllianceCountryCode(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			string code = Str(msg, "code");
			if (a == null || RankOf(p) < 4 || string.IsNullOrEmpty(code))
			{
				return Error("Rank too low");
			}
			lock (m_AllianceLock)
			{
				a.CountryCode = code;
			}
			return Ok();
		}

		private JsonObject CollectAllianceGift(Player p, JsonObject msg)
		{
			JsonArray gifts = p.Data["allianceGifts"] as JsonArray;
			int id = msg["id"] != null ? AllianceInt(msg["id"]) : 0;
			JsonObject gift = null;
			foreach (JsonNode g in gifts ?? new JsonArray())
			{
				if (AllianceInt(g["id"]) == id && !(bool)g["collected"])
				{
					gift = (JsonObject)g;
				}
			}
			if (gift == null)
			{
				return Error("No such gift");
			}
			gifts.Remove(gift);
			Push(p, "onRefreshItems", Wrap("items", AllianceAddItems(p, (JsonObject)gift["items"], 1)));
			return Ok();
		}

		// Adds the items times n to the player's and gives their new counts.
		private static JsonObject AllianceAddItems(Player p, JsonObject items, int n)
		{
			JsonObject owned = p.Data["items"] as JsonObject;
			if (owned == null)
			{
				p.Data["items"] = owned = new JsonObject();
			}
			JsonObject counts = new JsonObject();
			foreach (KeyValuePair<string, JsonNode> item in items)
			{
				int now = (owned[item.Key] != null ? AllianceInt(owned[item.Key]) : 0) + AllianceInt(item.Value) * n;
				owned[item.Key] = now;
				counts[item.Key] = now;
			}
			return counts;
		}

		private static void PushAlliancePoints(Server s, Player p)
		{
			s.Push(p, "onRefreshAlliancePoints", p.Data["alliancePoints"].DeepClone());
		}

		private JsonObject PurchaseAllianceItem(Player p, JsonObject msg)
		{
			string id = Str(msg, "id");
			int amount = msg["amount"] != null ? AllianceInt(msg["amount"]) : 0;
			JsonNode price = m_Data["config"]["allianceStoreItems"][id ?? string.Empty];
			if (price == null || amount < 1)
			{
				return Error("No such item");
			}
			JsonObject points = (JsonObject)p.Data["alliancePoints"];
			int cost = AllianceInt(price) * amount;
			if (AllianceInt(points["total"]) < cost)
			{
				return Error("Not enough alliance points");
			}
			points["total"] = AllianceInt(points["total"]) - cost;
			JsonObject items = new JsonObject();
			items[id] = 1;
			Push(p, "onRefreshItems", Wrap("items", AllianceAddItems(p, items, amount)));
			PushAlliancePoints(this, p);
			return Ok();
		}

		private JsonObject AllianceRequestHelp(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			string type = Str(msg, "type");
			if (a == null || string.IsNullOrEmpty(type))
			{
				return Error("Not in an alliance");
			}
			JsonObject help = new JsonObject();
			help["userId"] = p.Id;
			help["name"] = p.Name;
			help["playerName"] = p.Name;
			help["type"] = type;
			help["helps_requested"] = 5;
			help["helps_received"] = 0;
			help["helpers"] = new JsonObject();
			lock (m_AllianceLock)
			{
				a.Helps.RemoveAll(h => AllianceInt(h["userId"]) == p.Id && (string)h["type"] == type);
				a.Helps.Add(help);
				help = (JsonObject)help.DeepClone();
			}
			foreach (Player x in PlayersOf(a))
			{
				Push(x, "onHelpRequest", help.DeepClone());
			}
			JsonObject o = Ok();
			o["helps_requested"] = 5;
			return o;
		}

		// Each request helped once by this player: the owner's count goes up, the helper earns alliance points.
		private JsonObject AllianceHelpAll(Player p, JsonObject msg)
		{
			AllianceState a = AllianceOf(p);
			if (a == null)
			{
				return Error("Not in an alliance");
			}
			List<JsonObject> changed = new List<JsonObject>();
			foreach (JsonNode r in msg["helpRequests"] as JsonArray ?? new JsonArray())
			{
				int userId = r["userId"] != null ? AllianceInt(r["userId"]) : 0;
				string type = Str((JsonObject)r, "type");
				lock (m_AllianceLock)
				{
					JsonObject h = a.Helps.Find(x => AllianceInt(x["userId"]) == userId && (string)x["type"] == type);
					if (h == null || userId == p.Id || h["helpers"][p.Id.ToString()] != null)
					{
						continue;
					}
					h["helpers"][p.Id.ToString()] = p.Name;
					h["helps_received"] = AllianceInt(h["helps_received"]) + 1;
					if (AllianceInt(h["helps_received"]) >= AllianceInt(h["helps_requested"]))
					{
						a.Helps.Remove(h);
					}
					changed.Add((JsonObject)h.DeepClone());
				}
			}
			if (changed.Count == 0)
			{
				return Ok();
			}
			JsonObject points = (JsonObject)p.Data["alliancePoints"];
			points["total"] = AllianceInt(points["total"]) + AllianceHelpPoints * changed.Count;
			points["pointsFromHelping"] = AllianceInt(points["pointsFromHelping"]) + AllianceHelpPoints * changed.Count;
			PushAlliancePoints(this, p);
			foreach (JsonObject h in changed)
			{
				foreach (Player x in PlayersOf(a))
				{
					Push(x, "onHelpRequest", h.DeepClone());
					if (x.Id == AllianceInt(h["userId"]))
					{
						JsonObject received = new JsonObject();
						received["timerType"] = h["type"].DeepClone();
						received["helperName"] = p.Name;
						Push(x, "onHelpReceived", received);
					}
				}
			}
			return Ok();
		}
	}
}
