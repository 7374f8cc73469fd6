/*
 * Refreshes every active tab of the resources items window, and refreshes the quantity plan only
 * when that window is showing.
 */
using UnityEngine;

public class UIResourcesItems : MonoBehaviour
{
	public GameObject myItemPrefab;
	public GameObject storeItemPrefab;

	public void UpdateCurrentTab()
	{
		// Without the includeInactive flag, only active tabs are found.
		foreach (UIResourceItemsTabContent tab in GameManager.Instance.uiWindows.resourcesItems.GetComponentsInChildren<UIResourceItemsTabContent>())
		{
			tab.RefreshView();
		}
		UIResourcesItemsAmount amount = GameManager.Instance.uiWindows.resourcesItemsQuantity.GetComponent<UIResourcesItemsAmount>();
		if (amount.gameObject.activeInHierarchy)
		{
			amount.UpdateView();
		}
	}
}
