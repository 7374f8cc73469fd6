/*
 * Declares two serializable field groups, urban and rural, each holding a grid holder plus one
 * warning label per building type: nine urban and five rural.
 */
using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save these groups as nested fields of a component.
/// </summary>
[System.Serializable]
public class UrbanBuildings
{
	public GameObject gridHolder;

	public UILabel houseWarningLabel;
	public UILabel barracksWarningLabel;
	public UILabel universityWarningLabel;
	public UILabel hospitalWarningLabel;
	public UILabel storehouseWarningLabel;
	public UILabel watchtowerWarningLabel;
	public UILabel marketplaceWarningLabel;
	public UILabel embassyWarningLabel;
	public UILabel hallOfWarWarningLabel;
}

[System.Serializable]
public class RuralBuildings
{
	public GameObject gridHolder;

	public UILabel farmWarningLabel;
	public UILabel lumberCampWarningLabel;
	public UILabel ironMineWarningLabel;
	public UILabel quarryWarningLabel;
	public UILabel goldMineWarningLabel;
}
