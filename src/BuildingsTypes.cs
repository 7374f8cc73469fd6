/*
 * Defines the integer ids of building types and three parallel lookup arrays indexed by those ids,
 * with slot 0 reserved for NONE. names and descriptions hold localized text from
 * ScriptLocalization, and stringId holds the lowercase text keys. Two IsUrban overloads classify a
 * building, one by int id and one by that text key.
 */
using I2.Loc;

public class BuildingsTypes {
	
	/// <summary>
	/// Ids run from 1 to 17 with no gaps and double as indexes into the arrays below. A new type
	/// must be added to each array at the same position.
	/// </summary>
	public const int NONE = 0;
	public const int CASTLE = 1;
	public const int WALLS = 2;    
	public const int GRAVEYARD = 3;     
	public const int STOREHOUSE = 4;
	public const int HOUSE = 5;     
	public const int FARM = 6;     
	public const int LUMBER_CAMP = 7;     
	public const int IRON_MINE = 8;     
	public const int QUARRY = 9;     
	public const int BARRACKS = 10;    
	public const int UNIVERSITY = 11;    
	public const int HOSPITAL = 12;
	public const int WATCHTOWER = 13;
	public const int MARKETPLACE = 14;
	public const int GOLD_MINE = 15;
	public const int EMBASSY = 16;
	public const int HALL_OF_WAR = 17;
	
	/// <summary>
	/// Filled once when the class is first used, so each entry holds the localized string current
	/// at that moment. Example: names[CASTLE] is the castle name, and index 0 is empty for NONE.
	/// </summary>
	public static string[] names = 
	{ 
		string.Empty, 
		ScriptLocalization.CastleBuildingName, 
		ScriptLocalization.WallsBuildingName,
		ScriptLocalization.GraveyardBuildingName,
		ScriptLocalization.StorehouseBuildingName,
		ScriptLocalization.HouseBuildingName,
		ScriptLocalization.FarmBuildingName,
		ScriptLocalization.LumberCampBuildingName,
		ScriptLocalization.IronMineBuildingName,
		ScriptLocalization.QuarryBuildingName,
		ScriptLocalization.BarracksBuildingName,
		ScriptLocalization.UniversityBuildingName,
		ScriptLocalization.HospitalBuildingName,
		ScriptLocalization.WatchtowerBuildingName,
		ScriptLocalization.MarketplaceBuildingName,
		ScriptLocalization.GoldMineBuildingName,
		ScriptLocalization.EmbassyBuildingName,
		ScriptLocalization.HallOfWarBuildingName 
	};
	
	/// <summary>
	/// Graveyard (index 3) has an empty description, like NONE at index 0.
	/// </summary>
	public static string[] descriptions =
	{
		string.Empty,
		ScriptLocalization.CastleBuildingLongDescription,
		ScriptLocalization.WallsBuildingLongDescription,
		string.Empty,
		ScriptLocalization.StorehouseBuildingLongDescription,
		ScriptLocalization.HouseBuildingLongDescription,
		ScriptLocalization.FarmBuildingLongDescription,
		ScriptLocalization.LumberCampBuildingLongDescription,
		ScriptLocalization.IronMineBuildingLongDescription,
		ScriptLocalization.QuarryBuildingLongDescription,
		ScriptLocalization.BarracksBuildingLongDescription,
		ScriptLocalization.UniversityBuildingLongDescription,
		ScriptLocalization.HospitalBuildingLongDescription,
		ScriptLocalization.WatchtowerBuildingLongDescription,
		ScriptLocalization.MarketplaceBuildingLongDescription,
		ScriptLocalization.GoldMineBuildingLongDescription,
		ScriptLocalization.EmbassyBuildingLongDescription,
		ScriptLocalization.HallOfWarBuildingLongDescription 
	};
	
	/// <summary>
	/// These keys match the StringId overrides of the Building subclasses, e.g. stringId[QUARRY] is
	/// "quarry".
	/// </summary>
	public static string[] stringId = 
	{ 
		string.Empty, 
		"castle", 
		"walls",
		"graveyard",
		"storehouse",
		"house",
		"farm",
		"lumber_camp",
		"iron_mine",
		"quarry",
		"barracks",
		"university",
		"hospital",
		"watchtower",
		"marketplace",
		"gold_mine",
		"embassy",
		"hall_of_war"
	};
	
	/// <summary>
	/// Graveyard, farm, lumber camp, iron mine, quarry and gold mine return false, as do NONE and
	/// unknown ids.
	/// </summary>
	public static bool IsUrban(int type)
	{
		switch(type)
		{
		case BuildingsTypes.CASTLE:
		case BuildingsTypes.WALLS:
		case BuildingsTypes.STOREHOUSE:
		case BuildingsTypes.HOUSE:
		case BuildingsTypes.BARRACKS:
		case BuildingsTypes.UNIVERSITY:
		case BuildingsTypes.HOSPITAL:
		case BuildingsTypes.WATCHTOWER:
		case BuildingsTypes.MARKETPLACE:
		case BuildingsTypes.EMBASSY:
		case BuildingsTypes.HALL_OF_WAR:
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Mirrors the int overload using the stringId keys. The match is case-sensitive, so "Castle"
	/// returns false, and null also returns false.
	/// </summary>
	public static bool IsUrban(string type)
	{
		switch(type)
		{
		case "castle":
		case "walls":
		case "storehouse":
		case "house":
		case "barracks":
		case "university":
		case "hospital":
		case "watchtower":
		case "marketplace":
		case "embassy":
		case "hall_of_war":
			return true;
		}
		
		return false;
	}
}
