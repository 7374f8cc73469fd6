/// <summary>
/// University building at a tile. It supplies its localized name, long description and help tip,
/// the "university" text key and the UNIVERSITY type id, and it reports that it is not a resource
/// type (ResourcesTypes.NONE).
/// </summary>
public class University : Building {
	public University (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.UniversityBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.UniversityBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("UniversityBuildingTip");}
	}
	
	public override string StringId {
		get{ return "university";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.UNIVERSITY;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
