using UnityEngine;

//---Research Categories
[System.Serializable]
public class ResearchCategories
{
	public GameObject Economy;
	public GameObject Military;
	public GameObject Combat;
}

public class UIResearchTrees : MonoBehaviour {
	
	//---Editor variables
	public ResearchCategories researchCategories;
	ResearchTypes.Category researchCategory;
	public GameObject content;	
	public UILabel windowTitleLabel;
	public UILabel windowTip;
	
	
	//---Scripts methods

	//Set the parameter of the current window.
    public void SetResearchCategory (ResearchTypes.Category category)
    {
		researchCategory = category;

		//Update the Title label according to the category
		switch (category)
		{
			case ResearchTypes.Category.Economy:
				windowTitleLabel.text = I2.Loc.ScriptLocalization.Economy;
				break;
			case ResearchTypes.Category.Military:
				windowTitleLabel.text = I2.Loc.ScriptLocalization.Military;
				break;
			case ResearchTypes.Category.Combat:
				windowTitleLabel.text = I2.Loc.ScriptLocalization.Combat;
				break;
		}		
		UIWindow.Show(GameManager.Instance.uiWindows.researchTrees);
	}
	
	//The OnEnable Method is used to Update the display of the current window.
	public void OnEnable ()
    {
		//Deactivate everything
		NGUITools.SetActiveChildren(content, false);
        NGUITools.SetActive(windowTip.transform.parent.gameObject, true);
		//Activate the Corresponding Category.
		switch (researchCategory)
		{
			case ResearchTypes.Category.Economy:
				NGUITools.SetActive(researchCategories.Economy, true);
				UpdateResearchesStatus(researchCategories.Economy);
				break;
			case ResearchTypes.Category.Military:
				NGUITools.SetActive(researchCategories.Military, true);
				UpdateResearchesStatus(researchCategories.Military);
				break;
			case ResearchTypes.Category.Combat:
				NGUITools.SetActive(researchCategories.Combat, true);
				UpdateResearchesStatus(researchCategories.Combat);
				break;
		}		
	}
	
	//This method should update the Research Item state according to the player research levels.
	public void UpdateResearchesStatus (GameObject researchCat) 
	{
		//Go through all the children of the category gameobject
		foreach(Transform child in researchCat.transform)
		{
			//Try to get the UIResearchItem component
			UIResearchItem uiResearch = child.gameObject.GetComponent<UIResearchItem>();
			if( uiResearch != null)
			{
				uiResearch.UpdateItem();
			}
		}
	}
}
