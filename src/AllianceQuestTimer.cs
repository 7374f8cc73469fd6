/*
 * A queue timer for alliance quests that adds a localized description and the "allianceQuest" type
 * string to QueueTimer.
 */
using SimpleJson;

public class AllianceQuestTimer : QueueTimer
{
	public AllianceQuestTimer(JSONNode timerObject) : base(timerObject)
	{
	}

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.AllianceQuest; }
	}

	public override string GetStringType()
	{
		return "allianceQuest";
	}
}
