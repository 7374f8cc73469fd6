/*
 * Defines the special item that refreshes daily, alliance or VIP quests, one refresh per item,
 * with default button actions. Its title and description keys are built from the quest type.
 */
using SimpleJson;
using I2.Loc;

public class ItemRefreshQuests : Item
{
	public enum Type
	{
		Daily,
		Alliance,
		Vip
	}

	// Keys: "type" ("daily", "alliance" or "vip": the quests the item refreshes).
	public Type QuestsType { get; private set; }

	public ItemRefreshQuests(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Special;
		string typeName = ConvertJson.ToString(itemObject.GetValue("type"));
		// Any other type string, a missing one included, falls back to Daily.
		if (typeName == "alliance")
			QuestsType = Type.Alliance;
		else if (typeName == "vip")
			QuestsType = Type.Vip;
		else
			QuestsType = Type.Daily;
		Quantity = 1;
	}

	protected override bool UsesDefaultActions
	{
		get
		{
			return true;
		}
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
		return "refresh_quests";
	}

	public override string GetTitle()
	{
		// The enum member's name goes into the key, so Alliance looks up
		// "RefreshAllianceMissionsItemTitle"; renaming a member changes the key.
		return ScriptLocalization.Get("Refresh" + QuestsType + "MissionsItemTitle");
	}

	public override string GetDescription()
	{
		return ScriptLocalization.Get("Refresh" + QuestsType + "MissionsItemDescription");
	}
}
