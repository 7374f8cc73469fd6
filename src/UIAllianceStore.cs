/*
 * The alliance store window. On enable it clears the grid, shows the alliance points and starts a
 * coroutine that adds one row per configured item at the end of the frame. The points label
 * follows UpdateAlliancePoints while the window is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Lists config "allianceStoreItems" (item id -> price in alliance points); a row's GoldCost holds that price.
public class UIAllianceStore : MonoBehaviour
{
	public UIGrid grid;
	public GameObject itemPrefab;
	public UILabel alliancePoints;

	private void OnEnable()
	{
		GameManager.UpdateAlliancePoints += UpdatePoints;
		ClearView(true);
	}

	private void OnDisable()
	{
		GameManager.UpdateAlliancePoints -= UpdatePoints;
	}

	private void UpdatePoints()
	{
		alliancePoints.text = Utils.FormatNumber(Game.Instance.AlliancePoints);
	}

	public void ClearView(bool refill)
	{
		Utils.ClearChildren(grid.transform);
		UpdatePoints();
		if (refill)
		{
			StartCoroutine(IFill());
		}
	}

	private IEnumerator IFill()
	{
		yield return new WaitForEndOfFrame();
		AddItems();
		grid.Reposition();
	}

	private void AddItems()
	{
		if (Game.Instance.Items.AllianceStoreItems == null)
		{
			return;
		}
		foreach (KeyValuePair<string, SimpleJson.JSONNode> entry in Game.Instance.Items.AllianceStoreItems.NodesWithKeys)
		{
			// Item ids with no known Item are skipped.
			Item item = Game.Instance.Items.GetItem(entry.Key);
			if (item == null)
			{
				continue;
			}
			// The alliance point price overwrites the Item's GoldCost before the row is built.
			item.GoldCost = ConvertJson.ToInt32(entry.Value);
			GameObject row = NGUITools.AddChild(grid.gameObject, itemPrefab);
			row.name = item.Id;
			row.GetComponent<UIAllianceStoreItem>().SetItem(item, this);
		}
	}
}
