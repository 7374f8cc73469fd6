/*
 * Fills one category panel of the items window with store or owned items. The panel works out what
 * to show from the names of its parent and of itself. A name requested through ScrollToItem is
 * held until the next OnEnable. After the end of that frame, a coroutine waits until IRefreshView
 * has loaded items, centers the scroll view on the matching child and plays a punch animation on
 * it. isContentLoaded connects the two coroutines. It is cleared on every enable and set only when
 * a non-empty list has been displayed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class UIItemsTabContent : UIScrollableUIItemsList
{
    private enum ItemClass
	{
		Store,
		MyItems
	}

	private enum ItemType
	{
		Special,
		Resource,
		SpeedUp,
		War,
		Treasure
	}

	public GameObject noItemsContainer;
	public UICenterOnChild centerOnChild;

	private ItemClass itemClass;
	private string windowName;
	private bool isContentLoaded = false;
	public string itemToScroll = string.Empty;
    
	void Awake()
	{
		grid = GetComponentInChildren<UIGrid>();
		if (scrollView == null)
		{
			scrollView = GetComponent<UIScrollView>();
		}
		// Both prefabs come from the shared UIItems component, so every tab builds its rows from
		// the same assets.
		myItemPrefab = GameManager.Instance.uiScripts.uiItems.itemPrefab;
		storeItemPrefab = GameManager.Instance.uiScripts.uiItems.itemStorePrefab;
    }

	public void ScrollToItem(string itemName)
	{
		// Only stores the name. The scroll takes place the next time this panel is enabled.
		itemToScroll = itemName;
	}

	IEnumerator IScrollToItem(string itemName)
	{
		centerOnChild.enabled = true;
		yield return new WaitForEndOfFrame();
		// Checks once per frame until items are displayed, and keeps waiting while the category is
		// empty.
		while(!isContentLoaded)
			yield return null;
		Transform item = grid.transform.Find(itemName);
		if(item != null)
			ScrollView(item);
	}
	
	public void ScrollView(Transform _transform)
	{
		centerOnChild.enabled = true;
		// Removing each handler before adding it keeps it subscribed only once, however many times
		// ScrollView is called.
		centerOnChild.onCenter -= OnScroll;
		centerOnChild.onCenter += OnScroll;
		centerOnChild.onFinished -= OnScrollComplete;
		centerOnChild.onFinished += OnScrollComplete;
		centerOnChild.CenterOn(_transform);
		// The centering component is switched off again right after CenterOn is requested, so it
		// does not keep pulling the view.
		centerOnChild.enabled = false;
		HighlightItem(_transform);
	}

	void OnScroll(GameObject go)
	{
		scrollView.RestrictWithinBounds(true);
	}

	void OnScrollComplete()
	{
		centerOnChild.enabled = false;
	}

	void HighlightItem(Transform _transform)
	{
		// After a one-second delay the item scale is punched by 0.1 on x and y over one second,
		// with vibrato 2 and elasticity 0.2, and this repeats three times.
		_transform.DOPunchScale(new Vector3(0.1f, 0.1f), 1, 2, 0.2f).SetDelay(1).SetLoops(3);
	}

	

	void OnEnable()
	{
		// The scroll check first waits for the end of the frame, so clearing isContentLoaded on
		// the next line still happens before the check reads it.
		StartCoroutine(CheckForScrollingItem());
		isContentLoaded = false;
		RefreshView();
		if (scrollView != null)
		{
			scrollView.ResetPosition();
			scrollView.SetDragAmount(0, 0, true);
		}
	}

	IEnumerator CheckForScrollingItem()
	{
		yield return new WaitForEndOfFrame();
		if(!string.IsNullOrEmpty(itemToScroll))
		{
			StartCoroutine(IScrollToItem(itemToScroll));
			// The name is cleared so that a later enable does not scroll again.
			itemToScroll = string.Empty;
		}
	}

	void OnDisable()
	{
		itemToScroll = string.Empty;
		if(centerOnChild != null)
        	centerOnChild.enabled = false;
	}

	override public IEnumerator IRefreshView()
	{

		string parentName = gameObject.transform.parent.gameObject.name;
		// Only a parent named exactly "My Items - Tab Content" selects owned items; any other
		// parent name selects the store.
		if (parentName == "My Items - Tab Content")
		{
			itemClass = ItemClass.MyItems;
		}
		else
		{
			itemClass = ItemClass.Store;
		}

		
		windowName = gameObject.name;

		yield return new WaitForEndOfFrame();



		List<Item> receivedItems = new List<Item>();

		switch (itemClass)
		{
		case ItemClass.MyItems:
		{
			// The panel's own name selects the category. A name that matches no case leaves the
			// list empty, and the no-items container is shown.
			switch (windowName)
			{
			case "1. Special":
			{
				receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Special);

				break;
			}

			case "2. Resources":
			{
				receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Resource);
					
					break;
			}

			case "3. Speed Ups":
			{
				receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Speedup);

				break;
			}

			case "4. War":
			{
				receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.War);

				break;
			}

			case "5. Treasures":
			{
				receivedItems = Game.Instance.Items.GetMyItems(ItemsHandler.ItemCategory.Tresure);
					
					break;
			}
			}

			break;
		}

		case ItemClass.Store:
		{
			switch (windowName)
			{
			case "1. Special":
			{
				receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Special);
					
					break;
			}

			case "2. Resources":
			{
				receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Resource);
					
					break;
			}

			case "3. Speed Ups":
			{
				receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Speedup);

				break;
			}

			case "4. War":
			{
				receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.War);

				break;
			}

			case "5. Treasures":
			{
				receivedItems = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Tresure);
					
					break;
			}
			}

			break;
		}
		}

		// Book-of-war packs are removed from every tab here.
		receivedItems = receivedItems.Where(x => !(x is ItemBookOfWarPack)).ToList();
		
		if (receivedItems.Count > 0)
		{
			noItemsContainer.SetActive(false);
            // Rows are sorted by OrderIndex, and ties are broken by Quantity, both ascending.
            DisplayContent(receivedItems.OrderBy(y => y.OrderIndex).ThenBy(x => x.Quantity).ToList(), false);
			isContentLoaded = true;
		}
		else
		{
			ClearWindow();
			noItemsContainer.SetActive(true);
		}
	}

	protected override void SetMyItem(Item item, UIItem uiItem)
	{
		// The second argument is false only for ItemSpeedUp and ItemMarchSpeedUp items.
		item.SetItemForDisplay(uiItem, !(item is ItemSpeedUp) && !(item is ItemMarchSpeedUp));

	}

	protected override void SetStoreItem(Item item, UIItem uiItem)
	{
		item.SetItemForBuy(uiItem);
	}

}
