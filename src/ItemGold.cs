/*
 * Defines the treasure item that gives gold, with default button actions. Quantity is the gold
 * amount read from the item data.
 */
using SimpleJson;
using I2.Loc;

public class ItemGold : Item
{
	// Keys: "amount" (gold one item gives).
	public ItemGold(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Tresure;
		Quantity = ConvertJson.ToUInt32(itemObject.GetValue("amount"));
	}

	protected override bool UsesDefaultActions
	{
		get
		{
			return true;
		}
	}

	public override string GetIconSpriteName()
	{
		return "gold_l";
	}

	public override string GetTitle()
	{
		// A 500-gold item shows the number as Utils.FormatNumber renders it, then a space and the
		// localized word for gold.
		return Utils.FormatNumber(Quantity) + " " + ScriptLocalization.Gold;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.FreeGold;
	}
}
