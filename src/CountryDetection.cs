using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Finds the player's country. No location service is reachable here, so the device's region is taken;
// "XX" stands for an unknown country. countryData lists the countries the player can pick.
public class CountryDetection : MonoBehaviour
{
	[Serializable]
	public class CountryData
	{
		public CountryInfo[] countryInfo;
	}

	public bool done;
	public string countryCode = "XX";
	public CountryData countryData;

	void Awake()
	{
		List<CountryInfo> countries = new List<CountryInfo>();
		HashSet<string> codes = new HashSet<string>();
		foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
		{
			RegionInfo region = new RegionInfo(culture.Name);
			if (IsCountry(region) && codes.Add(region.TwoLetterISORegionName))
				countries.Add(new CountryInfo { countryCode = region.TwoLetterISORegionName, countryName = region.EnglishName });
		}
		countries.Sort((a, b) => string.CompareOrdinal(a.countryName, b.countryName));
		countries.Add(new CountryInfo { countryCode = "XX", countryName = "Unknown" });
		countryData = new CountryData();
		countryData.countryInfo = countries.ToArray();
	}

	public void LocateNow()
	{
		done = false;
		countryCode = "XX";
		if (IsCountry(RegionInfo.CurrentRegion))
			countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
		done = true;
	}

	// "IV" is the invariant culture's region, not a country.
	private static bool IsCountry(RegionInfo region)
	{
		string code = region.TwoLetterISORegionName;
		return code.Length == 2 && code != "IV" && char.IsLetter(code[0]) && char.IsLetter(code[1]);
	}
}
