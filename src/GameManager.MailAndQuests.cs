/*
 * Runs the client side of mail, player side selection and quests on the shared game manager. Each
 * public action starts a coroutine that usually blocks the UI, waits for one request-manager call
 * to fill a Response, then checks its code and reports back through callbacks, events or
 * notifications. Quest state is kept in shared lists: city quests are rebuilt from JSON, and
 * daily, alliance and VIP quests are read for counts. Every collect path recounts completed and
 * available quests after its request, so the quest tick and badges stay in step with those lists.
 * Rewards are gathered into a key-to-text dictionary and shown in one rewards notification.
 */
using System;
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using SimpleJson;
using System.Linq;
using I2.Loc;

public partial class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Messaging
	/// - - - - - - - - - - - - - - - - - - - - - - - - - -
	/// </summary>
	public void GetInbox() {
		// Returns at once; the inbox is fetched and handed to the message events only after the
		// request finishes.
		StartCoroutine (StartGetInbox ());
	}

	IEnumerator StartGetInbox()
	{
		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.GetInbox(response));
		UnBlockUI();
		
		// Any code other than 500 is parsed, and each key is optional: a missing "conversations"
		// or "systemMessages" entry simply raises no event for that part.
		if (response.Code != 500)
		{
			object d;
			if (response.Message.TryGetValue("conversations", out d))
			{
				// Events fire only when something has subscribed, so fetching with the mail window
				// closed just discards the data.
				if (UpdateMessages != null)
				{
					UpdateMessages((JSONClass)d);
				}
			}
			if (response.Message.TryGetValue("systemMessages", out d))
			{
				if (UpdateSystemMessages != null)
				{
					UpdateSystemMessages((JSONClass)d);
				}
			}	
		}
	}

	public void ComposeMessage(DestinationUser destinationUser, bool showClean = true) {
		// The view and recipient are set before the window is shown, so the mail window opens
		// straight on the compose screen for this recipient.
		uiScripts.uiMail.selectedView = UIMail.View.Compose;
		UICompose.destinationUser = destinationUser;
		// Both tab toggles are cleared so neither the mail nor the reports tab looks selected
		// while composing.
		uiScripts.uiMail.mailTab.value = false;
		uiScripts.uiMail.reportsTab.value = false;


		// With showClean the mail window is opened through ShowClean; otherwise it is opened with
		// Show on top of what is already displayed.
		if (showClean) {
			UIWindow.ShowClean (uiWindows.mail);
		} else {
			UIWindow.Show (uiWindows.mail);
		}

	}

	public void OpenMail() {
		// The isMailOpen flag makes repeated calls do nothing while the mail window is counted as
		// open.
		if (!isMailOpen) {

			// check which tab the user wants to see. the default is messages, open reports only if there are no unread messages
			if (Game.Instance.UnreadConversations == 0 && Game.Instance.UnreadReports > 0) {
				// Example: 0 unread conversations and 3 unread reports opens Reports; 1 unread
				// conversation and 3 unread reports opens the Inbox.
				uiScripts.uiMail.selectedView = UIMail.View.Reports;
			} else {
				uiScripts.uiMail.selectedView = UIMail.View.Inbox;
			}

			// ShowClean is called with null before the mail window is opened with ShowClean.
			UIWindow.ShowClean (null);
			UIWindow.ShowClean (uiWindows.mail);
			isMailOpen = true;
		}
	}

	public void StartConversation(int recipientId, string recipientName, string subject, string body) {
		// The recipient name is used only for the success notification text; the request itself
		// sends only the id, subject and body.
		StartCoroutine(IStartConversation(recipientId, recipientName, subject, body));
	}
	
	IEnumerator IStartConversation(int recipientId, string recipientName, string subject, string body)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.StartConversation(recipientId, subject, body, response));
		Debug.LogError(response.Code);
		// Only 200 and 500 produce a notification; any other code closes the block silently. The
		// success text is a fixed English string, while the failure text comes from localization.
		if (response.Code == Response.STATUS_OK)
		{
			// inform the user that the message has been sent
			UINotification.Instance.Show("Message sent", "Your message has been sent to " + recipientName, "mail_icon");
		}
		if (response.Code == 500)
		{
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.MessageNotSentNotificationTitle, I2.Loc.ScriptLocalization.MessageNotSentNotificationMessage, "error_icon");
		}
		UnBlockUI();
	}

	public void SendReply(int conversationId, string body) {
		// Sends the reply through a coroutine that blocks the UI for the whole request.
		StartCoroutine(ISendReply(conversationId, body));	
	}

	IEnumerator ISendReply(int conversationId, string body)
	{
		// The UI stays blocked until the server answers, whatever the response code.
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.ReplyToConversation(conversationId, body, response));
		if (response.Code == Response.STATUS_OK)
		{
		}
		UnBlockUI();
	}

	public void LeaveConversation(int conversationId, bool goBack) {
		// Unlike the other messaging actions, leaving does not block the UI while the request
		// runs.
		StartCoroutine(ILeaveConversation(conversationId, goBack));	
	}
	
	IEnumerator ILeaveConversation(int conversationId, bool goBack)
	{
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.LeaveConversation(conversationId, response));
		if (response.Code == Response.STATUS_OK)
		{
			// Navigates back only when the server confirmed the leave and the caller asked for it;
			// on failure the current window stays.
			if (goBack) {
				UIWindow.GoBack();
			}
		}
	}

	public string AdviserName {
		get {
			string name = string.Empty;
			// The text depends only on the stored side, so it changes after SetPlayerSide
			// succeeds. None or any other value falls to the North adviser name.
			switch (Game.Instance.User.PlayerSide) {
			case PlayerSide.North:

				name = ScriptLocalization.NorthSideAdviserName;
				break;
			case PlayerSide.South:
				name = ScriptLocalization.SouthSideAdviserName;
				break;
			default:
				name = ScriptLocalization.NorthSideAdviserName;
				break;
			}
			return name;
		}
	}

	public void SetPlayerSide(int side, System.Action<bool> callback) {
		// The callback receives true only when the server accepted the side; it is called exactly
		// once and must not be null.
		StartCoroutine (ISetPlayerSide (side, callback));
	}

	IEnumerator ISetPlayerSide(int side, System.Action<bool> callback) {

		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.SetPlayerSide(side, response));
		// The UI is unblocked before the callback runs, so the callback may open or close windows
		// freely.
		UnBlockUI();
		if (response.Code == Response.STATUS_OK) {
			// The local side changes only on a 200, so a failed request leaves AdviserName and the
			// side checks unchanged.
			Game.Instance.User.PlayerSide = (PlayerSide)side;
			callback(true);
		} else {
			callback(false);
		}

	}

	void CheckUserSide() {
		
		// The selector is shown only when no side is chosen and the "playerSideSelectionDisplayed"
		// preference key is absent; this method does not write that key.
		if (Game.Instance.User.PlayerSide == PlayerSide.None && !PlayerPrefs.HasKey ("playerSideSelectionDisplayed")) {
			ShowPlayerSideSelector ();
		} else {
			// else no need to do anything
		}

	}

	public void ShowPlayerSideSelector() {
		// Opens the side selector window through Show, with false as its second argument.
		UIWindow.Show(uiWindows.selectPlayerSide, false);
	}

	public void UpdateAllCompletedQuests() {

		// City quests count by category, the others by status. VIP quests are compared against
		// AllianceQuest.Status values.
		var cityCompleted = Instance.cityQuests.FindAll(x => x.GetQuestCategory() == CityQuest.Category.Completed);
		var dailyCompleted = Instance.dailyQuests.FindAll(x => x.QuestStatus == DailyQuest.Status.Completed);
		var allianceCompleted = Instance.allianceQuests.FindAll(x => x.QuestStatus == AllianceQuest.Status.Completed);
		var vipCompleted = Instance.vipQuests.FindAll (x => x.QuestStatus == AllianceQuest.Status.Completed);
		// Example: 2 completed city quests, 1 daily, 0 alliance and 1 VIP give a total of 4, which
		// shows the tick and is passed to listeners.
		var totalShown = cityCompleted.Count + dailyCompleted.Count + allianceCompleted.Count + vipCompleted.Count;

		if (totalShown > 0)
		{
			NGUITools.SetActive (Instance.uiComponents.questsButtonTick, true);

			// In right-to-left languages the tick's rotation tween is switched off, leaving it
			// still.
			if (LocalizationManager.IsRight2Left) {
				uiComponents.questsButtonTick.GetComponent<TweenRotation>().enabled = false;
			}
		}
		else
		{
			NGUITools.SetActive (Instance.uiComponents.questsButtonTick, false);
		}

		if (UpdateCompletedQuests != null) {
			UpdateCompletedQuests(totalShown);
		}
	}

	public void UpdateAllAvailableQuests() {
		// The counting and the VIP interface refresh both run only when a listener is subscribed.
		if (UpdateAvailableQuests != null)
		{
			// count the quests that are in the Available state
			var daily = Instance.dailyQuests.FindAll(x => x.QuestStatus == DailyQuest.Status.Available);
			// City quests are left out of this count, so it covers only the daily, alliance and
			// VIP lists.
			var alliance = Instance.allianceQuests.FindAll(x => x.QuestStatus == AllianceQuest.Status.Available);
			var vip = Instance.vipQuests.FindAll (x => x.QuestStatus == AllianceQuest.Status.Available);
			
			// Example: 3 available daily quests, 1 alliance and 0 VIP send a count of 4.
			UpdateAvailableQuests(daily.Count + alliance.Count + vip.Count);

			UpdateVIPInterface();
		}
	}

	// set the city quests from the info json object
	public void SetCityQuests(JSONNode jsonObj)
	{
		// The list is replaced on every call, so quests from earlier calls never survive a reload.
		cityQuests = new List<CityQuest>();

		// get recommended quest
		recommendedQuest = null;
		object objRecommendedQuest;
		if (jsonObj.TryGetValue("recommendedQuest", out objRecommendedQuest)) {
			// The recommended quest uses Category None and is held apart from the cityQuests list,
			// so it is never counted as completed.
			recommendedQuest = new CityQuest((JSONNode)objRecommendedQuest, CityQuest.Category.None);
		}


		object obj;
		// Without "questsLists" the city quest list stays empty, and each sub-list below is also
		// optional.
		if (jsonObj.TryGetValue("questsLists", out obj))
		{

			JSONNode questsLists = (JSONNode)obj;

			object objList;

			// completed quests
			if (questsLists.TryGetValue("completed", out objList))
			{
				var jsonObjList = (JSONArray)objList;
				jsonObjList.ForEach(delegate(JSONNode dataObject) {
					JSONNode questObj = dataObject;
					cityQuests.Add(new CityQuest(questObj, CityQuest.Category.Completed));
				});
			}

			// build quests
			if (questsLists.TryGetValue("build", out objList))
			{
				var jsonObjList = (JSONArray)objList;
				jsonObjList.ForEach(delegate(JSONNode dataObject) {
					JSONNode questObj = dataObject;
					cityQuests.Add(new CityQuest(questObj, CityQuest.Category.Build));
				});
			}

			// train quests
			if (questsLists.TryGetValue("train", out objList))
			{
				var jsonObjList = (JSONArray)objList;
				jsonObjList.ForEach(delegate(JSONNode dataObject) {
					JSONNode questObj = dataObject;
					cityQuests.Add(new CityQuest(questObj, CityQuest.Category.Train));
				});
			}

			// research quests
			if (questsLists.TryGetValue("research", out objList))
			{
				var jsonObjList = (JSONArray)objList;
				jsonObjList.ForEach(delegate(JSONNode dataObject) {
					JSONNode questObj = dataObject;
					cityQuests.Add(new CityQuest(questObj, CityQuest.Category.Research));
				});
			}

			// miscellaneous quests
			if (questsLists.TryGetValue("miscellaneous", out objList))
			{
				var jsonObjList = (JSONArray)objList;
				jsonObjList.ForEach(delegate(JSONNode dataObject) {
					JSONNode questObj = dataObject;
					cityQuests.Add(new CityQuest(questObj, CityQuest.Category.Miscellaneous));
				});
			}
		}
	}

	public IEnumerator IUpdateQuestsWindows() {
		// Waits until the end of the current frame before touching the quest widgets.
		yield return new WaitForEndOfFrame();

		// Notification
		if (dailyQuests.Find(x => x.QuestStatus == DailyQuest.Status.Available) != null || allianceQuests.Find (x => x.QuestStatus == AllianceQuest.Status.Available) != null) {
			TweenAlpha.Begin(Instance.uiComponents.completedQuestsNotification, 0.3f, 1, 0);
		} else {
			TweenAlpha.Begin(Instance.uiComponents.completedQuestsNotification, 0.3f, 0, 0);
		}

		// Open quest views are rebuilt by calling their OnEnable directly, since they are already
		// enabled and would not get that call otherwise.
		if (uiScripts.uiRecommendedQuests.gameObject.activeSelf)
		{
			uiScripts.uiRecommendedQuests.OnEnable();
		}

		if (uiWindows.cityQuests.gameObject.activeSelf)
		{
			uiWindows.cityQuests.GetComponent<UICityQuests>().OnEnable();
		}

		// Passes the current recommendedQuest to the single recommended-quest display, which may
		// receive null when none was loaded.
		if (uiScripts.uiRecommendedQuest != null) {
			uiScripts.uiRecommendedQuest.SetQuest(recommendedQuest);
		}
	}

	public void CollectCityQuest(CityQuest quest, QuestDisplay questDisplay)
	{
		// Starts a coroutine that sends the collect request, then updates the local lists,
		// counters, windows and rewards notification.
		StartCoroutine(ICollectCityQuest(quest, questDisplay));
	}

	IEnumerator ICollectCityQuest(CityQuest quest, QuestDisplay questDisplay)
	{
		BlockUI();
		Response response = new Response();
		// Only a 200 response goes on to the steps below; any other code just unblocks the UI
		// and leaves the quest as it was.
		yield return StartCoroutine(m_RequestManager.CollectCityQuest(quest.GetID(), response));
		if (response.Code != Response.STATUS_OK)
		{
			UnBlockUI();
			yield break;
		}

		// Remove quest from city quests list
		Instance.cityQuests.Remove(quest);

		// Remove quest
		uiWindows.cityQuests.GetComponent<UICityQuests>().RemoveQuestRow(questDisplay);

		// Set flag so that the quest list will update when it is opened next
		uiWindows.cityQuests.GetComponent<UICityQuests>().updateCompletedQuests = true;

		// completed quests
		UpdateAllCompletedQuests();

		// available quests
		UpdateAllAvailableQuests();

		// update quest related interface
		StartCoroutine(IUpdateQuestsWindows());

		// Display quest rewards
		Dictionary<string, string> dict = new Dictionary<string, string>();
		// Only non-zero rewards get an entry, so a quest with just food and gold shows two rows.
		if (quest.GetRewardValue(CityQuest.Reward.Power) != 0)
		{
			dict.Add("power_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Power)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Experience) != 0)
		{
			// Only a booster named "lordXpBooster" changes the shown experience; if none is active
			// the raw value is shown.
			Booster boost = Game.Instance.ActiveBoosts.FirstOrDefault(x => x.BoosterName == "lordXpBooster");
			int experienceValue = quest.GetRewardValue(CityQuest.Reward.Experience);
			// Example: 250 base experience with a booster BonusValue of 20 gives 250 * 20 / 100 =
			// 50, so 300 is shown; the bonus part is truncated to an int.
			int finalXPValue = experienceValue + (boost != null ? (int)(experienceValue * boost.BonusValue / 100f) : 0);
			dict.Add("xp_s", Utils.FormatNumber(finalXPValue));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Food) != 0)
		{
			dict.Add("food_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Food)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Iron) != 0)
		{
			dict.Add("iron_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Iron)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Loyalty) != 0)
		{
			dict.Add("loyalty_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Loyalty)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Silver) != 0)
		{
			dict.Add("silver_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Silver)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Stone) != 0)
		{
			dict.Add("stone_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Stone)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Wood) != 0)
		{
			dict.Add("wood_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Wood)));
		}
		if (quest.GetRewardValue(CityQuest.Reward.Gold) != 0)
		{
			dict.Add("gold_s", Utils.FormatNumber(quest.GetRewardValue(CityQuest.Reward.Gold)));
		}

		// The metrics event uses the label "Recommended Quests" for every city quest collected
		// here.
		MetricsManagerHandler.Log_CollectQuestCompleted("Recommended Quests", quest.GetID());
		UINotification.Instance.ShowWithRewards(ScriptLocalization.Rewards, dict, "quests_icon");
		UnBlockUI();
	}

	public void StartDailyQuest(DailyQuest dq, System.Action<bool> callback)
	{
		// The callback gets false for a 500 and true for a 200.
		StartCoroutine(IStartDailyQuest(dq, callback));
	}

	IEnumerator IStartDailyQuest(DailyQuest dq, System.Action<bool> callback)
	{
		BlockUI();
		Response response = new Response();
		// The UI stays blocked from before the request until after the callback has run.
		yield return StartCoroutine(m_RequestManager.StartDailyQuest(dq.Id, response));
		if (response.Code  == 500)
		{
			callback(false);
		}
		else if (response.Code == Response.STATUS_OK)
		{
			callback(true);
		}
		UnBlockUI();
	}

	public void CollectDailyQuest(DailyQuest dq, System.Action<bool, DailyQuest> callback)
	{
		// The callback runs before the rewards are shown and the quest counts are refreshed.
		StartCoroutine(ICollectDailyQuest(dq, callback));	
	}
	
	IEnumerator ICollectDailyQuest(DailyQuest quest, System.Action<bool, DailyQuest> callback)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.CollectDailyQuest(quest.Id, response));
		// Any code other than 200 reports false to the callback, so the caller sees each failure.
		if (response.Code == Response.STATUS_OK)
		{
			callback(true, quest);
		}
		else
		{
			callback(false, quest);
		}
		// Rewards come from the quest object, not from the response. Unlike city quests,
		// experience is shown without any booster bonus.
		Dictionary<string, string> dict = new Dictionary<string, string>();
		if (quest.GetRewardValue(DailyQuest.Reward.Power) != 0)
		{
			dict.Add("power_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Power)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Experience) != 0)
		{
			dict.Add("xp_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Experience)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Food) != 0)
		{
			dict.Add("food_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Food)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Iron) != 0)
		{
			dict.Add("iron_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Iron)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Loyalty) != 0)
		{
			dict.Add("loyalty_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Loyalty)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Silver) != 0)
		{
			dict.Add("silver_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Silver)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Stone) != 0)
		{
			dict.Add("stone_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Stone)));
		}
		if (quest.GetRewardValue(DailyQuest.Reward.Wood) != 0)
		{
			dict.Add("wood_s", Utils.FormatNumber(quest.GetRewardValue(DailyQuest.Reward.Wood)));
		}

		if (response.Code == Response.STATUS_OK)
		{
			UINotification.Instance.ShowWithRewards(ScriptLocalization.Rewards, dict, "quests_icon");
		}

		// Both recounts run after the callback, so they see any list changes the callback made.
		UpdateAllCompletedQuests();
		UpdateAllAvailableQuests();
		UnBlockUI();
	}

	public void CollectDailyQuests (List<DailyQuest> dq, System.Action<bool, DailyQuest> callback) {
		// Collects every quest in the list and shows one combined rewards notification for all of
		// them.
		StartCoroutine(ICollectDailyQuests(dq, callback));	
	}
	
	IEnumerator ICollectDailyQuests(List<DailyQuest> quests, System.Action<bool, DailyQuest> callback)
	{
		BlockUI();
		
		
		Dictionary<string, int> dict = new Dictionary<string, int>();

		// Each yield waits for one request to finish before the next starts, so requests run one
		// at a time in list order and the callback fires once per quest.
		foreach(DailyQuest quest in quests) {
			Response response = new Response();
			yield return StartCoroutine(m_RequestManager.CollectDailyQuest(quest.Id, response));
			if (response.Code == Response.STATUS_OK)
			{
				callback(true, quest);
			}
			else
			{
				callback(false, quest);
				continue;
			}




			// Rewards are added up per key across all quests. Example: quests giving 100 and 50
			// food end with food_s at 150.
			if (quest.GetRewardValue(DailyQuest.Reward.Power) != 0)
			{
				// GetOrInsertNew supplies the current total for the key; the sum is written back
				// so the next quest adds onto it.
				int dictValue = dict.GetOrInsertNew("power_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Power);
				dict["power_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Experience) != 0)
			{
				int dictValue = dict.GetOrInsertNew("xp_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Experience);
				dict["xp_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Food) != 0)
			{
				int dictValue = dict.GetOrInsertNew("food_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Food);
				dict["food_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Iron) != 0)
			{
				int dictValue = dict.GetOrInsertNew("iron_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Iron);
				dict["iron_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Loyalty) != 0)
			{
				int dictValue = dict.GetOrInsertNew("loyalty_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Loyalty);
				dict["loyalty_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Silver) != 0)
			{
				int dictValue = dict.GetOrInsertNew("silver_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Silver);
				dict["silver_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Stone) != 0)
			{
				int dictValue = dict.GetOrInsertNew("stone_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Stone);
				dict["stone_s"] = dictValue;
			}
			if (quest.GetRewardValue(DailyQuest.Reward.Wood) != 0)
			{
				int dictValue = dict.GetOrInsertNew("wood_s");
				dictValue += quest.GetRewardValue(DailyQuest.Reward.Wood);
				dict["wood_s"] = dictValue;
			}
		}

		// Totals are turned into text with plain ToString, not Utils.FormatNumber, so the combined
		// window shows unformatted numbers.
		Dictionary<string, string> dString = dict.ToDictionary(k => k.Key, k => k.Value.ToString());

		UINotification.Instance.ShowWithRewards(ScriptLocalization.Rewards, dString, "quests_icon");

		// Counts are refreshed once after the whole batch instead of once per quest.
		UpdateAllCompletedQuests();
		UpdateAllAvailableQuests();
		UnBlockUI();
	}


	public void StartAllianceQuest(AllianceQuest dq, System.Action<bool> callback)
	{
		// The callback gets false for a 500 and true for a 200, with the UI blocked while the
		// request runs.
		StartCoroutine(IStartAllianceQuest(dq, callback));
	}
	
	IEnumerator IStartAllianceQuest(AllianceQuest dq, System.Action<bool> callback)
	{
		BlockUI();
		Response response = new Response();
		// Sends only the quest id, and nothing here changes the quest object itself.
		yield return StartCoroutine(m_RequestManager.StartAllianceQuest(dq.Id, response));
		if (response.Code  == 500)
		{
			callback(false);
		}
		else if (response.Code == Response.STATUS_OK)
		{
			callback(true);
		}
		UnBlockUI();
	}
	
	public void CollectAllianceQuest(AllianceQuest dq, System.Action<bool, AllianceQuest> callback)
	{
		// The callback runs before the rewards window and recounts, in the same order as for daily
		// quests.
		StartCoroutine(ICollectAllianceQuest(dq, callback));	
	}
	
	IEnumerator ICollectAllianceQuest(AllianceQuest quest, System.Action<bool, AllianceQuest> callback)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.CollectAllianceQuest(quest.Id, response));
		// Any code other than 200 reports false to the callback.
		if (response.Code == Response.STATUS_OK)
		{
			callback(true, quest);
		}
		else
		{
			callback(false, quest);
		}
		Dictionary<string, string> dict = new Dictionary<string, string>();
		if (quest.GetRewardValue(AllianceQuest.Reward.Power) != 0)
		{
			dict.Add("power_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Power)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Experience) != 0)
		{
			dict.Add("xp_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Experience)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Food) != 0)
		{
			dict.Add("food_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Food)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Iron) != 0)
		{
			dict.Add("iron_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Iron)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Loyalty) != 0)
		{
			dict.Add("loyalty_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Loyalty)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Silver) != 0)
		{
			dict.Add("silver_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Silver)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Stone) != 0)
		{
			dict.Add("stone_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Stone)));
		}
		if (quest.GetRewardValue(AllianceQuest.Reward.Wood) != 0)
		{
			dict.Add("wood_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Wood)));
		}
		// Alliance quests can also grant alliance points, which use the "alliance_points" key
		// instead of the "_s" keys used by resources.
		if (quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints) != 0)
		{
			dict.Add("alliance_points", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints)));
		}
		if (response.Code == Response.STATUS_OK)
		{
			UINotification.Instance.ShowWithRewards(ScriptLocalization.Rewards, dict, "quests_icon");
		}
		
		UpdateAllCompletedQuests();
		UpdateAllAvailableQuests();
		UnBlockUI();
	}

	public void CollectAllianceQuests (List<AllianceQuest> dq, System.Action<bool, AllianceQuest> callback) {
		// Collects each alliance quest in turn and shows one notification with the summed rewards.
		StartCoroutine(ICollectAllianceQuests(dq, callback));
	}
	
	IEnumerator ICollectAllianceQuests(List<AllianceQuest> quests, System.Action<bool, AllianceQuest> callback)
	{
		BlockUI();
		
		
		Dictionary<string, int> dict = new Dictionary<string, int>();
		
		// Requests run one after another because each yield waits; callbacks fire in list order,
		// one per quest.
		foreach(AllianceQuest quest in quests) {
			Response response = new Response();
			yield return StartCoroutine(m_RequestManager.CollectAllianceQuest(quest.Id, response));
			if (response.Code == Response.STATUS_OK)
			{
				callback(true, quest);
			}
			else
			{
				callback(false, quest);
				continue;
			}
			
			
			
			
			// Each reward is added to a running total per key. Example: two quests with 10 and 15
			// alliance points give alliance_points 25.
			if (quest.GetRewardValue(AllianceQuest.Reward.Power) != 0)
			{
				int dictValue = dict.GetOrInsertNew("power_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Power);
				dict["power_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Experience) != 0)
			{
				int dictValue = dict.GetOrInsertNew("xp_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Experience);
				dict["xp_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Food) != 0)
			{
				int dictValue = dict.GetOrInsertNew("food_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Food);
				dict["food_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Iron) != 0)
			{
				int dictValue = dict.GetOrInsertNew("iron_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Iron);
				dict["iron_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Loyalty) != 0)
			{
				int dictValue = dict.GetOrInsertNew("loyalty_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Loyalty);
				dict["loyalty_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Silver) != 0)
			{
				int dictValue = dict.GetOrInsertNew("silver_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Silver);
				dict["silver_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Stone) != 0)
			{
				int dictValue = dict.GetOrInsertNew("stone_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Stone);
				dict["stone_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.Wood) != 0)
			{
				int dictValue = dict.GetOrInsertNew("wood_s");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.Wood);
				dict["wood_s"] = dictValue;
			}
			if (quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints) != 0)
			{
				int dictValue = dict.GetOrInsertNew("alliance_points");
				dictValue += quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints);
				dict["alliance_points"] = dictValue;
			}
		}
		
		// The summed values are turned into text with ToString before display, without
		// Utils.FormatNumber.
		Dictionary<string, string> dString = dict.ToDictionary(k => k.Key, k => k.Value.ToString());
		
		UINotification.Instance.ShowWithRewards(ScriptLocalization.Rewards, dString, "quests_icon");
		
		// Quest counts are refreshed once after the last request of the batch.
		UpdateAllCompletedQuests();
		UpdateAllAvailableQuests();
		UnBlockUI();
	}


	public void StartVipQuest(AllianceQuest dq, System.Action<bool> callback)
	{
		// VIP quests use the AllianceQuest type and follow the same start flow as alliance quests,
		// through their own request.
		StartCoroutine(IStartVipQuest(dq, callback));
	}
	
	IEnumerator IStartVipQuest(AllianceQuest dq, System.Action<bool> callback)
	{
		BlockUI();
		Response response = new Response();
		// The callback gets false for a 500 and true for a 200, with the UI blocked for the whole
		// request.
		yield return StartCoroutine(m_RequestManager.StartVipQuest(dq.Id, response));
		if (response.Code  == 500)
		{
			callback(false);
		}
		else if (response.Code == Response.STATUS_OK)
		{
			callback(true);
		}
		UnBlockUI();
	}
	
	public void CollectVipQuest(AllianceQuest dq, System.Action<bool, AllianceQuest> callback)
	{
		// Collects one VIP quest through a coroutine; the callback receives a success flag
		// together with the quest.
		StartCoroutine(ICollectVipQuest(dq, callback));	
	}
}
