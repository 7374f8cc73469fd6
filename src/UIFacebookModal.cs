/*
 * Links the current game account to Facebook through a modal whose views sit under one container,
 * with only one view active at a time. The intro button initializes the SDK if needed, logs in,
 * and asks GameManager to link using the user id and token. The link result either has no
 * "facebook" entry, which counts as success, or describes another account, which fills the select
 * view so the player can pick one. Confirming that pick returns through the same success and
 * failure handlers. isConnectedToFacebook and failureNotified decide whether OnDisable rolls back
 * the login and whether it still has to report a failure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJson;

using I2.Loc;

/// <summary>
/// The views the modal switches between; each Show method deactivates every child of the container
/// and then activates one of these.
/// </summary>
[Serializable]
public class UIFacebookConnectModalView
{
    public GameObject introView;
    public GameObject selectAccountView;
    public GameObject confirmView;
    public GameObject succesfulConnectView;
    public GameObject failedConnectView;
}

/// <summary>
/// Labels on the confirm view, filled by ShowConfirmWindow from either the local user or the
/// "facebook" entry of the link result.
/// </summary>
[Serializable]
public class FBConfirmView
{
    public UILabel title;
    public UILabel info1;
    public UILabel info2;
    public UILabel sourceName;
    public UISprite sourceIcon;
}

/// <summary>
/// Side-by-side labels comparing the local account with the linked Facebook account, filled in the
/// second branch of ShowConnectWindow.
/// </summary>
[Serializable]
public class FBSelectAccountView
{
    public UILabel mobileUsername;
    public UILabel facebookName;
    public UILabel mobilePower;
    public UILabel facebookPower;
    public UILabel mobileKingdom;
    public UILabel facebookKingdom;
}

public class UIFacebookModal : MonoBehaviour {

    public GameObject container;
    public FBConfirmView fbConfirmView;
    public FBSelectAccountView fbSelectAccountView;
	public UIFacebookConnectModalView views;

	/// <summary>
	/// Set once a link succeeds or as soon as a choice is confirmed; while it is false, closing the
	/// modal undoes the login.
	/// </summary>
	public bool isConnectedToFacebook;

	/// <summary>
	/// Holds the choice made in ShowConfirmWindow; ConfirmOnClick sends it as "mobile" or
	/// "facebook".
	/// </summary>
	bool isMobileAccount;

	bool failureNotified;

	/// <summary>
	/// Holds the last link result; ShowConfirmWindow(false) reads the account name from its
	/// "facebook" entry.
	/// </summary>
	JSONNode selectedAccounts;

	/// <summary>
	/// Resets everything on each open so that flags from an earlier attempt cannot change how this
	/// one ends.
	/// </summary>
	public void OnEnable() {
		isConnectedToFacebook = false;
		selectedAccounts = null;
		isMobileAccount = false;
		failureNotified = false;
		NGUITools.SetActiveChildren(container, false);
		NGUITools.SetActive(views.introView, true);
	}

	void OnDisable() {
		// The modal closed without a link, so the auth flag is cleared, the connectivity options
		// are refreshed and any SDK session is ended.
		if (!isConnectedToFacebook) {
			AccountManager.IsFbAuthentificated = false;
			GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();
			if (Facebook.Unity.FB.IsInitialized && Facebook.Unity.FB.IsLoggedIn) {
				Facebook.Unity.FB.LogOut();
			}
			if (!failureNotified) {
				UINotification.Instance.Show(ScriptLocalization.FailedConnectedFacebook,
				                             ScriptLocalization.FacebookFailToConnectfulInfo1,
				                             "error_icon");
			}
		}
	}

	void FacebookLoginCallback(Facebook.Unity.ILoginResult result)
	{
		// This checks the SDK's login state instead of the result, which is why IntroButtonOnClick
		// can pass null here.
		if (Facebook.Unity.FB.IsLoggedIn) {
			GameManager.Instance.GetFBUserName();
			GameManager.Instance.BlockUI();
			// Blocks the UI while the link request runs; the failure and success handlers are
			// passed in that order.
			GameManager.Instance.FacebookLinkAccount(Facebook.Unity.AccessToken.CurrentAccessToken.UserId,
			                                         Facebook.Unity.AccessToken.CurrentAccessToken.TokenString,
			                                         ShowFailedConnectWindow,
			                                         ShowConnectWindow);
		} else {
			ShowFailedConnectWindow();
		}
	}

	public void IntroButtonOnClick()
	{
		if (Facebook.Unity.FB.IsInitialized) {
			if (!Facebook.Unity.FB.IsLoggedIn) {
				Facebook.Unity.FB.LogInWithReadPermissions(new List<string>(){"public_profile",  "email", "user_friends"}, FacebookLoginCallback);
			} else {
				// Already logged in, so the login dialog is skipped and linking starts directly.
				FacebookLoginCallback(null);
			}
		} else {
			// Login runs only inside the init callback, because it needs an initialized SDK.
			Facebook.Unity.FB.Init(delegate(){
				Facebook.Unity.FB.LogInWithReadPermissions(new List<string>(){"public_profile",  "email", "user_friends"}, FacebookLoginCallback);
			}, null, null);
		}
	}
	
	public void SelectMobileAccountOnClick()
	{
		ShowConfirmWindow(true);
	}
	
	public void SelectFacebookAccountOnClick()
	{
		ShowConfirmWindow(false);
	}
	
	public void ConfirmOnClick()
	{
		// Set before the request so that closing the modal while the choice is pending does not
		// log out or report a failure.
		isConnectedToFacebook = true;
		GameManager.Instance.BlockUI();
		// The coroutine is started on GameManager, so it is tied to that object rather than to
		// this modal.
		GameManager.Instance.StartCoroutine(GameManager.Instance.IChooseFacebookLinkAccount(isMobileAccount ? "mobile" : "facebook", 
		                                                                                    ShowFailedConnectWindow,
		                                                                                    ShowConnectWindow));
	}

    void ShowFailedConnectWindow() {
        GameManager.Instance.UnBlockUI();
        NGUITools.SetActiveChildren(container, false);
        NGUITools.SetActive(views.failedConnectView, true);
		// Set because the notification is shown here, so OnDisable does not show it a second time.
		failureNotified = true;
		UINotification.Instance.Show(ScriptLocalization.FailedConnectedFacebook,
		                             ScriptLocalization.FacebookFailToConnectfulInfo1,
		                             "error_icon");
        UIWindow.ShowClean(null, true);
        Facebook.Unity.FB.LogOut();
    }

    void ShowConfirmWindow(bool isMobile) {
		isMobileAccount = isMobile;
        NGUITools.SetActiveChildren(container, false);
        NGUITools.SetActive(views.confirmView, true);

        if (isMobile) {
            fbConfirmView.sourceIcon.spriteName = "mobile_round_icon";
            fbConfirmView.title.text = ScriptLocalization.SelectAccountMobileConfirm;
            fbConfirmView.sourceName.text = Game.Instance.User.Name;
            fbConfirmView.info1.text = ScriptLocalization.SelectAccountMobileInfo1;
            fbConfirmView.info2.text = ScriptLocalization.SelectAccountMobileFacebookInfo2;
        } else {
            fbConfirmView.sourceIcon.spriteName = "fb_icon_round";
			// The name stays empty when the "facebook" entry has no "name" key.
			string name = string.Empty;
			object v;
			if(selectedAccounts["facebook"].TryGetValue("name", out v)){
				name = ConvertJson.ToString(v);
			}
            fbConfirmView.title.text = ScriptLocalization.SelectAccountFacebookConfirm;
            fbConfirmView.sourceName.text = name;
            fbConfirmView.info1.text = ScriptLocalization.SelectAccountFacebookInfo1;
            fbConfirmView.info2.text = ScriptLocalization.SelectAccountConnectivityInfo2;
        }
    }

    void ShowConnectWindow(JSONNode json, bool reloadScene=false) {
		selectedAccounts = json;
		object v;
		// A null result or one with no "facebook" key means no other account holds this Facebook
		// id, so the link counts as done.
		if (json == null || !json.TryGetValue("facebook", out v)) {
            isConnectedToFacebook = true;
            NGUITools.SetActiveChildren(container, false);
            NGUITools.SetActive(views.succesfulConnectView, true);
			GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();
			// With reloadScene, InitGame takes over; otherwise the auth flag is set here and the
			// UI is unblocked.
			if(reloadScene){
				GameManager.Instance.InitGame(null, true);
			}else{
            	AccountManager.IsFbAuthentificated = true;
				GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();
				GameManager.Instance.UnBlockUI();
            }
			UINotification.Instance.Show(ScriptLocalization.SuccesfulConnectedFacebook,
			                             ScriptLocalization.ConnectedSuccesfulInfo1,
			                             "fb_icon_round");
			UIWindow.ShowClean(null, true);
        } else {
            // The Facebook id already belongs to another account, so both accounts are shown for
            // the player to choose between.
            NGUITools.SetActiveChildren(container, false);
            NGUITools.SetActive(views.selectAccountView, true);
			GameManager.Instance.UnBlockUI();
			string fb_name = string.Empty;
			string fb_power = string.Empty;
			string fb_k = string.Empty;
			if(selectedAccounts["facebook"].TryGetValue("name", out v)){
				fb_name = ConvertJson.ToString(v);
			}
			if(selectedAccounts["facebook"].TryGetValue("power", out v)){
				fb_power = Utils.FormatNumber(v.ToInt32());
			}
			if(selectedAccounts["facebook"].TryGetValue("k", out v)){
				// "k" can be present but null, and then it is treated like a missing kingdom.
				if(v != null){
					fb_k = ConvertJson.ToString(v);
				}
			}

			// A numeric id becomes a display name, so "12" goes to GetDisplayKingdomName(12); an
			// empty value stays empty.
			fb_k = (fb_k == string.Empty) ? string.Empty : Game.Instance.Kingdoms.GetDisplayKingdomName(fb_k.ToInt32());
			// The local kingdom is shown as its raw DisplayKingdomId number, not passed through
			// GetDisplayKingdomName.
			string kingdom = Game.Instance.User.DisplayKingdomId.ToString();
			fbSelectAccountView.mobileUsername.text = Game.Instance.User.Name;
			fbSelectAccountView.facebookName.text = fb_name;
			fbSelectAccountView.mobilePower.text = Utils.FormatNumber(Game.Instance.User.Power);
			fbSelectAccountView.facebookPower.text = fb_power;
			fbSelectAccountView.mobileKingdom.text = kingdom;
			fbSelectAccountView.facebookKingdom.text = (fb_k == string.Empty) ? string.Empty : fb_k;
        }
    }
}
