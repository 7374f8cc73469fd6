/*
 * Static analytics entry points. Each passes a category and an array of tag strings to one private
 * Log, which joins the tags with " | " after a "[Metrics]" prefix.
 */
using UnityEngine;

// Analytics events: no analytics service is reachable here, so events are only written to the log.
public static class MetricsManagerHandler
{
	public enum AttackResult
	{
		Win,
		Lost,
		Draw
	}

	private static void Log(string category, string[] tags)
	{
		Debug.Log("[Metrics] " + category + ": " + string.Join(" | ", tags));
	}

	public static void Log_ActionCityView(params string[] tags)
	{
		Log("City View", tags);
	}

	public static void Log_ActionKingdomView(params string[] tags)
	{
		Log("Kingdom View", tags);
	}

	/// <summary>
	/// Tags follow a fixed order of result, troops lost, power lost; e.g. Win, 10, 500 logs
	/// "[Metrics] Attack Offensive: Win | 10 | 500".
	/// </summary>
	public static void Log_AttackOffensive(AttackResult result, int troopsLost, int powerLost)
	{
		Log("Attack Offensive", new string[] { result.ToString(), troopsLost.ToString(), powerLost.ToString() });
	}

	public static void Log_AttackDefensive(AttackResult result, int troopsLost, int powerLost)
	{
		Log("Attack Defensive", new string[] { result.ToString(), troopsLost.ToString(), powerLost.ToString() });
	}

	public static void Log_QuestCompleted(string questType, int questId)
	{
		Log("Quest Completed", new string[] { questType, questId.ToString() });
	}

	public static void Log_CollectQuestCompleted(string questType, int questId)
	{
		Log("Quest Collected", new string[] { questType, questId.ToString() });
	}
}
