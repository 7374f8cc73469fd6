// The player's profile. Keys: id, name, x, y (real grid position), k (real kingdom id), originalK (home kingdom while
// away, 0 when home), allianceId (0: none), allianceRank, neverBeenInAlliance, side, avatarId, power, countryCode, createdAt.
// Kingdom pass node: {expireAt (ISO date)}; active while it lies ahead.
using System;
using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// Built once from the profile node; id, position, kingdom and alliance fields are read-only
/// afterwards, while name, side, avatar, power, country, creation time and titles can be set from
/// outside.
/// </summary>
public class User
{
	public enum AvatarType
	{
	}

	public class KingdomPassState
	{
		public KingdomPassState(JSONNode data)
		{
			// A null node, or a date that GetDateValue can't read, leaves ExpireAt at
			// DateTime.MinValue, whose time left is 0, so the pass is inactive.
			DateTime? expireAt = data != null ? Utils.GetDateValue(data.GetValue("expireAt")) : null;
			ExpireAt = expireAt.HasValue ? expireAt.Value : DateTime.MinValue;
		}

		public bool IsActive
		{
			// Uses Utils.GetTimeLeft, which counts whole seconds against server-adjusted time, so
			// the pass is active only while at least one full second remains.
			get { return Utils.GetTimeLeft(ExpireAt) > 0; }
		}

		public DateTime ExpireAt { get; private set; }
	}

	private int m_OriginalKingdomId;

	public User(JSONNode data) : this(data, new KingdomPassState(null))
	{
	}

	public User(JSONNode data, KingdomPassState kingdomPass)
	{
		Id = ConvertJson.ToInt32(data.GetValue("id"));
		Name = ConvertJson.ToString(data.GetValue("name"));
		X = ConvertJson.ToInt32(data.GetValue("x"));
		Y = ConvertJson.ToInt32(data.GetValue("y"));
		KingdomId = ConvertJson.ToInt32(data.GetValue("k"));
		m_OriginalKingdomId = ConvertJson.ToInt32(data.GetValue("originalK"));
		AllianceId = ConvertJson.ToInt32(data.GetValue("allianceId"));
		AllianceRank = ConvertJson.ToInt32(data.GetValue("allianceRank"));
		NeverBeenInAlliance = ConvertJson.ToBoolean(data.GetValue("neverBeenInAlliance"));
		PlayerSide = (PlayerSide)ConvertJson.ToInt32(data.GetValue("side"));
		Avatar = (AvatarType)ConvertJson.ToInt32(data.GetValue("avatarId"));
		Power = ConvertJson.ToUInt32(data.GetValue("power"));
		CountryCode = ConvertJson.ToString(data.GetValue("countryCode"));
		DateTime? createdAt = Utils.GetDateValue(data.GetValue("createdAt"));
		// A missing or unreadable creation date falls back to the current UTC time.
		CreatedAt = createdAt.HasValue ? createdAt.Value : DateTime.UtcNow;
		MyWonderTitles = new List<KeyValuePair<int, int>>();
		// A null pass from a caller becomes an inactive one, so KingdomPass is never null.
		KingdomPass = kingdomPass ?? new KingdomPassState(null);
	}

	public int Id { get; private set; }
	public string Name { get; set; }
	public int X { get; private set; }
	public int Y { get; private set; }
	public int KingdomId { get; private set; }
	public int AllianceId { get; private set; }
	public int AllianceRank { get; private set; }
	public bool NeverBeenInAlliance { get; private set; }
	public PlayerSide PlayerSide { get; set; }
	public AvatarType Avatar { get; set; }
	public uint Power { get; set; }
	public string CountryCode { get; set; }
	public DateTime CreatedAt { get; set; }
	public List<KeyValuePair<int, int>> MyWonderTitles { get; set; }
	public KingdomPassState KingdomPass { get; private set; }

	public bool IsInAlliance
	{
		get { return AllianceId != 0; }
	}

	public int DisplayKingdomId
	{
		// Passes the real id to Game.Instance.Kingdoms to get the id shown to the player.
		get { return Game.Instance.Kingdoms.GetDisplayKingdomId(KingdomId); }
	}

	public int MyOrOriginalRealKingdom
	{
		// For example, k 12 with originalK 0 gives 12, and k 30 with originalK 12 gives 12.
		get { return m_OriginalKingdomId != 0 ? m_OriginalKingdomId : KingdomId; }
	}

	public int MyOrOriginalDisplayKingdom
	{
		get { return Game.Instance.Kingdoms.GetDisplayKingdomId(MyOrOriginalRealKingdom); }
	}

	public void SetKingdomPass(JSONNode data)
	{
		// Replaces the whole pass; a null node gives an inactive pass.
		KingdomPass = new KingdomPassState(data);
	}
}
