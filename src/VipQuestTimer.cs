/*
 * A queue timer for VIP quests that adds only its localized description and the type string
 * "vipQuest" to what QueueTimer provides.
 */
using SimpleJson;

public class VipQuestTimer : QueueTimer
{
	public VipQuestTimer(JSONNode timerObject) : base(timerObject)
	{
	}

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.VipQuest; }
	}

	public override string GetStringType()
	{
		return "vipQuest";
	}
}
