/*
 * Holds a city quest's id, the category the caller assigns, and its rewards as a name-to-amount
 * map. Reward values are looked up by turning the Reward enum name into its camelCase key. The
 * short description is a localization term built from the id, and a static overload reaches it
 * without an instance.
 */
using System.Collections.Generic;
using SimpleJson;

// City quest node: {"id", "rewards": {"power", "experience", "food", "iron", "loyalty", "silver", "stone", "wood", "gold"}}.
public class CityQuest
{
	public enum Category
	{
		None,
		Completed,
		Build,
		Train,
		Research,
		Miscellaneous
	}

	public enum Reward
	{
		Power,
		Experience,
		Food,
		Iron,
		Loyalty,
		Silver,
		Stone,
		Wood,
		Gold
	}

	private int m_Id;
	private Category m_Category;
	private Dictionary<string, int> m_Rewards = new Dictionary<string, int>();

	public CityQuest(JSONNode quest, Category category)
	{
		m_Id = ConvertJson.ToInt32(quest.GetValue("id"));
		m_Category = category;
		JSONNode rewards = quest.GetValue("rewards");
		if (rewards != null)
		{
			foreach (KeyValuePair<string, JSONNode> reward in rewards.NodesWithKeys)
			{
				m_Rewards[reward.Key] = ConvertJson.ToInt32(reward.Value);
			}
		}
	}

	public int GetID()
	{
		return m_Id;
	}

	public Category GetQuestCategory()
	{
		return m_Category;
	}

	public int GetRewardValue(Reward reward)
	{
		string name = reward.ToString();
		int value;
		// Gold looks up gold; a reward absent from the node returns 0.
		m_Rewards.TryGetValue(char.ToLowerInvariant(name[0]) + name.Substring(1), out value);
		return value;
	}

	public string GetShortDescription()
	{
		return GetShortDescription(m_Id);
	}

	public static string GetShortDescription(int id)
	{
		// Id 12 looks up the term QuestShortDescription12.
		return I2.Loc.ScriptLocalization.Get("QuestShortDescription" + id);
	}
}
