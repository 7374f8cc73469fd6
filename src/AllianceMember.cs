/*
 * Holds one alliance member, leaderboard row or map entry. The JSON constructor fills every field
 * except IsHighlighted. The three other constructors fill only the fields their source provides
 * and leave the rest at 0, null or false.
 */
using SimpleJson;

// Keys: id, name, rank, power, avatarId, countryCode, x and y (display position), k (real kingdom id).
public class AllianceMember
{
	public int UserId { get; private set; }
	public string Name { get; private set; }
	public int Rank { get; private set; }
	/// <summary>
	/// Value holds the power read from the power key, or the score passed by the leaderboard
	/// constructors.
	/// </summary>
	public long Value { get; private set; }
	public int AvatarId { get; private set; }
	public string CountryCode { get; private set; }
	public int DisplayX { get; private set; }
	public int DisplayY { get; private set; }
	public int RealK { get; private set; }
	/// <summary>
	/// Unlike the other properties, this can be set from outside; no constructor sets it, so it
	/// starts false.
	/// </summary>
	public bool IsHighlighted { get; set; }

	public AllianceMember(JSONNode member)
	{
		UserId = ConvertJson.ToInt32(member.GetValue("id"));
		Name = ConvertJson.ToString(member.GetValue("name"));
		Rank = ConvertJson.ToInt32(member.GetValue("rank"));
		Value = ConvertJson.ToInt64(member.GetValue("power"));
		AvatarId = ConvertJson.ToInt32(member.GetValue("avatarId"));
		CountryCode = ConvertJson.ToString(member.GetValue("countryCode"));
		DisplayX = ConvertJson.ToInt32(member.GetValue("x"));
		DisplayY = ConvertJson.ToInt32(member.GetValue("y"));
		RealK = ConvertJson.ToInt32(member.GetValue("k"));
	}

	// A leaderboard row.
	public AllianceMember(long value, string name, int avatarId, int userId, uint rank, string countryCode)
	{
		Value = value;
		Name = name;
		AvatarId = avatarId;
		UserId = userId;
		Rank = (int)rank;
		CountryCode = countryCode;
	}

	// An alliance leaderboard row.
	public AllianceMember(long value, string name)
	{
		// Only value and name are set here; UserId, Rank and AvatarId stay 0 and CountryCode stays
		// null.
		Value = value;
		Name = name;
	}

	// A member met on the map.
	public AllianceMember(int userId, string name, int realK, int displayX, int displayY)
	{
		// Value and Rank stay 0 for a map entry.
		UserId = userId;
		Name = name;
		RealK = realK;
		DisplayX = displayX;
		DisplayY = displayY;
	}
}
