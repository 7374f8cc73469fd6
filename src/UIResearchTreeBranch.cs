/*
 * Draws a research-tree connector in its enabled or disabled form, depending on whether the
 * prerequisites of the research in condition are met, and re-checks each time the branch is
 * enabled.
 */
using UnityEngine;

public class UIResearchTreeBranch : MonoBehaviour {

    public GameObject enabledBranch;
	public GameObject disabledBranch;
	
	//The branch use the condition to calculate its state.
    [SerializeField]
    public ResearchTypes.Type condition;
	
	public void OnEnable () 
	{
        bool isTreeReqMet = UIResearchItem.areTreeRequirementsMet((int)condition);
		// Exactly one of the two branch objects is active after this check.
		if (isTreeReqMet)
		{
            enabledBranch.SetActive(true);
			disabledBranch.SetActive(false);
		}
		else
		{
            enabledBranch.SetActive(false);
			disabledBranch.SetActive(true);
		}
	}
}
