using UnityEngine;

public class UIResearchCategory : MonoBehaviour {

	//Set in inspector
	public ResearchTypes.Category category;
}
