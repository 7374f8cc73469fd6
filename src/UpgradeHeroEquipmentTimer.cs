/*
 * Reads an equipment upgrade timer from a server node after the QueueTimer constructor has read
 * its keys, keeping the equipment id, level and help count, each 0 when its key is missing. Its
 * overrides give a fixed localized description, the type string "upgradeEquipment" and a city-view
 * metric for a help request.
 */
using SimpleJson;

// Equipment upgrade timer node: QueueTimer keys plus "id" (equipment id), "level", "helps_requested".
public class UpgradeHeroEquipmentTimer : QueueTimer
{
	private int m_EquipmentId;
	private int m_Level;
	private ushort m_HelpsRequested;

	public UpgradeHeroEquipmentTimer(JSONNode timerObject) : base(timerObject)
	{
		object obj;
		if (timerObject.TryGetValue("id", out obj))
		{
			m_EquipmentId = ConvertJson.ToInt32(obj);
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

	public int EquipmentId
	{
		get { return m_EquipmentId; }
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
		get { return I2.Loc.ScriptLocalization.EquipmentUpgradeProcessBar; }
	}

	public override bool isHelpRequested()
	{
		// Help counts as requested once the count is above 0, whether it was read from the node or
		// set later.
		return m_HelpsRequested > 0;
	}

	public override string GetStringType()
	{
		return "upgradeEquipment";
	}

	public override void Log()
	{
		MetricsManagerHandler.Log_ActionCityView(new string[] {"Request Help", "Request Help Equipment"});
	}
}
