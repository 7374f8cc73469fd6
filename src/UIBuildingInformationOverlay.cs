/*
 * An information overlay with a title, a text and a table. It is filled either with a building's
 * per-level table or with the boosts of a hero preset slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuildingInformationOverlay : MonoBehaviour
{
	public UILabel title;
	public UILabel information;
	public InformationView informationView;

	// The "more info" table of the building in view (the requirements window's, else the details window's): one row a
	// level with its time and its hourly income (resource buildings) or power; the player's level is highlighted.
	public void ShowBuildingInformation()
	{
		UIScripts scripts = GameManager.Instance.uiScripts;
		// The requirements window's type wins whenever that window is active in the hierarchy.
		int type = scripts.uiBuildingRequirements.gameObject.activeInHierarchy ? scripts.uiBuildingRequirements.selectedType : scripts.uiBuildingDetails.selectedBuildingType;
		// A type missing from m_BuildingsMaxLevel gives 0, which is below every row's level.
		int current = Game.Instance.m_BuildingsMaxLevel.ContainsKey(type) ? Game.Instance.m_BuildingsMaxLevel[type] : 0;
		// Types 5 to 9 show hourly income; all other types show power.
		bool income = type >= 5 && type <= 9;
		ConstructionRequirements requirements = Game.Instance.Requirements.ConstructionRequirements;
		title.text = BuildingsTypes.names[type];
		information.text = BuildingsTypes.descriptions[type];
		informationView.EmptyList();
		informationView.SetupTableView(I2.Loc.ScriptLocalization.Level, I2.Loc.ScriptLocalization.Get("Time"), income ? I2.Loc.ScriptLocalization.HourlyIncome : I2.Loc.ScriptLocalization.Power);
		for (int level = 1; level <= Game.constructionMaxLevel; level++)
		{
			long value = 0;
			if (income)
			{
				value = requirements.getBuildingIncome(type, level);
			}
			else
			{
				IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> rewards = requirements.getRewards(type, level);
				// Scans all rewards of the level; the last "power" entry wins, and a level without
				// one (or without rewards) shows 0.
				while (rewards != null && rewards.MoveNext())
				{
					if (rewards.Current.Key == "power")
					{
						value = ConvertJson.ToInt64(rewards.Current.Value);
					}
				}
			}
			// Adds one row per level from 1 to Game.constructionMaxLevel, with that level's time
			// needed and its formatted value.
			informationView.AddRow(current, level, Utils.FormatTime(requirements.getTimeNeeded(type, level)), Utils.FormatNumber(value));
		}
		informationView.Refresh();
		UIWindow.Show(GetComponent<UIPanel>(), false);
	}

	public void ShowPresetHeroBoosts(int slotIndex)
	{
		List<string> lines = new List<string>();
		// The title changes only when an equipment preset exists for the slot; otherwise the
		// previous title stays.
		EquipmentPresetDefinition equipment = Game.Instance.HeroPresets.AvailableEquipmentPresets.Find(x => x.SlotId == slotIndex);
		if (equipment != null)
		{
			title.text = equipment.SlotName;
			foreach (KeyValuePair<int, int> item in equipment.PresetValues)
			{
				lines.Add(UIHeroItems.EquipmentName(item.Key));
			}
		}
		SkillsPresetDefinition skills = Game.Instance.HeroPresets.AvailableSkillsPresets.Find(x => x.SlotId == slotIndex);
		if (skills != null)
		{
			foreach (KeyValuePair<int, int> skill in skills.AvailablePresetsSkills)
			{
				HeroSkillTypes.HeroSkillDetail detail;
				// Skills without a known detail entry are left out.
				if (HeroSkillTypes.HeroSkillDetails.TryGetValue((HeroSkillTypes.Type)skill.Key, out detail))
				{
					lines.Add(detail.Name + ": " + skill.Value);
				}
			}
		}
		// One line per equipment piece, then one "name: value" line per skill; the text is empty
		// when the slot has neither.
		information.text = string.Join("\n", lines.ToArray());
	}
}
