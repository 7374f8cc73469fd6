/*
 * Parses an alliance or VIP quest node into id, status, title term, icon and duration, and copies
 * its rewards object into a name-to-amount dictionary. GetRewardValue maps a Reward enum member to
 * its camelCase JSON key, so the enum member names must match the reward keys in the node.
 */
using System.Collections.Generic;
using SimpleJson;

// Alliance / VIP quest node: {"id", "status" (0 available, 1 started, 2 completed), "title" (localization term), "icon" (sprite),
// "time" (seconds needed), "rewards": {"alliancePoints", "power", "experience", "food", "iron", "loyalty", "silver", "stone", "wood"}}.
public class AllianceQuest
{
	public enum Reward
	{
		AlliancePoints,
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

	private string m_Title;
	private Dictionary<string, int> m_Rewards = new Dictionary<string, int>();

	public AllianceQuest(JSONNode quest)
	{
		Id = ConvertJson.ToInt32(quest.GetValue("id"));
		// The integer is cast straight to the enum in declaration order: 0, 1 and 2 become
		// Available, Started and Completed.
		QuestStatus = (Status)ConvertJson.ToInt32(quest.GetValue("status"));
		m_Title = ConvertJson.ToString(quest.GetValue("title"));
		spriteName = ConvertJson.ToString(quest.GetValue("icon"));
		TimeNeeded = ConvertJson.ToInt32(quest.GetValue("time"));
		JSONNode rewards = quest.GetValue("rewards");
		if (rewards != null)
		{
			foreach (KeyValuePair<string, JSONNode> reward in rewards.NodesWithKeys)
			{
				// Indexer assignment, so a repeated key keeps its last value.
				m_Rewards[reward.Key] = ConvertJson.ToInt32(reward.Value);
			}
		}
	}

	public int Id { get; private set; }

	public Status QuestStatus { get; set; }

	public string spriteName { get; private set; }

	public int TimeNeeded { get; private set; }

	public string GetTitle()
	{
		// Only the term is stored and it is localized on each call, so the title follows the
		// current language.
		return I2.Loc.ScriptLocalization.Get(m_Title);
	}

	public int GetRewardValue(Reward reward)
	{
		string name = reward.ToString();
		int value;
		// Lower-cases only the first letter, so AlliancePoints looks up alliancePoints; a reward
		// absent from the node leaves value at 0.
		m_Rewards.TryGetValue(char.ToLowerInvariant(name[0]) + name.Substring(1), out value);
		return value;
	}
}
