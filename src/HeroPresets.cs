// The hero presets: saved ones (player "presets" equipment/skills) and the ones being edited, by slot.
using System.Collections.Generic;

public class HeroPresets
{
	/// <summary>
	/// All collections start empty, so every list and map is usable before any preset is loaded.
	/// </summary>
	public HeroPresets()
	{
		AvailableEquipmentPresets = new List<EquipmentPresetDefinition>();
		AvailableSkillsPresets = new List<SkillsPresetDefinition>();
		// Local (being edited) equipment presets by slot, each an inner map of int pairs, with
		// their names in LocalEquipmentPresetsNames.
		LocalEquipmentPresets = new Dictionary<int, Dictionary<int, int>>();
		LocalEquipmentPresetsNames = new Dictionary<int, string>();
		SkillsPresetDefinition = new SkillsPresetDefinition();
	}

	public List<EquipmentPresetDefinition> AvailableEquipmentPresets { get; private set; }
	public List<SkillsPresetDefinition> AvailableSkillsPresets { get; private set; }
	public Dictionary<int, Dictionary<int, int>> LocalEquipmentPresets { get; private set; }
	public Dictionary<int, string> LocalEquipmentPresetsNames { get; private set; }
	public SkillsPresetDefinition SkillsPresetDefinition { get; private set; }

	public void AddEquipmentPreset(PresetDefinition preset)
	{
		EquipmentPresetDefinition definition = new EquipmentPresetDefinition();
		// The values are copied, so later changes to the source preset do not alter the stored
		// one.
		definition.Init(preset.PresetSlot, preset.PresetName, new Dictionary<int, int>(preset.PresetsValues));
		// One saved equipment preset per slot: an older one in the same slot is replaced and the
		// new one goes to the end of the list.
		AvailableEquipmentPresets.RemoveAll(x => x.SlotId == preset.PresetSlot);
		AvailableEquipmentPresets.Add(definition);
	}

	/// <summary>
	/// Same rule for skill presets: the values are copied and any older preset in that slot is
	/// replaced.
	/// </summary>
	public void AddSkillsPreset(PresetDefinition preset)
	{
		SkillsPresetDefinition definition = new SkillsPresetDefinition();
		definition.Init(preset.PresetSlot, preset.PresetName, new Dictionary<int, int>(preset.PresetsValues));
		AvailableSkillsPresets.RemoveAll(x => x.SlotId == preset.PresetSlot);
		AvailableSkillsPresets.Add(definition);
	}
}
