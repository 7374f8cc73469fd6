/*
 * Answers building-config questions from the buildings node. Each lookup walks the type, then the
 * level, then an attribute or the requirements sub-node, using the decimal strings of the type and
 * level as keys. A missing step yields null, which the public methods turn into a null enumerator,
 * 0 or false. Callers must therefore null-check the enumerators before iterating. GetMaxLevel
 * scans the numeric keys of a type node.
 */
using System.Collections.Generic;

using SimpleJson;

// Config "buildings": {"<type>": {"canDemolish": bool, "<level>": {"requirements": {"resources": {"<resource>": n},
// "buildings": {"<type>": level}, "items": [{"id", "amount"}]}, "rewards": {...}, "bonus": {...},
// "timeToComplete": s, "income": n, "scoutCost": n}}}
public class ConstructionRequirements
{
	/// <summary>
	/// The whole config node, which every lookup reads.
	/// </summary>
	private JSONNode constructionRequirements;

	public ConstructionRequirements(JSONNode constructionRequirements)
	{
		this.constructionRequirements = constructionRequirements;
	}

	private JSONNode GetLevelNode(int buildingType, int level)
	{
		object typeNode, levelNode;
		// The keys are strings, so the ints are turned into text: type 5, level 3 reads
		// ["5"]["3"]. The null check also covers a type key whose value is null.
		if (constructionRequirements != null &&
			constructionRequirements.TryGetValue(buildingType.ToString(), out typeNode) && typeNode != null &&
			((JSONNode)typeNode).TryGetValue(level.ToString(), out levelNode))
		{
			return (JSONNode)levelNode;
		}
		return null;
	}

	private JSONNode GetNeeded(int buildingType, int level, string name)
	{
		JSONNode levelNode = GetLevelNode(buildingType, level);
		object requirementsNode, neededNode;
		// Reads levelNode.requirements[name]; it serves resources, buildings and items.
		if (levelNode != null && levelNode.TryGetValue("requirements", out requirementsNode) && requirementsNode != null &&
			((JSONNode)requirementsNode).TryGetValue(name, out neededNode))
		{
			return (JSONNode)neededNode;
		}
		return null;
	}

	private JSONNode GetAttribute(int buildingType, int level, string name)
	{
		JSONNode levelNode = GetLevelNode(buildingType, level);
		object valueNode;
		// Unlike GetNeeded, this reads straight from the level node, for rewards, bonus,
		// timeToComplete, income and scoutCost.
		if (levelNode != null && levelNode.TryGetValue(name, out valueNode))
		{
			return (JSONNode)valueNode;
		}
		return null;
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getResourcesNeeded(int buildingType, int level)
	{
		JSONNode resources = GetNeeded(buildingType, level, "resources");
		// Returns a bare enumerator, not an enumerable, or null when the level has no resources.
		// The caller must null-check it and drive MoveNext.
		return resources != null ? resources.NodesWithKeys.GetEnumerator() : null;
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getBuildingsNeeded(int buildingType, int level)
	{
		JSONNode buildings = GetNeeded(buildingType, level, "buildings");
		return buildings != null ? buildings.NodesWithKeys.GetEnumerator() : null;
	}

	public JSONNode GetItemsNeeded(int buildingType, int level)
	{
		// Returned as the raw node, without conversion.
		return GetNeeded(buildingType, level, "items");
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getRewards(int buildingType, int level)
	{
		JSONNode rewards = GetAttribute(buildingType, level, "rewards");
		return rewards != null ? rewards.NodesWithKeys.GetEnumerator() : null;
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getBonuses(int buildingType, int level)
	{
		JSONNode bonus = GetAttribute(buildingType, level, "bonus");
		return bonus != null ? bonus.NodesWithKeys.GetEnumerator() : null;
	}

	public int getTimeNeeded(int buildingType, int level)
	{
		JSONNode time = GetAttribute(buildingType, level, "timeToComplete");
		// A missing timeToComplete yields 0.
		return time != null ? ConvertJson.ToInt32(time) : 0;
	}

	public long getBuildingIncome(int buildingType, int level)
	{
		JSONNode income = GetAttribute(buildingType, level, "income");
		return income != null ? ConvertJson.ToInt64(income) : 0;
	}

	public uint GetEmbassyReinforceCapacity(byte level)
	{
		// The byte level widens to int for the lookup; reinforceCapacity sits inside the embassy
		// level's rewards.
		JSONNode rewards = GetAttribute(BuildingsTypes.EMBASSY, level, "rewards");
		object capacity;
		if (rewards != null && rewards.TryGetValue("reinforceCapacity", out capacity))
		{
			// capacity is the raw object from TryGetValue; ConvertJson accepts either a JSONNode
			// or a primitive.
			return ConvertJson.ToUInt32(capacity);
		}
		return 0;
	}

	public uint GetScoutCost(byte watchtowerLevel)
	{
		JSONNode cost = GetAttribute(BuildingsTypes.WATCHTOWER, watchtowerLevel, "scoutCost");
		return cost != null ? ConvertJson.ToUInt32(cost) : 0;
	}

	public int GetMaxLevel(int buildingType)
	{
		object typeNode;
		int maxLevel = 0;
		if (constructionRequirements != null && constructionRequirements.TryGetValue(buildingType.ToString(), out typeNode) && typeNode != null)
		{
			foreach (KeyValuePair<string, JSONNode> levelNode in ((JSONNode)typeNode).NodesWithKeys)
			{
				int level;
				// Non-numeric keys such as canDemolish fail TryParse and are skipped. With levels
				// 1 to 25 the result is 25; with none it is 0.
				if (int.TryParse(levelNode.Key, out level) && level > maxLevel)
				{
					maxLevel = level;
				}
			}
		}
		return maxLevel;
	}

	public bool CanDemolish(int buildingType)
	{
		object typeNode, canDemolish;
		if (constructionRequirements != null && constructionRequirements.TryGetValue(buildingType.ToString(), out typeNode) && typeNode != null &&
			((JSONNode)typeNode).TryGetValue("canDemolish", out canDemolish))
		{
			// A missing type or flag means the building cannot be demolished.
			return ConvertJson.ToBoolean(canDemolish);
		}
		return false;
	}
}
