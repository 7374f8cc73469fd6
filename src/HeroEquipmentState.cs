// The hero's equipment: the items the player owns, which are equipped, and their bonuses.
using System.Collections.Generic;
using System.Linq;

public class HeroEquipmentState
{
	/// <summary>
	/// Group id -&gt; group name, matching the "group" strings of equipment definitions.
	/// </summary>
	public static Dictionary<int, string> EquipmentGroups = new Dictionary<int, string>
	{
		{ 1, "common" },
		{ 2, "uncommon" },
		{ 3, "rare" },
		{ 4, "epic" },
		{ 5, "legendary" },
		{ 6, "mythic" }
	};

	/// <summary>
	/// Staged equip changes (item, slot), applied or dropped by CommitModifiedState.
	/// </summary>
	private List<KeyValuePair<EquipmentItemState, int>> m_ModifiedState = new List<KeyValuePair<EquipmentItemState, int>>();

	public HeroEquipmentState()
	{
		CurrentEquipmentItems = new List<EquipmentItemState>();
	}

	public List<EquipmentItemState> CurrentEquipmentItems { get; private set; }

	public void ReloadEquipment(List<EquipmentItemState> equipment)
	{
		// Copies the list and drops staged changes, since they referred to the old state.
		CurrentEquipmentItems = new List<EquipmentItemState>(equipment);
		m_ModifiedState.Clear();
	}

	public void EquipItem(EquipmentItemState item, int slot)
	{
		// Keeps at most one staged change per item and per slot, the latest one winning.
		m_ModifiedState.RemoveAll(x => x.Key == item || x.Value == slot);
		m_ModifiedState.Add(new KeyValuePair<EquipmentItemState, int>(item, slot));
	}

	/// <summary>
	/// With commit true, applies the staged changes in order; either way the stage is emptied.
	/// </summary>
	public void CommitModifiedState(bool commit)
	{
		if (commit)
		{
			foreach (KeyValuePair<EquipmentItemState, int> change in m_ModifiedState)
			{
				// Whatever else is equipped in the target slot is taken off first, so each slot
				// holds one equipped item.
				foreach (EquipmentItemState other in CurrentEquipmentItems.Where(x => x.IsEquipped && x.Slot == change.Value && x != change.Key))
				{
					other.Unequip();
				}
				change.Key.Equip(change.Value);
			}
		}
		m_ModifiedState.Clear();
	}

	public void UpdateEquipmentState(EquipmentItemDefinition definition, int amount, int level)
	{
		EquipmentItemState state = CurrentEquipmentItems.FirstOrDefault(x => x.EquipmentId == definition.EquipmentId);
		if (state == null)
		{
			// A new item's slot is its kind's: the kinds' order in the config (as the server gives it).
			List<string> kinds = Game.Instance.AvailableEquipmentItems.Select(x => x.ItemType).Distinct().ToList();
			// Distinct types helmet, weapon, helmet, armor give [helmet, weapon, armor], so a
			// weapon gets slot 2 and an unlisted type gets slot 0; level is used only here.
			CurrentEquipmentItems.Add(new EquipmentItemState().Init(definition.EquipmentId, level, amount, false, kinds.IndexOf(definition.ItemType) + 1));
		}
		else
		{
			// An owned item only gains the received amount; its level is unchanged.
			state.UpdateOwnedItems(state.OwnedItems + amount);
		}
	}

	/// <summary>
	/// Sums each equipped item's bonus at its current level; items with no matching definition add
	/// nothing.
	/// </summary>
	public float GetEquippedBonus(Bonuses.Type type)
	{
		float bonus = 0f;
		foreach (EquipmentItemState item in CurrentEquipmentItems.Where(x => x.IsEquipped))
		{
			EquipmentItemDefinition definition = Game.Instance.AvailableEquipmentItems.FirstOrDefault(x => x.EquipmentId == item.EquipmentId);
			if (definition != null)
			{
				bonus += definition.GetBonus(type, item.Level);
			}
		}
		return bonus;
	}
}
