/*
 * Defines the special item for equipping a hero preset. It has a Quantity of 1, can't be used
 * several at a time, and has no default actions, so Item attaches no button handlers for it.
 */
using SimpleJson;
using I2.Loc;

public class ItemEquipHeroPreset : Item
{
	public ItemEquipHeroPreset(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Special;
		Quantity = 1;
	}

	public override bool CanUseMultiple
	{
		get
		{
			return false;
		}
	}

	public override string GetIconSpriteName()
	{
		return "equip_hero_preset";
	}

	public override string GetTitle()
	{
		return ScriptLocalization.EquipHeroPresetItem;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.EquipHeroPresetItemDescription;
	}
}
