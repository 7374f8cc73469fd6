/*
 * Serializable pair of references for country detection and its flag panel.
 */
using System.Security.Cryptography;
using System;
using UnityEngine;

[Serializable]
public class UIComponentsSpecific{

	public CountryDetection countryDetection;
	public UIPanel changeCountryFlag;
}
