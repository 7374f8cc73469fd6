using SimpleJson;

/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side for a royal tax when the crown taxes the resources from the player.
/// </summary>
public class KingTaxReport : Report
{
	public KingTaxReport(JSONNode report) 
		: base(report)
	{
        JSONNode details = (JSONNode)report.GetValue("details");

        TradedResources = (JSONNode)details.GetValue("resources");
    }


	public JSONNode TradedResources {get; private set;}

}
