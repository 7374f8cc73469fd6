/*
 * Marks the kingdom panel as the active view while it is enabled, and hides the main gold button
 * until it is disabled again.
 */
using UnityEngine;

public class UIKingdomView : MonoBehaviour
{
	private UIPanel		kingdomPanel;
	
	void Awake()
	{
		kingdomPanel = GetComponent<UIPanel>();
	}

	void OnDisable()
	{
		NGUITools.SetActive(GameManager.Instance.uiComponents.mainGoldButton, true);
	}
	
	void OnEnable()
	{
		GameManager.activeView = kingdomPanel;
		NGUITools.SetActive(GameManager.Instance.uiComponents.mainGoldButton, false);
	}
}
