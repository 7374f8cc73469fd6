/// <summary>
/// Watchtower building at a tile. It supplies its localized name, long description and help tip,
/// the "watchtower" text key and the WATCHTOWER type id, and it reports that it is not a resource
/// type (ResourcesTypes.NONE).
/// </summary>
public class Watchtower : Building {
	public Watchtower (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.WatchtowerBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.WatchtowerBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("WatchtowerBuildingTip");}
	}
	
	public override string StringId {
		get{ return "watchtower";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.WATCHTOWER;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
