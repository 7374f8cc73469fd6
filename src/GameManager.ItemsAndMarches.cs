/*
 * Runs the item, help, march, teleport, map-subscription, heal and avatar actions of the partial
 * GameManager. Most public methods only start a private coroutine that blocks the UI, waits on the
 * matching RequestManager call through a fresh Response, reacts to its code or message, and
 * unblocks. Two delegate queues carry refresh work forward: UpdatePlayerItemsViews runs for as
 * many CallUpdatePlayerItems calls as refreshCycles allows, and QueuedUpdates runs once in
 * CallQueuedUpdates. Gathering and march caches are kept keyed by id, so adding an entry first
 * drops any entry with the same id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using I2.Loc;
using SimpleJson;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Uses an item, and with isBuyAndUse set asks the server to buy it in the same request. View
	/// refresh handlers are chosen and subscribed before the request, and refreshCycles sets how
	/// many later CallUpdatePlayerItems calls will run them.
	/// </summary>
	private IEnumerator IUseItem(Item item, uint amount, QueueTimer timer = null, bool isBuyAndUse = false)
	{
		// Waiting one frame lets the caller's current frame finish before the UI state (such as
		// which window is active) is read below.
		yield return new WaitForEndOfFrame();
		// One refresh cycle by default; resource packs raise it to two further down.
		this.refreshCycles = 1;

		// Picks the views to refresh: the speed-up list for speed-ups, the resources tab if that
		// window is open, otherwise both the item list and the item detail view.
		if (item.ItemCategory == ItemsHandler.ItemCategory.Speedup)
		{
			UpdatePlayerItemsViews += uiWindows.speedUpItems.GetComponent<UISpeedUpItems>().RefreshView;
		}
		else if (Instance.uiWindows.resourcesItemsQuantity.gameObject.activeSelf)
		{
			UpdatePlayerItemsViews += Instance.uiWindows.resourcesItemsQuantity.gameObject.GetComponent<UIResourcesItems>().UpdateCurrentTab;
		}
		else
		{
			UpdatePlayerItemsViews += uiWindows.items.gameObject.GetComponent<UIItems>().ReloadCurrentTab;
			UpdatePlayerItemsViews += uiWindows.showItems.gameObject.GetComponent<UIShowItems>().RefreshView;
		}

		if (item is ItemBoost)
		{
			ItemBoost boost = item as ItemBoost;
			// A peace shield cannot be used while the player's city tile is in the forest, so the
			// request is never sent; this exit happens before BlockUI, so no unblock is needed.
			if (boost.IsPeaceShield() && WarZone.IsTileInForest(new Vector2(Game.Instance.User.X, Game.Instance.User.Y)))
			{
				UINotification.Instance.Show(ScriptLocalization.NoShieldInForestPopupTitle, ScriptLocalization.NoShieldInForestPopupText, "error_icon");
				yield break;
			}
		}

		if (item is ItemResourcePack)
		{
			// Resource packs keep the view handlers alive for two CallUpdatePlayerItems calls
			// instead of one.
			refreshCycles = 2;
		}

		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.UseItem(response, item, amount, timer, isBuyAndUse));

		// Only code 500 is handled as a failure here; any other code goes on to AfterUseItem.
		if (response.Code == 500)
		{
			UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
		}
		else
		{
			item.AfterUseItem(item, amount, response);

			// The confirmation appears only for multi-use, with the placeholders filled in; for
			// example amount 3 puts "3" in {ITEM_AMOUNT} and the item title in {ITEM_NAME}.
			if (amount > 1)
			{
				UINotification.Instance.Show(ScriptLocalization.ConfirmationGetItemTitle, ScriptLocalization.ItemsMultipleUseMessageConfirmation.Replace("{ITEM_AMOUNT}", amount.ToString()).Replace("{ITEM_NAME}", item.GetTitle()), item.GetIconSpriteName());
			}
		}

		UnBlockUI();
	}

	public void UseItem(Item item, uint amount, QueueTimer timer = null)
	{
		StartCoroutine(IUseItem(item, amount, timer));
	}

	public void BuyItem(Item item, uint amount)
	{
		StartCoroutine(IBuyItem(item, amount));
	}

	/// <summary>
	/// Buys items with gold, logging a metric per item kind and refreshing the item list through
	/// UpdatePlayerItemsViews.
	/// </summary>
	private IEnumerator IBuyItem(Item item, uint amount)
	{
		// The type tests run in this order and only the first match is logged; items of other
		// kinds log no metric.
		if (item is ItemSpeedUp)
		{
			MetricsManagerHandler.Log_ActionCityView(new string[] { "Items", "Bought Items", "Speed Ups", item.Quantity.ToString() });
		}
		else if (item is ItemResource)
		{
			MetricsManagerHandler.Log_ActionCityView(new string[] { "Items", "Bought Items", "Resources", ResourcesTypes.GetMapGatherResourceType((item as ItemResource).Type).ToString(), item.Quantity.ToString() });
		}
		else if (item is ItemResourcePack)
		{
			MetricsManagerHandler.Log_ActionCityView(new string[] { "Items", "Bought Items", "Resource Packs", item.Id });
		}
		else if (item is ItemTeleport)
		{
			MetricsManagerHandler.Log_ActionCityView(new string[] { "Items", "Bought Items", "Teleport", item.Id });
		}

		UpdatePlayerItemsViews += uiWindows.items.gameObject.GetComponent<UIItems>().ReloadCurrentTab;

		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.PurchaseItem(response, item.Id, amount));

		if (response.Code == 500)
		{
			ShowGeneralModal(ScriptLocalization.ActionNotCompleted, string.Empty, ScriptLocalization.PleaseTryAgainLater, true);
		}
		else
		{
			// The analytics record logs a quantity of 1 and the item's GoldCost, whatever amount
			// was bought.
			MetricsManager.Instance.googleAnalytics.LogItem("Buy Item " + Game.Instance.User.Id, item.GetTitle(), item.Id, item.ItemCategory.ToString(), item.GoldCost, 1, "GOLD");

			if (amount > 1)
			{
				UINotification.Instance.Show(ScriptLocalization.ConfirmationGetItemTitle, ScriptLocalization.ItemsMultipleGetMessageConfirmation.Replace("{ITEM_AMOUNT}", amount.ToString()).Replace("{ITEM_NAME}", item.GetTitle()), item.GetIconSpriteName());
			}
		}

		UnBlockUI();
	}

	public void BuyAndUseItem(Item item, uint amount, QueueTimer timer = null)
	{
		StartCoroutine(IBuyAndUseItem(item, amount, timer));
	}

	/// <summary>
	/// Buy-and-use is the same flow as IUseItem with isBuyAndUse set, so all its checks and refresh
	/// rules apply.
	/// </summary>
	private IEnumerator IBuyAndUseItem(Item item, uint amount, QueueTimer timer = null)
	{
		yield return StartCoroutine(IUseItem(item, amount, timer, true));
	}

	public void BuyAndUseAmountItems(KeyValuePair<int, uint>[] useItems, KeyValuePair<int, uint>[] buyItems, int totalQuantity, string resourceName, string iconName)
	{
		StartCoroutine(IBuyAndUseAmountItems(useItems, buyItems, totalQuantity, resourceName, iconName));
	}

	/// <summary>
	/// Buys and uses several resource items in one request; each pair carries an int key and a uint
	/// count for the request.
	/// </summary>
	private IEnumerator IBuyAndUseAmountItems(KeyValuePair<int, uint>[] useItems, KeyValuePair<int, uint>[] buyItems, int totalQuantity, string resourceName, string iconName)
	{
		Response response = new Response();

		// ForceRefresh is queued rather than called, so it runs on the next CallQueuedUpdates even
		// if this request fails.
		QueuedUpdates += uiWindows.buildingRequirements.GetComponent<UIBuildingRequirements>().ForceRefresh;

		BlockUI();
		yield return StartCoroutine(m_RequestManager.PurchaseUseResourceItems(response, useItems, buyItems));

		if (response.Code == 500)
		{
			ShowGeneralModal(ScriptLocalization.ActionNotCompleted, string.Empty, ScriptLocalization.PleaseTryAgainLater, true);
		}
		else
		{
			// This exact resource name also raises the local bookmark capacity by totalQuantity,
			// without waiting for a reload from the server.
			if (resourceName.Equals("Bookmark Slots"))
			{
				Game.Instance.BookmarksCapacity += (uint)totalQuantity;
			}

			UINotification.Instance.Show(ScriptLocalization.ConfirmationGetItemTitle, ScriptLocalization.ItemsResourcesAddedNotification.Replace("{TOTAL_RESOURCE}", totalQuantity.ToString()).Replace("{RESOURCE}", resourceName), iconName);
		}

		UnBlockUI();
	}

	/// <summary>
	/// Runs the subscribed item view handlers once and counts down refreshCycles; when it reaches
	/// zero or below, it is clamped to 0 and all handlers are dropped. With refreshCycles 2 (a
	/// resource pack), the handlers run on two calls and are cleared after the second.
	/// </summary>
	public void CallUpdatePlayerItems()
	{
		if (UpdatePlayerItemsViews != null)
		{
			UpdatePlayerItemsViews();
		}

		refreshCycles--;
		if (refreshCycles <= 0)
		{
			refreshCycles = 0;
			UpdatePlayerItemsViews = null;
		}
	}

	/// <summary>
	/// The delegate is copied and the field cleared before invoking, so handlers added while the
	/// batch runs wait for the next call instead of running now.
	/// </summary>
	public void CallQueuedUpdates()
	{
		if (QueuedUpdates != null)
		{
			Action updates = QueuedUpdates;
			QueuedUpdates = null;
			updates();
		}
	}

	/// <summary>
	/// Returns true only when every non-null research from index 1 onward is at its max level;
	/// index 0 is skipped. A MaxLevel of 0 counts as not maxed, and an array with nothing past
	/// index 0 gives true.
	/// </summary>
	public bool ResearchesMaxLevelReached()
	{
		bool maxLevel = true;

		for (int i = 1; i < m_GameInstance.Researches.Length; i++)
		{
			Research research = m_GameInstance.Researches[i];
			if (research == null) continue;
			if (research.CurrentLevel < research.MaxLevel || research.MaxLevel == 0)
			{
				maxLevel = false;
				break;
			}
		}
		return maxLevel;
	}

	public void RequestHelp(QueueTimer timer)
	{
		StartCoroutine(StartRequestHelp(timer));
	}

	/// <summary>
	/// Asks for help on a running timer and stores the server's helps_requested count on the
	/// matching global timer.
	/// </summary>
	private IEnumerator StartRequestHelp(QueueTimer timer)
	{
		BlockUI();

		Response response = new Response();

		string timerType = string.Empty;
		timerType = timer.GetStringType();

		timer.Log();

		yield return StartCoroutine(m_RequestManager.RequestHelp(timerType, response));

		// On failure the count is left unchanged and only logged; the message may be null.
		if (response.Code == 500)
		{
			if (response.Message != null)
			{
				Debug.LogError("help error: " + response.Message.ToString());
			}
			else
			{
				Debug.LogError("help error with no message");
			}
		}
		else
		{
			object helps_requested;

			if (response.Message.TryGetValue("helps_requested", out helps_requested))
			{
				// The count goes to the global timer chosen by the passed timer's runtime type;
				// other timer types get nothing stored.
				if (timer is UpgradeBuildingTimer)
				{
					Game.Instance.UpgradeTimer.HelpsRequested = ConvertJson.ToUInt16(helps_requested);
				}
				else if (timer is UpgradeHeroEquipmentTimer)
				{
					Game.Instance.UpgradeEquipmentTimer.HelpsRequested = ConvertJson.ToUInt16(helps_requested);
				}
				else if (timer is ResearchTimer)
				{
					Game.Instance.ResearchTimer.HelpsRequested = ConvertJson.ToUInt16(helps_requested);
				}
				else if (timer is HealTroopsTimer)
				{
					Game.Instance.HealTimer.HelpsRequested = ConvertJson.ToUInt16(helps_requested);
				}
			}
		}

		UnBlockUI();
	}

	/// <summary>
	/// Sends help for the given users after removing the current user's own entries; entries
	/// without userId are kept.
	/// </summary>
	public void HelpUsers(JSONArray users)
	{
		List<JSONNode> removeUsers = new List<JSONNode>();

		foreach (JSONNode user in users)
		{
			int userId = 0;
			object obj;
			if (user.TryGetValue("userId", out obj))
			{
				userId = ConvertJson.ToInt32(obj);

				if (userId == Game.Instance.User.Id)
				{
					removeUsers.Add(user);
				}
			}
		}

		// Removal runs in a second pass because the array cannot change while the first loop
		// enumerates it.
		foreach (JSONNode user in removeUsers)
		{
			users.Remove(user);
		}

		StartCoroutine(IHelpUsers(users));
	}

	/// <summary>
	/// Fire-and-forget: the response is not inspected and the UI is not blocked.
	/// </summary>
	private IEnumerator IHelpUsers(JSONArray users)
	{
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.HelpUsers(users, response));
	}

	public void GoToMapCoordinates(int displayX, int displayY, int displayK)
	{
		StartCoroutine(IGoToMapCoordinates(displayX, displayY, displayK));
	}

	/// <summary>
	/// Switches to the kingdom view if needed, waits until the grid handler exists, then centres on
	/// the given display coordinates.
	/// </summary>
	private IEnumerator IGoToMapCoordinates(int displayX, int displayY, int displayK)
	{
		yield return new WaitForEndOfFrame();

		if (inCityView)
		{
			// These flags are set before opening the kingdom view so the grid and cell
			// subscriptions refresh when it enables.
			CellSubscriptionManager.unsubscribeOnEnableOrDisable = true;
			KingdomGridHandler.refreshOnEnable = true;
			uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenKingdomView();
			yield return new WaitForEndOfFrame();
		}
		else
		{
			UIWindow.ShowClean(null, true);
			yield return new WaitForEndOfFrame();
		}

		// The grid handler may be created some frames after the view switch, so it is polled once
		// per frame.
		while(KingdomGridHandler.Instance == null)
		{
			yield return new WaitForEndOfFrame();
		}

		KingdomGridHandler.Instance.CenterGridPosition(displayX, displayY, displayK);
	}

	/// <summary>
	/// Caches a gathering from JSON, replacing any entry with the same id, starts its timer and
	/// shows the march menu button.
	/// </summary>
	public void AddPlayerGatheringInfo(object obj)
	{
		JSONNode gathering = (JSONNode)obj;
		PlayerGatheringCacheResource gatheringResource = new PlayerGatheringCacheResource(gathering);
		PlayerGatheringCacheResource playerGatheringCacheResource = m_PlayerGatheringsInfo.Find((PlayerGatheringCacheResource x) => x.gatheringId == gatheringResource.gatheringId);

		if (playerGatheringCacheResource != null)
		{
			if (playerGatheringCacheResource.gatheringId == gatheringResource.gatheringId)
			{
				// Removal zeroes timers with this id, so it must come before the new timer is set
				// below.
				RemovePlayerGatheringInfo(playerGatheringCacheResource.gatheringId);
			}
		}

		SetGatheringTimer(new GatheringTimer(gathering), gatheringResource.gatheringId);
		m_PlayerGatheringsInfo.Add(gatheringResource);

		if (UpdateActiveMarchesViews != null)
		{
			UpdateActiveMarchesViews();
		}

		this.uiComponents.marchMenuButton.SetActive(true);
	}

	/// <summary>
	/// Drops the cached gathering and ends its timers by setting TimeLeft to 0.
	/// </summary>
	public void RemovePlayerGatheringInfo(ulong id)
	{
		m_PlayerGatheringsInfo.RemoveAll(x => x.gatheringId == id);

		foreach (GatheringTimer timer in Game.Instance.GatheringTimers)
		{
			// The matching uses the timer's GahteringId property name as declared.
			if (timer.GahteringId == id)
			{
				timer.TimeLeft = 0;
			}
		}


		if (UpdateMarchMenu != null)
		{
			UpdateMarchMenu();
		}
	}

	/// <summary>
	/// Caches a march, replacing any same-id entry; unlike gatherings, removing a march does not
	/// touch its timer.
	/// </summary>
	public void AddPlayerMarchInfo(object obj)
	{
		JSONNode march = (JSONNode)obj;
		PlayerMarchCacheResource marchResource = new PlayerMarchCacheResource((JSONNode)obj);

		RemovePlayerMarchInfo(marchResource.MarchID);
		SetMarchTimer(new MarchTimer(march), marchResource.MarchID);

		m_PlayerMarchesInfo.Add(marchResource);

		if (UpdateActiveMarchesViews != null)
		{
			UpdateActiveMarchesViews();
		}

		this.uiComponents.marchMenuButton.SetActive(true);
	}

	public void RemovePlayerMarchInfo(ulong id)
	{
		m_PlayerMarchesInfo.RemoveAll(x => x.MarchID == id);

		if (UpdateMarchMenu != null)
		{
			UpdateMarchMenu();
		}
	}

	/// <summary>
	/// Closes all modals and unblocks the UI at once; a null recall item just closes the modals
	/// without a request.
	/// </summary>
	public void StartMarchRecall(ItemMarchRecall itemMarchRecall, ulong marchId)
	{
		if (itemMarchRecall != null)
		{
			StartCoroutine(IStartMarchRecall(marchId, itemMarchRecall));
		}

		UIModal.Instance.HideAll();
		UnBlockUI();
	}

	/// <summary>
	/// On failure nothing is shown; only a success logs the recall metric.
	/// </summary>
	private IEnumerator IStartMarchRecall(ulong marchId, ItemMarchRecall itemMarchRecall)
	{
		BlockUI();

		Response response = new Response();

		yield return StartCoroutine(m_RequestManager.UseItemMarchRecall(response, itemMarchRecall, marchId));

		if (response.Code == 500)
		{
		}
		else
		{
			MetricsManagerHandler.Log_ActionCityView(new string[] { "March Recall", "March Recall Started" });
		}

		UnBlockUI();
	}

	/// <summary>
	/// Applies a peace shield locally: incoming attack and scout marches are dropped at once, and
	/// the notification and views update in a scheduled task.
	/// </summary>
	public void AddPieceShield(Item item)
	{
		Instance.PlayerIncomingMarches.RemoveAll((IncomingMarch x) => x.MarchType == March.Type.Attack || x.MarchType == March.Type.Scout);

		Instance.ScheduleTask(new Task(() =>
		{
			UINotification.Instance.Show(ScriptLocalization.ShieldActivatedNotificationTitle, ScriptLocalization.ShieldActivatedNotificationText, "peaceShield");

			// The incoming-march button shows again only if other incoming marches remain and the
			// player has a watchtower.
			if (Instance.PlayerIncomingMarches.Count > 0 && Game.Instance.hasWatchtowerBuilding)
			{
				NGUITools.SetActive(uiComponents.incomingMarchButton, true);
			}

			if (UpdateIncomingMarches != null)
			{
				UpdateIncomingMarches();
			}
		}));
	}

	/// <summary>
	/// Teleports the city to the currently selected kingdom tile; a null item sends nothing.
	/// </summary>
	public void StartTeleport(ItemTeleport itemTeleport)
	{
		if (itemTeleport != null)
		{
			StartCoroutine(IStartTeleport(activeKingdomTile.GetGridPosition(), itemTeleport));
		}

		UIModal.Instance.HideAll();
	}

	private IEnumerator IStartTeleport(Vector2 ToPosition, ItemTeleport itemTeleport)
	{
		BlockUI();

		// The kingdom id is taken from the position before the request so a kingdom change can be
		// detected afterwards.
		int realKingdomId = Game.Instance.Kingdoms.GetRealKingdomId(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
		bool shouldUnlockUI = true;

		// An active shield is dropped locally after a successful teleport only if the destination
		// is a forest tile, checked here before the move.
		bool willCancelShieldAfterTeleport = false;
		Booster bps = Game.Instance.ActiveBoosts.Find(x => x.IsPeaceShield());
		if (bps != null && bps.TimeLeft > 0)
		{
			willCancelShieldAfterTeleport = WarZone.IsTileInForest(ToPosition);
		}

		Response response = new Response();

		yield return StartCoroutine(m_RequestManager.UseItemTeleport(response, itemTeleport.Id, ToPosition));

		if (response.Code == 500)
		{
			UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
		}
		else
		{
			if (willCancelShieldAfterTeleport)
			{
				Game.Instance.ActiveBoosts.RemoveAll(x => x.IsPeaceShield());
			}

			KingdomGridHandler.Instance.CenterGridPosition(ToPosition);
			MetricsManagerHandler.Log_ActionCityView(new string[] { "Teleport", "Teleport Started" });
			
			// The user position is read again after the request; a different kingdom id means the
			// teleport crossed kingdoms.
			uint newKingdomId = (uint)Game.Instance.Kingdoms.GetRealKingdomId(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
			if (newKingdomId != realKingdomId)
			{
				List<Landmark> landmarksFromNewKingdom = new List<Landmark>();
				if (Game.Instance.Landmarks.TryGetValue(newKingdomId, out landmarksFromNewKingdom))
				{
					// Landmarks of the new kingdom are copied into the shared landmark array by
					// index.
					for (int i = 0; i < landmarksFromNewKingdom.Count; i++)
					{
						Game.KingdomLandmarks[i] = landmarksFromNewKingdom[i];
					}
				}
			}

			if (KingdomGridHandler.Instance != null)
			{
				KingdomGridHandler.Instance.UpdateTileTintsAfterTeleport();
			}

			// Kingdom chat is rejoined only on a kingdom change and only if it was joined before.
			if (realKingdomId != newKingdomId && Game.Instance.IsKingdomChatJoined)
			{
				Instance.JoinChannel("kingdomChannel");
			}

			GameEvent currentKvKEvent = Game.Instance.GameEvents.FirstOrDefault(x => x.GameEventType == GameEvent.EventType.KVKEvent);

			if (currentKvKEvent != null)
			{
				// If a KvK event is active and the new kingdom is neither of its two sides, the UI
				// stays blocked and the game is reloaded by WaitForTeleportToFinish.
				bool isPartOfKVKEvent = newKingdomId == ((currentKvKEvent as KvKGameEvent).MyKingdom) || newKingdomId == ((currentKvKEvent as KvKGameEvent).OtherKingdom);

				if (!isPartOfKVKEvent)
				{
					shouldUnlockUI = false;
					StartCoroutine(WaitForTeleportToFinish());
				}
			}
		}

		if (shouldUnlockUI)
		{
			UnBlockUI();
		}
	}

	/// <summary>
	/// After three seconds the game is initialised again through InitGame, which is expected to
	/// take over the blocked UI.
	/// </summary>
	private IEnumerator WaitForTeleportToFinish()
	{
		yield return new WaitForSeconds(3f);
		Instance.InitGame(null, true);
	}

	/// <summary>
	/// Opens troop selection only while a march slot is free; otherwise shows the max-capacity
	/// modal.
	/// </summary>
	public void ShowSelectMarchTroopsWindowUIButton()
	{
		if (MarchManager.Instance.NrOfAvailableMarchesLeft > 0)
		{
			uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops();
		}
		else
		{
			ShowGeneralModal(ScriptLocalization.MaxMarchCapacityReached, string.Empty, ScriptLocalization.Get("MaxMarchCapacityReachedDescription"), true);
		}
	}

	public void ShowSelectMarchTroopsWindow()
	{
		if (MarchManager.Instance.NrOfAvailableMarchesLeft > 0)
		{
			uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops();
		}
		else
		{
			ShowGeneralModal(ScriptLocalization.MaxMarchCapacityReached, string.Empty, ScriptLocalization.Get("MaxMarchCapacityReachedDescription"), true);
		}
	}

	/// <summary>
	/// Same gate as above, with the march type, target and size cap passed on to the selector.
	/// </summary>
	public void ShowSelectMarchTroopsWindow(March.Type marchType, Vector2 targetCoordinates = default(Vector2), uint maxTargetMarchSize = 0)
	{
		if (MarchManager.Instance.NrOfAvailableMarchesLeft > 0)
		{
			uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops(marchType, targetCoordinates, maxTargetMarchSize);
		}
		else
		{
			ShowGeneralModal(ScriptLocalization.MaxMarchCapacityReached, string.Empty, ScriptLocalization.Get("MaxMarchCapacityReachedDescription"), true);
		}
	}

	/// <summary>
	/// Scouts the active tile as a march with no troops and zero duration; without enough silver
	/// only a modal is shown.
	/// </summary>
	public void StartScout(bool areCostsMet)
	{
		if (areCostsMet)
		{
			Instance.ExecuteAfterHideAll = QueueAction.None;
			SoundManager.Instance.PlayScoutingSound();
			WorldTile currentTile = activeKingdomTile;
			StartMarch(currentTile.GetGridPosition(), March.Type.Scout, 0f, new JSONClass(), false);
		}
		else
		{
			ShowGeneralModal(ScriptLocalization.NotEnoughSilver, string.Empty, ScriptLocalization.NotEnoughSilverDescription, true);
		}
	}

	public void StartGatheringRecall(ulong gatheringId)
	{
		StartCoroutine(IStartGatheringRecall(gatheringId));
	}

	private IEnumerator IStartGatheringRecall(ulong gatheringId)
	{
		BlockUI();

		Response response = new Response();

		yield return StartCoroutine(m_RequestManager.StartGatheringRecall(gatheringId, response));

		UnBlockUI();
	}
	
	/// <summary>
	/// Starting a scout, attack, reinforce or any rally type drops the peace shield locally and
	/// closes modals; other types keep it.
	/// </summary>
	private void CheckForShield(March.Type type)
	{
		if(type == March.Type.Scout || type == March.Type.Attack || type == March.Type.Reinforce || type == March.Type.RallyJoin || type == March.Type.Rally || type == March.Type.RallyStart)
		{
			Game.Instance.ActiveBoosts.RemoveAll(x => x.IsPeaceShield());
			UIModal.Instance.HideAll();
		}
    }

    /// <summary>
    /// Always drops the shield, then sends the rally setup with its duration in minutes and the
    /// target coordinates.
    /// </summary>
    public void StartRally(int minutes, Vector2 coordFinished, JSONClass troopsJson, bool lordInMarch = false)
    {
		Game.Instance.ActiveBoosts.RemoveAll(x => x.IsPeaceShield());
		UIModal.Instance.HideAll();

		JSONClass json = new JSONClass();
		json.Add("minutes", minutes);
		json.Add("troops", troopsJson);
		json.Add("x", coordFinished.x);
		json.Add("y", coordFinished.y);

		// Hero use is sent only when true; the key is left out otherwise.
		if (lordInMarch)
		{
			json.Add("useHero", 1);
		}

		StartCoroutine(IStartRally(json));
	}

	private IEnumerator IStartRally(JSONClass json)
	{
		BlockUI();

		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.StartRally(json, response));

		if (response.Code == Response.STATUS_OK)
		{
		}
		else
		{
			UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
		}

		// Waits one frame before unblocking.
		yield return null;
		UnBlockUI();
	}
	
	/// <summary>
	/// Builds the march request from the target, duration, type and troops, with shield handling
	/// done first.
	/// </summary>
	public void StartMarch(Vector2 coordFinished, March.Type type, float duration, JSONClass troopsJson, bool lordInMarch = false)
	{
		CheckForShield(type);

		JSONClass json = new JSONClass();
		json.Add("troops", troopsJson);
		json.Add("finishCoordinateX", coordFinished.x);
		json.Add("finishCoordinateY", coordFinished.y);
		json.Add("marchTime", duration);
		json.Add("type", (int)type);

		if (lordInMarch)
		{
			json.Add("useHero", 1);
		}

		// During onboarding the request is flagged so the march is handled as part of it.
		if (isOnboardingActive)
		{
			json.Add("onboarding", "true");
		}

		MetricsManagerHandler.Log_ActionKingdomView(new string[] { "Troop Selector", string.Concat("March ", type.ToString()) });
		StartCoroutine(IStartMarch(json, type));
	}

	public void StartTradeMarch(Vector2 coordFinished, float duration, JSONClass contentJson)
	{
		JSONClass json = new JSONClass();
		json.Add("resources", contentJson);
		json.Add("finishCoordinateX", coordFinished.x);
		json.Add("finishCoordinateY", coordFinished.y);
		json.Add("marchTime", duration);
		json.Add("type", 7);

		MetricsManagerHandler.Log_ActionKingdomView(new string[] { "Resource Selector", string.Concat("March ", March.Type.Trade.ToString()) });
		StartCoroutine(IStartMarch(json, March.Type.Trade));
	}	

	/// <summary>
	/// Sends a march or trade request; failures are mapped to messages by matching text inside the
	/// response message.
	/// </summary>
	private IEnumerator IStartMarch(JSONClass json, March.Type marchType)
	{
		BlockUI();

		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.StartMarch(json, response));

		if (response.Code == Response.STATUS_OK)
		{
		}
		else
		{
			if (marchType == March.Type.Reinforce)
			{
				// Reinforce and rally-join failures each check their own capacity text, then a
				// duplicate-entry error meaning only one such march is allowed, else a generic
				// retry message.
				if (response.Message.ToString().IndexOf("March size is bigger than troop capacity") != -1)
				{
					UINotification.Instance.Show(ScriptLocalization.MarchSizeBiggerThanCapacityTitle, ScriptLocalization.MarchSizeBiggerThanCapacityMessage, "error_icon");
				}
				else if (response.Message.ToString().IndexOf("ER_DUP_ENTRY") != -1)
				{
					UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.OneReinforceMarchMessage, "error_icon");
				}
				else
				{
					UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
				}
			}
			else if (marchType == March.Type.RallyJoin)
			{
				if (response.Message.ToString().IndexOf("March size is bigger than troops capacity") != -1)
				{
					UINotification.Instance.Show(ScriptLocalization.MarchSizeBiggerThanCapacityTitle, ScriptLocalization.MarchSizeBiggerThanCapacityMessage, "error_icon");
				}
				else if (response.Message.ToString().IndexOf("ER_DUP_ENTRY") != -1)
				{
					UINotification.Instance.Show(ScriptLocalization.OneRallyMarchTitle, ScriptLocalization.OneRallyMarchMessage, "error_icon");
				}
				else
				{
					UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
				}
			}

			// This check runs for every march type, so a reinforce or rally-join failure with this
			// text shows a second notification.
			if (response.Message.ToString().IndexOf("Cannot modify active marches amount") != -1)
			{
				UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
			}
		}

		yield return null;
		UnBlockUI();
	}

	/// <summary>
	/// Subscribes to map cells, moving the player's cell and its four neighbours to the front of
	/// the caller's list, which is changed in place. With all five present, the list then begins
	/// own cell, right, left, below, above, since each found cell is inserted at index 0 in turn.
	/// </summary>
	public void SubscribeToMapZone(List<Vector2> listCells, bool isFirstSubscribe = false)
	{
		List<Vector2> userMapCoord = new List<Vector2>();
		Vector2 userCoord = CellSubscriptionManager.GridToCell(Game.Instance.User.X, Game.Instance.User.Y);
		userMapCoord.Add((Vector2)(userCoord + (new Vector2(0, 1))));
		userMapCoord.Add((Vector2)(userCoord - (new Vector2(0, 1))));
		userMapCoord.Add((Vector2)(userCoord - (new Vector2(1, 0))));
		userMapCoord.Add((Vector2)(userCoord + (new Vector2(1, 0))));
		userMapCoord.Add(userCoord);

		foreach (Vector2 userCell in userMapCoord)
		{
			if (listCells.Contains(userCell))
			{
				listCells.Remove(userCell);
				listCells.Insert(0, userCell);
			}
		}

		JSONArray array = new JSONArray();

		// Cells are sent as cell ids in the list's final order.
		listCells.ForEach(x => array.Add(new JSONData(CellSubscriptionManager.GetCellId(x))));
		StartCoroutine(ISubscribeToMapZone(array, isFirstSubscribe));
	}

	/// <summary>
	/// Shows the bottom loader for the length of the subscribe request.
	/// </summary>
	private IEnumerator ISubscribeToMapZone(JSONArray array, bool isFirstSubscribe = false)
	{
		ManageBottomLoader(true);

		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.SubscribeOnMapZone(array, response, isFirstSubscribe));

		ManageBottomLoader(false);

		if (response.Code == (int)HttpStatusCode.InternalServerError)
		{
			yield break;
		}
	}

	/// <summary>
	/// An empty or null list sends no unsubscribe request.
	/// </summary>
	public void UnSubscribeToMapZone(List<Vector2> listOfCells, bool isLastUnsubscribe = false)
	{
		if (listOfCells != null && listOfCells.Count > 0)
		{
			JSONArray array = new JSONArray();
			listOfCells.ForEach(x => array.Add(new JSONData(CellSubscriptionManager.GetCellId(x))));
			StartCoroutine(IUnSubscribeToMapZone(array, isLastUnsubscribe));
		}
	}

	private IEnumerator IUnSubscribeToMapZone(JSONArray array, bool isLastUnsubscribe = false)
	{
		ManageBottomLoader(true);

		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.UnsubscribeOnMapZone(array, response, isLastUnsubscribe));

		ManageBottomLoader(false);

		if (response.Code == (int)HttpStatusCode.InternalServerError)
		{
			yield break;
		}
	}

	/// <summary>
	/// Heals troops, instantly if asked; the metric is logged as soon as the coroutine starts,
	/// before any response.
	/// </summary>
	public void StartHeal(JSONClass troops, bool instantHeal)
	{
		StartCoroutine(IStartHeal(troops, instantHeal));
		MetricsManagerHandler.Log_ActionCityView(new string[] { "Start Heal" });
	}

	private IEnumerator IStartHeal(JSONClass troops, bool instantHeal)
	{
		BlockUI();

		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.StartHeal(response, troops, instantHeal));

		UnBlockUI();
	}

	/// <summary>
	/// Returns false and offers the store when gold is strictly less than amount. With 100 gold, an
	/// amount of 100 passes and 101 opens the modal.
	/// </summary>
	public bool CheckIfEnoughGoldAvailable(int amount)
	{
		if (m_GameInstance.GoldAmount < amount)
		{
			Instance.uiModals.generalModalWithConfirmation.SetValues(
				()=> 
				{ 
					// The store is opened only if that window is set.
					if(Instance.uiWindows.store != null)
					{
						UIWindow.Show(Instance.uiWindows.store);
					}
				}, 
				Instance.uiModals.generalModalWithConfirmation.CloseModal, 
				ScriptLocalization.NotEnoughGold, 
				ScriptLocalization.Get("NotEnoughGoldGoToStoreToPurchase", false));

			Instance.uiModals.generalModalWithConfirmation.CustomizeForAskToBuyGold();
			UIModal.Instance.Show(Instance.uiModals.generalModalWithConfirmation.gameObject);
			return false;
		}
		return true;
	}

    public void ChangeUserAvatar(int avatarType, Action<bool> callback) {
        StartCoroutine(IChangeUserAvatar(avatarType, callback));
    }

	/// <summary>
	/// The UI is unblocked before the callback runs, and the local avatar changes only on
	/// STATUS_OK; the callback is called in both cases and must not be null.
	/// </summary>
	private IEnumerator IChangeUserAvatar(int avatarType, Action<bool> callback)
    {
		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.ChangePlayerAvatar(avatarType, response));
		UnBlockUI();

		if (response.Code == Response.STATUS_OK)
		{
			Game.Instance.User.Avatar = (User.AvatarType)avatarType;
			callback(true);
		}
		else
		{
			callback(false);
		}
	}
}
