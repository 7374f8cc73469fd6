// A kingdom title of the config "kingdomTitles" ({"<titleId>": {"name"}}); its holder comes from wonder.getTitles:
// {titleId, ownerId, ownerName, ownerAllianceAcronym} (city.wonderHandler.getTitles "titles").
using SimpleJson;

public class WonderTitle
{
	private string m_Name;
	private int m_OwnerId;
	private string m_OwnerName;
	private string m_OwnerAllianceAcronym;

	public WonderTitle(JSONNode data)
	{
		m_Name = ConvertJson.ToString(data.GetValue("name"));
		Reset();
	}

	public string Name
	{
		get { return m_Name; }
	}

	public string OwnerName
	{
		get { return m_OwnerName; }
	}

	public void Reset()
	{
		m_OwnerId = 0;
		m_OwnerName = string.Empty;
		m_OwnerAllianceAcronym = string.Empty;
	}

	public void AssignPlayer(JSONNode data)
	{
		m_OwnerId = ConvertJson.ToInt32(data.GetValue("ownerId"));
		m_OwnerName = ConvertJson.ToString(data.GetValue("ownerName"));
		m_OwnerAllianceAcronym = ConvertJson.ToString(data.GetValue("ownerAllianceAcronym"));
	}
}
