/*
 * Fills one resource tab with the player's owned and store items for a single resource type. The
 * tab's GameObject name selects the type. Awake finds the grid and scroll view and borrows both
 * item prefabs from the resources-items window. Every enable triggers a refresh.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class UIResourceItemsTabContent : UIScrollableUIItemsList{
	
	private string windowName;
	
	public enum ItemType
	{
		Food = 0,
		Iron = 1,
		Silver = 2,
		Stone = 3,
		Wood = 4,
	}

	#region Overridden MonoBehaviour methods
	/// <summary>
	/// The scroll view is looked up on this object only if none was assigned in the inspector.
	/// </summary>
	void Awake()
	{
		grid = GetComponentInChildren<UIGrid>();		
		if (scrollView == null) 
			scrollView = GetComponent<UIScrollView>();	
		myItemPrefab = GameManager.Instance.uiWindows.resourcesItems.GetComponent<UIResourcesItems>().myItemPrefab;
		storeItemPrefab = GameManager.Instance.uiWindows.resourcesItems.GetComponent<UIResourcesItems>().storeItemPrefab;
	}

	void OnEnable()
	{
		RefreshView();
	}	
	#endregion
	
	#region Implemented abstract methods	
	/// <summary>
	/// Runs one frame later. The object name must match one of the five labels exactly, for example
	/// "3. Silver"; any other name leaves the list empty, so an empty tab is displayed.
	/// </summary>
	public override IEnumerator IRefreshView()
	{		
		yield return new WaitForEndOfFrame();
		windowName = gameObject.name;
		var receivedItems = new System.Collections.Generic.List<Item>();
		switch(windowName)
		{
		case "1. Food":
			receivedItems = Game.Instance.Items.GetMyAndStoreItems (ItemsHandler.ItemCategory.Resource);
			// Each case keeps only ItemResource entries of the matching resource type and drops
			// every other item.
			receivedItems.RemoveAll(x => !(x is ItemResource) || (((ItemResource)x).Type!= ResourcesTypes.FOOD));
			break;
		case "2. Iron":
			receivedItems = Game.Instance.Items.GetMyAndStoreItems (ItemsHandler.ItemCategory.Resource);
			receivedItems.RemoveAll(x => !(x is ItemResource) || (((ItemResource)x).Type!= ResourcesTypes.IRON));
			break;
		case "3. Silver":
			receivedItems = Game.Instance.Items.GetMyAndStoreItems (ItemsHandler.ItemCategory.Resource);
			receivedItems.RemoveAll(x => !(x is ItemResource) || (((ItemResource)x).Type!= ResourcesTypes.SILVER));
			break;
		case "4. Stone":
			receivedItems = Game.Instance.Items.GetMyAndStoreItems (ItemsHandler.ItemCategory.Resource);
			receivedItems.RemoveAll(x => !(x is ItemResource) || (((ItemResource)x).Type!= ResourcesTypes.STONE));
			break;
		case "5. Wood":
			receivedItems = Game.Instance.Items.GetMyAndStoreItems (ItemsHandler.ItemCategory.Resource);
			receivedItems.RemoveAll(x => !(x is ItemResource) || (((ItemResource)x).Type!= ResourcesTypes.WOOD));
			break;
		}
				
		// Items are sorted by ItemKind and then by Quantity, both ascending, before they are
		// displayed.
		DisplayContent (receivedItems.OrderBy (x => x.ItemKind).ThenBy (y => y.Quantity).ToList());
	}
	#endregion

}
