/// <summary>
/// Storehouse building at a tile. It supplies its localized name, long description and help tip,
/// the "storehouse" text key and the STOREHOUSE type id, and it reports that it is not a resource
/// type (ResourcesTypes.NONE).
/// </summary>
public class Storehouse : Building {
	public Storehouse (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.StorehouseBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.StorehouseBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("StorehouseBuildingTip");}
	}
	
	public override string StringId {
		get{ return "storehouse";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.STOREHOUSE;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
