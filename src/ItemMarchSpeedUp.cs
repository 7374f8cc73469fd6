/*
 * Defines the speed-up item that makes one march faster. It can't be used several at a time and
 * has no default button actions.
 */
using SimpleJson;
using I2.Loc;

public class ItemMarchSpeedUp : Item
{
	// Keys: "bonus" (% faster for the march the item is used on).
	public ItemMarchSpeedUp(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Speedup;
		Quantity = ConvertJson.ToUInt32(itemObject.GetValue("bonus"));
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
		return "speedup_march";
	}

	public override string GetTitle()
	{
		// A bonus of 25 gives the march speed title followed by " +25%".
		return ScriptLocalization.ResearchMarchSpeed + " +" + Quantity + "%";
	}

	public override string GetDescription()
	{
		return ScriptLocalization.ResearchMarchSpeedDetails;
	}
}
