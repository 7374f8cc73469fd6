/*
 * Runs the gold-mine window's Facebook flow. If the account is linked, the code initializes and
 * logs in to the SDK and fetches friends from the Graph API. It then asks the game server each
 * friend's remaining gift cooldown and builds one listing per friend. An unlinked account gets the
 * Facebook modal and a connect button. Gold goes to one friend through a listing button, or to
 * every friend off cooldown through GiftAll. Both paths use ISendGold, which starts a day-long
 * cooldown on success.
 */
using SimpleJson;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using I2.Loc;
using UnityEngine;

#region FB Status
[Serializable]
public class GoldmineFBStatus
{
    public UIButton connectButton;
    public UIButton inviteButton;
    public UILabel description;
    public UILabel goldRewardAmount;
}
#endregion FB Status

#region Playing Friends
[Serializable]
public class PlayingFriendsDisplay
{
	public GameObject prefab;
    public UIGrid grid;
    public GameObject anchor;
}
#endregion Playing Friends

public class UIGoldMineWindow : MonoBehaviour
{
    public GoldmineFBStatus status;
    public PlayingFriendsDisplay playingFriendsDisplay;
    public GameObject preloader;
    public UIButton giftAllButton;


    /// <summary>
    /// Graph API path asking for each friend's id, name and picture.
    /// </summary>
    private const string queryPlayingFriends = "me/friends?fields=id,name,picture";

    /// <summary>
    /// ResetState leaves this list alone, so after the first fetch later openings skip the Graph
    /// call and go straight to the server query.
    /// </summary>
    private List<FBUser> playingFriends = new List<FBUser>();
    private List<UIFBFriendListing> playingFriendsUIList = new List<UIFBFriendListing>();
    /// <summary>
    /// Maps a receiver's Facebook id to the timeLeft the server reports for that friend.
    /// </summary>
    private Dictionary<string, int> sentGold = new Dictionary<string, int>();

    /// <summary>
    /// Allows two repeat calls after a failed Graph request, so at most three attempts are made
    /// before the error is shown.
    /// </summary>
    private const int maxFailRetry = 2;
    private int currentRetries;

    
    void OnEnable()
    {
        if (AccountManager.IsFbAuthentificated)
        {
            LoginFacebook();
        }
        else
        {
            UIModal.Instance.Show(GameManager.Instance.uiModals.facebookModal.gameObject, 0.0f, true);
            NGUITools.SetActive(status.connectButton.gameObject, true);
            NGUITools.SetActive(status.inviteButton.gameObject, false);
            NGUITools.SetActive(this.preloader, false);
            // Replaces the {GOLD_AMOUNT} placeholder with the formatted invite reward followed by
            // " Gold".
            status.description.text = ScriptLocalization.GoldMineConnectFB.Replace("{GOLD_AMOUNT}", Utils.FormatNumber(Game.Instance.GoldRewardInvite) + " Gold");
            giftAllButton.isEnabled = false;
        }

        status.goldRewardAmount.text = Utils.FormatNumber(Game.Instance.GoldRewardInvite);
    }

    private void LoginFacebook()
    {
        // FB.Init completes asynchronously, so login continues from its callback.
        if (!FB.IsInitialized)
        {
            FB.Init(delegate
            {
                CallLogin();
            });
        }
        else
        {
            CallLogin();
        }
    }

    private void CallLogin()
    {
        if (!FB.IsLoggedIn)
            FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, LoginFacebookCallback);
        else
            CheckFBStatus();

        GameManager.Instance.GetFBUserName();
    }

    private void LoginFacebookCallback(ILoginResult result)
    {
        string logMessage;
        // Three outcomes are possible: an error, a cancel (no error but still not logged in) or a
        // success. Only success continues to CheckFBStatus.
        if (result.Error != null)
        {
            logMessage = "Error Response:\n" + result.Error;
        }
        else if (!FB.IsLoggedIn)
        {
            logMessage = "Login cancelled by Player";
        }
        else
        {
            logMessage = "Login was successful!";
            CheckFBStatus();
        }
        Debug.Log(logMessage);
    }

    private void CheckFBStatus()
    {
        // The preloader stays visible until IGetGoldSent finishes or the Graph retries run out.
        NGUITools.SetActive(this.preloader, true);
        NGUITools.SetActive(status.connectButton.gameObject, false);
        NGUITools.SetActive(status.inviteButton.gameObject, true);
        status.description.text = ScriptLocalization.GoldMineInviteFriend.Replace("{GOLD_AMOUNT}", Utils.FormatNumber(Game.Instance.GoldRewardInvite));

        GetFBPlayingFriends();
    }

    private void ResetState()
    {
        // Only the listings and cooldown map are reset here. The cached friend list survives
        // between openings.
        playingFriendsUIList = new List<UIFBFriendListing>();
        sentGold = new Dictionary<string, int>();
    }

    private IEnumerator IGetGoldSent()
    {
        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestGoldSent(response));
        if (response.Code == Response.STATUS_OK)
        {
            JSONNode goldSent = response.Message.GetValue("goldSent");
            if (goldSent != null)
            {
                foreach (JSONNode node in goldSent.AsArray)
                {
                    // Dictionary.Add needs each receiverId to appear once in the response, because
                    // it throws on a repeated key.
                    sentGold.Add(ConvertJson.ToString(node.GetValue("receiverId")), ConvertJson.ToInt32(node.GetValue("timeLeft")));
                }
            }

            NGUITools.SetActive(this.preloader, false);
            DisplayListOfFriends();
        }
        else
        {
            NGUITools.SetActive(this.preloader, false);
            UINotification.Instance.Show("Ooops", ScriptLocalization.GoldMineErrorMessage, "_empty");
        }
    }

    private void GetFBPlayingFriends()
    {
        if (playingFriends.Count > 0)
        {
            StartCoroutine(IGetGoldSent());
        }
        else
        {
            FB.API(queryPlayingFriends, HttpMethod.GET, APICallback);
        }
    }

    private void APICallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            // Tracing currentRetries: failures at 0 and 1 retry, and a failure at 2 resets the
            // counter and shows the error. That makes three calls in total.
            if (currentRetries < maxFailRetry)
            {
                FB.API(queryPlayingFriends, HttpMethod.GET, APICallback);
                currentRetries++;
            }
            else
            {
                currentRetries = 0;
                NGUITools.SetActive(this.preloader, false);
                UINotification.Instance.Show("Ooops", ScriptLocalization.GoldMineErrorMessage, "_empty");
            }
        } else
        {
            currentRetries = 0;
            // Each element of the response's "data" array becomes an FBUser that is added to the
            // cached list.
            JSONArray data = SimpleJson.JSON.Parse(result.RawResult).GetValue("data").AsArray;
            
            foreach (JSONNode friend in data)
            {
                FBUser user = new FBUser(friend);
                playingFriends.Add(user);
            }

            StartCoroutine(IGetGoldSent());
        }
    }

    private void DisplayListOfFriends()
    {
        foreach ( FBUser friend in playingFriends )
        {
            // Friends with no matching entry keep whatever GoldReceivedTimeLeft they already had.
            foreach(KeyValuePair<string, int> sent in sentGold)
            {
                if (friend.UserId == sent.Key)
                {
                    friend.GoldReceivedTimeLeft = sent.Value;
                }
            }

            AddFriend(friend);
        }

        playingFriendsDisplay.grid.Reposition();
        // The gift-all button is enabled only when at least one listing is off cooldown.
        CheckGiftAllButton();
    }

    public void AddFriend(FBUser friend)
    {
        GameObject friendListing = NGUITools.AddChild(playingFriendsDisplay.grid.gameObject, playingFriendsDisplay.prefab);
        UIFBFriendListing listing = friendListing.GetComponent<UIFBFriendListing>();
        UIWidget widget = friendListing.GetComponent<UIWidget>();

        // CheckGiftAllButton and UpdateAllValidEntries both work through this list.
        playingFriendsUIList.Add(listing);

        listing.Set(friend);

        widget.leftAnchor.target = playingFriendsDisplay.anchor.transform;
        widget.leftAnchor.absolute = 20;
        widget.rightAnchor.target = playingFriendsDisplay.anchor.transform;
        widget.rightAnchor.absolute = -20;
        widget.ResetAndUpdateAnchors();

        // SendGold has no parameters and finds its listing through UIButton.current, which is set
        // during the click.
        EventDelegate.Set(listing.helpButton.onClick, new EventDelegate.Callback(SendGold));

        // A leading underscore in the object name marks a friend who can receive gold now.
        if (friend.GoldReceivedTimeLeft > 0)
        {
            friendListing.name = friend.UserName;
        } else
        {
            friendListing.name = "_" + friend.UserName;
        }
    }

    public void SendGold()
    {
        JSONArray users = new JSONArray();
        GameObject b = UIButton.current.gameObject;
        // Requires the help button to be a direct child of the listing object.
        UIFBFriendListing listing = b.transform.parent.GetComponent<UIFBFriendListing>();

        users.Add(new JSONData(listing.FbUser.UserId));

        StartCoroutine(ISendGold(users, listing));
    }

    /// <summary>
    /// A null listing means a gift-all send. The whole UI is blocked instead of one row showing a
    /// preloader, and all eligible rows are updated afterwards.
    /// </summary>
    private IEnumerator ISendGold(JSONArray users, UIFBFriendListing friendListing = null)
    {
        if ( friendListing != null )
        {
            friendListing.preloaderButton.SetPreloader();
        } else
        {
            GameManager.Instance.BlockUI();
        }
        

        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.SendGold(users, Game.Instance.FBUserName, response));

        if (response.Code != Response.STATUS_OK)
        {
            UINotification.Instance.Show("Ooops", ScriptLocalization.GoldMineErrorMessage, "_empty");
            if (friendListing != null)
                friendListing.preloaderButton.SetInitialState();
            else
                GameManager.Instance.UnBlockUI();
        }
        else
        {
            
            if ( friendListing != null)
            {
                UINotification.Instance.Show(ScriptLocalization.GoldGiftSentNotificationTitle, ScriptLocalization.GoldGiftSentNotificationMessage.Replace("{FRIEND_NAME}", friendListing.FbUser.UserName), "gold_l");
                // 24 * 60 * 60 - 1 = 86399, one second short of a full day.
                friendListing.FbUser.GoldReceivedTimeLeft = (24 * 60 * 60) - 1;
                friendListing.CheckTimeLeft();
            } else
            {
                UINotification.Instance.Show(ScriptLocalization.GoldGiftSentNotificationsTitle, ScriptLocalization.GoldGiftSentNotificationsMessage, "gold_l");
                GameManager.Instance.UnBlockUI();
                UpdateAllValidEntries();
            }
           
        }
    }

    public void GiftAll()
    {
        JSONArray users = new JSONArray();

        foreach( FBUser user in playingFriends)
        {
            // Only friends off cooldown are sent. GiftAll is reachable through the button that
            // CheckGiftAllButton enables only when such a friend exists.
            if (user.GoldReceivedTimeLeft <= 0)
                users.Add(new JSONData(user.UserId));
        }

        StartCoroutine(ISendGold(users));
    }

    private void CheckGiftAllButton()
    {
        int atLeastOneGift = 0;
        foreach ( UIFBFriendListing friendListing in playingFriendsUIList)
        {
            if (friendListing.FbUser.GoldReceivedTimeLeft <= 0)
                atLeastOneGift++;
        }
        giftAllButton.isEnabled = atLeastOneGift > 0;
    }

    private void UpdateAllValidEntries()
    {
        foreach (UIFBFriendListing friendListing in playingFriendsUIList)
        {
            if (friendListing.FbUser.GoldReceivedTimeLeft <= 0)
            {
                friendListing.FbUser.GoldReceivedTimeLeft = (24 * 60 * 60) - 1;
                friendListing.CheckTimeLeft();
            }
        }

        // After a gift-all no listing is off cooldown, so the button is disabled without another
        // count.
        giftAllButton.isEnabled = false;
    }

    void OnDisable()
    {
        // The grid and state cleanup runs only when GameManager.isShuttingDown is not set.
        if ( !GameManager.isShuttingDown)
        {
            while (playingFriendsDisplay.grid.transform.childCount > 0)
            {
                NGUITools.Destroy(playingFriendsDisplay.grid.transform.GetChild(0).gameObject);
            }
            ResetState();
        }
        
    }

}
