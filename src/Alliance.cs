/*
 * Builds an alliance snapshot from a server JSON node. Each key is read through ConvertJson, so a
 * null or unparsable value becomes 0 or an empty string instead of throwing. The setters are
 * private, so fields change only by building a new instance.
 */
using SimpleJson;

// Keys: id, name, acronym, leaderId, leaderName, power, members (count), giftLevel, countryCode.
public class Alliance
{
	public int Id { get; private set; }
	public string Name { get; private set; }
	public string Acronym { get; private set; }
	public int LeaderId { get; private set; }
	public string LeaderName { get; private set; }
	/// <summary>
	/// Power is read with ToInt64, so totals above the int range keep their value.
	/// </summary>
	public long Power { get; private set; }
	public int Members { get; private set; }
	public int GiftLevel { get; private set; }
	public string CountryCode { get; private set; }

	public Alliance(JSONNode alliance)
	{
		Id = ConvertJson.ToInt32(alliance.GetValue("id"));
		Name = ConvertJson.ToString(alliance.GetValue("name"));
		Acronym = ConvertJson.ToString(alliance.GetValue("acronym"));
		LeaderId = ConvertJson.ToInt32(alliance.GetValue("leaderId"));
		LeaderName = ConvertJson.ToString(alliance.GetValue("leaderName"));
		Power = ConvertJson.ToInt64(alliance.GetValue("power"));
		Members = ConvertJson.ToInt32(alliance.GetValue("members"));
		GiftLevel = ConvertJson.ToInt32(alliance.GetValue("giftLevel"));
		CountryCode = ConvertJson.ToString(alliance.GetValue("countryCode"));
	}
}
