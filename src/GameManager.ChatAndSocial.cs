/*
 * Connects the game manager to chat channels, Facebook login and Google Play Games services. The
 * chat coroutines block the UI, run one request through the request manager and then unblock it.
 * Joining a channel also rebuilds that channel's history list in Game.Instance and raises
 * UpdateChatHistory. The Facebook calls chain SDK init, then login, then a name lookup stored in
 * Game.Instance.FBUserName. Google Play sign-in activates the platform, authenticates inside a
 * scheduled task, records the result in PlayerPrefs, then fetches a server auth code and player
 * stats. Quests, achievements and leaderboards are touched only while the local user is
 * authenticated, and the class shares mAuthenticating, mUnlockedAchievements, stats and
 * currentRetries across calls.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using SimpleJson;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;

public partial class GameManager : MonoBehaviour
{
	#region private

	/// <summary>
	/// Joins a channel on the server and, unless the response code is 500, refills the local
	/// history list that matches the channel. The id "kingdomChannel" maps to the kingdom history
	/// and any id containing "alliance" maps to the alliance history. Every other id goes to the
	/// language history, but the joined flag further down is set only when the id contains
	/// "language".
	/// </summary>
	IEnumerator IJoinChannel(string channelId)
	{
		BlockUI ();

		Response response = new Response ();
		yield return StartCoroutine ( this.m_RequestManager.ChatJoinChannel (channelId,response));

		if(response.Code == 500)
		{
			Debug.LogError("FAILED to join: "+ channelId + " " +response.Message);
		}
		else
		{
			List<ChatMessage> channelHistory = new List<ChatMessage>();

			// A fresh list is assigned before filling, so messages from an earlier join are
			// dropped. channelHistory points at that same list, so each Add below lands in
			// Game.Instance.
			if(channelId == "kingdomChannel")
			{
				Game.Instance.KingdomChatHistory = new List<ChatMessage>();
				channelHistory = Game.Instance.KingdomChatHistory;
			}
			else if(channelId.IndexOf("alliance") != -1)
			{
				Game.Instance.AllianceChatHistory = new List<ChatMessage>();
				channelHistory = Game.Instance.AllianceChatHistory;
			}
			else
			{
				Game.Instance.LanguageChatHistory = new List<ChatMessage>();
				channelHistory = Game.Instance.LanguageChatHistory;
			}

			object channelHistoryObj = null;

			// When the response has no channelHistory key, the new list stays empty and
			// UpdateChatHistory is not raised.
			if(response.Message.TryGetValue("channelHistory", out channelHistoryObj))
			{
				JSONNode channelMessages = (JSONNode)channelHistoryObj;
				for(int i=0;i< channelMessages.Count;i++)
				{
					ChatMessage chatMessage = new ChatMessage(channelMessages[i]);
					channelHistory.Add(chatMessage);
				}

				if(UpdateChatHistory!=null)
				{
					UpdateChatHistory(channelHistory);
				}
			}

			if(channelId == "kingdomChannel")
			{
				Game.Instance.IsKingdomChatJoined = true;
			}
			else if(channelId.IndexOf("alliance") != -1)
			{
				Game.Instance.IsAllianceChatJoined = true;
			}
			else if(channelId.IndexOf("language") != -1)
			{
				Game.Instance.IsLanguageChatJoined = true;
			}
		}

		// All three StartedJoin flags are cleared whichever channel was joined and whether or not
		// the join failed.
		Game.Instance.KingdomChatStartedJoin = false;
		Game.Instance.AllianceChatStartedJoin = false;
		Game.Instance.LanguageChatStartedJoin = false;

		UnBlockUI ();
	}

	/// <summary>
	/// The response is never read, so this coroutine only keeps the UI blocked for as long as the
	/// leave request runs.
	/// </summary>
	IEnumerator ILeaveChannel(string channelId)
	{
		BlockUI ();

		Response response = new Response ();
		yield return StartCoroutine ( this.m_RequestManager.ChatLeaveChannel (channelId,response));

		UnBlockUI ();
	}

	/// <summary>
	/// As with leaving, the response is not checked and failures go unreported.
	/// </summary>
	IEnumerator IChatSendMessage(string channelId, string body)
	{
		BlockUI ();

		Response response = new Response ();
		yield return StartCoroutine ( this.m_RequestManager.ChatSendMessage (channelId,body,response));

		UnBlockUI ();
	}
	#endregion

	public void UpdateEventsInterface()
	{
		// The events button is shown only when at least one event exists. The KvK button is shown
		// only when some event has the KVKEvent type.
		NGUITools.SetActive(uiComponents.eventsButton, (Game.Instance.GameEvents.Count>0));

		NGUITools.SetActive(uiComponents.jumpToKvKButton, Game.Instance.GameEvents.Any(x=>x.GameEventType == GameEvent.EventType.KVKEvent));
	}

	#region Facebook functions

	/// <summary>
	/// FB.Init runs only while the SDK is uninitialized, and OnInitComplete continues the login
	/// chain from there.
	/// </summary>
	public void CheckFBInitStatus()
	{
		if (!FB.IsInitialized) 
		{
			// Initialize the Facebook SDK
			CallFBInit();
		} 
	}

	void CallFBInit()
	{
		FB.Init( OnInitComplete, OnHideUnity );
	}

	// Following method is invoked on FB.Init() completion.
	void OnInitComplete()
	{
		// A read-permission login is requested when the user is not logged in. GetFBUserName still
		// runs right away, and LoginCallback calls it again after a successful login.
		if(!FB.IsLoggedIn)
		{
			CallFBLogin();
		}

		GetFBUserName ();

		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}

	/// <summary>
	/// Empty handler passed to FB.Init as its hide-Unity callback, so nothing happens when the game
	/// is hidden or shown.
	/// </summary>
	void OnHideUnity( bool isGameShown )
	{

	}

	void CallFBLogin()
	{
		FB.LogInWithReadPermissions(new List<string>( ) {"public_profile","email","user_friends"}, LoginCallback);
	}

	void CallFBLoginForPublish()
	{
		FB.LogInWithPublishPermissions (new List<string> () {
			"publish_actions"
		}, LoginCallback);
	}

	public void GetFBUserName()
	{
		// The Graph request is skipped once a name is cached, so the calls from init and from the
		// login callback cost nothing after the first one succeeds.
		if(string.IsNullOrEmpty(Game.Instance.FBUserName))
		{
			FB.API("me?fields=name", HttpMethod.GET, GetNameAPICallback);
		}
	}

	void GetNameAPICallback(IGraphResult result)
	{
		if (result.Error != null)
		{
			// Each failure sends another request while currentRetries is below 2. From 0, a
			// failing lookup is therefore sent at most three times, and later errors are dropped
			// silently.
			if(currentRetries<2)
			{
				FB.API("me?fields=name", HttpMethod.GET, GetNameAPICallback);
				currentRetries++;
			}
			return;
		}
		
		SimpleJson.JSONNode data = SimpleJson.JSON.Parse(result.RawResult);
		
		string friendName = ConvertJson.ToString(data.GetValue("name"));
		
		Game.Instance.FBUserName = friendName;
	}

	void LoginCallback(ILoginResult result)
	{
		if (result.Error != null)
		{
			// lastResponse keeps a readable status for the three outcomes: SDK error, login
			// cancelled, or success.
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
		else
		{
			lastResponse = "Login was successful!";

			// On success the init check does nothing if the SDK is already initialized, and the
			// name lookup is skipped if a name is already cached.
			CheckFBInitStatus();

			GetFBUserName();
		}
	}
	
	void CallFBLogout()
	{
		FB.LogOut();
	}

	#endregion


	#region google play stats
	/// <summary>
	/// Fills the shared stats object and sends it. googlePlayId is added right after GetStats is
	/// called, and each metric is added inside the callback only when the details report it as
	/// present, so the keys in the payload vary from player to player.
	/// </summary>
	void GetGooglePlayerStats()
	{
		JSONData googlePlayId = new JSONData(PlayGamesPlatform.Instance.GetUserId());
		
		((PlayGamesLocalUser)Social.localUser).GetStats((rc, details) =>
		                                                {
            if (rc == CommonStatusCodes.Success || rc == CommonStatusCodes.SuccessCached)
            {
                if (details.HasAvgSessonLength())
				{
                    stats.Add("averageSessionLength", new JSONData(details.AvgSessonLength));
				}
                if (details.HasChurnProbability())
				{
				
					stats.Add("churnProbability", new JSONData(details.ChurnProbability));
				}
				if (details.HasDaysSinceLastPlayed())
				{
					stats.Add("daysSinceLastPlayed", new JSONData(details.DaysSinceLastPlayed));
				}
				if (details.HasNumberOfPurchases())
				{
					stats.Add("numberOfPurchases", new JSONData(details.NumberOfPurchases));
				}
				if (details.HasNumberOfSessions())
				{
					stats.Add("numberOfSessions", new JSONData(details.NumberOfSessions));
				}
				if (details.HasSessPercentile())
				{
					stats.Add("sessionPercentile", new JSONData(details.SessPercentile));
				}
				if (details.HasSpendPercentile())
				{
					stats.Add("spendPercentile", new JSONData(details.SpendPercentile));
				}
				if (details.HasSpendProbability())
				{
					stats.Add("spendProbability", new JSONData(details.SpendProbability));
				}
				
				// Sending is scheduled only after a Success or SuccessCached read. Any other
				// status leaves stats unsent.
				ScheduleTask(new Task(
					() => {
                        StartCoroutine(ISendGooglePlayerStats());
					}));
            }
        });
		stats.Add("googlePlayId", googlePlayId);
	}
	
	
	private IEnumerator ISendGooglePlayerStats()
	{
        Response response = new Response();
        // Sends the whole shared stats object, and the response is not inspected.
        yield return StartCoroutine(RequestManager.Instance.SendGooglePlayerStats(stats, response));

        yield return null;
	}
	#endregion
	
	public void SendGooglePlayerStats()
	{
		GetGooglePlayerStats();
	}

	#region social gameservices

	/// <summary>
	/// Authenticates the user to the selected social service.
	/// </summary>
	public void SocialAuthenticate()
	{
		// Refuses to start while the user is already authenticated or a sign-in is still pending.
		if (isSocialAuthenticated || mAuthenticating)
		{
			Debug.LogError("Ignoring repeated call to Authenticate().");
			return;
		}

		Debug.LogWarning ("TRY G CONNECT SocialAuthenticate");
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate makes PlayGamesPlatform the active Social platform, so the Social.localUser
		// calls below go to Play Games.
		PlayGamesPlatform.Activate();
		ScheduleTask(new Task(
			() => {
				// The flag is raised when the task runs and cleared in the callback on both
				// success and failure.
				mAuthenticating = true;
				Social.localUser.Authenticate ((bool success, string error) => {
					mAuthenticating = false;
					if (success) {
						StopCoroutine(OnRequestAccesToken ());
						StartCoroutine(OnRequestAccesToken ());
						uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions> ().RefreshGooglePlayOptions ();
						// On success the connected marker is set and the declined and signed-out
						// markers are cleared. Failure does the reverse for connected and
						// declined.
						PlayerPrefs.SetInt("googlePlayConnected",1);
						PlayerPrefs.DeleteKey("declinedGooglePlayConnect");
						PlayerPrefs.DeleteKey("signOutGooglePlayConnect");
						SendGooglePlayerStats ();
					} else {
						PlayerPrefs.DeleteKey ("googlePlayConnected");
						PlayerPrefs.SetInt ("declinedGooglePlayConnect",1);
						Debug.LogWarning ("Failed to sign in with Google Play Games. " + error);
					}
                
				});
				PlayerPrefs.Save();
			}));
	}

	/// <summary>
	/// Same flow as SocialAuthenticate, but the user id and server auth code go to authResult
	/// instead of the Google Play modal.
	/// </summary>
	public void SocialAuthenticateWithCallback(System.Action<string,string> authResult)
	{
		if (isSocialAuthenticated || mAuthenticating)
		{
			Debug.LogError("Ignoring repeated call to Authenticate().");
			return;
		}

		Debug.LogWarning ("TRY G CONNECT SocialAuthenticateWithCallback");
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		ScheduleTask(new Task(
			() => {
				mAuthenticating = true;
				Social.localUser.Authenticate ((bool success, string error) => {
					mAuthenticating = false;
					if (success) {
						StopCoroutine(OnRequestAccesToken ());
						StartCoroutine(OnRequestAccesToken (authResult));
						uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions> ().RefreshGooglePlayOptions ();
						PlayerPrefs.SetInt("googlePlayConnected",1);
						PlayerPrefs.DeleteKey("declinedGooglePlayConnect");
						PlayerPrefs.DeleteKey("signOutGooglePlayConnect");
						SendGooglePlayerStats ();
					} else {
						PlayerPrefs.DeleteKey ("googlePlayConnected");
						PlayerPrefs.SetInt ("declinedGooglePlayConnect",1);
						Debug.LogWarning ("Failed to sign in with Google Play Games. " + error);
					}
                
				});
				PlayerPrefs.Save();
			}));
	}

	/// <summary>
	/// Processes the authentication result.
	/// </summary>
	/// <param name="success">If set to <c>true</c> success.</param>
	private void ProcessAuthentication (bool success) {
		// On success, stores true in mAuthenticating and loads the achievements into
		// ProcessLoadedAchievements. On failure it only logs.
		Social.localUser.Authenticate (authenticated => {});
		if (success) {
			// Authentication successful
			Debug.Log("Authenticated, checking achievements");
			mAuthenticating = success;
			// Request loaded achievements, and register a callback for processing them
			Social.LoadAchievements (ProcessLoadedAchievements);
		}
		else
		{
			Debug.Log("Failed to authenticate");
		}
	}

	IEnumerator OnRequestAccesToken()
	{
		// Waits frame by frame until Play Games reports authentication, then asks for a server
		// auth code on the game thread. A successful code is passed with the user id to
		// GooglePlayModal.
		yield return new WaitUntil(() => PlayGamesPlatform.Instance.IsAuthenticated() == true);
		PlayGamesHelperObject.RunOnGameThread(() =>
		                                      {
			PlayGamesPlatform.Instance.GetServerAuthCode((CommonStatusCodes codes, string result) =>
			                                             {
				if (codes == CommonStatusCodes.Success)
				{
					uiModals.GooglePlayModal.AuthenticateSucces(PlayGamesPlatform.Instance.GetUserId(), result);
				}
				else
				{
					Debug.LogError("Cant get Google Play token");
				}
			});
		});
	}

	IEnumerator OnRequestAccesToken(System.Action<string,string> authResult)
	{
		yield return new WaitUntil(() => PlayGamesPlatform.Instance.IsAuthenticated() == true);
		PlayGamesHelperObject.RunOnGameThread(() =>
		                                      {
			PlayGamesPlatform.Instance.GetServerAuthCode((CommonStatusCodes codes, string result) =>
			                                             {
				if (codes == CommonStatusCodes.Success)
				{
					// A null callback is only logged, so the code that was fetched is discarded.
					if(authResult != null)
					{
						authResult(PlayGamesPlatform.Instance.GetUserId(), result);
					}
					else
					{
						Debug.LogError("auth callback is null");
					}
				}
				else
				{
					Debug.LogError("Can't get Google Play token");
				}
			});
		});
	}


	public bool isSocialAuthenticated
	{
		get { 
			// Reads the flag from whichever Social implementation is active, which is Play Games
			// after Activate.
			return Social.Active.localUser.authenticated;
		}
	}

	public bool isSocialAuthenticating {
		get { return mAuthenticating; }
	}

	public void UnlockAchievement(string achId)
	{
		// mUnlockedAchievements serves as a local cache, so each id is reported at most once. The
		// id is marked right away without waiting for the report result.
		if (isSocialAuthenticated && !mUnlockedAchievements.ContainsKey(achId))
		{
			Social.ReportProgress(achId, 100.0f, success => {
			});
			mUnlockedAchievements[achId] = true;
		}
	}

	public void PostToLeaderboard(string leaderboardHash, uint score){
		if(isSocialAuthenticated)
		{
			// The uint score is widened to long, which is what ReportScore takes, and the result
			// is ignored.
			Social.ReportScore((long)score, leaderboardHash, success => {
			});
		}
	}

	public void ShowLeaderboardUI () {
		if (isSocialAuthenticated) {
			Social.ShowLeaderboardUI ();
		}
	}

	public void ShowQuestsUI()
	{
		if (isSocialAuthenticated) {
			// Routes the player's choices in the quest UI: accepting a quest goes to
			// AcceptGoogleQuest and claiming a milestone goes to GoogleQuestReward.
			PlayGamesPlatform.Instance.Quests.ShowAllQuestsUI((result,quest,milestone) =>
			                                                  {
				if(result == QuestUiResult.UserRequestsQuestAcceptance)
				{
					AcceptGoogleQuest(quest);
				}
				
				if(result == QuestUiResult.UserRequestsMilestoneClaiming)
				{
					GoogleQuestReward(milestone);
				}
			});
		}
	}

	void AcceptGoogleQuest(IQuest toAccept)
	{
		PlayGamesPlatform.Instance.Quests.Accept (toAccept, (QuestAcceptStatus status, IQuest quest) => 
			{
				if (status == QuestAcceptStatus.Success)
				{
					Debug.Log("Accepted quest!: " + quest.Id);
					
					// After Play Games accepts the quest, its id, milestone event id, time window
					// and target count are registered on the server.
					Instance.StartGoogleQuest (quest.Id, quest.Milestone.EventId, quest.StartTime, quest.ExpirationTime, (int)quest.Milestone.TargetCount);
				}
			});
	}

	/// <summary>
	/// totalCount is the absolute progress, and the event is incremented only by the gap to the
	/// milestone's current count. For example, totalCount 7 with CurrentCount 4 gives an increment
	/// of 3, while a CurrentCount of 7 or more sends nothing.
	/// </summary>
	public void IncrementEvent(string eventId, string questId, int totalCount)
	{
        if (isSocialAuthenticated)
		{
			PlayGamesPlatform.Instance.Quests.Fetch(DataSource.ReadCacheOrNetwork, questId, (ResponseStatus responseStatus, IQuest quest) =>
			{
                    // A failed fetch or a null quest ends the callback without reporting anything.
                    if ((responseStatus != ResponseStatus.Success && responseStatus != ResponseStatus.SuccessWithStale) || quest == null)
                    {
                        return;
                    }
                    int val = totalCount - (int)quest.Milestone.CurrentCount;
                    if (val > 0)
                    {
                        PlayGamesPlatform.Instance.Events.IncrementEvent(eventId, (uint)val);
                    }
			});

		}
	}

	void GoogleQuestReward(IQuestMilestone toClaim)
	{
		PlayGamesPlatform.Instance.Quests.ClaimMilestone (toClaim, (QuestClaimMilestoneStatus status, IQuest quest, IQuestMilestone milestone) => 
			{
				if (status == QuestClaimMilestoneStatus.Success)
				{
					// The server reward is claimed only after Play Games confirms the milestone
					// claim.
					Instance.ClaimGoogleQuestReward(quest.Id);
				}
			});
	}

	public void StartGoogleQuest(string questId, string eventId, DateTime startDate, DateTime endDate, int milestone)
	{
		StartCoroutine(IStartGoogleQuest(questId, eventId, startDate, endDate, milestone));
	}

	private IEnumerator IStartGoogleQuest(string questId, string eventId, DateTime startDate, DateTime endDate, int milestone)
	{
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.StartGoogleQuest(response, questId, eventId, startDate, endDate, milestone));

		// A rejected quest start is only logged, and nothing is shown to the player.
		if (response.Code != Response.STATUS_OK)
		{
			Debug.LogError("Google quest not started: " + questId);
		}
	}

	public void ClaimGoogleQuestReward(string questId)
	{
		StartCoroutine(IClaimGoogleQuestReward(questId));
	}

	private IEnumerator IClaimGoogleQuestReward(string questId)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.ClaimGoogleQuestReward(response, questId));

		// Success shows a notification, and any other code shows the generic try-again modal. The
		// UI is unblocked in both cases.
		if (response.Code == Response.STATUS_OK)
		{
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.GoogleQuests, I2.Loc.ScriptLocalization.GoogleQuestRewardCollected, "quest_icon");
		}
		else
		{
			ShowGeneralModal(I2.Loc.ScriptLocalization.ActionNotCompleted, string.Empty, I2.Loc.ScriptLocalization.PleaseTryAgainLater, true);
		}

		UnBlockUI();
	}

	public void ShowAchievementsUI () {
		if (isSocialAuthenticated) {
			Social.ShowAchievementsUI ();
		}
	}

	/// <summary>
	/// Signs out of Play Games and refreshes the connectivity UI and button. It then clears the
	/// authenticating flags, writes the signed-out marker, and removes the connected and
	/// progress-saved keys before saving.
	/// </summary>
	public void SocialSignOut(){
		PlayGamesPlatform.Instance.SignOut();
		uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();
		mAuthenticating = false;
		uiScripts.uiConnectivityButton.HandleConnectivity ();
		AccountManager.IsGPAuthentificated = false;
        PlayerPrefs.SetInt("signOutGooglePlayConnect",1);
        SecPlayerPrefs.SecurePlayerPrefs.DeleteKey ("googlePlayConnected");
        PlayerPrefs.DeleteKey("googleProgressSaved");
        PlayerPrefs.Save ();
	}

	// Callback function for when we request Achievements data from Social.localuser
	private void ProcessLoadedAchievements (IAchievement[] achievements) {
		// Only completed achievements go into the cache, and an empty array leaves it unchanged.
		if (achievements.Length == 0) {
			
		} else {
			foreach (IAchievement ach in achievements) {
				if (ach.completed) {
					mUnlockedAchievements.Add(ach.id, ach.completed);
				}
			}
		}
	}

	#endregion
}
