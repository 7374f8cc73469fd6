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

	private void UpdateTimeLeft()
	{
		if (timerPressed == null || timerPressed.TimeLeft <= 0)
		{
			timeLeft.text = Utils.FormatTime(0);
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
		NGUITools.SetActive(videoAdButton.gameObject, timerPressed != null && !isMarch);
		List<Item> items = Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Speedup);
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
