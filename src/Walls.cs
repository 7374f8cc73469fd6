/// <summary>
/// Walls building at a tile. It supplies its localized name, long description and help tip, the
/// "walls" text key and the WALLS type id, and it reports that it is not a resource type
/// (ResourcesTypes.NONE).
/// </summary>
public class Walls : Building {
	public Walls (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.WallsBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.WallsBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("WallsBuildingTip");}
	}
	
	public override string StringId {
		get{ return "walls";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.WALLS;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
