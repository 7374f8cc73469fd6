/*
 * Exposes the chosen building menu as an int: Barracks is 10 (the default), University 11 and
 * Hospital 12.
 */
using UnityEngine;

public class UIOpenBuildingDetailsButton : MonoBehaviour {
	public BuildingMenu buildingMenu = BuildingMenu.Barracks;

	public int buildingType
	{
		get
		{
			return (int)buildingMenu;
		}
	}

	public enum BuildingMenu
	{
		Hospital = 12,
		Barracks = 10,
		University = 11
	}
}
