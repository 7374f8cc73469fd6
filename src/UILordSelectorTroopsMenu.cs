/*
 * Drives a toggle from a march preset's "hero" flag; LordActive reads its current value back.
 */
using SimpleJson;
using UnityEngine;

public class UILordSelectorTroopsMenu : MonoBehaviour
{
	public UIToggle lordToggle;

	public bool LordActive
	{
		get { return lordToggle.value; }
	}

	public void ShouldShowLordActive(int presetIndex)
	{
		JSONNode preset;
		bool active = false;
		if (Game.Instance.MarchPresets.TryGetValue(presetIndex, out preset))
		{
			active = ConvertJson.ToInt32(preset.GetValue("hero")) == 1;
		}
		// The toggle is on only when the preset's "hero" value is 1 and the hero isn't resting; a
		// missing preset leaves it off.
		lordToggle.value = active && Game.Instance.HeroHandler.Hero.Status != Hero.HeroStatus.Resting;
	}
}
