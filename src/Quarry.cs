/// <summary>
/// Quarry building at a tile. It supplies its localized name, long description and help tip, the
/// "quarry" text key and the QUARRY type id, and it reports that it is a resource building with
/// resource type 1.
/// </summary>
public class Quarry : Building {
	public Quarry (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.QuarryBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.QuarryBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("QuarryBuildingTip");}
	}
	
	public override string StringId {
		get{ return "quarry";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.QUARRY;}
	}
	
	public override bool IsResourceType {
		get{ return true; }
	}
	
	public override int ResourceType {
		get{ return 1; }
	}
	
}
