/*
 * Defines the resource item, with default button actions. It gives Quantity of the resource whose
 * id is Type.
 */
using SimpleJson;
using I2.Loc;

public class ItemResource : Item
{
	// Keys: "resourceType" (ResourcesTypes id), "amount" (resources one item gives).
	public int Type { get; private set; }

	public ItemResource(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Resource;
		Type = ConvertJson.ToInt32(itemObject.GetValue("resourceType"));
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
		// Type indexes the ResourcesTypes arrays directly, so it must be a valid index there. The
		// icon name is that resource's string id plus "_l".
		return ResourcesTypes.stringId[Type] + "_l";
	}

	public override string GetTitle()
	{
		return Utils.FormatNumber(Quantity) + " " + ResourcesTypes.names[Type];
	}

	public override string GetDescription()
	{
		return ScriptLocalization.ItemsResourceDescription;
	}
}
