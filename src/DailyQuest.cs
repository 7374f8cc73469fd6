/*
 * Parses a daily quest node into its id, its status and a name-to-amount rewards map; the status
 * stays settable. GetRewardValue turns a Reward enum name into its camelCase key and returns 0
 * when the quest has no such reward.
 */
using System.Collections.Generic;
using SimpleJson;

// Daily quest node: {"id", "status" (0 available, 1 started, 2 completed), "rewards": {"power", "experience", "food", "iron",
// "loyalty", "silver", "stone", "wood"}}.
public class DailyQuest
{
	public enum Reward
	{
		Power,
		Experience,
		Food,
		Iron,
		Loyalty,
		Silver,
		Stone,
		Wood
	}

	public enum Status
	{
		Available,
		Started,
		Completed
	}

	private Dictionary<string, int> m_Rewards = new Dictionary<string, int>();

	public DailyQuest(JSONNode quest)
	{
		Id = ConvertJson.ToInt32(quest.GetValue("id"));
		// Cast straight to the enum in declaration order, so 1 becomes Started.
		QuestStatus = (Status)ConvertJson.ToInt32(quest.GetValue("status"));
		JSONNode rewards = quest.GetValue("rewards");
		if (rewards != null)
		{
			foreach (KeyValuePair<string, JSONNode> reward in rewards.NodesWithKeys)
			{
				m_Rewards[reward.Key] = ConvertJson.ToInt32(reward.Value);
			}
		}
	}

	public int Id { get; private set; }

	public Status QuestStatus { get; set; }

	public int GetRewardValue(Reward reward)
	{
		string name = reward.ToString();
		int value;
		// Lower-cases only the first letter, so Experience looks up experience.
		m_Rewards.TryGetValue(char.ToLowerInvariant(name[0]) + name.Substring(1), out value);
		return value;
	}
}
