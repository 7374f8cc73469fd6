/*
 * Loads the list of joinable alliances each time the tab is enabled, and shows either a loader, a
 * no-results label or the list. The update handler is subscribed before the request is made, so
 * the reply reaches InitList. Disabling the tab unsubscribes it, destroys the rows and returns the
 * tab to the loader state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIJoinAllianceTab : MonoBehaviour {

	public UIScrollView		scrollView;
	public GameObject		allianceRowPrefab;
	public UIGrid			grid;
	public GameObject 		preloader;
	public GameObject		noResultsLabel;
	
	void OnEnable()
	{
		scrollView.ResetPosition();
		ShowLoader();
		GameManager.UpdateJoinAlliances += InitList;
		GameManager.Instance.GetJoinAlliances();
	}
	
	void OnDisable()
	{
		scrollView.ResetPosition();
		GameManager.UpdateJoinAlliances -= InitList;
		ClearList();
	}
	
	public void InitList(List<Alliance> allianceList)
	{
		if (allianceList.Count == 0)
		{
			ShowNoResults();
		}
		else
		{
			preloader.SetActive(false);
		}
		// The populator is handed the list even when it is empty, wrapped in an ArrayList.
		ArrayList list = new ArrayList(allianceList);
		GetComponent<InfiniteListPopulator>().InitTableView(list);
	}

	public void ClearList()
	{
		// The pool is emptied as well as the rows destroyed, so the next InitList starts with no
		// old rows.
		GetComponent<InfiniteListPopulator>().itemsPool.Clear();
		while (grid.gameObject.transform.childCount > 0)
		{
			NGUITools.Destroy(grid.gameObject.transform.GetChild(0).gameObject);
		}
		ShowLoader();
	}

	public void ShowLoader()
	{
		preloader.SetActive(true);
		noResultsLabel.SetActive(false);
	}

	public void ShowNoResults()
	{
		preloader.SetActive(false);
		noResultsLabel.SetActive(true);
	}
}
