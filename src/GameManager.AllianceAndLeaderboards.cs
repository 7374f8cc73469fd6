/*
 * Coroutine-backed request handlers that GameManager uses for preset resets, rewarded video ads,
 * the FAQ, onboarding and tutorial tracking, app rating and update prompts, country codes,
 * alliance management, leaderboards and chat channel joins. Most public methods only start a
 * matching coroutine, which calls BlockUI, yields on a RequestManager call that fills a shared
 * Response object, reads Response.Code and Response.Message, and then calls UnBlockUI. Results go
 * out through static events such as UpdateAlliance and UpdateLeaderboardDetails, through
 * caller-supplied callbacks, or straight into Game.Instance state and UI windows. Each BlockUI in
 * these coroutines is matched by one UnBlockUI on both the success and failure paths.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SimpleJson;
using I2.Loc;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Consumes a reset item for a hero preset slot, then drops that slot from the cached preset
    /// data so the UI stops showing it. The equipment preset is removed from both the available
    /// list and the local dictionary. The skills preset is removed from only one store: the
    /// available list if it holds the slot, otherwise the local skills dictionary. UIWindow.GoBack
    /// runs on success and failure alike.
    /// </summary>
    IEnumerator IResetHeroPreset(ItemResetHeroPreset itemResetHeroPreset, int slotIndex)
    {
        var response = new Response();

        // Modals are hidden before blocking so nothing is left open over the blocked UI during the
        // request.
        UIModal.Instance.HideAll();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UseItemResetHeroPreset(response, itemResetHeroPreset, slotIndex));

        if (response.Code == Response.STATUS_OK)
        {
            Game.Instance.HeroPresets.AvailableEquipmentPresets.RemoveAll(x => x.SlotId == slotIndex);
            Game.Instance.HeroPresets.LocalEquipmentPresets.Remove(slotIndex);
            if (Game.Instance.HeroPresets.AvailableSkillsPresets.Exists(x => x.SlotId == slotIndex))
            {
                Game.Instance.HeroPresets.AvailableSkillsPresets.RemoveAll(x => x.SlotId == slotIndex);
            }
            else if (Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.ContainsKey(slotIndex))
            {
                Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.Remove(slotIndex);
            }
            Debug.LogError("Reset OK " + response.Message.ToString());
        }
        else
        {
            Debug.LogError("Reset not OK " + response.Message.ToString());
        }
        UnBlockUI();

        UIWindow.GoBack();
        yield break;
    }

    /// <summary>
    /// Public entry point; the reset runs in IResetMarchPreset.
    /// </summary>
    public void ResetMarchPreset(ItemResetMarchPreset itemResetMarchPreset, int slotIndex)
    {
        StartCoroutine(IResetMarchPreset(itemResetMarchPreset, slotIndex));
    }

    /// <summary>
    /// Same flow as IResetHeroPreset, but a march preset lives in a single
    /// Game.Instance.MarchPresets collection keyed by slot, so one Remove clears it.
    /// </summary>
    IEnumerator IResetMarchPreset(ItemResetMarchPreset itemResetMarchPreset, int slotIndex)
    {
        var response = new Response();

        UIModal.Instance.HideAll();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UseItemResetMarchPreset(response, itemResetMarchPreset, slotIndex));

        if (response.Code == Response.STATUS_OK)
        {
            Game.Instance.MarchPresets.Remove(slotIndex);
            Debug.LogError("Reset OK " + response.Message.ToString());
        }
        else
        {
            Debug.LogError("Reset not OK " + response.Message.ToString());
        }
        UnBlockUI();

        UIWindow.GoBack();
        yield break;
    }

    /// <summary>
    /// Shows a rewarded video through Unity Ads; the result arrives later through callbackHandler,
    /// not through this method.
    /// </summary>
    public void WatchVideoAd(Action<ShowResult> callbackHandler)
    {
        StartCoroutine(StartWatchVideoAd(callbackHandler));
    }

    IEnumerator StartWatchVideoAd(Action<ShowResult> callbackHandler)
    {
        // When no rewarded ad is ready, only a notification is shown and callbackHandler is never
        // invoked, so callers must not wait on it in that case.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            BlockUI();
            var options = new ShowOptions { resultCallback = callbackHandler };
            Advertisement.Show("rewardedVideo", options);
            // The UI is blocked for just one frame around Advertisement.Show; how the ad ends is
            // reported only through resultCallback.
            yield return new WaitForEndOfFrame();
            UnBlockUI();
        }else{
            UINotification.Instance.Show("Video not available for the moment.", ScriptLocalization.PleaseTryAgainLater, "error_icon");
        }
    }

    /// <summary>
    /// Reports to the server that a rewarded video finished for the given speedupType.
    /// </summary>
    public void VideoAdSuccessView(string speedupType)
    {
        StartCoroutine(StartVideoAdSuccessView(speedupType));
    }

    IEnumerator StartVideoAdSuccessView(string speedupType)
    {
        var response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.SendVideoAdWatchedSuccesseful(response, speedupType));

        // A non-OK code does nothing beyond unblocking; only success refreshes the speed-up window
        // and records the view time.
        if (response.Code != Response.STATUS_OK)
        {
        }
        else
        {
            uiWindows.speedUpItems.GetComponent<UISpeedUpItems>().ClearWindow();
            uiWindows.speedUpItems.GetComponent<UISpeedUpItems>().RefreshView();
            // The view time is stored as UtcNow plus Game.Instance.TimeOffset, so anything
            // comparing against LastViewedVideoAd must add the same offset.
            Game.Instance.LastViewedVideoAd = DateTime.UtcNow + Game.Instance.TimeOffset;
        }
        UnBlockUI();
    }

    /// <summary>
    /// Raised with the "faq" array from the server; subscribers build the FAQ list from it.
    /// </summary>
    public static event Action<JSONArray> UpdateFrequentlyAskedQuestions;

    public void GetFrequentlyAskedQuestions()
    {
        StartCoroutine(StartGetFrequentlyAskedQuestions());
    }

    IEnumerator StartGetFrequentlyAskedQuestions()
    {
        var response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.GetFrequentlyAskedQuestions(response));

        // Only code 500 skips parsing; every other code, including other failures, goes on to look
        // for a "faq" key in the message.
        if (response.Code == 500)
        {
        }
        else
        {
            object faqData;
            if (response.Message.TryGetValue("faq", out faqData))
            {
                var faqItemsJSONArray = (JSONArray) faqData;
                // Invoke is called with no null check, so a subscriber must be attached before
                // this response comes back.
                UpdateFrequentlyAskedQuestions.Invoke(faqItemsJSONArray);
            }
        }
        UnBlockUI();
    }

    #region Mobile app tracker

    /// <summary>
    /// Fire-and-forget tracking call: the coroutine starts and nothing waits for or reads its
    /// result.
    /// </summary>
    public void LogOnboardingStep(int onboardingStep, int onboardingType, bool skip = false)
    {
        StartCoroutine(ILogOnboardingStep(onboardingStep, onboardingType, skip));
    }

    IEnumerator ILogOnboardingStep(int onboardingStep, int onboardingType, bool skip = false)
    {
        var response = new Response();
        // The response object is filled but never read, so failures here are silent.
        yield return StartCoroutine(m_RequestManager.LogOnboardingStep(onboardingStep, onboardingType, skip, response));
    }

    #endregion

    /// <summary>
    /// Builds and shows the native rate-the-app dialog, choosing localized texts by
    /// Game.Instance.RateAppBehaviour.
    /// </summary>
    public void RateMyAppNativePopUp()
    {
        var AppleID = "YOUR_APPLE_APP_ID";

        // Android App Url = http://play.google.com/store/apps/details?id=THE_APP_BUNDLE_IDENTIFIER
        var urlStrings = new OSSpecificString("market://details?id=com.renravex.warandpeace", string.Empty,
            "https://itunes.apple.com/app/idYOUR_APPLE_APP_ID",
            "http://m.nstore.naver.com/appstore/web/detail.nhn?originalProductId=YOUR_NAVER_PRODUCT_ID",
            "https://play.google.com/store/apps/details?id=com.br.ageoflordg"
        );

        // Intrusive mode swaps in the "ON" text variants, which hold an {AMOUNT} placeholder.
        bool isIntrusive = Game.Instance.RateAppBehaviour == Game.RateMyAppBehaviour.Intrusive;

        string title = isIntrusive ? ScriptLocalization.RateMyAppYesON : ScriptLocalization.RateMyAppYes;

        string message = isIntrusive ? ScriptLocalization.RateMyAppDescriptionON : ScriptLocalization.RateMyAppDescription;

        if (isIntrusive)
        {
            // The placeholder is filled with the literal 500 in both title and message; texts
            // without {AMOUNT} stay unchanged.
            title = title.Replace("{AMOUNT}", Convert.ToString(500));
            message = message.Replace("{AMOUNT}", Convert.ToString(500));
        }

        // The RTL fix is applied here by hand to the two texts picked above; the other three texts
        // request it through the second argument of ScriptLocalization.Get.
        if (LocalizationManager.IsRight2Left)
        {
            title = LocalizationManager.ApplyRTLfix(title);
            message = LocalizationManager.ApplyRTLfix(message);
        }

        // The local variable named title holds the "RateMyAppYes" text and is passed as the third
        // argument, while the "RateMyAppTitle" entry is passed first.
        var rate = new MobileNativeRateUs(
            ScriptLocalization.Get("RateMyAppTitle", LocalizationManager.IsRight2Left),
            message,
            title,
            ScriptLocalization.Get("RateMyAppLater", LocalizationManager.IsRight2Left),
            ScriptLocalization.Get("RateMyAppNo", LocalizationManager.IsRight2Left));
        rate.SetAppleId(AppleID);
        // The value read from ActiveStoreText is passed as the Android store URL.
        rate.SetAndroidAppUrl(urlStrings.ActiveStoreText); //Android
        // The dialog result is handled in OnRatePopUpClose, which also stops the prompt from being
        // offered again.
        rate.OnComplete += OnRatePopUpClose;
        rate.Start();
    }

    /// <summary>
    /// Opens the store page for the running platform through the more-menu URL opener; used as both
    /// button actions of the update modal.
    /// </summary>
    void OpenUpdateUrl()
    {
        var urlStrings = new OSSpecificString("market://details?id=com.renravex.warandpeace", string.Empty,
                "https://itunes.apple.com/app/idYOUR_APPLE_APP_ID",
                string.Empty,
                string.Empty
        );

        uiScripts.uiMoreMenu.OpenUrl(urlStrings.ActiveStoreText);
    }

    /// <summary>
    /// Shows a modal telling the player a new version is available; both buttons open the store, so
    /// the modal offers no way to dismiss it without leaving for the store.
    /// </summary>
    void GoUpdateAppNativePopup()
    {
        // Marks the popup as visible before anything else so other code reading
        // isUpdateVersionPopUpVisible sees it while the modal is built.
        isUpdateVersionPopUpVisible = true;
        // Unblocking first keeps the modal's buttons usable, because a blocked UI would cover
        // them.
        UnBlockUI();

        // iOS players get their own description text; every other platform shares the default one.
        string message = Application.platform == RuntimePlatform.IPhonePlayer ? ScriptLocalization.UpdateAvailableDescriptioniOS : ScriptLocalization.UpdateAvailableDescription;

        UIModal.Instance.HideAll();
        uiModals.generalModalWithConfirmation.SetValues(OpenUpdateUrl, OpenUpdateUrl, ScriptLocalization.UpdateAvailableTitle, message);
        uiModals.generalModalWithConfirmation.CustomizeButtons(ScriptLocalization.UpdateAvailableOk, ScriptLocalization.UpdateAvailableOk);
        UIModal.Instance.Show(uiModals.generalModalWithConfirmation.gameObject, 0f);
    }

    /// <summary>
    /// Called when the rate dialog closes for any reason; clears shouldShowRateMyApp and sends the
    /// result name (its enum ToString) to the server.
    /// </summary>
    void OnRatePopUpClose(MNDialogResult result)
    {
        shouldShowRateMyApp = false;
        StartCoroutine(ITrackRateMyApp(result.ToString()));
    }

    IEnumerator ITrackRateMyApp(string option)
    {
        var response = new Response();
        // The tracking response is not inspected.
        yield return StartCoroutine(m_RequestManager.TrackRateMyApp(response, option));
    }

    /// <summary>
    /// Opens the daily rewards window only when all four checks pass: a bonus is available,
    /// onboarding is not running, no Google Play account connection is in progress, and the window
    /// reference exists. Otherwise nothing happens.
    /// </summary>
    public void ShowDailyRewardModal(){
        if ((m_GameInstance.isDailyBonusAvailable == true) && !isOnboardingActive && (Instance.uiModals.GooglePlayModal.connectingAccount == false) && (uiWindows.dailyRewardsModal != null))
        {
            UIWindow.Show(uiWindows.dailyRewardsModal, false);
        }else{
            // Daily reward checks fail
        }
    }

    /// <summary>
    /// Same fire-and-forget pattern as LogOnboardingStep, but the tutorial type is passed as a
    /// string.
    /// </summary>
    public void LogTutorialStep(int onboardingStep, string onboardingType)
    {
        StartCoroutine(ILogTutorialStep(onboardingStep, onboardingType));
    }

    IEnumerator ILogTutorialStep(int onboardingStep, string onboardingType)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.LogTutorialStep(onboardingStep, onboardingType, response));
    }

    /// <summary>
    /// Sets either the player's country code or the alliance's, chosen by isAlliance; the default
    /// is the player.
    /// </summary>
    public void SetCountryCode(string code, bool isAlliance=false)
    {
        StartCoroutine(ISetCountryCode(code, isAlliance));
    }

    IEnumerator ISetCountryCode(string code, bool isAlliance)
    {
        BlockUI();
        var response = new Response();

        yield return StartCoroutine(m_RequestManager.SetCountryCode(code, response, isAlliance));
        // On failure no local state changes and no event fires; the UI is simply unblocked.
        if(response.Code == Response.STATUS_OK)
        {
            // For an alliance only UpdateAllianceCountry is raised; no local alliance object is
            // updated here.
            if (isAlliance)
            {
                if (UpdateAllianceCountry != null)
                {
                    UpdateAllianceCountry(code);
                }
            }
            else
            {
                // Act on local instance, server has been told.
                m_GameInstance.User.CountryCode = code;
                if (UpdateUserCountry != null)
                {
                    UpdateUserCountry(code);
                }
            }
        }
        // One extra frame passes before UnBlockUI, giving event subscribers' UI changes a frame to
        // apply while input is still blocked.
        yield return null;

        UnBlockUI();
    }

    /// <summary>
    /// Opens the alliance profile for members, or the join-alliance window for everyone else.
    /// </summary>
    public void LaunchJoinAllianceOrAllianceWindow()
    {
        StartCoroutine(ILaunchJoinAllianceOrAllianceWindow());
    }

    IEnumerator ILaunchJoinAllianceOrAllianceWindow()
    {
        BlockUI();

        // The choice is made at end of frame, after the current frame's UI work, reading the
        // latest IsInAlliance value.
        yield return new WaitForEndOfFrame();

        if (!Game.Instance.User.IsInAlliance)
        {
            UIWindow.ShowClean(uiWindows.joinAlliance, true);

            // First-time players also get the join promo modal on top of the join window.
            if (Game.Instance.User.NeverBeenInAlliance)
            {
                UIModal.Instance.HideExistingAndShow(uiModals.joinAlliancePromo.gameObject, 0f);
            }
        }
        else
        {
            UIWindow.ShowClean(uiWindows.allianceProfile, true);
        }

        UnBlockUI();
    }

    /// <summary>
    /// Asks the server to remove a member from the player's alliance and reports the outcome in a
    /// general modal.
    /// </summary>
    public void KickAllianceUser(int userId)
    {
        StartCoroutine(IKickAllianceUser(userId));
    }

    IEnumerator IKickAllianceUser(int userId)
    {
        BlockUI();

        var response = new Response();
        yield return StartCoroutine(m_RequestManager.KickAllianceMember(userId, response));
        if (response.Code == Response.STATUS_OK)
        {
            ShowGeneralModal(ScriptLocalization.Kick, string.Empty,
                ScriptLocalization.KickSuccess, true);
            // Only on success is the member removed from the members view; on failure the list
            // stays as it was.
            Instance.uiScripts.uiMembersView.RemoveUserFromView(userId);
        }
        else
        {
            ShowGeneralModal(ScriptLocalization.Kick, string.Empty,
                ScriptLocalization.KickFailed, true);
        }
        UnBlockUI();
    }

    /// <summary>
    /// Changes a member's rank; callback receives true only when the server answers STATUS_OK, and
    /// false for any other code.
    /// </summary>
    public void SetAllianceUserRank(int userId, int newRank, Action<bool> callback)
    {
        StartCoroutine(ISetAllianceUserRank(userId, newRank, callback));
    }

    IEnumerator ISetAllianceUserRank(int userId, int newRank, Action<bool> callback)
    {
        BlockUI();

        var response = new Response();
        yield return StartCoroutine(m_RequestManager.SetAllianceUserRank(userId, newRank, response));
        if (response.Code == Response.STATUS_OK)
        {
            callback(true);
        }
        else
        {
            callback(false);
        }
        UnBlockUI();
    }

    public void LeaveAlliance()
    {
        StartCoroutine(ILeaveAlliance());
    }

    /// <summary>
    /// Leaves the current alliance and, on success, clears all local alliance-tied state: chat
    /// membership, gifts and alliance events.
    /// </summary>
    IEnumerator ILeaveAlliance()
    {
        BlockUI();

        var response = new Response();
        // The alliance id is read before the request so the chat channel name is built from the
        // alliance being left; for id 7 the channel is "alliance_7".
        var allianceId = m_GameInstance.User.AllianceId;
        yield return StartCoroutine(m_RequestManager.LeaveAlliance(response));
        if (response.Code == Response.STATUS_OK)
        {
            if (Game.Instance.IsAllianceChatJoined)
            {
                // The channel leave runs as its own coroutine and is not waited on; the joined
                // flag is cleared at once.
                StartCoroutine(ILeaveChannel("alliance_" + allianceId));
                Game.Instance.IsAllianceChatJoined = false;
            }

            // Replaced with a new empty list and then the gifts indicator is refreshed, so it
            // shows no pending gifts.
            Game.Instance.PlayerAllianceGifts = new List<AllianceGift>();
            uiScripts.uiAllianceGiftsNotify.OnUpdateEvent();

            UINotification.Instance.Show(ScriptLocalization.LeaveAlliance,
                 ScriptLocalization.LeaveAllianceSuccess, "advisor_circle");

            // Every event of type AllianceEvent is removed, then the events UI is rebuilt from
            // what remains.
            Game.Instance.GameEvents.RemoveAll(g => g.GameEventType == GameEvent.EventType.AllianceEvent);
            UpdateEventsInterface();
        }
        else
        {
            // A failure whose errorMessage equals the exact text "King cannot leave alliance" gets
            // its own localized message; any other failure gets the generic one.
            if(response.Message["errorMessage"] != null &&
                (response.Message["errorMessage"].Value == "King cannot leave alliance"))
            {
                UINotification.Instance.Show(ScriptLocalization.LeaveAlliance,
                    ScriptLocalization.ErrorWonderKingCannotLeaveAlliance, "advisor_circle");
            }
            else
            {
                UINotification.Instance.Show(ScriptLocalization.LeaveAlliance,
                    ScriptLocalization.LeaveAllianceFailed, "advisor_circle");
            }
        }
        UnBlockUI();
    }

    /// <summary>
    /// Asks the server whether an alliance acronym is already used.
    /// </summary>
    public void CheckAllianceAcronym(string acronym, Action<bool> callback)
    {
        StartCoroutine(ICheckAllianceAcronym(acronym, callback));
    }

    IEnumerator ICheckAllianceAcronym(string allianceAcronym, Action<bool> callback)
    {
        BlockUI();
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.CheckAllianceAcronym(allianceAcronym, response));

        object isAcronymTaken;

        // Both a non-OK code and a missing "acronymTaken" key report the acronym as taken (true),
        // so a failed check never lets the caller treat it as free.
        if (response.Code == Response.STATUS_OK && 
            response.Message.TryGetValue("acronymTaken", out isAcronymTaken) )
        {

            var acronymTaken = ConvertJson.ToBoolean(isAcronymTaken);
            callback(acronymTaken);
        }
        else
        {
            callback(true);
        }
        UnBlockUI();
    }

    /// <summary>
    /// Same check as CheckAllianceAcronym, for the alliance name.
    /// </summary>
    public void CheckAllianceName(string name, Action<bool> callback)
    {
        StartCoroutine(ICheckAllianceName(name, callback));

    }
    IEnumerator ICheckAllianceName(string allianceName, Action<bool> callback)
    {

        BlockUI();
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.CheckAllianceName(allianceName, response));

        object isNameTaken;

        // As with the acronym, failure or a missing "nameTaken" key reports true, meaning
        // unavailable.
        if (response.Code == Response.STATUS_OK &&
            response.Message.TryGetValue("nameTaken", out isNameTaken))
        {
            var nameTaken = ConvertJson.ToBoolean(isNameTaken);
            callback(nameTaken);
        }
        else
        {
            callback(true);
        }
        UnBlockUI();
    }

    /// <summary>
    /// Creates an alliance; callback gets null on success and the server's error message node on
    /// failure, so callers test for null to detect success.
    /// </summary>
    public void CreateAlliance(string allianceName, string allianceAcronym, Action<JSONNode> callback)
    {
        StartCoroutine(ICreateAlliance(allianceName, allianceAcronym, callback));
    }
    IEnumerator ICreateAlliance(string allianceName, string allianceAcronym, Action<JSONNode> callback)
    {

        BlockUI();
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.CreateAlliance(allianceName, allianceAcronym, response));

        if (response.Code == Response.STATUS_OK)
        {
            callback(null);
        }
        else
        {
            callback(response.Message);
        }
        UnBlockUI();
    }

    /// <summary>
    /// Joins an alliance by numeric id; the join is tracked with the id as a string before the
    /// request is sent.
    /// </summary>
    public void JointAlliance(int id)
    {
        StartCoroutine(IJoinAlliance(id));
    }

    IEnumerator IJoinAlliance(int id)
    {
        BlockUI();
        MobileAppTrackerHandler.TrackJoinAlliance(id.ToString());
        var response = new Response();
        // Read before the request so the first-join reward path still applies after the server
        // marks the player as having been in an alliance.
        bool userHasNeverBeenInAlliance = Game.Instance.User.NeverBeenInAlliance;
        yield return StartCoroutine(RequestManager.Instance.RequestJoinAlliance(id, response));
        if (response.Code == Response.STATUS_OK)
        {
            // Returning players get a plain success notification; first-time players get the
            // free-gold modal instead, never both.
            if (!userHasNeverBeenInAlliance)
            {
                UINotification.Instance.Show(ScriptLocalization.JoinAlliance,
                    ScriptLocalization.JoinAllianceSuccess, "advisor_circle");
            }
            
            if (userHasNeverBeenInAlliance)
            {
                // The free-gold notice is built through ScriptLocalization.Get with the RTL flag
                // and the extra argument 40.
                ShowGeneralModal(ScriptLocalization.JoinAlliance,
                    ScriptLocalization.FreeGold, ScriptLocalization.Get("Notice100Gold", true, 40), true);
                
                // The free-gold button is hidden once the first join succeeds.
                uiComponents.freeGoldButton.SetActive(false);
            }
        }
        else
        {
            UINotification.Instance.Show(ScriptLocalization.JoinAlliance,
                ScriptLocalization.JoinAllianceFailed, "error_icon");
        }
        UnBlockUI();
    }

    /// <summary>
    /// Joins by acronym; unlike the id overload, results are shown in general modals and a failure
    /// includes the server's error text.
    /// </summary>
    public void JointAlliance(string acronym)
    {
        StartCoroutine(IJoinAlliance(acronym));
    }

    IEnumerator IJoinAlliance(string acronym)
    {
        BlockUI();
        MobileAppTrackerHandler.TrackJoinAlliance(acronym);
        var response = new Response();
        bool userHasNeverBeenInAlliance = Game.Instance.User.NeverBeenInAlliance;

        yield return StartCoroutine(RequestManager.Instance.RequestJoinAlliance(acronym, response));
        if (response.Code == Response.STATUS_OK)
        {
            if (!userHasNeverBeenInAlliance)
            {
                ShowGeneralModal(ScriptLocalization.JoinAlliance, string.Empty,
                    ScriptLocalization.JoinAllianceSuccess, true);
            }

            if (userHasNeverBeenInAlliance)
            {
                ShowGeneralModal(ScriptLocalization.JoinAlliance,
                    ScriptLocalization.FreeGold, ScriptLocalization.Get("Notice100Gold", true, 40), true);

                uiComponents.freeGoldButton.SetActive(false);
            }
        }
        else
        {
            string serverMessage = string.Empty;
            object message;
            // The message is null-checked here before reading "errorMessage"; without that key the
            // failure text carries no suffix.
            if ((response.Message != null) && 
                response.Message.TryGetValue("errorMessage", out message))
            {
            serverMessage = ConvertJson.ToString(message);
            }
            // With a server message "X" the text becomes the localized failure text followed by ":
            // X"; with none, only the localized text is shown.
            ShowGeneralModal(ScriptLocalization.JoinAlliance, string.Empty,
                ScriptLocalization.JoinAllianceFailed + (!string.IsNullOrEmpty(serverMessage)? ": " + serverMessage : string.Empty), true);
        }
        UnBlockUI();
    }


    #region  Handle GetAlliance Request


    public void GetAlliance()
    {
        StartCoroutine(IGetAlliance());
    }

    /// <summary>
    /// Fetches the player's alliance and raises UpdateAlliance with it.
    /// </summary>
    IEnumerator IGetAlliance()
    {
        BlockUI();
        var response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestGetAlliance(response));

        Alliance alliance = null;
        object allianceObj;
        // When the response has no "alliance" key, whatever the code, alliance stays null and
        // UpdateAlliance is still raised with null, so subscribers must handle a null alliance.
        if (response.Message.TryGetValue("alliance", out allianceObj))
        {
            alliance = new Alliance((JSONNode) allianceObj);
        }

        if (UpdateAlliance != null)
        {
            UpdateAlliance(alliance);
        }

        UnBlockUI();
    }
    #endregion


    #region  Handle GetJoinAlliancess Request
    /// <summary>
    /// Loads alliances to join; a null searchKey lists alliances in general, any other value
    /// searches by name.
    /// </summary>
    public void GetJoinAlliances(string searchKey = null)
    {
        StartCoroutine(IGetJoinAlliances(searchKey));
    }

    /// <summary>
    /// This coroutine never calls BlockUI, so the UI stays usable while the list loads.
    /// </summary>
    IEnumerator IGetJoinAlliances(string searchKey = null)
    {
        var response = new Response();

        var joinAlliances = new List<Alliance>();
        // The request is picked by whether searchKey is null; an empty string still goes to the
        // by-name search.
        yield return searchKey == null ? StartCoroutine(RequestManager.Instance.RequestGetJoinAlliances(response)) : StartCoroutine(RequestManager.Instance.RequestGetJoinAlliancesByName(searchKey, response));
        object alliances;
        if (response.Message.TryGetValue("alliances", out alliances))
        {
            var alliancesData = (JSONArray) alliances;
            alliancesData.ForEach(
                dataObject =>
                {
                    var alliance = dataObject;
                    var tempAlliance = new Alliance(alliance);
                    joinAlliances.Add(tempAlliance);
                });
        }
        // Game.Instance.Alliances is always replaced, so with no "alliances" key it becomes an
        // empty list rather than keeping the old results.
        Game.Instance.Alliances = joinAlliances;;
        if(UpdateJoinAlliances != null)
        {
            UpdateJoinAlliances(joinAlliances);
        }
        yield return null;

    }
    #endregion

    #region  Handle GetAllianceMembers Request

    public void GetAllianceMembers()
    {
        StartCoroutine(IGetAllianceMembers());
    }

    /// <summary>
    /// Fetches members of the player's alliance, turning each JSON entry into an AllianceMember and
    /// raising UpdateAllianceMembers with the whole list.
    /// </summary>
    public IEnumerator IGetAllianceMembers()
    {
        BlockUI();
        var response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestAllianceMembers(response));

        var allianceMembers = new List<AllianceMember>();
        object members;
        if (response.Message.TryGetValue("members", out members))
        {
            var membersData = (JSONArray) members;
            membersData.ForEach(
                dataObject =>
                {
                    var member = dataObject;
                    var tempMember = new AllianceMember(member);
                    // The player's own row is found by user id and flagged for highlighting.
                    if (tempMember.UserId == Game.Instance.User.Id)
                        tempMember.IsHighlighted = true;
                    allianceMembers.Add(tempMember);
                });
        }
        // The event fires even when "members" is missing, in which case subscribers get an empty
        // list.
        if (UpdateAllianceMembers != null)
        {
            UpdateAllianceMembers(allianceMembers);
        }
        UnBlockUI();
        yield return null;
    }
    #endregion

    #region  Handle GetLeaderboard Request


    /// <summary>
    /// Loads one leaderboard, chosen by what is ranked (action) and whether players or alliances
    /// are ranked (forWho).
    /// </summary>
    public void GetLeaderboard(UILeaderboardButton.LeaderboardActionType action, UILeaderboardButton.LeaderboardRequestFor forWho)
    {
        StartCoroutine(IGetLeaderboard(action, forWho));
    }

    public void GetLeaderboardsLeaders()
    {
        StartCoroutine(IGetLeaderboardsLeaders());

    }

    /// <summary>
    /// Fetches the current leaders across leaderboards and passes the raw message to
    /// UpdateLeaderboardsLeaders.
    /// </summary>
    IEnumerator IGetLeaderboardsLeaders()
    {
        var response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestLeaderboardsLeaders(response));

        if (response.Code == Response.STATUS_OK)
        {
            if (UpdateLeaderboardsLeaders != null)
            {
                UpdateLeaderboardsLeaders(response.Message);
            }
        }
        else
        {
            // On failure an empty JSONClass is passed, so subscribers always get a node; this
            // branch raises the event with no null check, so a subscriber must be attached.
            UpdateLeaderboardsLeaders(new JSONClass());
        }
    }

    /// <summary>
    /// Maps the action/forWho pair to a server leaderboard key, fetches its rows, and turns each
    /// row into an AllianceMember for UpdateLeaderboardDetails.
    /// </summary>
    IEnumerator IGetLeaderboard(UILeaderboardButton.LeaderboardActionType action, UILeaderboardButton.LeaderboardRequestFor forWho)
    {
        BlockUI();
        var response = new Response();
        string serverRequest = string.Empty;
        // Each if tests its own pair; a pair not listed leaves serverRequest empty, and the
        // request is still sent with that empty key. For example Player with Alliance gives
        // "alliancesByPower".
        if (action == UILeaderboardButton.LeaderboardActionType.Player && forWho == UILeaderboardButton.LeaderboardRequestFor.Kingdom)
        {
            serverRequest = "playersByPower";
        }

        if (action == UILeaderboardButton.LeaderboardActionType.Player && forWho == UILeaderboardButton.LeaderboardRequestFor.Alliance)
        {
            serverRequest = "alliancesByPower";
        }


        if (action == UILeaderboardButton.LeaderboardActionType.ResourceGathered && forWho == UILeaderboardButton.LeaderboardRequestFor.Kingdom)
        {
            serverRequest = "playersByResourcesGathered";
        }

        if (action == UILeaderboardButton.LeaderboardActionType.ResourceGathered && forWho == UILeaderboardButton.LeaderboardRequestFor.Alliance)
        {
            serverRequest = "alliancesByResourcesGathered";
        }


        if (action == UILeaderboardButton.LeaderboardActionType.TroopsKilled && forWho == UILeaderboardButton.LeaderboardRequestFor.Kingdom)
        {
            serverRequest = "playersByTroopsKilled";
        }

        if (action == UILeaderboardButton.LeaderboardActionType.TroopsKilled && forWho == UILeaderboardButton.LeaderboardRequestFor.Alliance)
        {
            serverRequest = "alliancesByTroopsKilled";
        }


        if (action == UILeaderboardButton.LeaderboardActionType.MonstersKilled && forWho == UILeaderboardButton.LeaderboardRequestFor.Kingdom)
        {
            serverRequest = "playersByMonstersKilled";
        }

        if (action == UILeaderboardButton.LeaderboardActionType.MonstersKilled && forWho == UILeaderboardButton.LeaderboardRequestFor.Alliance)
        {
            serverRequest = "alliancesByMonstersKilled";
        }

        yield return StartCoroutine(RequestManager.Instance.RequestLeaderboard(serverRequest, response));

        var allianceMembers = new List<AllianceMember>();
        object members;
        if (response.Message.TryGetValue("rows", out members))
        {
            var membersData = (JSONArray) members;
            membersData.ForEach(
                dataObject =>
                {
                    var member = dataObject;
                    string name = string.Empty;
                    // Each row field has a default used when its key is missing: empty name and
                    // acronym, zero value, id, avatar and rank, and country "XX".
                    long value = 0;
                    int id = 0;
                    int avatarId = 0;
                    uint rank = 0;
                    string acronym = string.Empty;
                    string countryCode = "XX";
                    object row;
                    if (member.TryGetValue("name", out row))
                    {
                        name = ConvertJson.ToString(row);
                    }
                    if (member.TryGetValue("value", out row))
                    {
                        // Read as Int64 because this method's "value" column is stored as a long,
                        // unlike the int power used below.
                        value = ConvertJson.ToInt64(row);
                    }
                    if (member.TryGetValue("allianceAcronym", out row))
                    {
                        acronym = ConvertJson.ToString(row);
                    }
                    if (member.TryGetValue("id", out row))
                    {
                        id = ConvertJson.ToInt32(row);
                    }
                    if (member.TryGetValue("avatarId", out row))
                    {
                        avatarId = ConvertJson.ToInt32(row);
                    }
                    if (member.TryGetValue("rank", out row))
                    {
                        rank = ConvertJson.ToUInt32(row);
                    }
                    if (member.TryGetValue("countryCode", out row))
                    {
                        countryCode = ConvertJson.ToString(row);
                    }

                    // An acronym is prefixed in angle brackets: acronym "ABC" and name "Bob" give
                    // "<ABC>Bob"; with no acronym the name stands alone.
                    var tempMember = new AllianceMember(
                        value,
                        (!string.IsNullOrEmpty(acronym) ? "<" + acronym + ">" : string.Empty) +
                        name,
                        avatarId, id, rank, countryCode);
                    // Player boards highlight the row whose name equals the player's name;
                    // alliance boards highlight the row whose id equals the player's AllianceId.
                    if (forWho == UILeaderboardButton.LeaderboardRequestFor.Kingdom)
                    {
                        if (name.Equals(Game.Instance.User.Name))
                            tempMember.IsHighlighted = true;
                    }
                    else if (forWho == UILeaderboardButton.LeaderboardRequestFor.Alliance)
                    {
                        if (id.Equals(Game.Instance.User.AllianceId))
                            tempMember.IsHighlighted = true;
                    }
                    allianceMembers.Add(tempMember);
                });
        }
        if (UpdateLeaderboardDetails != null)
        {
            UpdateLeaderboardDetails(allianceMembers);
        }
        UnBlockUI();
    }
    #endregion

    #region  Handle GetPlayersByPowerForLeaderboard Request

    public void GetPlayersByPowerForLeaderboard()
    {
        StartCoroutine(IGetPlayersByPowerForLeaderboard());
    }

    /// <summary>
    /// Power-only player leaderboard; parses rows like IGetLeaderboard but reads "power" as an int
    /// and always highlights by player name.
    /// </summary>
    public IEnumerator IGetPlayersByPowerForLeaderboard()
    {
        BlockUI();
        var response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestPlayersByPower(response));

        var allianceMembers = new List<AllianceMember>();
        object members;
        if (response.Message.TryGetValue("rows", out members))
        {
            var membersData = (JSONArray) members;
            membersData.ForEach(
                dataObject =>
                {
                    var member = dataObject;
                    string name = string.Empty;
                    int power = 0;
                    int id = 0;
                    int avatarId = 0;
                    uint rank = 0;
                    string acronym = string.Empty;
                    string countryCode = "XX";
                    object row;
                    if (member.TryGetValue("name", out row))
                    {
                        name = ConvertJson.ToString(row);
                    }
                    if (member.TryGetValue("power", out row))
                    {
                        power = ConvertJson.ToInt32(row);
                    }
                    if (member.TryGetValue("allianceAcronym", out row))
                    {
                        acronym = ConvertJson.ToString(row);
                    }
                    if (member.TryGetValue("id", out row))
                    {
                        id = ConvertJson.ToInt32(row);
                    }
                    if (member.TryGetValue("avatarId", out row))
                    {
                        avatarId = ConvertJson.ToInt32(row);
                    }
                    if (member.TryGetValue("rank", out row))
                    {
                        rank = ConvertJson.ToUInt32(row);
                    }
                    if (member.TryGetValue("countryCode", out row))
                    {
                        countryCode = ConvertJson.ToString(row);
                    }
                    var tempMember = new AllianceMember(
                        power,
                        (!string.IsNullOrEmpty(acronym) ? "<" + acronym + ">" : string.Empty) +
                        name,
                        avatarId, id, rank, countryCode);
                    // Matching is by name, so a different entry with the same name would be
                    // highlighted too.
                    if (name.Equals(Game.Instance.User.Name)) tempMember.IsHighlighted = true;
                    allianceMembers.Add(tempMember);
                });
        }
        if (UpdateLeaderboardDetails != null)
        {
            UpdateLeaderboardDetails(allianceMembers);
        }
        UnBlockUI();
    }
    #endregion


    #region  Handle GetAlliancesByPowerForLeaderboard Request

    public void GetAlliancesByPowerForLeaderboard()
    {
        StartCoroutine(IGetAlliancesByPowerForLeaderboard());
    }

    /// <summary>
    /// Power-only alliance leaderboard; rows carry just name, power and "acronym" (not
    /// "allianceAcronym"), so id, avatar, rank and country keep the constructor's defaults.
    /// </summary>
    public IEnumerator IGetAlliancesByPowerForLeaderboard()
    {
        BlockUI();
        var response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestAlliancesByPower(response));

        var allianceMembers = new List<AllianceMember>();
        object members;
        if (response.Message.TryGetValue("rows", out members))
        {
            var membersData = (JSONArray) members;
            membersData.ForEach(
                dataObject =>
                {
                    var member = dataObject;
                    string name = string.Empty;
                    int power = 0;
                    string acronym = string.Empty;
                    object row;
                    if (member.TryGetValue("name", out row))
                    {
                        name = ConvertJson.ToString(row);
                    }
                    if (member.TryGetValue("power", out row))
                    {
                        power = ConvertJson.ToInt32(row);
                    }
                    if (member.TryGetValue("acronym", out row))
                    {
                        acronym = ConvertJson.ToString(row);
                    }

                    var tempMember = new AllianceMember(
                        power,
                        (!string.IsNullOrEmpty(acronym) ? "<" + acronym + ">" : string.Empty) +
                        name);
                    allianceMembers.Add(tempMember);
                });
        }
        // Sorted here in descending order by swapping the comparison operands: values 300 and 900
        // end up as 900, 300.
        allianceMembers.Sort((x, y) => y.Value.CompareTo(x.Value));
        if (UpdateLeaderboardDetails != null)
        {
            UpdateLeaderboardDetails(allianceMembers);
        }
        UnBlockUI();
    }
    #endregion

    /// <summary>
    /// Raised for single incoming chat messages.
    /// </summary>
    public static event Action<ChatMessage> UpdateChatMessage;

    /// <summary>
    /// Raised with a channel's message history list.
    /// </summary>
    public static event Action<List<ChatMessage>> UpdateChatHistory;

    public void SendChatMessage(string channelId, string body)
    {
        StartCoroutine(IChatSendMessage(channelId, body));
    }

    /// <summary>
    /// Starts joining a chat channel, with a per-kind flag so a second join for the same kind is
    /// ignored while the first one is underway.
    /// </summary>
    public void JoinChannel(string channelId)
    {
        // The kingdom channel matches only the exact id "kingdomChannel"; alliance and language
        // channels match when the id contains "alliance" or "language", so "alliance_42" uses the
        // alliance flag.
        if (channelId == "kingdomChannel")
        {
            if (Game.Instance.KingdomChatStartedJoin)
            {
                return;
            }
            // The flag is set before the join coroutine starts, so a call made while the join is
            // still running returns early.
            Game.Instance.KingdomChatStartedJoin = true;
        }
        else if (channelId.IndexOf("alliance") != -1)
        {
            if (Game.Instance.AllianceChatStartedJoin)
            {
                return;
            }
            Game.Instance.AllianceChatStartedJoin = true;
        }else if (channelId.IndexOf("language") != -1)
        {
            if (Game.Instance.LanguageChatStartedJoin)
            {
                return;
            }
            Game.Instance.LanguageChatStartedJoin = true;
        }

        // Ids that match none of the three kinds skip the guard and start a join on every call.
        StartCoroutine(IJoinChannel(channelId));

    }
    /// <summary>
    /// Starts leaving a channel with no guard or flag update here; callers such as ILeaveAlliance
    /// clear their own joined flags.
    /// </summary>
    public void LeaveChannel(string channelId)
    {
        StartCoroutine(ILeaveChannel(channelId));

    }

}
