// The player's state of one hero equipment item ("equipment": [{id, level, items (owned), equipped, slot}]).
public class EquipmentItemState
{
	public int EquipmentId { get; private set; }
	public int Level { get; private set; }
	public int OwnedItems { get; private set; }
	public bool IsEquipped { get; private set; }
	public int Slot { get; private set; }

	/// <summary>
	/// Sets every field and returns this, so new EquipmentItemState().Init(...) works in one
	/// expression.
	/// </summary>
	public EquipmentItemState Init(int equipmentId, int level, int ownedItems, bool isEquipped, int slot)
	{
		EquipmentId = equipmentId;
		Level = level;
		OwnedItems = ownedItems;
		IsEquipped = isEquipped;
		Slot = slot;
		return this;
	}

	/// <summary>
	/// Replaces the count rather than adding to it, so callers pass the new total.
	/// </summary>
	public void UpdateOwnedItems(int ownedItems)
	{
		OwnedItems = ownedItems;
	}

	/// <summary>
	/// Raises the level by exactly one per call.
	/// </summary>
	public void Upgrade()
	{
		Level++;
	}

	/// <summary>
	/// Slot is left as it was, so only IsEquipped marks the item as off.
	/// </summary>
	public void Unequip()
	{
		IsEquipped = false;
	}

	/// <summary>
	/// Sets both the flag and the slot that the item now occupies.
	/// </summary>
	internal void Equip(int slot)
	{
		IsEquipped = true;
		Slot = slot;
	}
}
