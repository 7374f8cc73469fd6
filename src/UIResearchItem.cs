/*
 * Displays one research node: its level as text and as a progress bar, plus a lock icon while its
 * prerequisite researches are unmet.
 */
using UnityEngine;
using SimpleJson;

[System.Serializable]
public class UIResearchItem : MonoBehaviour {

	public UISprite icon;
	public UISprite lockSprite;
	public UILabel researchNameLabel;
	public UIProgressBar levelProgressBar;
	public UILabel levelLabel;
	
    [SerializeField]
    public ResearchTypes.Type researchType;

	public void UpdateItem()
	{
		Research research = Game.Instance.Researches[(int)researchType];
		
		// Shows current level over max level. For example, level 3 of 10 gives "3/10" after the
		// localized level word, and the float division gives a bar value of 0.3.
		levelLabel.text = I2.Loc.ScriptLocalization.Level + " " + (int)research.CurrentLevel + "/" + (int)research.MaxLevel;
		levelProgressBar.value = (float)research.CurrentLevel / (float)research.MaxLevel;
		
		bool isTreeReqMet = areTreeRequirementsMet((int)researchType);
		
		if(isTreeReqMet)
		{
			lockSprite.enabled = false;
		}
		else
		{
			lockSprite.enabled = true;
		}
		
		//Temporary fix to disable the collider on max level items
		if (research.CurrentLevel == research.MaxLevel)
		{
			BoxCollider collider = GetComponent<BoxCollider>();
			if (collider != null)
				collider.enabled = false;
		}		
	}

	/// <summary>
	/// Checks the researches needed for level 1 of the given research. Each entry maps a research
	/// index to a required level, and any current level below its requirement returns false.
	/// </summary>
	public static bool areTreeRequirementsMet(int researchType)
	{
		//Then there must be no requirements.
		var requirementItemEnumerator = Game.Instance.Requirements.ResearchRequirements.getResearchesNeeded(researchType,1);
		if (requirementItemEnumerator != null)
		{
			//In this case, the item has requirements -> test them all
			while (requirementItemEnumerator.MoveNext())
			{
				if (ConvertJson.ToInt32(requirementItemEnumerator.Current.Value) > Game.Instance.Researches[ConvertJson.ToInt32(requirementItemEnumerator.Current.Key)].CurrentLevel)
				{
					return false;
				}
			}
		}

        return true;
	}
}
