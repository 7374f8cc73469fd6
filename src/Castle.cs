/// <summary>
/// Describes the castle building: its localized name, description and help tip, the "castle" string
/// id and the CASTLE type. It is marked as producing no resource. Only the tile passed to the base
/// constructor is stored.
/// </summary>
public class Castle : Building {
	public Castle (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.CastleBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.CastleBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("CastleBuildingTip");}
	}
	
	public override string StringId {
		get{ return "castle";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.CASTLE;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
