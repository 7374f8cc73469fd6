/*
 * The bookmark editor modal. SetBookmarkModal opens it for a map position and EditBookmark for a
 * saved bookmark; both store the position, avatar and slot that save and delete send to
 * GameManager.
 */
using UnityEngine;

public class UIBookmarksModal : MonoBehaviour
{
	public UILabel coordinates;
	public UIInput bookmarkName;
	public UIButton saveButton;
	public UIButton deleteButton;

	private int m_Coordinates1D;
	private int m_Avatar;
	private int m_Slot;

	private void Awake()
	{
		// Saving closes every modal; deleting leaves this one open.
		EventDelegate.Set(saveButton.onClick, () =>
		{
			GameManager.Instance.SaveBookmark(m_Coordinates1D, m_Avatar, bookmarkName.value, m_Slot);
			UIModal.Instance.HideAll();
		});
		EventDelegate.Set(deleteButton.onClick, () => GameManager.Instance.DeleteBookmark(m_Slot));
		// Save stays enabled only while the name isn't empty.
		EventDelegate.Set(bookmarkName.onChange, () => saveButton.isEnabled = !string.IsNullOrEmpty(bookmarkName.value));
	}

	public void SetBookmarkModal(Vector2 gridPosition, string name, int avatar, int slot, bool isEdit)
	{
		coordinates.text = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(gridPosition);
		// The grid position is stored as a single int through the kingdom helper.
		Set(Game.Instance.Kingdoms.GetGridPositionAsInt(gridPosition), name, avatar, slot, isEdit);
	}

	public void EditBookmark(Bookmark bookmark)
	{
		// A saved bookmark only carries its 1D coordinate, so the coordinates label is left blank.
		coordinates.text = string.Empty;
		Set(bookmark.Coordinates1D, bookmark.Name, bookmark.Avatar, bookmark.Slot, true);
	}

	private void Set(int coordinates1D, string name, int avatar, int slot, bool isEdit)
	{
		m_Coordinates1D = coordinates1D;
		m_Avatar = avatar;
		m_Slot = slot;
		bookmarkName.value = name;
		saveButton.isEnabled = !string.IsNullOrEmpty(name);
		// Delete is shown only when editing.
		NGUITools.SetActive(deleteButton.gameObject, isEdit);
		UIModal.Instance.Show(gameObject, 0f, true);
	}
}
