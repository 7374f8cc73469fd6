/*
 * Serializable color groups set in the inspector: five named groups, three entries each by
 * default.
 */
using System;
using UnityEngine;

[Serializable]
public class UIAllianceStoreItemColors
{
	public Color[] green = new Color[3];
	public Color[] blue = new Color[3];
	public Color[] purple = new Color[3];
	public Color[] orange = new Color[3];
	public Color[] yellow = new Color[3];
}
