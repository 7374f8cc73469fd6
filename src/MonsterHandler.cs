/*
 * Reads per-level monster data from a JSON object keyed by the level as a string, giving the
 * monster type, reward ids and a localized name. LastKilledMonsterLevel is a stored value that no
 * method here reads.
 */
using System.Collections.Generic;

using SimpleJson;

public class MonsterHandler
{
	private JSONNode m_Monsters;

	private int m_LastKilledMonsterLevel;

	public MonsterHandler(JSONNode node)
	{
		m_Monsters = node;
	}

	public int LastKilledMonsterLevel
	{
		get { return m_LastKilledMonsterLevel; }
		set { m_LastKilledMonsterLevel = value; }
	}

	public MonsterCacheResource.MonsterType GetMonsterType(int level)
	{
		object monsterNode;
		int typeInt = 0;
		// A missing level entry or missing "type" field leaves typeInt at 0.
		if(m_Monsters.TryGetValue(level.ToString(), out monsterNode))
		{
			JSONNode monsterInfo = (JSONNode)monsterNode;
			if(monsterInfo.TryGetValue("type", out monsterNode))
			{
				typeInt = ConvertJson.ToInt32((JSONNode)monsterNode);
			}
		}

		MonsterCacheResource.MonsterType type = MonsterCacheResource.MonsterType.None;
		try 
		{
			// Any integer not defined in MonsterType, such as a config value of 99, falls back to
			// None instead of becoming an unnamed enum value.
			if(System.Enum.IsDefined(typeof(MonsterCacheResource.MonsterType), typeInt))
				type = (MonsterCacheResource.MonsterType)typeInt;
		} 
		catch 
		{
			type = MonsterCacheResource.MonsterType.None;
		}

		return type;
	}

	public List<int> GetRewardsForLevel(int level)
	{
		List<int> rewardIds = new List<int> ();

		object m_Monster;
		if(m_Monsters.TryGetValue(level.ToString(), out m_Monster))
		{
			JSONNode monsterInfo = (JSONNode)m_Monster;

			if(monsterInfo.TryGetValue("rewards", out m_Monster))
			{
				JSONArray arr = (JSONArray)m_Monster;
				arr.ForEach (delegate (JSONNode node) 
				{
					int id = ConvertJson.ToInt32(node);
					rewardIds.Add(id);
				});

				// Missing level or "rewards" entries yield an empty list rather than null.
				return rewardIds;
			}

		}
		return new List<int> ();
	}

	public string GetMonsterName(int level)
	{
		// The enum member name, such as None, serves as the localization key.
		return I2.Loc.ScriptLocalization.Get( GetMonsterType(level).ToString() );
	}
}
