/*
 * Reads a building upgrade timer from a server node, taking the tile, building type, level and
 * help count after the QueueTimer constructor has read its own keys; a missing key leaves its
 * field at 0. Its overrides give the upgrade description, the type string "upgrade", the help
 * status from the help count, and a city-view metric for a help request.
 */
using SimpleJson;

// Building upgrade timer node: QueueTimer keys plus "tile_id", "type" (building type), "level", "helps_requested".
public class UpgradeBuildingTimer : QueueTimer
{
	private int m_TileId;
	private int m_TypeId;
	private int m_Level;
	private ushort m_HelpsRequested;

	public UpgradeBuildingTimer(JSONNode timerObject) : base(timerObject)
	{
		object obj;
		if (timerObject.TryGetValue("tile_id", out obj))
		{
			m_TileId = ConvertJson.ToInt32(obj);
		}
		if (timerObject.TryGetValue("type", out obj))
		{
			m_TypeId = ConvertJson.ToInt32(obj);
		}
		if (timerObject.TryGetValue("level", out obj))
		{
			m_Level = ConvertJson.ToInt32(obj);
		}
		if (timerObject.TryGetValue("helps_requested", out obj))
		{
			m_HelpsRequested = ConvertJson.ToUInt16(obj);
		}
	}

	public int TileId
	{
		get { return m_TileId; }
	}

	public int TypeId
	{
		get { return m_TypeId; }
	}

	public int Level
	{
		get { return m_Level; }
	}

	public ushort HelpsRequested
	{
		get { return m_HelpsRequested; }
		set { m_HelpsRequested = value; }
	}

	public override string Description
	{
		// Joined with single spaces, for example the Upgrade text, the entry of
		// BuildingsTypes.names at index m_TypeId, the Level text and 3.
		get { return I2.Loc.ScriptLocalization.Upgrade + " " + BuildingsTypes.names[m_TypeId] + " " + I2.Loc.ScriptLocalization.Level + " " + m_Level; }
	}

	public override bool isHelpRequested()
	{
		// Any nonzero count, whether read from the node or set later through HelpsRequested,
		// counts as a help request.
		return m_HelpsRequested > 0;
	}

	public override string GetStringType()
	{
		return "upgrade";
	}

	public override void Log()
	{
		MetricsManagerHandler.Log_ActionCityView(new string[] {"Request Help", "Request Help Building"});
	}
}
