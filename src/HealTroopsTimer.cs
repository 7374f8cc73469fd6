/*
 * Heal queue timer that also counts help requests; isHelpRequested holds while the count is above
 * zero, and Log records a city-view metrics action for the heal help request.
 */
using SimpleJson;

// Heal timer node: QueueTimer keys plus "helps_requested".
public class HealTroopsTimer : QueueTimer
{
	private ushort m_HelpsRequested;

	public HealTroopsTimer(JSONNode timerObject) : base(timerObject)
	{
		object obj;
		// A node without the key leaves the count at 0, so isHelpRequested starts false.
		if (timerObject.TryGetValue("helps_requested", out obj))
		{
			m_HelpsRequested = ConvertJson.ToUInt16(obj);
		}
	}

	public ushort HelpsRequested
	{
		get { return m_HelpsRequested; }
		set { m_HelpsRequested = value; }
	}

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.HealProgressBar; }
	}

	public override bool isHelpRequested()
	{
		return m_HelpsRequested > 0;
	}

	public override string GetStringType()
	{
		return "heal";
	}

	public override void Log()
	{
		MetricsManagerHandler.Log_ActionCityView(new string[] {"Request Help", "Request Help Heal"});
	}
}
