// The hero and its config "hero": levels {"<level>": xp needed to reach it}, skills {"<skillId>": {"<level>": reward}}.
using System.Collections.Generic;
using SimpleJson;

public class HeroHandler
{
	/// <summary>
	/// Hero level -&gt; experience needed to reach it.
	/// </summary>
	private Dictionary<int, int> m_LevelExperience = new Dictionary<int, int>();
	/// <summary>
	/// Skill id -&gt; (skill level -&gt; reward value).
	/// </summary>
	private Dictionary<int, Dictionary<int, float>> m_SkillRewards = new Dictionary<int, Dictionary<int, float>>();

	public HeroHandler()
	{
		Stamina = new HeroStamina();
	}

	/// <summary>
	/// Null until SetHero is first called.
	/// </summary>
	public Hero Hero { get; private set; }
	public HeroStamina Stamina { get; set; }

	public void SetHero(Hero hero)
	{
		Hero = hero;
	}

	/// <summary>
	/// Replaces the whole table, so levels missing from the new node are gone.
	/// </summary>
	public void SetHeroLevelsDetails(JSONNode levels)
	{
		m_LevelExperience.Clear();
		foreach (KeyValuePair<string, JSONNode> level in levels.NodesWithKeys)
		{
			m_LevelExperience[ConvertJson.ToInt32(level.Key)] = ConvertJson.ToInt32(level.Value);
		}
	}

	/// <summary>
	/// Replaces all skill reward tables, parsing keys to ints and rewards to floats.
	/// </summary>
	public void SetHeroSkillsDetails(JSONNode skills)
	{
		m_SkillRewards.Clear();
		foreach (KeyValuePair<string, JSONNode> skill in skills.NodesWithKeys)
		{
			Dictionary<int, float> rewards = new Dictionary<int, float>();
			foreach (KeyValuePair<string, JSONNode> level in skill.Value.NodesWithKeys)
			{
				rewards[ConvertJson.ToInt32(level.Key)] = ConvertJson.ToFloat(level.Value);
			}
			m_SkillRewards[ConvertJson.ToInt32(skill.Key)] = rewards;
		}
	}

	/// <summary>
	/// An unknown level gives 0.
	/// </summary>
	public int GetLevelExperienceCap(int level)
	{
		int experience;
		m_LevelExperience.TryGetValue(level, out experience);
		return experience;
	}

	/// <summary>
	/// An unknown skill or level gives 0.
	/// </summary>
	public float GetSkillReward(int skillId, int level)
	{
		Dictionary<int, float> rewards;
		float reward;
		if (m_SkillRewards.TryGetValue(skillId, out rewards) && rewards.TryGetValue(level, out reward))
		{
			return reward;
		}
		return 0f;
	}
}
