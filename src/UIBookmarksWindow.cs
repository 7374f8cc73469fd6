/*
 * Lists the saved bookmarks on each enable or RefreshView call, each row opening the edit modal,
 * and shows count over capacity, e.g. "3/10".
 */
using UnityEngine;

public class UIBookmarksWindow : MonoBehaviour
{
	public UILabel capacity;
	public UIGrid grid;
	public GameObject rowPrefab;

	private void OnEnable()
	{
		RefreshView();
	}

	public void RefreshView()
	{
		Utils.ClearChildren(grid.transform);
		foreach (Bookmark bookmark in Game.Instance.Bookmarks)
		{
			// A local copy, so each row's click handler keeps its own bookmark.
			Bookmark b = bookmark;
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = b.Slot.ToString();
			row.GetComponent<UILabel>().text = b.Name;
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () => GameManager.Instance.uiModals.bookmarksModal.EditBookmark(b));
		}
		grid.Reposition();
		capacity.text = Game.Instance.Bookmarks.Count + "/" + Game.Instance.BookmarksCapacity;
	}
}
