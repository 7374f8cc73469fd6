/*
 * Holds, for the store and for the player's own items, the panel and tab button of each of the
 * five item categories. These panels are assigned in the Inspector through two serializable
 * groups. UIItems also exposes the row prefabs, which UIItemsTabContent reads in Awake.
 * ReloadCurrentTab finds the visible panel and asks it to redraw.
 */
using UnityEngine;
using System;

[Serializable]
public class StoreItems
{
	public GameObject specialItems;
	public GameObject resourceItems;
	public GameObject speedUpItems;
	public GameObject warItems;
	public GameObject treasureItems;
	public UIButton specialItemsButton;
	public UIButton resourceItemsButton;
	public UIButton speedUpItemsButton;
	public UIButton warItemsButton;
	public UIButton treasureItemsButton;
}

[Serializable]
public class MyItems
{
	public GameObject specialItems;
	public GameObject resourceItems;
	public GameObject speedUpItems;
	public GameObject warItems;
	public GameObject treasureItems;
	public UIButton specialItemsButton;
	public UIButton resourceItemsButton;
	public UIButton speedUpItemsButton;
	public UIButton warItemsButton;
	public UIButton treasureItemsButton;
}


public class UIItems : MonoBehaviour
{
	/// <summary>
	/// Used as the row prefab for owned items, while itemStorePrefab is used for store rows.
	/// </summary>
	public GameObject itemPrefab;
	public GameObject itemStorePrefab;
	public GameObject resourcePackRowPrefab;
	public GameObject anchorObject;

	public UIButton goldButton;
	
	public StoreItems storeItems;
	public MyItems myItems;
	
	public UIToggle myItemsToggle;
	public UIToggle storeToggle;

    /// <summary>
    /// Checks the five store panels first and then the five owned-item panels, in category order,
    /// and refreshes only the first one that is active in the hierarchy and has a
    /// UIItemsTabContent. An active panel without that component is passed over and the search goes
    /// on. If no panel is active, nothing is refreshed.
    /// </summary>
    public void ReloadCurrentTab()
    {
        UIItemsTabContent tabController = null;
        if (storeItems.specialItems.activeInHierarchy)
        {
            tabController = storeItems.specialItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (storeItems.resourceItems.activeInHierarchy)
        {
            tabController = storeItems.resourceItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (storeItems.speedUpItems.activeInHierarchy)
        {
            tabController = storeItems.speedUpItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (storeItems.warItems.activeInHierarchy)
        {
            tabController = storeItems.warItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (storeItems.treasureItems.activeInHierarchy)
        {
            tabController = storeItems.treasureItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (myItems.specialItems.activeInHierarchy)
        {
            tabController = myItems.specialItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (myItems.resourceItems.activeInHierarchy)
        {
            tabController = myItems.resourceItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (myItems.speedUpItems.activeInHierarchy)
        {
            tabController = myItems.speedUpItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (myItems.warItems.activeInHierarchy)
        {
            tabController = myItems.warItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
        if (myItems.treasureItems.activeInHierarchy)
        {
            tabController = myItems.treasureItems.GetComponent<UIItemsTabContent>();
            if (tabController != null)
            {
                tabController.RefreshView();
                return;
            }
        }
    }
}
