/*
 * A blocked user, built either from a server node through ConvertJson or directly from values
 * already at hand. Both constructors set the same three properties.
 */
using SimpleJson;

// Keys: id, name, allianceAcronym.
public class BlockedUser
{
	public int UserId { get; private set; }
	public string UserName { get; private set; }
	public string AllianceAcronym { get; private set; }

	public BlockedUser(JSONNode user)
	{
		UserId = ConvertJson.ToInt32(user.GetValue("id"));
		UserName = ConvertJson.ToString(user.GetValue("name"));
		AllianceAcronym = ConvertJson.ToString(user.GetValue("allianceAcronym"));
	}

	public BlockedUser(string allianceAcronym, string userName, int userId)
	{
		AllianceAcronym = allianceAcronym;
		UserName = userName;
		UserId = userId;
	}
}
