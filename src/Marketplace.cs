/// <summary>
/// Marketplace building at a tile. It supplies its localized name, long description and help tip,
/// the "marketplace" text key and the MARKETPLACE type id, and it reports that it is not a resource
/// type (ResourcesTypes.NONE).
/// </summary>
public class Marketplace : Building {
	public Marketplace (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.MarketplaceBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.MarketplaceBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("MarketplaceBuildingTip");}
	}
	
	public override string StringId {
		get{ return "marketplace";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.MARKETPLACE;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
