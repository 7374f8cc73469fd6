using SimpleJson;
using I2.Loc;

public class ItemBoost : Item
{
	public string BoostName { get; private set; }
	public int BonusValue { get; private set; }

	// Keys: "boost" (a key of ItemsHandler.AvailableBoosts, or "peaceShield"), "bonus" (%), "seconds".
	public ItemBoost(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.War;
		string boost = ConvertJson.ToString(itemObject.GetValue("boost"));
		string boostName;
		BoostName = ItemsHandler.AvailableBoosts.TryGetValue(boost, out boostName) ? boostName : boost;
		BonusValue = ConvertJson.ToInt32(itemObject.GetValue("bonus"));
		Quantity = ConvertJson.ToUInt32(itemObject.GetValue("seconds"));
	}

	public bool IsPeaceShield()
	{
		return BoostName == "peaceShield";
	}

	public override bool CanUseMultiple
	{
		get
		{
			return false;
		}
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
		return BoostName;
	}

	// The boost runs from now for the item's seconds (the server keeps it for the next start).
	public override void AfterUseItem(Item item, uint amount, Response response)
	{
		Game.Instance.AddActiveBoost(new Booster((int)Quantity, BonusValue, BoostName));
	}

	public override string GetTitle()
	{
		return ScriptLocalization.Get(BoostName + "ItemTitle", true, 40);
	}

	public override string GetDescription()
	{
		return ScriptLocalization.Get(BoostName + "ItemDescription", true, 40);
	}
}
