/*
 * Facade over the construction and research requirement tables. Each query takes a RequirementType
 * and forwards the type and level to the matching table. Construction is chosen only for
 * Construction; any other value goes to research.
 */
using System.Collections.Generic;

using SimpleJson;

public class Requirements
{
	public enum RequirementType
	{
		Construction,
		Research
	}

	public Requirements(ConstructionRequirements constructionRequirements, ResearchRequirements researchRequirements)
	{
		ConstructionRequirements = constructionRequirements;
		ResearchRequirements = researchRequirements;
	}

	public ConstructionRequirements ConstructionRequirements { get; private set; }

	public ResearchRequirements ResearchRequirements { get; private set; }

	/// <summary>
	/// Returns whatever the table reports for that type and level; no range check happens here.
	/// </summary>
	public int getTimeNeeded(RequirementType requirementType, int type, int level)
	{
		return requirementType == RequirementType.Construction ? ConstructionRequirements.getTimeNeeded(type, level) : ResearchRequirements.getTimeNeeded(type, level);
	}

	/// <summary>
	/// The enumerator is returned unstarted; callers step through its key/value pairs with
	/// MoveNext.
	/// </summary>
	public IEnumerator<KeyValuePair<string, JSONNode>> getBuildingsNeeded(RequirementType requirementType, int type, int level)
	{
		return requirementType == RequirementType.Construction ? ConstructionRequirements.getBuildingsNeeded(type, level) : ResearchRequirements.getBuildingsNeeded(type, level);
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getResourcesNeeded(RequirementType requirementType, int type, int level)
	{
		return requirementType == RequirementType.Construction ? ConstructionRequirements.getResourcesNeeded(type, level) : ResearchRequirements.getResourcesNeeded(type, level);
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getRewards(RequirementType requirementType, int type, int level)
	{
		return requirementType == RequirementType.Construction ? ConstructionRequirements.getRewards(type, level) : ResearchRequirements.getRewards(type, level);
	}

	public IEnumerator<KeyValuePair<string, JSONNode>> getBonuses(RequirementType requirementType, int type, int level)
	{
		// Research bonuses come from ResearchRequirements.getBonus; both branches yield the same
		// enumerator type.
		return requirementType == RequirementType.Construction ? ConstructionRequirements.getBonuses(type, level) : ResearchRequirements.getBonus(type, level);
	}

	public JSONNode GetItemsNeeded(RequirementType requirementType, int type, int level)
	{
		// Only construction has item requirements. Research always yields null, so callers must
		// handle null.
		return requirementType == RequirementType.Construction ? ConstructionRequirements.GetItemsNeeded(type, level) : null;
	}
}
