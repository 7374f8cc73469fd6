/// <summary>
/// Defines the hospital building for a given tile. It takes its name, description and help tip from
/// I2 Localization, uses the string id "hospital" and type BuildingsTypes.HOSPITAL, and is not a
/// resource building, so its ResourceType is ResourcesTypes.NONE.
/// </summary>
public class Hospital : Building {
	public Hospital (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.HospitalBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.HospitalBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("HospitalBuildingTip");}
	}
	
	public override string StringId {
		get{ return "hospital";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.HOSPITAL;}
	}
	
	public override bool IsResourceType {
		get{ return false; }
	}
	
	public override int ResourceType {
		get{ return ResourcesTypes.NONE; }
	}
	
}
