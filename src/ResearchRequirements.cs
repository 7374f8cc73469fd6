/*
 * Answers research questions from a JSON tree keyed by research type, then level (both as
 * strings), where each level entry holds requirements, rewards, bonus and benefit values. The
 * enumerator getters hand back key and node pairs from one sub-object, or null when any step of
 * the path is missing. The numeric getters return 0 instead. The helpers near the end read each
 * research's current level from Game.Instance.Researches and feed it into getTotalBenefits or
 * getTotalBonus, so that game state must be loaded before they run.
 */
using System;
using System.Collections.Generic;

using SimpleJson;

public class ResearchRequirements
{
	/// <summary>
	/// Root object; for example, root["3"]["2"] is the entry for research type 3 at level 2.
	/// </summary>
	private JSONNode researchRequirements;

	public ResearchRequirements(JSONNode researchRequirements)
	{
		this.researchRequirements = researchRequirements;
	}

	/// <summary>
	/// For type 3 and level 2 this walks root["3"]["2"]["requirements"]["resources"]. Callers must
	/// check for null, which is returned when any key along the path is absent.
	/// </summary>
	public IEnumerator<KeyValuePair<string, JSONNode>> getResourcesNeeded(int researchType, int level)
	{
		object fakeType, fakeLevel, requirementsNode;
		// The && short-circuits, so each cast and lookup runs only after the previous TryGetValue
		// succeeded and assigned its out value.
		if (researchRequirements.TryGetValue(researchType.ToString(), out fakeType) && 
			((JSONNode)fakeType).TryGetValue(level.ToString(), out fakeLevel) && 
			((JSONNode)fakeLevel).TryGetValue("requirements", out requirementsNode))
		{
			JSONNode requirements = (JSONNode)requirementsNode;
			object resourcesNeeded;
			if (requirements.TryGetValue("resources", out resourcesNeeded))
			{
				// The "resources" value must be a JSON object; an array here would make this cast
				// throw.
				JSONClass resources = (JSONClass)resourcesNeeded;
				return resources.NodesWithKeys.GetEnumerator();
			}
		}
		return null;
	}

	/// <summary>
	/// Same path as getResourcesNeeded, ending at "buildings" instead of "resources".
	/// </summary>
	public IEnumerator<KeyValuePair<string, JSONNode>> getBuildingsNeeded(int researchType, int level)
	{
		object fakeType, fakeLevel, requirementsNode;
		if (researchRequirements.TryGetValue(researchType.ToString(), out fakeType) &&
			((JSONNode)fakeType).TryGetValue(level.ToString(), out fakeLevel) &&
			((JSONNode)fakeLevel).TryGetValue("requirements", out requirementsNode))
		{
			JSONNode requirements = (JSONNode)requirementsNode;
			object buildingsNeeded;
			if (requirements.TryGetValue("buildings", out buildingsNeeded))
			{
				JSONClass buildings = (JSONClass)buildingsNeeded;
				return buildings.NodesWithKeys.GetEnumerator();
			}
		}
		return null;
	}

	/// <summary>
	/// Same path again, ending at "researches"; returns null when absent.
	/// </summary>
	public IEnumerator<KeyValuePair<string, JSONNode>> getResearchesNeeded(int researchType, int level)
	{
		object fakeType, fakeLevel, requirementsNode;
		if (researchRequirements.TryGetValue(researchType.ToString(), out fakeType) &&
			((JSONNode)fakeType).TryGetValue(level.ToString(), out fakeLevel) &&
			((JSONNode)fakeLevel).TryGetValue("requirements", out requirementsNode))
		{
			JSONNode requirements = (JSONNode)requirementsNode;
			object researchesNeeded;
			if (requirements.TryGetValue("researches", out researchesNeeded))
			{
				JSONClass researches = (JSONClass)researchesNeeded;
				return researches.NodesWithKeys.GetEnumerator();
			}
		}
		return null;
	}

	/// <summary>
	/// Unlike the three getters above, "rewards" sits directly under the level entry, not inside
	/// "requirements".
	/// </summary>
	public IEnumerator<KeyValuePair<string, JSONNode>> getRewards(int researchType, int level)
	{
		object fakeType, fakeLevel, rewardsNode;
		if (researchRequirements.TryGetValue(researchType.ToString(), out fakeType) &&
			((JSONNode)fakeType).TryGetValue(level.ToString(), out fakeLevel) &&
			((JSONNode)fakeLevel).TryGetValue("rewards", out rewardsNode))
		{
			JSONClass rewards = (JSONClass)rewardsNode;
			return rewards.NodesWithKeys.GetEnumerator();
		}
		return null;
	}

	/// <summary>
	/// Never returns null: the enumerator is over an empty list when the path is missing, or over
	/// exactly one pair keyed by ResearchTypes.details for this type.
	/// </summary>
	public IEnumerator<KeyValuePair<string, JSONNode>> getBonus(int researchType, int level)
	{
		List<KeyValuePair<string, JSONNode>> result = new List<KeyValuePair<string, JSONNode>>();

		object fakeType, fakeLevel, valueNode;
		if (researchRequirements.TryGetValue(researchType.ToString(), out fakeType) &&
			((JSONNode)fakeType).TryGetValue(level.ToString(), out fakeLevel) &&
			((JSONNode)fakeLevel).TryGetValue("bonus", out valueNode))
		{
			// The "as" cast gives a null value rather than throwing if the stored bonus is not a
			// JSONNode.
			result.Add(new KeyValuePair<string, JSONNode>(ResearchTypes.details[researchType], valueNode as JSONNode));
		}
		return result.GetEnumerator();
	}

	/// <summary>
	/// Reads the level's "totalBonus" field; 0 for a missing type, level or field.
	/// </summary>
	public float getTotalBonus(int researchType, int level)
	{
		object researchBase;
		object levelBase;
		object totalTime;
		if (researchRequirements.TryGetValue(researchType.ToString(), out researchBase) && 
			((JSONNode)researchBase).TryGetValue(level.ToString(), out levelBase) && 
			((JSONNode)levelBase).TryGetValue("totalBonus", out totalTime))
		{
			return ConvertJson.ToFloat(totalTime);
		}
		return 0f;
	}

	/// <summary>
	/// Reads "timeToComplete" as an int, 0 when missing.
	/// </summary>
	public int getTimeNeeded(int researchType, int level)
	{
		object researchBase;
		object levelBase;
		object totalTime;
		if (researchRequirements.TryGetValue(researchType.ToString(), out researchBase) &&
			((JSONNode)researchBase).TryGetValue(level.ToString(), out levelBase) &&
			((JSONNode)levelBase).TryGetValue("timeToComplete", out totalTime))
		{
			return ConvertJson.ToInt32(totalTime);
		}
		return 0;
	}

	/// <summary>
	/// Generic form of the lookups here: returns the raw node for any field name, or null.
	/// </summary>
	private object GetAttribute(int researchType, int level, string name)
	{
		object researchBase;
		object levelBase;
		object valueNode;
		if (researchRequirements.TryGetValue(researchType.ToString(), out researchBase) &&
			((JSONNode)researchBase).TryGetValue(level.ToString(), out levelBase) &&
			((JSONNode)levelBase).TryGetValue(name, out valueNode))
		{
			return valueNode;
		}
		return null;
	}

	/// <summary>
	/// Reads the level's own "benefits" field; getTotalBenefits below reads the separate
	/// "totalBenefits" field.
	/// </summary>
	public float getBenefits(int researchType, int level)
	{
		object researchBase;
		object levelBase;
		object totalBenefits;
		if (researchRequirements.TryGetValue(researchType.ToString(), out researchBase) &&
			((JSONNode)researchBase).TryGetValue(level.ToString(), out levelBase) &&
			((JSONNode)levelBase).TryGetValue("benefits", out totalBenefits))
		{
			return ConvertJson.ToFloat(totalBenefits);
		}
		return 0f;
	}

	public float getTotalBenefits(int researchType, int level)
	{
		object researchBase;
		object levelBase;
		object totalBenefits;
		if (researchRequirements.TryGetValue(researchType.ToString(), out researchBase) &&
			((JSONNode)researchBase).TryGetValue(level.ToString(), out levelBase) &&
			((JSONNode)levelBase).TryGetValue("totalBenefits", out totalBenefits))
		{
			return ConvertJson.ToFloat(totalBenefits);
		}
		return 0f;
	}

	/// <summary>
	/// Indexes Game.Instance.Researches by the research type and uses the player's current level to
	/// look up totalBenefits.
	/// </summary>
	public int GetExtraVaultCapacity()
	{
		Research vaultResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_AdvancedVault];
		return ConvertJson.ToInt32(getTotalBenefits((int)ResearchTypes.Type.Combat_AdvancedVault, vaultResearch.CurrentLevel));
	}

	public int GetExtraMarchSlot()
	{
		Research marchSlotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_MarchSlot];
		return ConvertJson.ToInt32(getTotalBenefits((int)ResearchTypes.Type.Combat_MarchSlot, marchSlotResearch.CurrentLevel));
	}

	public float GetMonsterMarchSpeedBonus(bool includeHero)
	{
		float marchBonus = 0;

		Research marchSlotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_MonsterMarchSpeed];
		// The bonus passes through ToInt32, so the research part is a whole number before any hero
		// bonus is added.
		marchBonus = ConvertJson.ToInt32(getTotalBonus((int)ResearchTypes.Type.Combat_MonsterMarchSpeed, marchSlotResearch.CurrentLevel));

		if (includeHero)
		{
			// Adds the equipped hero's MarchSpeed bonus on top of the research bonus.
			marchBonus += Game.Instance.HeroCurrentEquipment.GetEquippedBonus(Bonuses.Type.MarchSpeed);
		}

		return marchBonus;
	}

	public float GetGatherMarchSpeedBonus(bool includeHero)
	{
		float gatherBonus = 0;

		Research marchSlotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_GatheringMarchSpeed];
		gatherBonus = ConvertJson.ToInt32(getTotalBonus((int)ResearchTypes.Type.Combat_GatheringMarchSpeed, marchSlotResearch.CurrentLevel));

		if (includeHero)
		{
			// Uses the same MarchSpeed equipment bonus as GetMonsterMarchSpeedBonus, so the hero
			// adds equally to both march kinds.
			gatherBonus += Game.Instance.HeroCurrentEquipment.GetEquippedBonus(Bonuses.Type.MarchSpeed);
		}

		return gatherBonus;
	}

	public bool ExtraEquipmentSlotUnlocked()
	{
		Research slotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_EquipmentSlot];
		bool result = false;

		// The float from totalBenefits is converted by ConvertJson.ToBoolean; a missing entry
		// supplies 0f.
		result = ConvertJson.ToBoolean(getTotalBenefits((int)ResearchTypes.Type.Combat_EquipmentSlot, slotResearch.CurrentLevel));

		return result;
	}

	public int GetUnlockedHeroPresets()
	{
		Research slotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_EquipmentSkillPreset];
		int presets = 0;

		presets = ConvertJson.ToInt32(getTotalBenefits((int)ResearchTypes.Type.Combat_EquipmentSkillPreset, slotResearch.CurrentLevel));

		return presets;
	}

	public int GetUnlockedMarchPresets()
	{
		Research slotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_MarchPreset];
		int presets = 0;

		presets = ConvertJson.ToInt32(getTotalBenefits((int)ResearchTypes.Type.Combat_MarchPreset, slotResearch.CurrentLevel));

		return presets;
	}

	public uint GetAttackRallyCapacity()
	{
		uint capacity = 0;

		Research slotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_AttackRallyCapacity];

		// totalBenefits for the current level, converted to an unsigned count.
		capacity = ConvertJson.ToUInt32(getTotalBenefits((int)ResearchTypes.Type.Combat_AttackRallyCapacity, slotResearch.CurrentLevel));

		return capacity;
	}

	public uint GetWonderRallyCapacity()
	{
		uint capacity = 0;

		Research slotResearch = Game.Instance.Researches[(int)ResearchTypes.Type.Combat_WonderRallyCapacity];

		// Same lookup as GetAttackRallyCapacity, using the wonder rally research instead.
		capacity = ConvertJson.ToUInt32(getTotalBenefits((int)ResearchTypes.Type.Combat_WonderRallyCapacity, slotResearch.CurrentLevel));

		return capacity;
	}
}
