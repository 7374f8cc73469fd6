/*
 * Drives the Google Play account-linking flow inside this modal. After sign-in, AuthenticateSucces
 * either finishes at once when the stored googlePlayID matches the signed-in id, or asks
 * GameManager to link the account, with ShowFailedConnectWindow as the failure callback and
 * ConnectLogic as the result handler. ConnectLogic then picks the next step: a new-game view, a
 * switch-account view filled from the server's "googlePlay" entry, or immediate success through
 * ShowConnectWindow. The confirm and login buttons start GameManager coroutines that end in the
 * same two callbacks. isConnectedToGooglePlay is the shared flag OnDisable reads: if the modal
 * closes while it is false, the Google Play state is rolled back and a failure notice is shown.
 */
using UnityEngine;
using I2.Loc;

public class UIGooglePlayModal : MonoBehaviour
{
    public GameObject container;
    public GPConfirmView gpConfirmView;
    public GPSelectAccountView gpSelectAccountView;
    /// <summary>
    /// Holds the sub-views that ShowModal switches between.
    /// </summary>
    public UIGooglePlayConnectModalView views;

    /// <summary>
    /// OnDisable reads this flag to decide whether closing the modal counts as a failed connection.
    /// </summary>
    public bool isConnectedToGooglePlay = false;
    /// <summary>
    /// Compared with string.Empty to tell whether an account was linked before, and set to the
    /// signed-in id on success.
    /// </summary>
    public string googlePlayID;
	public bool connectingAccount;
	public UILabel switchLabelDesc;
	
	/// <summary>
	/// Chooses between "mobile" and "googlePlay" when ConfirmOnClick sends the user's choice.
	/// </summary>
	private bool isMobileAccount = false;
    /// <summary>
    /// The last JSON passed to ConnectLogic; its "googlePlay" entry supplies the name and kingdom
    /// for the switch view.
    /// </summary>
    private SimpleJson.JSONNode selectedAccounts;
	
	private string lastGPId;
	private string lastAccesToken;
	private string googleplayName;
	private string googleplayPower;
	private string googleplayKingdom;

    /// <summary>
    /// Resets the flow on every opening, so a success from an earlier opening cannot suppress the
    /// rollback in OnDisable.
    /// </summary>
    public void OnEnable()
    {
        isConnectedToGooglePlay = false;
        connectingAccount = true;
        selectedAccounts = null;
        isMobileAccount = false;
    }
	
	private void OnDisable()
    {
        // Closing without success clears the authenticated flag, refreshes the connectivity
        // options, signs out of social if needed and shows the failure notice.
        if (!isConnectedToGooglePlay)
        {
            AccountManager.IsGPAuthentificated = false;
            GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();
            if (GameManager.Instance.isSocialAuthenticated)
            {
                GameManager.Instance.SocialSignOut();
            }
            UINotification.Instance.Show(ScriptLocalization.FailedConnectedGooglePlay, ScriptLocalization.GooglePlayFailToConnectfulInfo1, "error_icon");
        }
    }

    /// <summary>
    /// Deactivates every child of container and then activates only subModal, so only the requested
    /// sub-view stays active before the modal is shown with its overlay.
    /// </summary>
    public void ShowModal(GameObject subModal)
    {
        GameManager.Instance.uiComponents.uiModalHolder.SetActive(true);
        NGUITools.SetActiveChildren(container, false);
        NGUITools.SetActive(subModal, true);
        UIModal.Instance.Show(gameObject, 0.0f, true);
    }
	
	public void AuthenticateSucces(string id, string token)
    {
		lastGPId = id;
        lastAccesToken = token;
		
		// Example: googlePlayID "A" and id "A" finishes locally without a server call; id "B", or
		// an empty googlePlayID, sends a link request instead.
		if (googlePlayID != string.Empty)
		{
			if (googlePlayID != id) // Different user authenticated
			{
				GameManager.Instance.GooglePlayLinkAccount(id, token, ShowFailedConnectWindow, ConnectLogic);
			}
			else
			{
				isConnectedToGooglePlay = true;
                AccountManager.IsGPAuthentificated = true;
                // The id is persisted under "googleProgressSaved" and saved at once.
                PlayerPrefs.SetString("googleProgressSaved", id);
                googlePlayID = id;
				PlayerPrefs.Save();
                GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();
                GameManager.Instance.UnBlockUI();
                UIWindow.ShowClean();
                GameManager.Instance.CheckCompletedAchievments();
				connectingAccount = false;
            }
		}
		else
		{
			GameManager.Instance.GooglePlayLinkAccount(id, token, ShowFailedConnectWindow, ConnectLogic);
		}
    }

    public void SelectMobileAccountOnClick()
    {
        ShowConfirmWindow(true);
    }

    public void SelectGooglePlayAccountOnClick()
    {
        ShowConfirmWindow(false);
    }

    /// <summary>
    /// Because the flag is set before the request starts, closing the modal while the request runs
    /// does not trigger OnDisable's rollback.
    /// </summary>
    public void ConfirmOnClick()
    {
        isConnectedToGooglePlay = true;
        GameManager.Instance.BlockUI();
		GameManager.Instance.StartCoroutine(GameManager.Instance.IChooseGooglePlayLinkAccount(isMobileAccount ? "mobile" : "googlePlay", ShowFailedConnectWindow, ShowConnectWindow));
    }
	
	/// <summary>
	/// Shared failure callback. It always signs out, whereas OnDisable signs out only when social
	/// authentication is active.
	/// </summary>
	public void ShowFailedConnectWindow()
    {
        GameManager.Instance.UnBlockUI();
        UINotification.Instance.Show(ScriptLocalization.FailedConnectedGooglePlay, ScriptLocalization.GooglePlayFailToConnectfulInfo1, "error_icon");
        UIWindow.ShowClean();
        GameManager.Instance.SocialSignOut();
		connectingAccount = false;
    }

    public void Login()
    {
		isConnectedToGooglePlay = true;
		GameManager.Instance.BlockUI();
		
		GameManager.Instance.StartCoroutine(GameManager.Instance.ISwitchGooglePlayAccount(ShowFailedConnectWindow, ShowConnectWindow));
    }
    /// <summary>
    /// A logged-in user, or one with a previously linked id, goes straight to Login; anyone else
    /// sees views.loseAccountView instead.
    /// </summary>
    public void SwitchAccounts()
    {
        if(AccountManager.IsLoggedIn() || googlePlayID != string.Empty)
        {
            Login();
        }
        else
        {
            ShowModal(views.loseAccountView);
        }
    }

    /// <summary>
    /// In the Google Play branch the name shown is googleplayName, which ConnectLogic reads, so
    /// ConnectLogic has to run before this view is shown.
    /// </summary>
    private void ShowConfirmWindow(bool isMobile)
    {
		connectingAccount = true;
        ShowModal(views.confirmView);
        isMobileAccount = isMobile;
        if(isMobile)
        {
            gpConfirmView.sourceIcon.spriteName = "mobile_round_icon";
            gpConfirmView.title.text = ScriptLocalization.SelectAccountMobileConfirm;
            gpConfirmView.sourceName.text = Game.Instance.User.Name;
            gpConfirmView.info1.text = ScriptLocalization.SelectAccountMobileInfo1;
            gpConfirmView.info2.text = ScriptLocalization.SelectAccountMobileGooglePlayInfo2;
        }
        else
        {
            gpConfirmView.sourceIcon.spriteName = "google_play_services_button";
            gpConfirmView.title.text = ScriptLocalization.SelectAccountGooglePlayConfirm;
            gpConfirmView.sourceName.text = googleplayName;
            gpConfirmView.info1.text = ScriptLocalization.SelectAccountGooglePlayInfo1;
            gpConfirmView.info2.text = ScriptLocalization.SelectAccountConnectivityInfo2;
        }
    }

    private void ConnectLogic(SimpleJson.JSONNode json, bool reloadScene=false)
    {
        selectedAccounts = json;
		
        object googlePlayAccount;
        // When there is no "googlePlay" entry, an already-linked id leads to newGameView;
        // otherwise the link counts as successful at once.
        if (json == null || !json.TryGetValue("googlePlay", out googlePlayAccount))
        {
            if (googlePlayID != string.Empty)
            {
				ShowModal(views.newGameView);
                GameManager.Instance.UnBlockUI();
            }
            else
            {
                ShowConnectWindow(reloadScene);
            }
        }
        else
        {
			connectingAccount = true;
			
			object value;
			if (selectedAccounts["googlePlay"].TryGetValue("name", out value))
			{
				googleplayName = ConvertJson.ToString(value);
			}

			// Reset before reading, so a missing or null "k" gives an empty string instead of the
			// previous account's value.
			googleplayKingdom = string.Empty;
			if (selectedAccounts["googlePlay"].TryGetValue("k", out value))
			{
				if (value != null)
				{
					googleplayKingdom = ConvertJson.ToString(value);
				}
			}
			
			// An empty value stays empty, and the {FRONT_NUMBER} placeholder then becomes blank.
			// Any other value is parsed as an int and mapped to a display kingdom name.
			googleplayKingdom = (googleplayKingdom == string.Empty) ? string.Empty : Game.Instance.Kingdoms.GetDisplayKingdomName(ConvertJson.ToInt32(googleplayKingdom));

            string kn = Game.Instance.User.DisplayKingdomId.ToString();
			
			switchLabelDesc.text = ScriptLocalization.ConnectToGoogleOtherAccountDescription.Replace("{PLAYER_NAME}", googleplayName).Replace("{FRONT_NUMBER}", googleplayKingdom);
			
			ShowModal(views.switchAccountView);
            
            GameManager.Instance.UnBlockUI();
        }
    }

    /// <summary>
    /// Success path. It takes the id from the Play Games platform's current user, and when
    /// reloadScene is true it calls InitGame instead of only unblocking the UI.
    /// </summary>
    public void ShowConnectWindow(bool reloadScene)
    {
        isConnectedToGooglePlay = true;
        AccountManager.IsGPAuthentificated = true;
        PlayerPrefs.SetString("googleProgressSaved", GooglePlayGames.PlayGamesPlatform.Instance.GetUserId());
        googlePlayID = GooglePlayGames.PlayGamesPlatform.Instance.GetUserId();
		PlayerPrefs.Save();
        GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();
        if(reloadScene)
        {
            GameManager.Instance.InitGame();
        }
        else
        {
            GameManager.Instance.UnBlockUI();
        }
        UINotification.Instance.Show(ScriptLocalization.SuccesfulConnectedGooglePlay, ScriptLocalization.ConnectedSuccesfulInfo1, "google_play_services_button");
        UIWindow.ShowClean();
		connectingAccount = false;
		GameManager.Instance.CheckCompletedAchievments();
    }
}
