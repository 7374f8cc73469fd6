using SimpleJson;

/// <summary>
/// Base class for a report message produced server side and sent between two parties.
/// </summary>
public abstract class Report
{
	public Report(JSONNode report)
	{
		m_Id = ConvertJson.ToInt32(report.GetValue("id"));
		m_Read = ConvertJson.ToBoolean(report.GetValue("read"));
		m_Timestamp = ConvertJson.ToString(report.GetValue("timestamp"));
		m_Type = ConvertJson.ToString(report.GetValue("type"));
	}

	private int m_Id;
	public int Id 
	{
		get { return m_Id;}
	}

	private bool m_Read;
	public bool IsRead 
	{
		get { return m_Read;}
	}

	private string m_Timestamp;
	public string Timestamp 
	{
		get { return m_Timestamp;}
	}

	private string m_Type;
	public string Type 
	{
		get { return m_Type;}
	}
}
