/*
 * Defines the special item that resets a march preset. It has a Quantity of 1, can't be used
 * several at a time, and has no default button actions.
 */
using SimpleJson;
using I2.Loc;

public class ItemResetMarchPreset : Item
{
	public ItemResetMarchPreset(JSONNode itemObject)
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
		return "reset_march_preset";
	}

	public override string GetTitle()
	{
		return ScriptLocalization.ResetMarchPresetItem;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.ResetMarchPresetItemDescription;
	}
}
