using I2.Loc;

// The troop types, by the ids the server uses in troop lists ({ "<tier>": { "<type>": amount } }).
public class TroopTypes
{
	public const int infantry = 1;
	public const int ranged = 2;
	public const int cavalry = 3;
	public const int siege = 4;

	public static string[] names =
	{
		string.Empty,
		ScriptLocalization.InfantryTroops,
		ScriptLocalization.RangedTroops,
		ScriptLocalization.CavalryTroops,
		ScriptLocalization.SiegeTroops
	};

	private static string[] stringId =
	{
		string.Empty,
		"Infantry",
		"Ranged",
		"Cavalry",
		"Siege"
	};

	public static string GetNameFromTierAndType(byte tier, byte type)
	{
		return ScriptLocalization.Get(stringId[type] + "TroopsTier" + tier);
	}
}
