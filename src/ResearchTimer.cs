/*
 * Queue timer for a research in progress, built from a JSON object the base class also reads. It
 * adds the research type, level and help counts. The localized description is fixed at
 * construction.
 */
using SimpleJson;
using I2.Loc;

public class ResearchTimer : QueueTimer
{
	private byte m_TypeId;
	private byte m_Level;

	private ushort m_HelpsRequested;
	private ushort m_HelpsReceived;

	private string m_Description;

	/// <summary>
	/// Each field stays 0 when its key is absent from the JSON.
	/// </summary>
	public ResearchTimer(JSONNode researchTimerObject) : base(researchTimerObject)
	{
		object jsonId;
		if (researchTimerObject.TryGetValue("type", out jsonId))
		{
			// Stored as a byte, so the type id must fit 0 to 255; it also indexes
			// ResearchTypes.names below.
			m_TypeId = ConvertJson.ToByte(jsonId);
		}

		object jsonLevel;
		if (researchTimerObject.TryGetValue("level", out jsonLevel))
		{
			m_Level = ConvertJson.ToByte(jsonLevel);
		}

		object jsonHelpsRequested;
		if (researchTimerObject.TryGetValue("helps_requested", out jsonHelpsRequested))
		{
			m_HelpsRequested = ConvertJson.ToUInt16(jsonHelpsRequested);
		}

		object jsonHelpReceived;
		if (researchTimerObject.TryGetValue("helps_received", out jsonHelpReceived))
		{
			m_HelpsReceived = ConvertJson.ToUInt16(jsonHelpReceived);
		}

		// Built once, for example "Research <name> Level 3"; changing help counts later does not
		// affect it.
		m_Description = I2.Loc.ScriptLocalization.Research + " " + ResearchTypes.names[m_TypeId] + " " + I2.Loc.ScriptLocalization.Level + " " + m_Level;
	}

	public byte TypeId
	{
		get{ return m_TypeId; }
	}

	public byte Level
	{
		get{ return m_Level; }
	}
	
	public ushort HelpsRequested
	{
		get{ return m_HelpsRequested; }
		set{ m_HelpsRequested = value; }
	}

	public ushort HelpReceived
	{
		get{ return m_HelpsReceived; }
		set{ m_HelpsReceived = value; }
	}

	public override string Description
	{
		get { return m_Description; }
	}

	/// <summary>
	/// Help counts as requested whenever at least one request was recorded, regardless of how many
	/// were received.
	/// </summary>
	public override bool isHelpRequested()
	{
		return m_HelpsRequested > 0;
	}

	public override string GetStringType ()
	{
		return "research";
	}

	public override void Log()
	{
		MetricsManagerHandler.Log_ActionCityView (new string[]{"Request Help", "Request Help Research"});
	}
}
