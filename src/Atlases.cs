/*
 * Serializable class exposing two constant atlas name strings.
 */
using UnityEngine;

[System.Serializable]
public class Atlases
{
	public const string RURAL_BUILDINGS_SD = "RuralBuildingsAtlas-SD";
	public const string RURAL_BUILDINGS_HD = "RuralBuildingsAtlas-HD";
	
}
