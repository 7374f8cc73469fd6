// A saved hero skills preset (skill id -> points); HeroPresets' own instance also keeps the unsaved presets by slot.
using System.Collections.Generic;

public class SkillsPresetDefinition : MarchPresetDefinition
{
	public SkillsPresetDefinition()
	{
		PresetValues = new Dictionary<int, int>();
		LocalSkillsPresets = new Dictionary<int, List<KeyValuePair<int, int>>>();
		RemainingSkillPoints = new Dictionary<int, int>();
	}

	public Dictionary<int, int> AvailablePresetsSkills
	{
		get { return PresetValues; }
	}

	public Dictionary<int, List<KeyValuePair<int, int>>> LocalSkillsPresets { get; private set; }
	public Dictionary<int, int> RemainingSkillPoints { get; private set; }
}
