/*
 * Extends the building parse with the castle owner's id, name and level, plus power, side, kill
 * count, titles and a visual state for map display. ConstructResource calls the base parse first.
 * It then fills owner fields held by the base class and its own properties from the same node.
 * Most fields change only when their key is present, but FromKingdomId falls back to 0 and
 * TitleIds is rebuilt on every call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CastleCacheResource : BuildingCacheResource 
{
    #region Server strings
    protected const string sstring_power = "power";
	protected const string sstring_level = "level";
	protected const string sstring_name = "name";
    protected const string sstring_castleState = "castleState";
    protected const string sstring_kills = "kills";
    protected const string sstring_titles = "titles";
    protected const string sstring_fromKingdomId = "fromKingdomId";
    protected const string sstring_fire = "fire";
	protected const string sstring_smoke = "smoke";
	protected const string sstring_shield = "shield";
	protected const string sstring_1 = "1";
	#endregion
	
    /// <summary>
    /// CountryCode here reads this field, not the base class one. Both are filled from the same
    /// "countryCode" key, but code holding the object as a BuildingCacheResource reads the base
    /// copy.
    /// </summary>
    private string countryCode = "XX";

    public int CastleID {get; private set;}
	
	public string CastleName {get; private set;}

	public bool HasShield { get; private set; }

	public bool HasFire { get; private set; }

	public bool HasSmoke { get; private set; }

	public string CountryCode
	{
		get { return countryCode; } // Needed for contextual menus
		set { countryCode = value; }
	}

	public int Kills { get; private set; }

	public uint Power { get; private set; }

    public PlayerSide PlayerSide;

    public List<KeyValuePair<int, int>> TitleIds { get; private set; }

    public int FromKingdomId { get; private set; }

    public CastleCacheResource(SimpleJson.JSONNode details) : base(details)
    {
        
    }

	public override void ConstructResource(SimpleJson.JSONNode details)
	{
		base.ConstructResource (details);

		object obj;
		if (details.TryGetValue(sstring_id, out obj))
			m_OwnerID = ConvertJson.ToInt32(obj);
		if (details.TryGetValue(sstring_name, out obj))
			m_OwnerName = ConvertJson.ToString(obj);
		if (details.TryGetValue(sstring_level, out obj))
			m_Level = ConvertJson.ToInt32(obj);
		if (details.TryGetValue(sstring_fromKingdomId, out obj))
			FromKingdomId = ConvertJson.ToInt32(obj);
        else
			FromKingdomId = 0; // If it's not in the details, it's in the same kingdom

		if (details.TryGetValue(sstring_power, out obj))
			Power = ConvertJson.ToUInt32(obj);
		if (details.TryGetValue("countryCode", out obj))
			countryCode = ConvertJson.ToString(obj);
		if (details.TryGetValue("side", out obj))
			PlayerSide = (PlayerSide)ConvertJson.ToInt32(obj);

		if (details.TryGetValue(sstring_castleState, out obj))
		{
			// At most one of the three flags ends up true. "shield", "fire" or "smoke" turns on
			// the matching flag, and any other string clears all three.
			switch(ConvertJson.ToString(obj))
			{
				case sstring_shield:
					HasShield = true;
					HasSmoke = false;
					HasFire = false;
					break;
				case sstring_fire:
					HasShield = false;
					HasSmoke = false;
					HasFire = true;
					break;
				case sstring_smoke:
					HasShield = false;
					HasSmoke = true;
					HasFire = false;
					break;
				default:
					HasShield = false;
					HasSmoke = false;
					HasFire = false;
					break;
			}
		}
		else
			if (details.NodesWithKeys.Any(x => x.Key == sstring_castleState))
		{
			HasShield = false;
			HasSmoke = false;
			HasFire = false;
		}
		
		if (details.TryGetValue(sstring_kills, out obj))
			Kills = ConvertJson.ToInt32(obj);
        TitleIds = new List<KeyValuePair<int, int>>();
        if (details.TryGetValue(sstring_titles, out obj))
        {
            // Each title key is parsed as an index and its value as a level, so {"3": 2} adds the
            // pair (3, 2).
            foreach (KeyValuePair<string, SimpleJson.JSONNode> subObject in ((SimpleJson.JSONNode)obj).NodesWithKeys)
            {
                int titleIndex = ConvertJson.ToInt32(subObject.Key);
                int titleLevel = ConvertJson.ToInt32(subObject.Value);
                TitleIds.Add(new KeyValuePair<int, int>(titleIndex, titleLevel));
            }
        }
    }
}
