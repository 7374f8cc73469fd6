/*
 * Builds and refreshes a scrolling NGUI grid of item rows from a list of Item objects.
 * DisplayContent filters the incoming list and compares it with the UIItem rows already under the
 * grid, keyed by item id. It then updates rows in place, removes one row whose owned amount just
 * reached zero, or destroys every row and rebuilds the grid. A rebuild clears rows through
 * ClearWindow, creates myItemPrefab or storeItemPrefab per kind, fills each row through the
 * virtual Set methods and stretches it with SetupAddedItem. Subclasses supply the prefabs and the
 * IRefreshView routine that RefreshView starts.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This list is used for displaying a list containing store items
/// Like: Armory, Storage, Cargo and Space station armory
/// </summary>
public class UIScrollableUIItemsList : MonoBehaviour
{
    public UIGrid grid;
    public UIScrollView scrollView;

    protected GameObject myItemPrefab;
    protected GameObject storeItemPrefab;

    public virtual void RefreshView()
    {
        // Unity cannot start a coroutine on an inactive object, so a hidden list skips the
        // refresh.
        if (gameObject.activeSelf)
        {
            StartCoroutine(IRefreshView());
        }
    }

    public virtual Vector3 ClearWindow()
    {
        // The panel position is taken before clearing so DisplayContent can restore the scroll
        // offset when the row count stays the same.
        Vector3 lastPosition = scrollView.panel.transform.localPosition;

        // The loop relies on each destroyed child leaving the grid's transform at once; otherwise
        // child 0 would stay the same object and the loop would not end.
        while (grid.gameObject.transform.childCount > 0)
        {
            NGUITools.Destroy(grid.gameObject.transform.GetChild(0).gameObject);
        }

        return lastPosition;
    }

    public virtual IEnumerator IRefreshView()
    {
        // The base routine only waits for the end of the frame; overrides do the actual reload.
        yield return new WaitForEndOfFrame();
    }

    protected virtual List<KeyValuePair<string, UIItem>> GetAddedObjects()
    {
        // Inactive rows are included so hidden ones still count against the incoming list; each
        // key is the row's item id as a string, matched against Item.Id in DisplayContent.
        return grid.gameObject.GetComponentsInChildren<UIItem>(true)
                                                    .Select(x => new KeyValuePair<string, UIItem>(x.Item.Id.ToString(), x))
                                                    .ToList();
    }


    protected void DisplayContent(List<Item> receivedItemsList, bool foundNewItemKind = false)
    {
        bool canOptimize = false;
        // Spring is turned off while rows are added or removed and turned back on at the end of
        // the method.
        scrollView.dragEffect = UIScrollView.DragEffect.Momentum;
        // Owned items with zero or negative amount are dropped, so their rows disappear when the
        // player runs out.
        List<Item> itemsToBeAdded = receivedItemsList.Where(x => !(x.ItemKind == Item.Kind.MyItem && x.Amount <= 0)).ToList();

        List<KeyValuePair<string, UIItem>> addedObjects = GetAddedObjects();

        // Special case checking for to see if an item that is in Mine but shouldn't have a button has changed from X to 0. X being non-zero
        if(!foundNewItemKind && addedObjects.Count == itemsToBeAdded.Count + 1)
        {
            // This is the one existing row whose id is absent from the filtered list; it is
            // removed here only if it is an owned item still showing amount 1. For example, with 8
            // rows and 7 incoming items, an owned item that went from 1 to 0 is found this way.
            KeyValuePair<string, UIItem> missingItemInMine = addedObjects.FirstOrDefault(x => !itemsToBeAdded.Any(y => y.Id == x.Key));

            if (!TypeHelper.IsDefault(missingItemInMine) && missingItemInMine.Value.Item.ItemKind == Item.Kind.MyItem && missingItemInMine.Value.Item.Amount == 1)
            {
                NGUITools.Destroy(missingItemInMine.Value.gameObject);
                // The coroutine runs up to its yield immediately, so the optimizer cache is
                // cleared, the grid repositioned and the cache rebuilt before addedObjects is
                // fetched again for the update loop.
                StartCoroutine(RearangeGridDelayed());
                addedObjects = GetAddedObjects();
                grid.Reposition();

                // Because we've just cast the item to zero, the remaining items only need their values updated
                canOptimize = true;
            }
            
        }

        // Proceed if the optimized approach just isn't an option
        if (!canOptimize && (addedObjects.Count != itemsToBeAdded.Count || foundNewItemKind))
        {
            //---------------------- Delete all children and add again-----------
            int addedObjectsCount = addedObjects.Count;
            Vector3 lastPos = ClearWindow();

            // Add
            for (int i = 0; i < itemsToBeAdded.Count; i++)
            {
                if (itemsToBeAdded[i] is ItemBookmark && GameManager.Instance.uiScripts.uiItems.storeToggle.value)
                {
                    int bookmarkAmount = 0;

                    Item myBookmarkItem = Game.Instance.Items.GetMyItems("bookmarkSlots").Find(x => x != null);
                    if (myBookmarkItem != null)
                    {
                        bookmarkAmount = myBookmarkItem.Amount;
                    }

                    // Example: capacity 25 gives 5, and owning 5 bookmark slots makes 10, so the
                    // bookmark store item is skipped; integer division makes capacity 24 give 4.
                    uint bookmarkNextAmount = Game.Instance.BookmarksCapacity / 5u;

                    // we do not want to show all bookmarks because one more will be obtained after next
                    // real feature will be added on BE itemList
                    if (bookmarkAmount + bookmarkNextAmount >= 10)
                        continue;

                }

                // Owned items use myItemPrefab, while store and promo pack items share
                // storeItemPrefab.
                GameObject go = NGUITools.AddChild((grid).gameObject, itemsToBeAdded[i].ItemKind == Item.Kind.MyItem ? myItemPrefab : storeItemPrefab);
                UIItem uiItem = go.GetComponent<UIItem>();

                if (itemsToBeAdded[i].ItemKind == Item.Kind.MyItem)
                {
                    SetMyItem(itemsToBeAdded[i], uiItem);
                }
                else if (itemsToBeAdded[i].ItemKind == Item.Kind.StoreItem)
                {
                    SetStoreItem(itemsToBeAdded[i], uiItem);
                }
                else
                {
                    SetPromoPackItem(itemsToBeAdded[i], uiItem);
                }

                SetupAddedItem(go);
            }

            grid.Reposition();

            // If the row count before the clear matches the new count, as when only a kind
            // changed, the old scroll offset is kept; otherwise the view jumps back to the start.
            if (addedObjectsCount == itemsToBeAdded.Count)
            {
                //ui list isn't changed. just update values. Set last position
                ScrollToPosition(lastPos);
            }
            else
            {
                scrollView.SetDragAmount(0.0f, 0.0f, false);
                scrollView.ResetPosition();
            }
        }
        else
        {
            // Update
            for (int i = 0; i < itemsToBeAdded.Count; i++)
            {
                KeyValuePair<string, UIItem> addedItem = addedObjects.FirstOrDefault(x => x.Key == itemsToBeAdded[i].Id);
                // The nested call passes foundNewItemKind as true, which always takes the rebuild
                // branch, so recursion goes one level deep and that call restores the drag effect.
                if (TypeHelper.IsDefault(addedItem) || addedItem.Value.Item.ItemKind != itemsToBeAdded[i].ItemKind)
                {
                    // if we cannot found or paired item's kind is wrong
                    // we need to regenerate the list again
                    DisplayContent(receivedItemsList, true);
                    return;
                }

                if (itemsToBeAdded[i].ItemKind == Item.Kind.MyItem)
                {
                    SetMyItem(itemsToBeAdded[i], addedItem.Value);
                }
                else if (itemsToBeAdded[i].ItemKind == Item.Kind.StoreItem)
                {
                    SetStoreItem(itemsToBeAdded[i], addedItem.Value);
                }
                else
                {
                    SetPromoPackItem(itemsToBeAdded[i], addedItem.Value);
                }
            }
        }
        scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;    
    }

    private void ScrollToPosition(Vector3 position)
    {
        if (scrollView != null)
        {
            // Moves by the difference between the saved and current panel positions; for example,
            // a saved y of 120 against a current y of 0 scrolls by 120.
            scrollView.MoveRelative(position - scrollView.panel.cachedGameObject.transform.localPosition);
        }
    }

    private IEnumerator RearangeGridDelayed()
    {
        ClearOptimiser();
        grid.Reposition();
        TryOptimise();

        yield return new WaitForEndOfFrame();
    }

    // Clear the current optimiser/items
    private void ClearOptimiser()
    {
        ContainerLoadOptimizer optimizer = grid.GetComponent<ContainerLoadOptimizer>();

        if (optimizer != null)
        {
            optimizer.ClearExistingCachedObjects();
        }
    }

    // Try to optimise again
    private void TryOptimise()
    {
        ContainerLoadOptimizer optimizer = grid.GetComponent<ContainerLoadOptimizer>();

        if (optimizer != null)
        {
            optimizer.GenerateCachedObjects();
        }
    }

    protected virtual void SetupAddedItem(GameObject go)
    {
        UIWidget widget = go.GetComponent<UIWidget>();
        // Both edges are anchored to this list's transform with zero offset so each row spans the
        // list's full width.
        widget.leftAnchor.target = transform;
        widget.leftAnchor.absolute = 0;
        widget.rightAnchor.target = transform;
        widget.rightAnchor.absolute = 0;
        widget.ResetAndUpdateAnchors();
        NGUITools.MarkParentAsChanged(go);
    }
    protected virtual void SetMyItem(Item item, UIItem uiItem)
    {
        item.SetItemForDisplay(uiItem, true);
    }

    protected virtual void SetStoreItem(Item item, UIItem uiItem)
    {
        item.SetItemForBuyAndUse(uiItem);
    }

    protected virtual void SetPromoPackItem(Item item, UIItem uiItem)
    {
        item.SetItemForSmartPromo(uiItem);
    }
}
