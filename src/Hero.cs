// The player's hero ("hero", onRefreshHero): {level, xp (within the level), skillPoints (unspent), status (0 idle, 1 resting),
// skills: {"<skillId>": level}}.
using System.Collections.Generic;
using SimpleJson;

public class Hero
{
	public enum HeroStatus
	{
		Idle,
		Resting
	}

	/// <summary>
	/// Reads the skill levels from the same node, then defers to the main constructor.
	/// </summary>
	public Hero(JSONNode data) : this(data, ReadSkills(data))
	{
	}

	public Hero(JSONNode data, Dictionary<int, int> skillLevels)
	{
		Level = ConvertJson.ToInt32(data.GetValue("level"));
		CurrentLevelXP = ConvertJson.ToInt32(data.GetValue("xp"));
		AvailableSkillPoints = ConvertJson.ToInt32(data.GetValue("skillPoints"));
		// The int is cast directly, so a status other than 0 or 1 stays an unnamed HeroStatus
		// value.
		Status = (HeroStatus)ConvertJson.ToInt32(data.GetValue("status"));
		// Copies the map so later skill changes do not touch the caller's dictionary; null gives
		// an empty map.
		SkillCurrentLevels = new Dictionary<int, int>(skillLevels ?? new Dictionary<int, int>());
	}

	/// <summary>
	/// Skill id -&gt; level; a missing "skills" node gives an empty map.
	/// </summary>
	private static Dictionary<int, int> ReadSkills(JSONNode data)
	{
		Dictionary<int, int> skills = new Dictionary<int, int>();
		JSONNode skillsNode = data.GetValue("skills");
		if (skillsNode != null)
		{
			foreach (KeyValuePair<string, JSONNode> skill in skillsNode.NodesWithKeys)
			{
				skills[ConvertJson.ToInt32(skill.Key)] = ConvertJson.ToInt32(skill.Value);
			}
		}
		return skills;
	}

	public int Level { get; private set; }
	public int CurrentLevelXP { get; private set; }
	public int AvailableSkillPoints { get; private set; }
	public HeroStatus Status { get; private set; }
	public Dictionary<int, int> SkillCurrentLevels { get; private set; }

	/// <summary>
	/// A skill with no entry reads as level 0.
	/// </summary>
	public int GetSkillCurrentLevel(int skillId)
	{
		int level;
		SkillCurrentLevels.TryGetValue(skillId, out level);
		return level;
	}

	public void SetAvailableSkillPoints(int points)
	{
		AvailableSkillPoints = points;
	}

	public void UpdateSkillPoints(int skillId, int points)
	{
		// Moves points from the pool into the skill: skill at level 2 with 5 available and points
		// 2 ends at level 4 with 3 available.
		SkillCurrentLevels[skillId] = GetSkillCurrentLevel(skillId) + points;
		AvailableSkillPoints -= points;
	}

	/// <summary>
	/// Lowers the skill by one but never below 0, and leaves AvailableSkillPoints as it is.
	/// </summary>
	public void RemovePointFromSkill(int skillId)
	{
		int level = GetSkillCurrentLevel(skillId);
		if (level > 0)
		{
			SkillCurrentLevels[skillId] = level - 1;
		}
	}

	public void ResetHeroSkillTree()
	{
		// Refunds the sum of all levels: {1: 3, 2: 2} adds 5 points before the map is emptied.
		foreach (int level in SkillCurrentLevels.Values)
		{
			AvailableSkillPoints += level;
		}
		SkillCurrentLevels.Clear();
	}
}
