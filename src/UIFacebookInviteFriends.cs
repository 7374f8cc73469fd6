/*
 * Runs the Facebook invite-friends window. On enable it initializes the SDK if needed, logs in
 * with read permissions, and fetches invitable friends while a reload is pending. Results become
 * FBUser rows, added to the grid in timed batches. Selection lives in selectedFriends, which the
 * rows edit directly. SendInvites splits it into chained request dialogs of up to 50 people. A
 * confirmed send records the invited tokens and flags the list for reload on the next open.
 */
using Facebook.Unity;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SimpleJson;
using I2.Loc;
public class UIFacebookInviteFriends : MonoBehaviour {

    public UnityEngine.GameObject friendSelector;

    public UIGridWrapping grid;

    public UIScrollView scrollView;
    
    public GameObject preloader;

    public UILabel friendsInvited;

    public UIToggle selectAllToggle;

    public UIButton inviteButton;

    public UIInput searchFriendInput;

    public GameObject noResultsHolder;

    public UILabel description;

    /// <summary>
    /// Every row built from the last fetch, including rows hidden by a search; its count is the
    /// total in the counter.
    /// </summary>
    private List<UIFacebookFriendSelector> friendListUI = new List<UIFacebookFriendSelector> ();
    
    private List<UIFacebookFriendSelector> matchingvalues = new List<UIFacebookFriendSelector>();

    /// <summary>
    /// The most recipients sent in one app request dialog.
    /// </summary>
    private const uint batchSize = 50;

    /// <summary>
    /// Ids of selected friends. Each friend row adds or removes its own id.
    /// </summary>
    public List<string> selectedFriends = new List<string> ();

    /// <summary>
    /// True until a fetch succeeds, and set true again after a confirmed invite. It controls
    /// whether opening the window fetches friends and whether closing it destroys the rows.
    /// </summary>
    public bool shouldReloadFBFriends = true;

    /// <summary>
    /// The number of rows added per batch in AddFriends.
    /// </summary>
    private int loadedFriends = 30;

    protected string lastResponse = string.Empty;
    
    /// <summary>
    /// A failed fetch is retried up to this many times, so there are at most three requests in a
    /// row.
    /// </summary>
    private const int maxFailRetry = 2;
    
    private int currentRetries = 0;

    private string inviteMessage;
    
    private string inviteTitle;
    
    /// <summary>
    /// Builds the Graph query for invitable friends, leaving out tokens already invited. For
    /// example, tokens x and y append &amp;excluded_ids=['x','y']. With no tokens, no exclusion
    /// parameter is added.
    /// </summary>
    private string queryPlayingFriends {
        get {
            StringBuilder excludedFriends = new StringBuilder();

            if(Game.Instance.FacebookInvitedTokens.Count > 0){
                excludedFriends.Append("&excluded_ids=["); 
                for(int i = 0; i < Game.Instance.FacebookInvitedTokens.Count; i++){
                    excludedFriends.Append('\'');
                    excludedFriends.Append(Game.Instance.FacebookInvitedTokens[i]);
                    excludedFriends.Append('\'');
                    if (i < Game.Instance.FacebookInvitedTokens.Count - 1) 
                        excludedFriends.Append(','); 
                    
                }
                excludedFriends.Append("]");
            }
            return "me/invitable_friends?fields=name,picture.width(160).height(160),id&limit=150" + excludedFriends;
        }
    }

    private void Start() {
        inviteMessage = ScriptLocalization.FacebookInviteText;
        
        inviteTitle = ScriptLocalization.FacebookInviteTitle;
        
        // Search runs on every edit as well as on submit.
        EventDelegate.Set(searchFriendInput.onChange, SearchFriend);
        
        EventDelegate.Set(searchFriendInput.onSubmit, SearchFriend);
        
        EventDelegate.Set(inviteButton.onClick, SendInvites);

		description.text = ScriptLocalization.GoldMineInviteFriend.Replace("{GOLD_AMOUNT}", Utils.FormatNumber(Game.Instance.GoldRewardInvite));

        // Select-all starts off for the GoogleKoreea store, which matches the default state of
        // each friend row.
        switch (IAPSettings.Instance.DeployStore)
        {
            case IAPStoreManager.Stores.GoogleKoreea:
                selectAllToggle.startsActive = false;
                selectAllToggle.value = false;
                break;
            default:
                selectAllToggle.startsActive = true;
                selectAllToggle.value = true;
                break;
        }
    }

    private void OnEnable() {
        if (AccountManager.IsFbAuthentificated )
            LoginFacebook();
        else
            UIModal.Instance.Show(GameManager.Instance.uiModals.facebookModal.gameObject, 0f, true);

        // The preloader shows only while a fetch is still pending.
        NGUITools.SetActive(preloader, shouldReloadFBFriends);
    }
    
    private void LoginFacebook() {

        if (!FB.IsInitialized) {
            // Login waits for SDK initialization through the Init callback.
            FB.Init(() => {
                CallLogin();
            });
        } else {
            CallLogin();
        }

    }

    /// <summary>
    /// A user who is already logged in skips the login dialog and fetches only when a reload is
    /// pending. In every case the user name is requested and the grid is reset to the top.
    /// </summary>
    private void CallLogin() {
        if (!FB.IsLoggedIn) {
            List<string> permissions = new List<string> {"public_profile", "email", "user_friends"};
            FB.LogInWithReadPermissions(permissions, LoginFacebookCallback);
        } else if(shouldReloadFBFriends){
            CheckFBStatus();
        }
            
        GameManager.Instance.GetFBUserName();
        grid.Reposition();
        scrollView.SetDragAmount(0, 0, false);
    }
    
    /// <summary>
    /// Friends are fetched only after a successful login with a reload pending. An error or a
    /// cancelled login leaves the current list as it is.
    /// </summary>
    private void LoginFacebookCallback(ILoginResult result) {
        string Status;
        if (result.Error != null) {
            Status = "Error Response:\n" + result.Error;
        } else if (!FB.IsLoggedIn) {
            Status = "Login cancelled by Player";
        } else {
            Status = "Login was successful!";
            if(shouldReloadFBFriends)
                CheckFBStatus();
        }
    }

    private void CheckFBStatus() {
        GetFBPlayingFriends();
    }

    private void GetFBPlayingFriends() {
        FB.API(queryPlayingFriends, HttpMethod.GET, APICallback);
    }

    /// <summary>
    /// On error it shows the preloader and re-sends the same query until the retry limit is used
    /// up. It then resets the counter and hides the preloader, which leaves the list empty. On
    /// success it turns each element of "data" into an FBUser and starts the batched row creation.
    /// </summary>
    private void APICallback(IGraphResult result) {
        NGUITools.SetActive(preloader, false);
		if (result.Error != null) {
            NGUITools.SetActive(preloader, true);
            
            if(currentRetries < maxFailRetry) {
                FB.API(queryPlayingFriends, HttpMethod.GET, APICallback);
                currentRetries++;
            } else {
                currentRetries = 0;
                NGUITools.SetActive(preloader, false);
            }
            
            return;
        }
        currentRetries = 0;
        JSONArray fbData = ((JSONArray)(JSON.Parse(result.RawResult)).GetValue("data"));
        List<FBUser> users = new List<FBUser>();
        
        for (int i = 0; i < fbData.Count; i++) {
            users.Add(new FBUser(fbData[i]));
        }
        StartCoroutine(AddFriends(users));
        // Cleared so that reopening the window reuses the rows instead of fetching again.
        shouldReloadFBFriends = false;
        scrollView.SetDragAmount(0, 0, false);
        UpdateFriendInviteStatus();
    }

    /// <summary>
    /// Consumes the list from the front and adds loadedFriends rows per pass, waiting half a second
    /// between passes. Example: 75 friends give batches of 30, 30 and 15. An empty list makes one
    /// pass with a zero batch and then stops.
    /// </summary>
    private IEnumerator AddFriends(List<FBUser> friendsData) {
        
        bool finished = false;
        int batchLimit = loadedFriends > friendsData.Count ? friendsData.Count : loadedFriends;

        while (!finished) {
            batchLimit = loadedFriends > friendsData.Count ? friendsData.Count : loadedFriends;
            for (int i = 0; i < batchLimit; i++) {
                AddFriend(friendsData[i]);
            }
            friendsData.RemoveRange (0, batchLimit);
            
            if (friendsData.Count == 0) {
                finished = true;
            }
            grid.Reposition();
            
            yield return new UnityEngine.WaitForSeconds(0.5f);
        }
    }
        
    /// <summary>
    /// Set is called right after AddChild, before the row's own Start reads the friend data.
    /// </summary>
    private void AddFriend(FBUser friend) {
        GameObject newFriendSelector = NGUITools.AddChild (grid.gameObject, friendSelector);
        UIFacebookFriendSelector friendUI = newFriendSelector.GetComponent<UIFacebookFriendSelector>();
        newFriendSelector.name = friend.UserName;
        friendListUI.Add (friendUI);
        friendUI.Set (friend);
    }

    /// <summary>
    /// Rebuilds the selection from scratch. Selecting all clears the search, shows any hidden rows,
    /// and ticks each row through ToggleSelectFriend, which re-adds its id. Deselecting only clears
    /// the checkboxes, because the list is already empty, then refreshes the counter.
    /// </summary>
    public void ToggleSelectedFriends() {
        selectedFriends = new List<string> ();
        if (selectAllToggle.value) {
            for (int i = 0; i < friendListUI.Count; i++) {
                NGUITools.SetActive(friendListUI[i].gameObject, true);
                searchFriendInput.value = string.Empty;
                friendListUI [i].toggle.value = true;
                friendListUI[i].ToggleSelectFriend();
            }
        } else {
            for (int i = 0; i < friendListUI.Count; i++) {
                friendListUI [i].toggle.value = false;
            }
            UpdateFriendInviteStatus();
        }   
    }
    /// <summary>
    /// The invite button is usable only when at least one friend is selected.
    /// </summary>
    public void UpdateFriendInviteStatus() {
        friendsInvited.text = "Invite " + Utils.FormatNumber(selectedFriends.Count) + " / " + Utils.FormatNumber(friendListUI.Count) + " friends";
        inviteButton.isEnabled = selectedFriends.Count > 0;
    }

    /// <summary>
    /// Selection and row references are dropped only when a reload is pending. Otherwise the kept
    /// rows stay selectable across reopens.
    /// </summary>
    private void ResetState() {
        if(shouldReloadFBFriends) {
            friendListUI = new List<UIFacebookFriendSelector> ();
            selectedFriends = new List<string> ();
        }
        NGUITools.SetActive(noResultsHolder, false);
        searchFriendInput.value = string.Empty;
        switch (IAPSettings.Instance.DeployStore)
        {
            case IAPStoreManager.Stores.GoogleKoreea:
                selectAllToggle.value = false;
                break;
            default:
                selectAllToggle.value = true;
                break;
        }
    }

    public void SendInvites() {
        // The number of dialogs needed, rounded up: 120 selected friends over batches of 50 gives
        // 3 dialogs, and 0 selected gives 0 dialogs, so nothing is sent.
        int dialogCount = (int)Mathf.Ceil(selectedFriends.Count / (float)batchSize);
        // Hands over a copy, because CallInvites removes ids as it sends them and selectedFriends
        // must stay intact.
        CallInvites(new List<string>(selectedFriends), dialogCount);
    }

   

    /// <summary>
    /// Takes the first min(50, remaining) ids, removes them from the list and opens one request
    /// dialog. The next dialog opens only from the previous dialog's callback, so the dialogs
    /// appear one after another.
    /// </summary>
    private void CallInvites(List<string> lstToSend, int dialogCount) {
        if (dialogCount > 0) {
            string[] invToSend = lstToSend.Count >= batchSize ? new string[batchSize] : new string[lstToSend.Count];
            for (int i = 0; i < invToSend.Length; ++i) {
                try {
                    if (lstToSend[i] != null)
                        invToSend[i] = lstToSend[i];
                } catch (System.Exception) {
                }
            }
            
            lstToSend.RemoveRange(0, invToSend.Length);
            
            FB.AppRequest(inviteMessage, invToSend, null, null, null, string.Empty, inviteTitle, (FBResult) => {
                dialogCount--;
                if (dialogCount > 0) {
                    CallInvitesCallback(FBResult, invToSend);
                    CallInvites(lstToSend, dialogCount);
                } else {
                    CallInvitesCallback(FBResult, invToSend);
                }
            });
        }
    }
    
    /// <summary>
    /// Records a text form of the outcome in lastResponse. A non-empty raw result without a
    /// "cancelled" key counts as a sent invite. In that case the request id, the "to" recipients
    /// and the tokens are saved as referrer data, the tokens are added to FacebookInvitedTokens so
    /// later queries exclude them, the list is flagged for reload, and a notification follows.
    /// </summary>
    private void CallInvitesCallback(IAppRequestResult result, string[] inviteTokens) {
        if (!string.IsNullOrEmpty(result.Error)) {
            lastResponse = "Error Response:\n" + result.Error;
        } else if (!string.IsNullOrEmpty(result.RawResult)) {
            lastResponse = "Success Response:\n" + result.RawResult;
            
            var responseData = JSON.Parse(result.RawResult);
            
            var cancelled = responseData.GetValue("cancelled");
            
            if(cancelled == null){
                JSONArray allTokens = new JSONArray();
                for(int i = 0; i < inviteTokens.Length; i++){
                    allTokens.Add(new JSONData(inviteTokens[i]));
                }
                
                JSONClass clientData = new JSONClass();
                clientData["request"] = ConvertJson.ToString(responseData.GetValue("request"));
                clientData["to"] = responseData.GetValue("to") as JSONArray;
                clientData["inviteTokens"] = allTokens;
                
                foreach(string id in inviteTokens){
                    Game.Instance.FacebookInvitedTokens.Add(id);
                }
                
                GameManager.Instance.SaveReferrer(clientData);
                shouldReloadFBFriends = true;
                StartCoroutine (InvitesSentNotification ());
            }
            
            Debug.LogError(responseData);
        } else if (result.Error == null) {
            lastResponse = "Success Response: texture\n";
        } else {
            lastResponse = "Empty Response\n";
        }
        
    }
    
    /// <summary>
    /// Goes back to the previous window and waits for the frame to end before showing the sent
    /// notification.
    /// </summary>
    private IEnumerator InvitesSentNotification() {
        UIWindow.GoBack();
        
        yield return new WaitForEndOfFrame();

        UINotification.Instance.Show(ScriptLocalization.InviteFriendSentTitle, ScriptLocalization.InviteFriendSentMessage, "gold_l");
    }

    /// <summary>
    /// Case-insensitive substring match, done by upper-casing both sides: searching "an" matches a
    /// name "DANA", and an empty search matches every row. It hides all grid children, then shows
    /// only the matches, and toggles the no-results holder when nothing matches.
    /// </summary>
    public void SearchFriend() {
        var searchString = UIInput.current.value;

        matchingvalues = friendListUI.Where (friend => friend.currentUser.UserName.ToUpperInvariant().Contains (searchString.ToUpperInvariant())).ToList(); 

        NGUITools.SetActiveChildren(grid.gameObject, false);

        for (int i = 0; i < matchingvalues.Count; i++) {
            NGUITools.SetActive(matchingvalues[i].gameObject, true);
        }
        if (matchingvalues.Count == 0) {
            NGUITools.SetActive(noResultsHolder, true);
        } else{
            NGUITools.SetActive(noResultsHolder, false);
        }
        grid.Reposition();
        scrollView.SetDragAmount(0, 0, false);
    }
    
    /// <summary>
    /// Skipped during shutdown. Rows are destroyed only when a reload is pending, so an already
    /// loaded list survives closing and reopening the window.
    /// </summary>
    private void OnDisable() {
        if (!GameManager.isShuttingDown) {
            if(shouldReloadFBFriends){
                while (grid.transform.childCount > 0) {
                    NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
                }
            }
            ResetState();
        }
    }

}
