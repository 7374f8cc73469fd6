/// <summary>
/// Building whose type is BuildingsTypes.LUMBER_CAMP, with texts from the localization table. It
/// counts as a resource building with resource type 2, the same id as ResourcesTypes.WOOD and
/// MapCacheResource.ResourceType.Wood.
/// </summary>
public class LumberCamp : Building {
	public LumberCamp (int tile) : base(tile) {}
	public override string Name {
		get{ return I2.Loc.ScriptLocalization.LumberCampBuildingName; }
	}
	
	public override string LongDescription {
		get{ return I2.Loc.ScriptLocalization.LumberCampBuildingLongDescription; }
	}
	
	public override string HelpTip {
		get{ return I2.Loc.ScriptLocalization.Get("LumberCampBuildingTip");}
	}
	
	public override string StringId {
		get{ return "lumber_camp";}
	}
	
	public override int Type {
		get{ return BuildingsTypes.LUMBER_CAMP;}
	}
	
	public override bool IsResourceType {
		get{ return true; }
	}
	
	public override int ResourceType {
		get{ return 2; }
	}
	
}
