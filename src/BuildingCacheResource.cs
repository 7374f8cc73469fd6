/*
 * Reads alliance, watchtower and country details for a map building from a server JSON node, on
 * top of MapCacheResource's own parsing. ConstructResource runs the base parse first, then
 * overwrites only the properties whose keys are present, so absent keys leave earlier values in
 * place.
 */
using UnityEngine;

public class BuildingCacheResource : MapCacheResource 
{
	#region Server strings
	protected const string sstring_watchtowerLevel = "watchtowerLevel";
	protected const string sstring_allianceId = "allianceId";
	protected const string sstring_allianceAcronym = "allianceAcronym";
	protected const string sstring_allianceName = "allianceName";
	#endregion

    /// <summary>
    /// Both codes start as "XX" and keep that value until a node carries the matching key.
    /// </summary>
    private string allianceCountryCode = "XX";
    private string countryCode = "XX";

    public int AllianceID {get; private set;}
	public string AllianceAcronym {get; private set;}
	public string AllianceName {get; private set;}

	public int WatchtowerLevel {get; private set;} 

	public string AllianceCountryCode {
		get { return allianceCountryCode; } // Needed for contextual menus
		set { allianceCountryCode = value; }
	}

	public string CountryCode
    {
        get { return countryCode; } // Needed for contextual menus
		set { countryCode = value; }
	}

	public BuildingCacheResource(SimpleJson.JSONNode details) : base(details)
	{
		
	}

	public override void ConstructResource(SimpleJson.JSONNode details)
	{
		base.ConstructResource (details);

		object obj;
		if (details.TryGetValue(sstring_allianceId, out obj))
			AllianceID = ConvertJson.ToInt32(obj);
		if (details.TryGetValue(sstring_allianceAcronym, out obj))
			AllianceAcronym = obj != null ? "<" + ConvertJson.ToString(obj) + ">" : string.Empty;
        if (details.TryGetValue(sstring_allianceName, out obj))
			AllianceName = ConvertJson.ToString(obj);
		if (details.TryGetValue(sstring_watchtowerLevel, out obj))
			WatchtowerLevel = ConvertJson.ToInt32(obj);
		
		if (details.TryGetValue("countryCode", out obj))
			countryCode = ConvertJson.ToString(obj);

		if (details.TryGetValue("allianceCountryCode", out obj))
			allianceCountryCode = ConvertJson.ToString(obj);
	}
}
