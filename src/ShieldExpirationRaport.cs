using SimpleJson;

/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side for a shielded player when their shield fades away.
/// </summary>
public class ShieldExpirationRaport : Report
{
	public ShieldExpirationRaport(JSONNode report)
		: base(report)
	{
        JSONNode details = (JSONNode)report.GetValue("details");
		ReasonType = ConvertJson.ToString(details.GetValue ("reason"));
		ShieldType = ConvertJson.ToInt32(details.GetValue ("seconds"));
		ReasonPlayer = details.ContainsKey("playerName");
		if(ReasonPlayer) 
		{
			ReasonPlayerName = ConvertJson.ToString(details.GetValue ("playerName"));
		}
		ReasonReplace = details.ContainsKey("newSeconds");
		if(ReasonReplace) 
		{
			ReasonReplaceTime = ConvertJson.ToInt32(details.GetValue ("newSeconds"));
		}
	}

	public string ReasonType { get; private set; }
	public bool ReasonPlayer { get; private set; }
	public bool ReasonReplace { get; private set; }

	public string ReasonPlayerName { get; private set; }
	public int ReasonReplaceTime  { get; private set; }

	public int ShieldType { get; private set; }
}
