/*
 * Builds a read-only view of a monster-attack report from server JSON: the base Report constructor
 * reads the shared fields, then this constructor reads the "details" object into private fields
 * that the getters expose. Loot items and XP are set only when a "loot" key exists, so without it
 * they stay null and 0. The monster name is not stored; MonsterName looks it up from the level on
 * each read.
 */
using SimpleJson;
using UnityEngine;


/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side for a player attacking a monster.
/// </summary>
public class MonsterReport : Report
{
	public MonsterReport(JSONNode report)
		: base(report)
	{
        JSONNode details = (JSONNode)report.GetValue("details");

        m_IsFirstKill = ConvertJson.ToBoolean(details.GetValue("isFirstKill"));

        // Receives the "loot" node only if the key exists, so loot can be absent without failing
        // the parse.
        object lootValue;
        JSONNode location = (JSONNode)details.GetValue("location");
        // Coordinates are read as integers and then cast to float, so x = 12 gives 12f in the
        // Vector2.
        m_Location = new Vector2((float)ConvertJson.ToInt32(location.GetValue("x")), (float)ConvertJson.ToInt32(location.GetValue("y")));
        if (details.TryGetValue("loot", out lootValue)) 
        {
            JSONNode loot = (JSONNode)lootValue;
            m_LootItems = (JSONArray)loot.GetValue("items");
            m_Xp = ConvertJson.ToInt32(loot.GetValue("xp"));
        }

		JSONNode monster = (JSONNode)details.GetValue("monster");
        m_MonsterLevel = ConvertJson.ToInt32(monster.GetValue("level"));
		m_PowerLost = ConvertJson.ToInt32(details.GetValue("powerLost"));

		// Only the exact, case-sensitive string "victory" counts as a win; any other result string
		// sets HasWon to false.
		bool result = ConvertJson.ToString(details.GetValue("result")) == "victory" ? true : false;
		m_HasWon = result;

		m_TroopsSent = ConvertJson.ToInt32(details.GetValue("troopSent"));
		m_TroopsLost = ConvertJson.ToInt32(details.GetValue("troopsLost"));
		m_TroopsRemaining = ConvertJson.ToInt32(details.GetValue("troopsRemaining"));
	}


	public bool IsFirstKill 
	{
		get { return m_IsFirstKill;}
	}

	private bool m_IsFirstKill;

	public Vector2 Location 
	{
		get { return m_Location;}
	}

	private Vector2 m_Location;


	public JSONArray LootItems 
	{
		get { return m_LootItems;}
	}

	private JSONArray m_LootItems;
	public int Xp 
	{
		get { return m_Xp;}
	}

	private int m_Xp;

    public int MonsterLevel
	{
		get { return m_MonsterLevel;}
	}

    private int m_MonsterLevel;

	public string MonsterName
	{
		// Resolved through Game.Instance.Monsters on every read, so the name comes from that table
		// at read time, not at parse time.
		get { return Game.Instance.Monsters.GetMonsterName(m_MonsterLevel); }
	}

	public int PowerLost 
	{
		get { return m_PowerLost;}
	}

	private int m_PowerLost;

	public bool HasWon 
	{
		get { return m_HasWon;}
	}

	private bool m_HasWon;

	public int TroopsSent 
	{
		get { return m_TroopsSent;}
	}

	private int m_TroopsSent;

	public int TroopsLost 
	{
		get { return m_TroopsLost;}
	}

	private int m_TroopsLost;

	public int TroopsRemaining 
	{
		get { return m_TroopsRemaining;}
	}

	private int m_TroopsRemaining;
}
