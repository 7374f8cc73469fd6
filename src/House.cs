/// <summary>
/// Defines the house building for a given tile. It takes its name, description and help tip from I2
/// Localization, uses the string id "house" and type BuildingsTypes.HOUSE, and counts as a resource
/// building with ResourceType 5.
/// </summary>
public class House : Building {
	public House (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.HouseBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.HouseBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("HouseBuildingTip");}
	}
	
	public override string StringId {
		get{ return "house";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.HOUSE;}
	}
	
	public override bool IsResourceType {
		get{ return true; }
	}
	
	public override int ResourceType {
		get{ return 5; }
	}
	
}
