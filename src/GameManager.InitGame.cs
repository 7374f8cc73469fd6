/*
 * Runs the game's startup and login sequence as a coroutine on the partial GameManager. It resets
 * state, readies the request layer and store, checks the gate, logs in, then branches on the login
 * response code to show maintenance, an update prompt, the sign-in overlay or the loaded game. On
 * success it builds the User, awaits init data, restores UI, reports InitGameFinished(true) and
 * only then fetches post-init data such as bookmarks. isInitialising is set at the start and
 * cleared on the success path and some failure paths. The Facebook and Google helpers start social
 * login separately.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using SimpleJson;
using Facebook.Unity;
using Prime31;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// A null loginParams marks a fresh start, which also starts CleanView. showBlockUI only
    /// controls whether the UI is blocked at the start.
    /// </summary>
    public IEnumerator IInitGame(LoginParams loginParams = null, bool showBlockUI = true)
    {
        UnityEngine.Debug.Log("----------------------------->>> Init GAME Started ->> " + System.DateTime.Now);
        var sw = new System.Diagnostics.Stopwatch();
        sw.Start();

        if (showBlockUI)
        {
            this.BlockUI();
        }


        isInitialising = true;

        // CleanView is started but not awaited, so it runs alongside the rest of this coroutine.
        if(loginParams == null)
            StartCoroutine(CleanView());

        ResetData();

        m_RequestManager = RequestManager.Instance;
        m_RequestManager.Release();

        NPBinding.NetworkConnectivity.Initialise();
        IAPStoreManager.SetUpDeployStore();
        IAPStoreManager.Init();

        // 501 is preset so that if Init never updates the gate code, the check below still takes
        // the failure branch.
        RequestManager.gateResponseCode = 501;
        yield return StartCoroutine(m_RequestManager.Init());
        UnityEngine.Debug.Log("after init: " + RequestManager.gateResponseCode);
        if (RequestManager.connectionError || RequestManager.gateResponseCode == 501)
        {
            // InitGameFinished(false) is reported right away, without waiting for these callbacks.
            // The second callback calls OnSocketConnectionClosed(false) only when connectionError
            // is set, but unblocks the UI either way.
            m_RequestManager.CheckConnectionToMasterServer(() =>
            {
                UnityEngine.Debug.LogWarning("No internet connection detected");
            }, () =>
            {
                if (RequestManager.connectionError)
                {
                    UnityEngine.Debug.LogWarning("Connection error detected");
                    isInitialising = false;
                    OnSocketConnectionClosed(false);
                }

                UnBlockUI();
            });

            InitGameFinished(false);
            yield break;
        }

        // The NTP time offset is stored before login.
        Game.Instance.TimeOffset = NTPTime.GetOffset();
        UnityEngine.Debug.Log("offset is: " + Game.Instance.TimeOffset);

        var response = new Response();
        // This uses the same sentinel as the gate code, so a Login that never sets
        // initResponseCode counts as failed.
        RequestManager.initResponseCode = 501;
        yield return StartCoroutine(m_RequestManager.Login(response, loginParams));
        if (RequestManager.initResponseCode != 200)
        {
            UnityEngine.Debug.Log("!!! ---> gate response failed: " + RequestManager.initResponseCode);
            // Codes 2001 and 2002 both open the maintenance window, and 2003 prompts an app
            // update. 501 rechecks the connection and schedules UnBlockUI as a task. Any other
            // code goes straight to InitGameFinished(false).
            if (RequestManager.initResponseCode == 2001)
            {
                NGUITools.SetActive(uiWindows.maintenance.gameObject, true);
            }
            else if (RequestManager.initResponseCode == 2002)
            {
                NGUITools.SetActive(uiWindows.maintenance.gameObject, true);
            }
            else if (RequestManager.initResponseCode == 2003)
            {
                GoUpdateAppNativePopup();
            }
            else if (RequestManager.initResponseCode == 501)
            {
                m_RequestManager.CheckConnectionToMasterServer(() =>
                {
                    UnityEngine.Debug.LogWarning("No internet connection detected");
                }, () =>
                {
                    ScheduleTask(new Task(() =>
                    {
                        UnBlockUI();
                    })
                    );
                });
            }

            InitGameFinished(false);
            yield break;
        }
        else
        {
            // The maintenance window is hidden whenever the gate answers 200.
            NGUITools.SetActive(uiWindows.maintenance.gameObject, false);
        }

        // Codes 1003 and 1004 lead to the sign-in overlay, so only other codes switch to the city
        // view and clean it. This includes failures that exit further down.
        if (response.Code != 1004 && response.Code != 1003)
        {
            uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenCityView();
            yield return new WaitForEndOfFrame();
            uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenCityView();

            StartCoroutine(CleanView());
        }

        // allOk becomes true only for STATUS_OK. It decides both the user setup below and whether
        // post-init data is fetched.
        var allOk = false;
        if (response.Code == Response.STATUS_OK)
        {
            UnityEngine.Debug.Log(" >>> Login OK!");
            allOk = true;
        }
        else if (response.Code == 1004 || response.Code == 1003)
        {
            // For 1003 and 1004, execution does not return here. It falls through to finish with
            // InitGameFinished(true) while allOk stays false.
            this.UnBlockUI();

            yield return new WaitForEndOfFrame();
            UIWindow.ShowClean(uiWindows.signInOverlay);
            UIWindow.mHistory = new BetterList<UIPanel>();

            // Only 1003 adds the invalid-credentials message; 1004 shows the overlay alone.
            if (response.Code == 1003)
                uiWindows.signInOverlay.GetComponent<UIAccountOverlay>().signIn.GetComponent<UIAccountSignIn>().ShowError(I2.Loc.ScriptLocalization.InvalidLoginCredentials);
        }
        else
        {
            // Any other response code logs the failure, clears isInitialising and exits early.
            UnityEngine.Debug.LogError("LOGIN FAILED");
            UnityEngine.Debug.LogError(response.Code + " | " + (string)response.Message);

            isInitialising = false;
            this.UnBlockUI();
            InitGameFinished(false);
            yield break;
        }

        if (allOk)
        {
            object userObject;
            // If "user" is missing from the message, Game.Instance.User is not replaced, and the
            // code below reads whatever user was already set.
            if (response.Message.TryGetValue("user", out userObject))
            {
                Game.Instance.User = new User(userObject as JSONNode);

                if (InitUser != null)
                    InitUser(Game.Instance.User);

                NGUITools.SetActive(uiComponents.tileDisplayBonus, true);
            }


            // The free gold button is toggled only when its state disagrees with
            // NeverBeenInAlliance. It ends up shown only for users never in an alliance.
            if (!uiComponents.freeGoldButton.activeSelf)
            {
                if (Game.Instance.User.NeverBeenInAlliance)
                {
                    uiComponents.freeGoldButton.SetActive(true);
                }
            }
            else
            {
                if (!Game.Instance.User.NeverBeenInAlliance)
                {
                    uiComponents.freeGoldButton.SetActive(false);
                }
            }

            DefineGameEventDelegates();

            // Init data is awaited before the scroll view, chat, barracks and queue widgets are
            // refreshed.
            yield return StartCoroutine(GetInitData());
            uiComponents.cityScrollView.GetComponent<UIScrollView>().ResetPosition();
            uiScripts.uiChatPreview.gameObject.SetActive(true);
            uiScripts.uiCenterChildCityView.enabled = false;
            uiScripts.uiBarracks.SetTroopsStats();
            NGUITools.SetActive(uiScripts.uiQueue.progressBarPanel.cachedGameObject, true);

            // The UI is unblocked one frame after isInitialising is cleared.
            isInitialising = false;
            yield return new WaitForEndOfFrame();
            UnBlockUI();
            isOnboardingActive = false;
            uiScripts.uiOnboardingHolder.SetCurrentOnboarding();

            // Side selection appears only when the user has no side and the PlayerPrefs flag was
            // never written. In every other case the daily reward modal is shown instead.
            if (
                Game.Instance.User.PlayerSide == PlayerSide.None &&
                !PlayerPrefs.HasKey("playerSideSelectionDisplayed")
            )
            {
                CheckUserSide();
            }
            else
            {
                ShowDailyRewardModal();
            }

            uiScripts.uiConnectivityButton.HandleConnectivity();
        }
        else
        {
            // This branch is reached only for 1003 and 1004. It hides the current onboarding
            // behind the sign-in overlay.
            uiScripts.uiOnboardingHolder.curentOnboarding.gameObject.SetActive(false);
        }

        sw.Stop();
        UnityEngine.Debug.Log("----------------------------->>> Finished init game --- time: " + sw.Elapsed.TotalSeconds);

        // Google player stats are sent when the player is authenticated or authentication is in
        // progress.
        if (isSocialAuthenticated || mAuthenticating)
        {
            SendGooglePlayerStats();
        }

        // Listeners of InitGameFinished(true) run before bookmarks are loaded, because post-init
        // data is fetched afterwards.
        InitGameFinished(true);

        if (allOk)
        {
            yield return StartCoroutine(GetPostInitData());
        }
    }

    public void LoginFacebook()
    {
        // CallLogin is deferred to the FB.Init callback when the SDK is not yet initialised.
        if (!Facebook.Unity.FB.IsInitialized)
        {
            FB.Init(delegate() {
                CallLogin();
            });
        }
        else
        {
            CallLogin();
        }
    }

    public void LoginGoogle()
    {
        // Authentication runs only if the connected flag exists and neither the sign-out nor the
        // progress-saved flag exists. Otherwise the method does nothing.
        if (PlayerPrefs.HasKey("googlePlayConnected") && !PlayerPrefs.HasKey("signOutGooglePlayConnect")
            && !PlayerPrefs.HasKey("googleProgressSaved"))
        {
            UnityEngine.Debug.Log("[Google] SocialAuthenticate user is already connected");
            SocialAuthenticate();
        }
    }

    void CallLogin()
    {
        // Read permissions are requested only when not logged in. GetFBUserName is still called
        // immediately in both cases.
        if (!FB.IsLoggedIn)
        {
            FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, LoginFacebookCallback);
        }

        Instance.GetFBUserName();
    }

    void LoginFacebookCallback(ILoginResult result)
    {
        string log;

        // Only a result with no error and an active login calls GetFBUserName again.
        if (result.Error != null)
        {
            log = "Error Response:\n" + result.Error;
        }
        else if (!FB.IsLoggedIn)
        {
            log = "Login cancelled by Player";
        }
        else
        {
            log = "Login was successful!";
            Instance.GetFBUserName();
        }
    }

    private IEnumerator CleanView()
    {
        // From the kingdom view it switches to the city view; otherwise it shows a clean window
        // state. In both cases the history is reset and the sign-in overlay is hidden one frame
        // later.
        if (uiComponents.kingdomView.activeSelf)
        {
            yield return new WaitForEndOfFrame();
            uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenCityView();
        }
        else
        {
            yield return new WaitForEndOfFrame();
            UIWindow.ShowClean(null, true);
        }

        yield return new WaitForEndOfFrame();
        UIWindow.mHistory = new BetterList<UIPanel>();
        NGUITools.SetActive(uiWindows.signInOverlay.gameObject, false);
    }

    public void ReleaseConnection()
    {
        m_RequestManager.Release();
    }

    private IEnumerator GetPostInitData()
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.PostInitGame(response));

        // Code 500 stops here, and bookmarks are left untouched.
        if (response.Code == 500)
        {
            yield break;
        }

        if (response.Code == Response.STATUS_OK)
        {
            UnityEngine.Debug.Log("<POST INIT GAME OK> " + (string)response.Message);
        }

        object bookmarkObject;
        // Whenever the key is present, Bookmarks is replaced with a new list, so earlier bookmarks
        // are dropped even if the array is null.
        if (response.Message.TryGetValue("bookmarks", out bookmarkObject))
        {
            m_GameInstance.Bookmarks = new List<Bookmark>();
            JSONArray bookmarkArray = (JSONArray)bookmarkObject;

            if (UnityEngine.Debug.isDebugBuild)
            {
                Console.WriteLine(Environment.NewLine + "[XXX] Bookmarks: " + bookmarkObject.ToString());
            }

            if (bookmarkArray != null)
            {
                bookmarkArray.ForEach(
                    dataObject =>
                    {
                        // Each array element is read through BookmarkFormatter into a Bookmark
                        // with its avatar, 1D coordinates, name and slot.
                        BookmarkFormatter formatter = new BookmarkFormatter(dataObject);
                        m_GameInstance.Bookmarks.Add(new Bookmark(formatter.Avatar, formatter.Coordinates1D, formatter.Name, formatter.Slot));
                    }
                );
            }
        }
    }
}
