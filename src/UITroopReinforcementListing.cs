/*
 * Row template holding the widgets that show one troop kind in a reinforcement list.
 */
using UnityEngine;

public class UITroopReinforcementListing : MonoBehaviour
{
	public UIWidget background;
	public UISprite troopIcon;
	public UILabel troopName;
	public UILabel troopAmount;
}
