/*
 * Defines the treasure item for the book of war pack. It always has a Quantity of 1, reads nothing
 * from its data node, and shows the same localized text as both title and description.
 */
using SimpleJson;
using I2.Loc;

public class ItemBookOfWarPack : Item
{
	public ItemBookOfWarPack(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Tresure;
		Quantity = 1;
	}

	public override string GetIconSpriteName()
	{
		return "book_of_war";
	}

	public override string GetTitle()
	{
		return ScriptLocalization.BookOfWar;
	}

	public override string GetDescription()
	{
		return ScriptLocalization.BookOfWar;
	}
}
