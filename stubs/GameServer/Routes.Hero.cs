// Stand-in for the game server: the hero, its skills, equipment, hero presets and equipment chests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		public const int EquipmentUpgradeSeconds = 3;
		public const int EquipmentMaxLevel = 3;

		partial void AddHeroRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["city.heroHandler.upgradeEquipment"] = UpgradeEquipment;
			routes["city.heroHandler.equip"] = (p, msg) => EquipEquipment(p, msg, true);
			routes["city.heroHandler.unequip"] = (p, msg) => EquipEquipment(p, msg, false);
			routes["city.cityHandler.useHeroSkillPoints"] = UseHeroSkillPoints;
			Func<Player, JsonObject, JsonObject> save;
			routes.TryGetValue("city.presetsHandler.save", out save);
			routes["city.presetsHandler.save"] = (p, msg) => Str(msg, "type") == "hero" || save == null ? SaveHeroPreset(p, msg) : save(p, msg);
			Func<Player, JsonObject, JsonObject> useItem;
			routes.TryGetValue("city.cityHandler.useItem", out useItem);
			routes["city.cityHandler.useItem"] = (p, msg) => HeroUseItem(p, msg, useItem);
			foreach (string kind in new[] { "Quest", "DailyQuest", "AllianceQuest", "VipQuest" })
			{
				Func<Player, JsonObject, JsonObject> collect;
				string quests = kind == "Quest" ? null : char.ToLower(kind[0]) + kind.Substring(1) + "s";
				if (routes.TryGetValue("city.cityHandler.collect" + kind, out collect))
				{
					routes["city.cityHandler.collect" + kind] = (p, msg) => CollectWithExperience(p, msg, collect, quests);
				}
			}
			Func<Player, JsonObject, JsonObject> initGame = routes["city.cityHandler.initGame"];
			routes["city.cityHandler.initGame"] = (p, msg) =>
			{
				JsonObject o = initGame(p, msg);
				if (o["player"] is JsonObject player)
				{
					JsonObject presets = player["presets"] as JsonObject ?? new JsonObject();
					foreach (KeyValuePair<string, JsonNode> kind in HeroPresetsOf(p))
					{
						presets[kind.Key] = kind.Value.DeepClone();
					}
					player["presets"] = presets;
					player.Remove("heroPresets");
				}
				return o;
			};
		}

		// Hero experience (from quests, battles ...): levels up by the config's levels (xp needed within each level).
		public void AddHeroXp(Player p, int xp)
		{
			lock (p)
			{
				JsonObject hero = (JsonObject)p.Data["hero"];
				JsonObject levels = (JsonObject)m_Data["config"]["hero"]["levels"];
				int level = HeroInt(hero["level"]);
				int have = HeroInt(hero["xp"]) + xp;
				int gained = 0;
				while (HeroInt(levels[(level + 1).ToString()]) > 0 && have >= HeroInt(levels[(level + 1).ToString()]))
				{
					have -= HeroInt(levels[(level + 1).ToString()]);
					level++;
					gained++;
				}
				hero["level"] = level;
				hero["xp"] = have;
				hero["skillPoints"] = HeroInt(hero["skillPoints"]) + gained;
				JsonObject push = (JsonObject)hero.DeepClone();
				push.Remove("skills");
				if (gained > 0)
				{
					p.User["power"] = HeroInt(p.User["power"]) + 10 * gained;
					push["powerGain"] = 10 * gained;
					Push(p, "onRefreshPower", Wrap("power", p.User["power"]));
				}
				Push(p, "onRefreshHero", push);
			}
		}

		// A collected quest's "experience" reward goes to the hero (the quest routes give the other rewards).
		private JsonObject CollectWithExperience(Player p, JsonObject msg, Func<Player, JsonObject, JsonObject> collect, string quests)
		{
			JsonArray list = (quests == null ? p.State["quests"]["questsLists"]["completed"] : p.Data[quests]) as JsonArray;
			List<JsonNode> before = list == null ? new List<JsonNode>() : list.ToList();
			JsonObject o = collect(p, msg);
			if (HeroInt(o["code"]) == 200)
			{
				foreach (JsonNode quest in before.Where(q => q != null && q.Parent == null && q["rewards"] != null))
				{
					if (HeroInt(quest["rewards"]["experience"]) > 0)
					{
						AddHeroXp(p, HeroInt(quest["rewards"]["experience"]));
					}
				}
			}
			return o;
		}

		private JsonObject UseHeroSkillPoints(Player p, JsonObject msg)
		{
			JsonObject hero = (JsonObject)p.Data["hero"];
			JsonObject skills = msg["skills"] as JsonObject;
			int total = 0;
			foreach (KeyValuePair<string, JsonNode> skill in skills ?? new JsonObject())
			{
				if (HeroInt(skill.Value) <= 0 || HeroInt(JsonValue.Create(skill.Key)) <= 0)
				{
					return Error("bad skill points");
				}
				total += HeroInt(skill.Value);
			}
			if (total == 0 || total > HeroInt(hero["skillPoints"]))
			{
				return Error("not enough skill points");
			}
			JsonObject levels = hero["skills"] as JsonObject ?? new JsonObject();
			foreach (KeyValuePair<string, JsonNode> skill in skills)
			{
				levels[skill.Key] = HeroInt(levels[skill.Key]) + HeroInt(skill.Value);
			}
			hero["skills"] = levels;
			hero["skillPoints"] = HeroInt(hero["skillPoints"]) - total;
			Push(p, "onRefreshHero", hero.DeepClone());
			return Ok();
		}

		private JsonObject UpgradeEquipment(Player p, JsonObject msg)
		{
			JsonObject item = OwnedEquipment(p, HeroInt(msg["equipmentId"]));
			if (item == null)
			{
				return Error("no such equipment");
			}
			if (p.State["upgradeEquipmentTimer"] != null)
			{
				return Error("an upgrade is in progress");
			}
			if (HeroInt(item["level"]) >= EquipmentMaxLevel)
			{
				return Error("equipment at its highest level");
			}
			JsonObject timer = new JsonObject();
			timer["time_left"] = EquipmentUpgradeSeconds;
			timer["real_time"] = EquipmentUpgradeSeconds;
			timer["id"] = item["id"].DeepClone();
			timer["level"] = HeroInt(item["level"]) + 1;
			timer["helps_requested"] = 0;
			p.State["upgradeEquipmentTimer"] = timer.DeepClone();
			After(EquipmentUpgradeSeconds, delegate
			{
				lock (p)
				{
					p.State["upgradeEquipmentTimer"] = null;
					item["level"] = HeroInt(item["level"]) + 1;
				}
				Push(p, "onFinishEquipmentTimer", new JsonObject());
			});
			JsonObject o = Ok();
			o["upgradeEquipmentTimer"] = timer;
			return o;
		}

		private JsonObject EquipEquipment(Player p, JsonObject msg, bool equip)
		{
			JsonObject item = OwnedEquipment(p, HeroInt(msg["equipmentId"]));
			int slot = HeroInt(msg["slot"]);
			if (item == null || slot <= 0)
			{
				return Error("no such equipment");
			}
			if (!equip)
			{
				if (!(bool)item["equipped"])
				{
					return Error("not equipped");
				}
				item["equipped"] = false;
				return Ok();
			}
			foreach (JsonObject other in ((JsonArray)p.Data["equipment"]).Cast<JsonObject>())
			{
				if ((bool)other["equipped"] && HeroInt(other["slot"]) == slot)
				{
					other["equipped"] = false;
				}
			}
			item["equipped"] = true;
			item["slot"] = slot;
			return Ok();
		}

		// type "hero", name, slot, preset: {equipment: {"<equipment id>": slot}, skills: {"<skill id>": points}}.
		private JsonObject SaveHeroPreset(Player p, JsonObject msg)
		{
			string name = Str(msg, "name");
			int slot = HeroInt(msg["slot"]);
			JsonObject preset = msg["preset"] as JsonObject;
			if (string.IsNullOrWhiteSpace(name) || preset == null)
			{
				return Error("a preset needs a name");
			}
			if (slot <= 0 || slot > UnlockedHeroPresets(p))
			{
				return Error("preset slot locked");
			}
			JsonObject presets = HeroPresetsOf(p);
			foreach (string kind in new[] { "equipment", "skills" })
			{
				JsonObject one = new JsonObject();
				one["name"] = name;
				one["preset"] = preset[kind] != null ? preset[kind].DeepClone() : new JsonObject();
				((JsonObject)presets[kind])[slot.ToString()] = one;
			}
			return Ok();
		}

		// The equip-preset and reset-preset items carry a slot; an equipment chest gives equipment.
		private JsonObject HeroUseItem(Player p, JsonObject msg, Func<Player, JsonObject, JsonObject> useItem)
		{
			JsonObject details = m_Data["config"]["gameItems"][Str(msg, "id") ?? ""] as JsonObject;
			string category = details != null ? Str(details, "category") : null;
			bool chest = category == "resourcesPack" && (Str(details, "type") ?? "").Contains("equipment");
			bool preset = category == "equipHeroPreset" || category == "resetHeroPreset";
			if (!chest && !preset)
			{
				return useItem != null ? useItem(p, msg) : Error("not implemented");
			}
			string slot = Str(msg, "slot");
			JsonObject presets = HeroPresetsOf(p);
			if (preset && (slot == null || presets["equipment"][slot] == null && presets["skills"][slot] == null))
			{
				return Error("no preset in that slot");
			}
			JsonObject o = useItem != null ? useItem(p, msg) : Ok();
			if (HeroInt(o["code"]) != 200)
			{
				return o;
			}
			if (category == "resetHeroPreset")
			{
				((JsonObject)presets["equipment"]).Remove(slot);
				((JsonObject)presets["skills"]).Remove(slot);
			}
			else if (category == "equipHeroPreset")
			{
				JsonObject equipment = presets["equipment"][slot] != null ? presets["equipment"][slot]["preset"] as JsonObject : null;
				foreach (JsonObject item in ((JsonArray)p.Data["equipment"]).Cast<JsonObject>())
				{
					JsonNode to = equipment != null ? equipment[HeroInt(item["id"]).ToString()] : null;
					item["equipped"] = to != null;
					if (to != null)
					{
						item["slot"] = HeroInt(to);
					}
				}
				JsonObject hero = (JsonObject)p.Data["hero"];
				int points = HeroInt(hero["skillPoints"]);
				foreach (KeyValuePair<string, JsonNode> skill in hero["skills"] as JsonObject ?? new JsonObject())
				{
					points += HeroInt(skill.Value);
				}
				JsonObject skills = presets["skills"][slot] != null ? presets["skills"][slot]["preset"] as JsonObject : null;
				JsonObject levels = new JsonObject();
				foreach (KeyValuePair<string, JsonNode> skill in skills ?? new JsonObject())
				{
					levels[skill.Key] = HeroInt(skill.Value);
					points -= HeroInt(skill.Value);
				}
				hero["skills"] = levels;
				hero["skillPoints"] = Math.Max(0, points);
			}
			else
			{
				List<int> ids = new List<int>();
				List<string> kinds = new List<string>();
				foreach (KeyValuePair<string, JsonNode> rarity in (JsonObject)m_Data["config"]["heroEquipment"])
				{
					foreach (KeyValuePair<string, JsonNode> def in (JsonObject)rarity.Value)
					{
						ids.Add(HeroInt(def.Value["id"]));
						kinds.Add(Str((JsonObject)def.Value, "type"));
					}
				}
				JsonArray received = new JsonArray();
				int opened = HeroInt(p.State["chestsOpened"]);
				for (int i = 0; i < Math.Max(1, HeroInt(details["amount"])) * Math.Max(1, HeroInt(msg["amount"])); i++)
				{
					int id = ids[(opened * 3 + i * 5) % ids.Count];
					JsonObject item = OwnedEquipment(p, id);
					if (item == null)
					{
						item = (JsonObject)JsonNode.Parse("{\"level\":1,\"items\":0,\"equipped\":false}");
						item["id"] = id;
						// A new item's slot is its kind's: the kinds' order in the config (Helmet 1, Armor 2, ...).
						item["slot"] = kinds.Distinct().ToList().IndexOf(kinds[ids.IndexOf(id)]) + 1;
						((JsonArray)p.Data["equipment"]).Add(item);
					}
					item["items"] = HeroInt(item["items"]) + 1;
					received.Add(JsonNode.Parse("{\"id\":" + id + ",\"amount\":1}"));
				}
				p.State["chestsOpened"] = opened + 1;
				o["chestEquipment"] = received;
			}
			return o;
		}

		private static JsonObject OwnedEquipment(Player p, int id)
		{
			JsonArray equipment = p.Data["equipment"] as JsonArray;
			return equipment == null ? null : equipment.Cast<JsonObject>().FirstOrDefault(x => HeroInt(x["id"]) == id);
		}

		private static JsonObject HeroPresetsOf(Player p)
		{
			if (!(p.Data["heroPresets"] is JsonObject presets))
			{
				presets = new JsonObject();
				p.Data["heroPresets"] = presets;
			}
			foreach (string kind in new[] { "equipment", "skills" })
			{
				if (!(presets[kind] is JsonObject))
				{
					presets[kind] = new JsonObject();
				}
			}
			return presets;
		}

		// The config's totalBenefits of the preset research (Combat_EquipmentSkillPreset, 40) at the player's level.
		private int UnlockedHeroPresets(Player p)
		{
			string level = HeroInt(p.State["researches"]["40"]).ToString();
			JsonNode research = m_Data["config"]["researches"]["40"];
			return research != null && research[level] != null ? HeroInt(research[level]["totalBenefits"]) : 0;
		}

		private static int HeroInt(JsonNode n)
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
