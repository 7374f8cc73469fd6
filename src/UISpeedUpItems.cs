/*
 * Lists speed-up items for the timer held in the static timerPressed, which callers set before the
 * window opens. While enabled, UpdateTimeLeft runs once a second to show the remaining time and
 * goes back once the timer has finished. IRefreshView shows the video-ad button only for a
 * non-march timer when an ad can be shown. It lists march speed-ups only for march timers. Each
 * item row receives the pressed timer before the base class sets it up.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISpeedUpItems : UIScrollableUIItemsList
{
	public static QueueTimer timerPressed;

	public GameObject itemPrefab;
	public GameObject itemStorePrefab;
	public UILabel timerName;
	public UILabel timeLeft;
	public UIButton videoAdButton;

	private void Awake()
	{
		myItemPrefab = itemPrefab;
		storeItemPrefab = itemStorePrefab;
		EventDelegate.Set(videoAdButton.onClick, () => VideoAdHandler.ShowSpeedUpVideoAd(timerPressed));
	}

	private void OnEnable()
	{
		RefreshView();
		InvokeRepeating("UpdateTimeLeft", 0f, 1f);
	}

	private void OnDisable()
	{
		CancelInvoke("UpdateTimeLeft");
	}

	// The game's live timer of the pressed one's kind (a refresh push may replace it); null once that timer is done.
	private static QueueTimer LiveTimer(QueueTimer timer)
	{
		if (timer is UpgradeBuildingTimer) return Game.Instance.UpgradeTimer;
		if (timer is ResearchTimer) return Game.Instance.ResearchTimer;
		if (timer is TrainTroopsTimer) return Game.Instance.TrainTimer;
		if (timer is HealTroopsTimer) return Game.Instance.HealTimer;
		if (timer is UpgradeHeroEquipmentTimer) return Game.Instance.UpgradeEquipmentTimer;
		return timer;
	}

	private void UpdateTimeLeft()
	{
		// Swaps in the game's current timer of the same kind, so a timer replaced by a refresh
		// keeps counting; when that live timer is null the old reference is kept for the check
		// below.
		timerPressed = timerPressed == null ? null : LiveTimer(timerPressed) ?? timerPressed;
		if (timerPressed == null || timerPressed.TimeLeft <= 0 || LiveTimer(timerPressed) == null)
		{
			timeLeft.text = Utils.FormatTime(0);
			// Clearing timerPressed means the ticks that follow, until OnDisable cancels them, do
			// not go back a second time.
			if (gameObject.activeSelf && timerPressed != null)
			{
				timerPressed = null;
				UIWindow.GoBack();
			}
			return;
		}
		timerName.text = timerPressed.Description;
		timeLeft.text = Utils.FormatTime(timerPressed.TimeLeft);
	}

	public override IEnumerator IRefreshView()
	{
		yield return new WaitForEndOfFrame();
		bool isMarch = timerPressed is MarchTimer;
		NGUITools.SetActive(videoAdButton.gameObject, timerPressed != null && !isMarch && VideoAdHandler.CanShowVideoAd());
		List<Item> items = Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Speedup);
		// A march timer keeps only march speed-ups; any other timer drops them.
		items.RemoveAll(x => (x is ItemMarchSpeedUp) != isMarch);
		DisplayContent(items.OrderBy(x => x.ItemKind).ThenBy(x => x.Quantity).ToList());
	}

	protected override void SetMyItem(Item item, UIItem uiItem)
	{
		uiItem.Timer = timerPressed;
		base.SetMyItem(item, uiItem);
	}

	protected override void SetStoreItem(Item item, UIItem uiItem)
	{
		uiItem.Timer = timerPressed;
		base.SetStoreItem(item, uiItem);
	}
}
