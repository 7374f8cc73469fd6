/*
 * Grid and row template for rewards, assigned in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class Rewards
{
	public GameObject grid;
	public GameObject row;
}
