using SimpleJson;

/// <summary>
/// This class holds the information that is extracted from a report message on the server
/// side when a player sends their troops out a field.
/// </summary>
public class GatherReport : Report
{	
	public GatherReport(JSONNode report)
		: base(report)
	{
        // Get specialised data about this particular type of report.
        JSONNode details = (JSONNode)report.GetValue("details");

        JSONNode tilePosition = (JSONNode)details.GetValue("fromTile");
        ResourcesObject = (JSONClass)details.GetValue("resources");
        ItemsObject = (JSONNode)details.GetValue("items");

        TileType = ConvertJson.ToByte(tilePosition.GetValue("resourceType"));
        TileLevel = ConvertJson.ToByte(tilePosition.GetValue("resourceLevel"));

        foreach (var resource in ResourcesObject)
        {
            ResourceName = ResourcesTypes.names[ConvertJson.ToByte(resource.Key)];
            ResourceAmount = ConvertJson.ToInt32(resource.Value);
        }

	}


	public string ResourceName { get; private set; }
	public int ResourceAmount { get; private set; }
	public JSONClass ResourcesObject  {get; private set;}
	public JSONNode ItemsObject  {get; private set;}

    public byte TileType { get; private set; }
	public byte TileLevel { get; private set; }

}
