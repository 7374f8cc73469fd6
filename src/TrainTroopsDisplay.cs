/*
 * Serializable group of the labels, icon, slider, input and button that a troop-training screen
 * fills in; it holds references only and has no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class TrainTroopsDisplay {
	public UILabel name;
	public UILabel troopStrong;
	public UILabel troopWeak;
	public UILabel upkeep;
	public UILabel type;
	public UISprite troopIcon;
	public UISlider amountSlider;
	public GameObject resourceGrid;
	/// <summary>
	/// One cost label per resource: food, wood, iron, stone and silver.
	/// </summary>
	public UILabel foodResourceAmount;
	public UILabel woodResourceAmount;
	public UILabel ironResourceAmount;
	public UILabel stoneResourceAmount;
	public UILabel silverResourceAmount;
	public UILabel trainDuration;
	public UIInput amount;
	public UIButton trainButton;
}
