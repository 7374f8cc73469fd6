/*
 * Builds one labelled placeholder for each equipment slot, six or seven depending on whether
 * research has unlocked the extra slot. For the hero, the labels only show items. For a preset,
 * each placeholder is a button that moves the slot to the next free owned item and then redraws
 * the whole grid.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Equipment slots: the hero's equipped items, or a preset's items (LocalEquipmentPresets[preset]: equipment id -> slot, the
// edits; a saved preset is shown from its saved items until edited); a slot offers the owned items of that slot.
public class UIHeroItems : MonoBehaviour
{
	public GameObject slotPrefab;

	public void SetupItemsPlaceHolders(GameObject grid, bool isPreset, int presetIndex)
	{
		Utils.ClearChildren(grid.transform);
		int slots = Game.Instance.Requirements.ResearchRequirements.ExtraEquipmentSlotUnlocked() ? 7 : 6;
		Dictionary<int, int> preset = isPreset ? PresetValues(presetIndex) : null;
		for (int slot = 1; slot <= slots; slot++)
		{
			int slotId = slot;
			GameObject placeHolder = NGUITools.AddChild(grid, slotPrefab);
			placeHolder.name = slotId.ToString();
			int equipmentId = 0;
			if (isPreset)
			{
				// The preset maps equipment id to slot, so the slot's item is found by value; an
				// empty slot yields the default key 0, shown as "-".
				equipmentId = preset.FirstOrDefault(x => x.Value == slotId).Key;
			}
			else
			{
				List<EquipmentItemState> equipped = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(x => x.IsEquipped).ToList();
				// Equipped items fill slots in list order rather than by their Slot field: the
				// first equipped item labels slot 1, and slots past the equipped count show "-".
				equipmentId = slotId <= equipped.Count ? equipped[slotId - 1].EquipmentId : 0;
			}
			placeHolder.GetComponent<UILabel>().text = slotId + ": " + EquipmentName(equipmentId);
			if (isPreset)
			{
				EventDelegate.Set(placeHolder.GetComponent<UIButton>().onClick, () =>
				{
					NextItemForSlot(presetIndex, slotId);
					SetupItemsPlaceHolders(grid, true, presetIndex);
				});
			}
		}
		grid.GetComponent<UIGrid>().Reposition();
	}

	public static string EquipmentName(int equipmentId)
	{
		if (equipmentId == 0)
		{
			return "-";
		}
		EquipmentItemDefinition definition = Game.Instance.AvailableEquipmentItems.FirstOrDefault(x => x.EquipmentId == equipmentId);
		return definition != null ? definition.ItemType.ToString() : equipmentId.ToString();
	}

	private Dictionary<int, int> PresetValues(int presetIndex)
	{
		Dictionary<int, Dictionary<int, int>> local = Game.Instance.HeroPresets.LocalEquipmentPresets;
		// With no local edits, a saved preset returns a fresh copy of its values that is not
		// stored, so viewing it leaves LocalEquipmentPresets untouched; with no saved preset
		// either, an empty map is stored and returned.
		if (!local.ContainsKey(presetIndex))
		{
			Dictionary<int, int> values = new Dictionary<int, int>();
			EquipmentPresetDefinition saved = Game.Instance.HeroPresets.AvailableEquipmentPresets.Find(x => x.SlotId == presetIndex);
			if (saved != null)
			{
				foreach (KeyValuePair<int, int> entry in saved.PresetValues)
				{
					values[entry.Key] = entry.Value;
				}
				return values;
			}
			local[presetIndex] = values;
		}
		return local[presetIndex];
	}

	private void NextItemForSlot(int presetIndex, int slotId)
	{
		Dictionary<int, int> preset = PresetValues(presetIndex);
		// Storing the map marks the preset as edited, so later views read this copy instead of the
		// saved values.
		Game.Instance.HeroPresets.LocalEquipmentPresets[presetIndex] = preset;
		List<int> owned = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(x => x.Slot == slotId).Select(x => x.EquipmentId).Distinct().ToList();
		int current = preset.FirstOrDefault(x => x.Value == slotId).Key;
		// Candidates are the owned items for this slot that the preset does not already use, plus
		// the current one; picking the one after the current item cycles. For example, with free
		// items [11, 12, 13], current 12 gives 13, current 13 empties the slot, and an empty slot
		// (index -1) gives 11.
		List<int> free = owned.FindAll(x => x == current || !preset.ContainsKey(x));
		preset.Remove(current);
		int next = free.IndexOf(current) + 1;
		if (next < free.Count)
		{
			preset[free[next]] = slotId;
		}
	}
}
