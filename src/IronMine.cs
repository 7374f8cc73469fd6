/// <summary>
/// Defines the iron mine building for a given tile. It takes its name, description and help tip
/// from I2 Localization, uses the string id "iron_mine" and type BuildingsTypes.IRON_MINE, and
/// counts as a resource building with ResourceType 3.
/// </summary>
public class IronMine : Building {
	public IronMine (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.IronMineBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.IronMineBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("IronMineBuildingTip");}
	}
	
	public override string StringId {
		get{ return "iron_mine";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.IRON_MINE;}
	}
	
	public override bool IsResourceType {
		get{ return true; }
	}
	
	public override int ResourceType {
		get{ return 3; }
	}
	
}
