/*
 * UI parts assigned in the inspector for a requirements list, including a Facebook connect row.
 */
using System;
using UnityEngine;

[Serializable]
public class RequirementsItem
{
	public GameObject grid;
	public GameObject row;
	public GameObject fbRow;
	public GameObject fbConnectButton;
	public UILabel fbLabel;
}
