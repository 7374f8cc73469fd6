using System.Collections.Generic;
using UnityEngine;

public class UIBuildingInformationOverlay : MonoBehaviour
{
	public UILabel title;
	public UILabel information;

	public void ShowPresetHeroBoosts(int slotIndex)
	{
		List<string> lines = new List<string>();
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
				if (HeroSkillTypes.HeroSkillDetails.TryGetValue((HeroSkillTypes.Type)skill.Key, out detail))
				{
					lines.Add(detail.Name + ": " + skill.Value);
				}
			}
		}
		information.text = string.Join("\n", lines.ToArray());
	}
}
