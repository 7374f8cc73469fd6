/*
 * Defines the war item that recalls a march. It has a Quantity of 1, can't be used several at a
 * time, and has no default button actions.
 */
using SimpleJson;
using I2.Loc;

public class ItemMarchRecall : Item
{
	public ItemMarchRecall(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.War;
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
		return "march_recall";
	}

	public override string GetTitle()
	{
		return ScriptLocalization.MarchRecall;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.MarchRecallDescription;
	}
}
