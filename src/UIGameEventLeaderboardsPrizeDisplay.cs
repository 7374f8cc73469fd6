/*
 * Holds the icon, name and amount labels that UIGameEventRewardDisplay fills for each prize row.
 */
using UnityEngine;

public class UIGameEventLeaderboardsPrizeDisplay : MonoBehaviour
{
	public UISprite icon;
	public UILabel prizeName;
	public UILabel multiplier;
}
