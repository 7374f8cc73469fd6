/*
 * Fills the castle panel's resource cards for food, silver, wood, iron and stone with localized
 * labels read from Game.Instance at the moment the panel is enabled. Nothing updates them while
 * the panel stays open; the values are refreshed only when it is enabled again.
 */
using UnityEngine;
using I2.Loc;

public class UICastle : MonoBehaviour {
	public GameObject foodGridItem;
	public GameObject silverGridItem;
	public GameObject woodGridItem;
	public GameObject ironGridItem;
	public GameObject stoneGridItem;
	public GameObject combatGridItem;

	/// <summary>
	/// Each card's labels are found by child name under the card's transform through
	/// Utils.GetTransform. Every card needs children named "Overal Income", "You Own" and "City
	/// Capacity", spelled exactly so; the food card also needs "Upkeep".
	/// </summary>
	public void OnEnable() {
		// Get the Grid items children widgets

		Transform outputFood = foodGridItem.transform;
		// Income, upkeep and capacity are cast to long before formatting, which drops any
		// fractional part. Amount is passed to Utils.FormatNumber uncast.
		Utils.GetTransform ("Overal Income", outputFood).GetComponent<UILabel> ().text = ScriptLocalization.OverallHourlyIncome + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.FOOD).OverallHourlyIncome);
		// Only food gets an upkeep line. Its value follows markup embedded in the text, inside the
		// label.
		Utils.GetTransform ("Upkeep", outputFood).GetComponent<UILabel> ().text = ScriptLocalization.TotalHourlyUpkeep + ": [CC0000] " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.FOOD).Upkeep);
		Utils.GetTransform ("You Own", outputFood).GetComponent<UILabel> ().text = ScriptLocalization.OwnItems + ": " + Utils.FormatNumber(Game.Instance.getResource(ResourcesTypes.FOOD).Amount);
		Utils.GetTransform ("City Capacity", outputFood).GetComponent<UILabel> ().text = ScriptLocalization.CityFoodCapacity + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.FOOD).Capacity);

		// Silver, wood, iron and stone repeat the food pattern with three labels each. Each uses
		// its own localized capacity caption.
		Transform outputSilver = silverGridItem.transform;
		Utils.GetTransform ("Overal Income", outputSilver).GetComponent<UILabel> ().text = ScriptLocalization.OverallHourlyIncome + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.SILVER).OverallHourlyIncome);
		Utils.GetTransform ("You Own", outputSilver).GetComponent<UILabel> ().text = ScriptLocalization.OwnItems + ": " + Utils.FormatNumber(Game.Instance.getResource(ResourcesTypes.SILVER).Amount);
		Utils.GetTransform ("City Capacity", outputSilver).GetComponent<UILabel> ().text = ScriptLocalization.CitySilverCapacity + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.SILVER).Capacity);

		Transform outputWood = woodGridItem.transform;
		Utils.GetTransform ("Overal Income", outputWood).GetComponent<UILabel> ().text = ScriptLocalization.OverallHourlyIncome + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.WOOD).OverallHourlyIncome);
		Utils.GetTransform ("You Own", outputWood).GetComponent<UILabel> ().text = ScriptLocalization.OwnItems + ": " + Utils.FormatNumber(Game.Instance.getResource(ResourcesTypes.WOOD).Amount);
		Utils.GetTransform ("City Capacity", outputWood).GetComponent<UILabel> ().text = ScriptLocalization.CityWoodCapacity + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.WOOD).Capacity);

		Transform outputIron = ironGridItem.transform;
		Utils.GetTransform ("Overal Income", outputIron).GetComponent<UILabel> ().text = ScriptLocalization.OverallHourlyIncome + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.IRON).OverallHourlyIncome);
		Utils.GetTransform ("You Own", outputIron).GetComponent<UILabel> ().text = ScriptLocalization.OwnItems + ": " + Utils.FormatNumber(Game.Instance.getResource(ResourcesTypes.IRON).Amount);
		Utils.GetTransform ("City Capacity", outputIron).GetComponent<UILabel> ().text = ScriptLocalization.CityOreCapacity + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.IRON).Capacity);

		Transform outputStone = stoneGridItem.transform;
		Utils.GetTransform ("Overal Income", outputStone).GetComponent<UILabel> ().text = ScriptLocalization.OverallHourlyIncome + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.STONE).OverallHourlyIncome);
		Utils.GetTransform ("You Own", outputStone).GetComponent<UILabel> ().text = ScriptLocalization.OwnItems + ": " + Utils.FormatNumber(Game.Instance.getResource(ResourcesTypes.STONE).Amount);
		Utils.GetTransform ("City Capacity", outputStone).GetComponent<UILabel> ().text = ScriptLocalization.CityStoneCapacity + ": " + Utils.FormatNumber((long)Game.Instance.getResource(ResourcesTypes.STONE).Capacity);
	}
}
