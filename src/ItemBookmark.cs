/*
 * Defines the special item that adds bookmark slots, with default button actions. Quantity is the
 * number of slots one item adds.
 */
using SimpleJson;
using I2.Loc;

public class ItemBookmark : Item
{
	// Keys: "amount" (bookmark slots one item adds).
	public ItemBookmark(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Special;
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
		return "bookmark_slots";
	}

	public override void AfterUseItem(Item item, uint amount, Response response)
	{
		// Each item used adds its full Quantity, so using 3 items of 5 slots raises the capacity
		// by 15.
		Game.Instance.BookmarksCapacity += Quantity * amount;
	}

	public override string GetTitle()
	{
		return ScriptLocalization.BookmarkSlotsItemTitle;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.BookmarkSlotsItemDescription;
	}
}
