/*
 * Shows the push-notification settings grouped by category. On enable, a coroutine rebuilds the
 * grid from Game.Instance.PushSettings. It adds one collapsible header per distinct CategoryId and
 * hands that category's items to UIPushSettingsCategory. On disable it clears the grid and sends
 * the items marked Modified to GameManager. Collapsing a header calls RefreshAnchors, which
 * re-lays out the chain of headers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPushSettingsView : MonoBehaviour
{
	public GameObject rowPrefab;
	public GameObject headerPrefab;
	public UIGrid table;
	public UIScrollView scrollView;
	public UILabel viewTitle;

	/// <summary>
	/// Array of the items last shown. OnDisable filters it for Modified entries.
	/// </summary>
	private PushSettingsItem[] allPushSettingsItems;
	private List<GameObject> pushCategoriesList = new List<GameObject>();

	private void OnEnable ()
	{
		this.viewTitle.text = I2.Loc.ScriptLocalization.PushSettingsTitle;
		this.UpdateDisplay (Game.Instance.PushSettings.ToList<PushSettingsItem>());
	}

	private void OnDisable ()
	{
		if (!GameManager.isShuttingDown) {
			this.CleanView ();

			if (this.allPushSettingsItems != null) {
				GameManager.Instance.ChangePushNotificationSettings (this.allPushSettingsItems.Where (p => p.Modified == true).ToArray ());
			}
		}
	}

	private void CleanView ()
	{
		// The tracking list is replaced, and the loop depends on NGUITools.Destroy taking child 0
		// out of the grid at once.
		this.pushCategoriesList = new List<GameObject> ();
		while (this.table.transform.childCount > 0) {
			NGUITools.Destroy (this.table.transform.GetChild (0).gameObject);
		}
	}

	private GameObject AddCategory(GameObject prefab)
	{
		var newCategory = NGUITools.AddChild(this.table.gameObject, prefab);
		pushCategoriesList.Add(newCategory);
		var widget = newCategory.GetComponent<UIWidget>();

		// Headers are stretched to the scroll view's width.
		widget.leftAnchor.target = this.scrollView.transform;
		widget.rightAnchor.target = this.scrollView.transform;
		widget.ResetAndUpdateAnchors();
		return newCategory;
	}

	private void UpdateDisplay (List<PushSettingsItem> list)
	{
		StartCoroutine (IUpdateDisplay (list));
	}
	
	private IEnumerator IUpdateDisplay (List<PushSettingsItem> list)
	{
		this.CleanView ();

		this.allPushSettingsItems = list.ToArray();
		if (list.Count >= 0) {
			//Get the different categories
			List<uint> categories = list.GroupBy(u=>u.CategoryId).Select(g=>g.Key).ToList();

			GameObject lastHeader = null;
			for(int i = 0; i < categories.Count; i++)
			{
				uint category = categories[i];
				var newCategory = this.AddCategory(this.headerPrefab);
				CollapsableGridHeader header = newCategory.GetComponent<CollapsableGridHeader>();
				header.OnCollapsedChanged = this.RefreshAnchors;
				// Each header after the first anchors its top 10 pixels below the bottom of the
				// previous header. This forms a chain, so resizing one header moves every header
				// after it.
				if(i > 0)
				{
					var lastCategoryWidget = newCategory.GetComponent<UIWidget>();
					lastCategoryWidget.topAnchor.target = lastHeader.transform;
					lastCategoryWidget.topAnchor.Set(0, -10);
					lastCategoryWidget.ResetAndUpdateAnchors();


				}else{
					// The first category starts expanded; the others keep the collapsed state from
					// the prefab.
					header.IsCollapsed = false;
				}
				lastHeader = newCategory;
				UIPushSettingsCategory settingsCategory = newCategory.GetComponent<UIPushSettingsCategory>();
				// The title key is "PushCategoryTitle" followed by the numeric id, for example
				// "PushCategoryTitle3".
				settingsCategory.Set(list.Where(p=>p.CategoryId == category).ToArray(), I2.Loc.ScriptLocalization.Get("PushCategoryTitle" + category));
				header.SetCollapsedState();
			}
		}
		// Waiting until the end of the frame lets the new widgets lay out before the scroll view
		// is reset to the top.
		yield return new WaitForEndOfFrame();
		this.scrollView.SetDragAmount (0f, 0f, false);
		this.scrollView.UpdatePosition ();
		this.scrollView.ResetPosition ();

	}

	/// <summary>
	/// Re-anchors every header. Only when all headers are collapsed does it also reposition the
	/// grid and reset the scroll view. It returns 0 in every case.
	/// </summary>
	public int RefreshAnchors()
	{
		bool collapsed = true;
		foreach(UIWidget widget in pushCategoriesList.Select(c=>c.GetComponent<UIWidget>()))
		{
			widget.ResetAndUpdateAnchors();
			var header = widget.GetComponent<CollapsableGridHeader>();
			if(!header.IsCollapsed){
				collapsed = false;
			}
		}
		if(collapsed)
		{
			this.table.Reposition();
			this.scrollView.UpdatePosition ();
			this.scrollView.ResetPosition ();
		}
		return 0;
	}
}
