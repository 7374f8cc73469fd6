/*
 * Defines the special item that resets a hero preset. It has a Quantity of 1, can't be used
 * several at a time, and has no default button actions.
 */
using SimpleJson;
using I2.Loc;

public class ItemResetHeroPreset : Item
{
	public ItemResetHeroPreset(JSONNode itemObject)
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
		return "reset_hero_preset";
	}

	public override string GetTitle()
	{
		return ScriptLocalization.ResetHeroPresetItem;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.ResetHeroPresetItemDescription;
	}
}
