/*
 * Parses a scout report from server JSON and offers helpers that turn its troop data into
 * label-to-amount dictionaries for display. The constructor reads "details", then its "attacker"
 * and "defender" objects; most defender fields are copied only when their key is present, leaving
 * null, 0 or an empty list otherwise. Reinforcement and rally blocks sit inside the defender and
 * are parsed only when they are JSON objects. The GetTroops* methods read either a passed node or
 * the stored injured and healing nodes and build a new dictionary on each call, so they can be
 * called repeatedly after construction.
 */
using SimpleJson;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side for a player scouts an enemy player or occupying gaters at a location.
/// </summary>
public class ScoutReport : Report
{
	public ScoutReport(JSONNode report)
		: base(report)
	{
		// In development builds only, the whole raw report is written to the console before any
		// parsing, so the payload is visible even if a later cast throws.
		if(Debug.isDebugBuild)
		{
			Console.WriteLine(Environment.NewLine + "•••••• SCOUT REPORT: " + report.ToString());
		}

		// Details, attacker and defender use direct casts, so a value of another type throws here;
		// reinforcements and rally use "as", so a non-object value becomes null and its block
		// below is skipped.
		JSONNode details = (JSONNode)report.GetValue("details");
		JSONNode attacker = (JSONNode)details.GetValue("attacker");
		JSONNode defender = (JSONNode)details.GetValue("defender");
		JSONNode reinforcements = defender.GetValue("reinforcements") as JSONNode;
		JSONNode rally = defender.GetValue("rally") as JSONNode;

		// Shared out variable for every optional key lookup in the constructor; each TryGetValue
		// overwrites it.
		object value;
		// When "battleAt" is absent, ScoutCoordinates keeps the default Vector2 of (0, 0).
		if (details.TryGetValue("battleAt", out value))
		{
			int coordX = ConvertJson.ToInt32(((JSONNode)value).GetValue("x"));
			int coordY = ConvertJson.ToInt32(((JSONNode)value).GetValue("y"));
			m_ScoutCoordinates = new Vector2(coordX, coordY);
		}

		if (details.TryGetValue("antiscout", out value))
		{
			IsAntiscout = ConvertJson.ToBoolean(value);
		}

		// The server string is compared with the enum member names, so "Player" matches
		// ReportTargetType.Player exactly; an unmatched or missing value leaves TargetType at the
		// enum's default.
		if (details.TryGetValue("targetType", out value)) 
		{
			if (ConvertJson.ToString(value) == ReportTargetType.Gathering.ToString()) 
			{
				TargetType = ReportTargetType.Gathering;
			} 
			else if (ConvertJson.ToString(value) == ReportTargetType.Player.ToString()) 
			{
				TargetType = ReportTargetType.Player;
			} 
			else if (ConvertJson.ToString(value) == ReportTargetType.Wonder.ToString()) 
			{
				TargetType = ReportTargetType.Wonder;
			}
		}	

		// Attacker and defender identity fields are read without key checks, unlike the optional
		// defender fields below.
		m_ScouterUserId = ConvertJson.ToInt32(attacker.GetValue("id"));
		m_ScouterUserName = ConvertJson.ToString(attacker.GetValue("name"));
		m_ScouterUserAllianceAcronym = ConvertJson.ToString(attacker.GetValue("allianceAcronym"));

		m_ScoutedUserId = ConvertJson.ToInt32(defender.GetValue("id"));
		m_ScoutedUserName = ConvertJson.ToString(defender.GetValue("name"));
		m_ScoutedUserAllianceAcronym = ConvertJson.ToString(defender.GetValue("allianceAcronym"));
		
		// Resources
		m_ScoutedResourcesObject = (JSONNode)defender.GetValue("resources");

		// Estimated troops
		if (defender.ContainsKey("estimatedTroopsNumber"))
		{
			// Read only when present, so a report without an estimate leaves
			// ScoutedEstimatedTroopsNumber at 0.
			m_ScoutedEstimatedTroopsNumber = ConvertJson.ToInt32(defender.GetValue("estimatedTroopsNumber"));
		}

		// Scout reinforcement data
		if (reinforcements != null) 
		{
			ScoutedEstimatedReinforcedTroopsNumber = ConvertJson.ToInt32(reinforcements.GetValue("estimatedTroops"));
			ScoutedReinforcedTroops = reinforcements.GetValue("troops") as JSONNode;

			// The "players" value can be either a list of names or a plain number, and the two
			// branches below handle each form.
			var players = reinforcements.GetValue("players") as JSONArray;
			if (players != null)
			{
				// Each array entry is appended as a string and the count is taken from the list,
				// so ["A", "B"] gives two names and a count of 2.
				players.ForEach(player => ScoutedReinforcingPlayers.Add(ConvertJson.ToString(player)));

				ScoutedReinforcingPlayersCount = (uint)ScoutedReinforcingPlayers.Count;
			}
			else
			{
				// Here the "players" value itself is converted and used as the count, and the name
				// list stays empty.
				ScoutedReinforcingPlayersCount = ConvertJson.ToUInt32 (reinforcements.GetValue ("players"));	
			}
		}

		// Scout rally data
		if (rally != null) 
		{
			// Rally data is stored like reinforcement data but has no player list or player count.
			ScoutedEstimatedRalliedTroopsNumber = ConvertJson.ToInt32(rally.GetValue("estimatedTroops"));
			ScoutedRalliedTroops = rally.GetValue("troops") as JSONNode;
		}

		// Troops
		if (defender.ContainsKey("troops")) 
		{	
			m_Troops = defender.GetValue("troops") as JSONNode;
		}
		
		// Buildings
		if (defender.ContainsKey("buildings")) 
		{	
			// Buildings must be a JSON array; a value of another type leaves Buildings null even
			// though the key exists.
			m_Buildings = defender.GetValue("buildings") as JSONArray;
		}
		
		// Injured Troops
		if (defender.ContainsKey("troopsInjured")) 
		{	
			// The injured and healing nodes stored here are the sources that GetTroopsInjuredTypes
			// and GetTroopsHealingTypes read later.
			m_InjuredTroops = defender.GetValue("troopsInjured") as JSONNode;
		}
		
		// Estimated Injured Troops
		if (defender.ContainsKey("injuredTroopsNumber"))
		{
			m_ScoutedEstimatedInjuredTroopsNumber = ConvertJson.ToInt32(defender.GetValue("injuredTroopsNumber"));
		}
		
		// Healing Troops
		if (defender.ContainsKey("troopsHealing")) 
		{	
			m_HealingTroops = defender.GetValue("troopsHealing") as JSONNode;
		}
		
		// Estimated Healing Troops
		if (defender.ContainsKey("healingTroopsNumber"))
		{
			m_ScoutedEstimatedHealingTroopsNumber = ConvertJson.ToInt32(defender.GetValue("healingTroopsNumber"));
		}
		
		// Hero Level
		if (defender.ContainsKey("heroLevel")) 
		{
			m_HeroLevel = ConvertJson.ToInt32(defender.GetValue("heroLevel"));
		}

		// Hero Avatar ID (player only)
		if (defender.ContainsKey("avatarId"))
		{
			// Set only when the defender carries "avatarId"; otherwise DefenderAvatarId stays 0.
			DefenderAvatarId = ConvertJson.ToInt32(defender.GetValue("avatarId"));
		}
	}
	
	public int DefenderAvatarId { get; private set; }

	public Vector2 ScoutCoordinates 
	{
		get { return m_ScoutCoordinates;}
	}

	private Vector2 m_ScoutCoordinates;

	public int ScouterUserId 
	{
		get { return m_ScouterUserId;}
	}

    private int m_ScouterUserId;
		
	public string ScouterUserName 
	{
		get { return m_ScouterUserName;}
	}

	private string m_ScouterUserName = string.Empty;
	
	public string ScouterAllianceAcronym 
	{
		get { return m_ScouterUserAllianceAcronym;}
	}
	
	private string m_ScouterUserAllianceAcronym = string.Empty;
	
	public int ScoutedUserId 
	{
		get { return m_ScoutedUserId;}
	}

    private int m_ScoutedUserId;
	
	public string ScoutedUserName 
	{
		get { return m_ScoutedUserName;}
	}
	
	private string m_ScoutedUserName = string.Empty;
	
	public string ScoutedAllianceAcronym 
	{
		get { return m_ScoutedUserAllianceAcronym;}
	}
	
	private string m_ScoutedUserAllianceAcronym = string.Empty;
	
	public JSONNode ScoutedResources 
	{
		get { return m_ScoutedResourcesObject;}
	}

	private JSONNode m_ScoutedResourcesObject;
	
	/// <summary>
	/// The estimated troop number for the scour, based on the knowledge points + random factor.
	/// </summary>
	private int m_ScoutedEstimatedTroopsNumber;
	public int ScoutedEstimatedTroopsNumber 
	{
		get { return m_ScoutedEstimatedTroopsNumber;}
	}

	public int ScoutedEstimatedReinforcedTroopsNumber { get; private set; }
	public JSONNode ScoutedReinforcedTroops { get; private set; }

	public int ScoutedEstimatedRalliedTroopsNumber { get; private set; }
	public JSONNode ScoutedRalliedTroops { get; private set; }
	
	/// <summary>
	/// Created empty up front, so callers can enumerate ScoutedReinforcingPlayers even when no
	/// reinforcement names were sent.
	/// </summary>
	private List<string> m_ReinforcingPlayers = new List<string>();
	public List<string> ScoutedReinforcingPlayers
	{
		get { return m_ReinforcingPlayers;}
		private set { m_ReinforcingPlayers = value;}
	}	
	/// <summary>
	/// Not always equal to the list's size: when the server sends a number instead of names, it
	/// holds that number while the list is empty.
	/// </summary>
	public uint ScoutedReinforcingPlayersCount { get; private set; }

	public JSONNode Troops 
	{
		get { return m_Troops;}
	}

	private JSONNode m_Troops;
	
	public JSONNode InjuredTroops 
	{
		get { return m_InjuredTroops;}
	}

	private JSONNode m_InjuredTroops;

	/// <summary>
	/// The estimated injured troops number for the scout, based on the knowledge points + random factor.
	/// </summary>
	private int m_ScoutedEstimatedInjuredTroopsNumber;
	public int ScoutedEstimatedInjuredTroopsNumber 
	{
		get { return m_ScoutedEstimatedInjuredTroopsNumber;}
	}

	public JSONNode HealingTroops 
	{
		get { return m_HealingTroops;}
	}

	private JSONNode m_HealingTroops;
	
	/// <summary>
	/// The estimated healing troops number for the scout, based on the knowledge points + random factor.
	/// </summary>
	private int m_ScoutedEstimatedHealingTroopsNumber;
	public int ScoutedEstimatedHealingTroopsNumber 
	{
		get { return m_ScoutedEstimatedHealingTroopsNumber;}
	}
	
	public int HeroLevel 
	{
		get { return m_HeroLevel;}
	}

	private int m_HeroLevel;

	public JSONArray Buildings 
	{
		get { return m_Buildings;}
	}

	private JSONArray m_Buildings;

	public bool IsAntiscout {get;private set;}
	public ReportTargetType TargetType {get;private set;}

	#region Gathering Report Extensions

	/// <summary>
	/// Maps each troop type found in the given troops data to its formatted amount.
	/// </summary>
	/// <returns>The troop type names with their formatted amounts.</returns>
	/// <param name="troops">Troops.</param>
	public Dictionary<string, string> GetTroopsTypesBasic(JSONNode troops)
	{
		// Checks the four types in the fixed order infantry, ranged, cavalry, siege and adds one
		// entry per type present, labelled through TroopTypes.names. If infantry is 0 and cavalry
		// is 1500, the result holds infantry mapped to an empty string and cavalry mapped to
		// Utils.FormatNumber(1500); absent types get no entry.
		Dictionary<string, string> troopsDict = new Dictionary<string, string>();

		// A null node yields an empty dictionary rather than an error.
		if (troops != null)
		{
			object value;
			if (troops.TryGetValue(TroopTypes.infantry.ToString(), out value))
			{
				int num = ConvertJson.ToInt32(value);
				// A zero amount still adds the entry, so the label is shown with a blank amount
				// instead of being dropped.
				string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
				troopsDict.Add(TroopTypes.names[TroopTypes.infantry], troopsNum);
			}
			
			if (troops.TryGetValue(TroopTypes.ranged.ToString(), out value))
			{
				int num = ConvertJson.ToInt32(value);
				string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
				troopsDict.Add(TroopTypes.names[TroopTypes.ranged], troopsNum);
			}
			
			if (troops.TryGetValue(TroopTypes.cavalry.ToString(), out value))
			{
				int num = ConvertJson.ToInt32(value);
				string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
				troopsDict.Add(TroopTypes.names[TroopTypes.cavalry], troopsNum);
			}
			
			if (troops.TryGetValue(TroopTypes.siege.ToString(), out value))
			{
				int num = ConvertJson.ToInt32(value);
				string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
				troopsDict.Add(TroopTypes.names[TroopTypes.siege], troopsNum);
			}
		}

		return troopsDict;
	}

	/// <summary>
	/// Expects tier keys "1" to "4", each holding the same four troop types, and labels each amount
	/// with a localized key made from the type and tier, such as "RangedTroopsTier3". Missing tiers
	/// are skipped and tiers above 4 are ignored.
	/// </summary>
	public Dictionary<string, string> GetTroopsTypesAdvanced(JSONNode troops)
	{
		Dictionary<string, string> troopsDict = new Dictionary<string, string>();
		
		if (troops != null)
		{
			object value;

			for (int i = 1; i <= 4; i++)
			{
				if (troops.TryGetValue(i.ToString(), out value))
				{
					// The tier node is held here before the inner lookups overwrite the shared
					// value variable, which is why reusing it is harmless.
					JSONNode tierTroops = (JSONNode)value;
					
					if (tierTroops.TryGetValue(TroopTypes.infantry.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						// Dictionary.Add throws on a repeated key, so every localized label across
						// the tiers must be distinct.
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("InfantryTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.ranged.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("RangedTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.cavalry.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("CavalryTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.siege.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("SiegeTroopsTier" + i), troopsNum);
					}				
				}
			}
		}
		
		return troopsDict;
	}
	
	/// <summary>
	/// Same tier and type walk as GetTroopsTypesAdvanced, applied to the stored "troopsInjured"
	/// node; returns an empty dictionary when the report had none.
	/// </summary>
	public Dictionary<string, string> GetTroopsInjuredTypes()
	{
		Dictionary<string, string> troopsDict = new Dictionary<string, string>();
		
		if (m_InjuredTroops != null)
		{
			object value;
			
			for (int i = 1; i <= 4; i++)
			{
				if (m_InjuredTroops.TryGetValue(i.ToString(), out value))
				{
					JSONNode tierTroops = (JSONNode)value;
					
					if (tierTroops.TryGetValue(TroopTypes.infantry.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("InfantryTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.ranged.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("RangedTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.cavalry.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("CavalryTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.siege.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("SiegeTroopsTier" + i), troopsNum);
					}				
				}
			}
		}
		
		return troopsDict;
	}
	
	/// <summary>
	/// Same tier and type walk as GetTroopsTypesAdvanced, applied to the stored "troopsHealing"
	/// node; returns an empty dictionary when the report had none.
	/// </summary>
	public Dictionary<string, string> GetTroopsHealingTypes()
	{
		Dictionary<string, string> troopsDict = new Dictionary<string, string>();
		
		if (m_HealingTroops != null)
		{
			object value;
			
			for (int i = 1; i <= 4; i++)
			{
				if (m_HealingTroops.TryGetValue(i.ToString(), out value))
				{
					JSONNode tierTroops = (JSONNode)value;
					
					if (tierTroops.TryGetValue(TroopTypes.infantry.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("InfantryTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.ranged.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("RangedTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.cavalry.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("CavalryTroopsTier" + i), troopsNum);
					}
					
					if (tierTroops.TryGetValue(TroopTypes.siege.ToString(), out value))
					{
						int num = ConvertJson.ToInt32(value);
						string troopsNum = num == 0 ? string.Empty : Utils.FormatNumber(num);
						troopsDict.Add(I2.Loc.ScriptLocalization.Get("SiegeTroopsTier" + i), troopsNum);
					}				
				}
			}
		}
		
		return troopsDict;
	}

	#endregion

}
