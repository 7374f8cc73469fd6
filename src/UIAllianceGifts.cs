/*
 * The alliance gift window: the gift level, progress toward the next level, and one row per gift
 * in Game.Instance.PlayerAllianceGifts. It is rebuilt on enable, on both gift events, and after
 * each successful collection.
 */
using System.Collections;
using UnityEngine;

public class UIAllianceGifts : MonoBehaviour
{
	public UILabel giftLevel;
	public UIProgressBar giftPoints;
	public UIGrid grid;
	public GameObject rowPrefab;

	private void OnEnable()
	{
		GameManager.UpdateAllianceGifts += UpdateView;
		GameManager.UpdateAllianceGiftLevel += UpdateView;
		UpdateView();
	}

	private void OnDisable()
	{
		GameManager.UpdateAllianceGifts -= UpdateView;
		GameManager.UpdateAllianceGiftLevel -= UpdateView;
	}

	private void UpdateView()
	{
		giftLevel.text = Game.Instance.AllianceGiftLevel.ToString();
		// Progress is current over required points, so 30 of 120 gives 0.25; when zero points are
		// required the bar is empty instead of dividing by zero.
		giftPoints.value = Game.Instance.AllianceGiftPointsRequired > 0 ? (float)Game.Instance.AllianceGiftPointsCurrent / Game.Instance.AllianceGiftPointsRequired : 0f;
		Utils.ClearChildren(grid.transform);
		foreach (AllianceGift gift in Game.Instance.PlayerAllianceGifts)
		{
			// Copied to a local so each row's click handler captures its own gift.
			AllianceGift g = gift;
			AllianceGiftItem item;
			// A gift type missing from Game.AllianceGifts shows the type's own string as its name.
			string name = Game.AllianceGifts.TryGetValue(g.GiftType, out item) ? item.Name : g.GiftType.ToString();
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = g.Id.ToString();
			row.GetComponent<UILabel>().text = name + " - " + g.SenderName + (g.Collected ? string.Empty : " " + Utils.FormatTime(g.TimeLeft));
			UIButton button = row.GetComponent<UIButton>();
			// Only uncollected gifts with time left can be clicked.
			button.isEnabled = !g.Collected && g.TimeLeft > 0;
			EventDelegate.Set(button.onClick, () => StartCoroutine(ICollect(g)));
		}
		grid.Reposition();
	}

	private IEnumerator ICollect(AllianceGift gift)
	{
		// The UI stays blocked for the whole request and is unblocked before the result is
		// checked, on success and on failure.
		GameManager.Instance.BlockUI();
		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.CollectAllianceGift(gift.Id, response));
		GameManager.Instance.UnBlockUI();
		if (response.Code == Response.STATUS_OK)
		{
			// On success the gift is removed locally, the badge is recounted and the list is
			// rebuilt, with no refetch.
			Game.Instance.PlayerAllianceGifts.Remove(gift);
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.AllianceGifts, gift.SenderName, "gift_icon");
			GameManager.Instance.uiScripts.uiAllianceGiftsNotify.OnUpdateEvent();
			UpdateView();
		}
		else
		{
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.ActionNotCompleted, I2.Loc.ScriptLocalization.PleaseTryAgainLater, "error_icon");
		}
	}
}
