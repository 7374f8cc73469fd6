// The player's bonuses (onRefreshBonuses): {"<bonusId>": percent}. Bonus ids are the BonusEquivalent ids of HeroSkillTypes.
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;

public class Bonuses
{
	public enum Type
	{
		ResearchSpeed = 2,
		ConstructionSpeed = 3,
		MarchSpeed = 9
	}

	/// <summary>
	/// Built once, when the type is initialized, from HeroSkillDetails. The index is a bonus id,
	/// and ids with no rank-1 skill stay empty strings.
	/// </summary>
	public static string[] Names = BuildNames();

	/// <summary>
	/// Maps a bonus id to the percent the server sent; an id absent from the node counts as 0 in
	/// GetBonus.
	/// </summary>
	private Dictionary<int, float> m_Values = new Dictionary<int, float>();

	public Bonuses(JSONNode data)
	{
		foreach (KeyValuePair<string, JSONNode> entry in data.NodesWithKeys)
		{
			// JSON keys are strings and are parsed to ints; a non-numeric key becomes 0 through
			// ConvertJson.
			m_Values[ConvertJson.ToInt32(entry.Key)] = ConvertJson.ToFloat(entry.Value);
		}
	}

	private static string[] BuildNames()
	{
		// Sizing the array by the largest id lets Names[id] be indexed directly; a skill with no
		// bonus counts as 0.
		int max = HeroSkillTypes.HeroSkillDetails.Values.Max(d => d.BonusEquivalent ?? 0);
		string[] names = new string[max + 1];
		for (int i = 0; i < names.Length; i++)
		{
			names[i] = string.Empty;
		}
		foreach (HeroSkillTypes.HeroSkillDetail detail in HeroSkillTypes.HeroSkillDetails.Values)
		{
			if (detail.BonusEquivalent.HasValue && detail.Rank == 1)
			{
				names[detail.BonusEquivalent.Value] = detail.Name;
			}
		}
		return names;
	}

	private float GetBonus(Type type, bool includeHero)
	{
		float bonus;
		m_Values.TryGetValue((int)type, out bonus);
		// Adds the hero bonus of the first skill detail whose BonusEquivalent matches, looked up
		// by that detail's group.
		if (includeHero && Game.Instance.HeroHandler.Hero != null)
		{
			foreach (HeroSkillTypes.HeroSkillDetail detail in HeroSkillTypes.HeroSkillDetails.Values)
			{
				if (detail.BonusEquivalent == (int)type)
				{
					bonus += HeroSkillTypes.GetBonusValue(detail.Group);
					break;
				}
			}
		}
		return bonus;
	}

	private static int ApplySpeed(int time, float bonus)
	{
		// Divides by the speed factor and rounds up: 100 s with a 25% bonus gives ceil(100 / 1.25)
		// = 80, and with 30% gives ceil(76.9) = 77.
		return (int)Math.Ceiling(time / (1f + bonus / 100f));
	}

	public int GetConstructionRealTime(int time)
	{
		return ApplySpeed(time, GetBonus(Type.ConstructionSpeed, true));
	}

	public int GetResearchRealTime(int time)
	{
		return ApplySpeed(time, GetBonus(Type.ResearchSpeed, true));
	}

	public float GetMarchRealSpeed(float speed, bool heroResting, March.Type marchType)
	{
		// A resting hero adds no hero skill bonus.
		float bonus = GetBonus(Type.MarchSpeed, !heroResting);
		ResearchRequirements research = Game.Instance.Requirements != null ? Game.Instance.Requirements.ResearchRequirements : null;
		// Only one branch applies. Monster and gather marches add their research bonus when
		// research data exists. Otherwise, if the hero is not resting, the equipped-gear march
		// bonus is added.
		if (research != null && (marchType == March.Type.AttackMonster || marchType == March.Type.ReturningAttackMonster))
		{
			bonus += research.GetMonsterMarchSpeedBonus(!heroResting);
		}
		else if (research != null && marchType == March.Type.Gather)
		{
			bonus += research.GetGatherMarchSpeedBonus(!heroResting);
		}
		else if (!heroResting)
		{
			bonus += Game.Instance.HeroCurrentEquipment.GetEquippedBonus(Type.MarchSpeed);
		}
		// Speed is multiplied, not divided: speed 10 with a 50% bonus gives 15.
		return speed * (1f + bonus / 100f);
	}
}
