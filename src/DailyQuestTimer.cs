/*
 * Daily quest queue timer, giving a localized description and the type string "dailyQuest".
 */
using SimpleJson;

public class DailyQuestTimer : QueueTimer
{
	public DailyQuestTimer(JSONNode timerObject) : base(timerObject)
	{
	}

	public override string Description
	{
		get { return I2.Loc.ScriptLocalization.DailyQuest; }
	}

	public override string GetStringType()
	{
		return "dailyQuest";
	}
}
