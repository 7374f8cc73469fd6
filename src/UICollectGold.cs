/*
 * Runs a three-step gold-gift panel: collect received gifts, gift friends, then invite friends. On
 * enable it starts a per-frame check of the collect button and loads Facebook friends. It then
 * fetches which friends were already sent gold, lists the unexpired received gifts and applies
 * each friend's remaining time. Collecting calls the server, raises the collected count, marks
 * listings and removes entries from the shared received list, then moves to step two. Gifting
 * sends to friends with no time left and moves to step three. Disabling destroys the listings and
 * returns to step one.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Facebook.Unity;
using SimpleJson;
using DG.Tweening;
using I2.Loc;
using System;

public class UICollectGold : MonoBehaviour {

	public UIGrid grid;
	public GameObject prefab;
	public UIScrollView scrollView;
	public UIButton collectAllButton;
	public UIButton giftAllButton;
	public UIButton inviteFriendsButton;
	public UILabel step1;
	public UILabel step2;
	public UILabel step3;
	public UILabel sectionTitle;
	public UILabel collectLimit;
	public GameObject preloader;
	public UILabel sectionDescription;
	public GameObject stepImagesHolder;
	public GameObject step2image;
	public GameObject step3image;
	public UISprite bigPreloader;
	public UILabel goldRewardAmount;
	public Color inactiveColor;

	/// <summary>
	/// Used only for the notification text: 3 collected gifts read as 30 Gold.
	/// </summary>
	private const int goldRewarded = 10;
	private int collectedCount;
	private Color activeColor = Color.white;
	private List<FBUser> playingFriends = new List<FBUser>();
	/// <summary>
	/// Maps receiverId to the server's timeLeft. It is filled by IGetGoldSent and cleared by
	/// ResetState.
	/// </summary>
	private Dictionary<string, int> sentGold = new Dictionary<string, int>();
	private const string queryPlayingFriends = "me/friends?fields=id,name,picture";
	/// <summary>
	/// Counts retries after the first failed Graph call, so with 2 there are at most three calls
	/// before the error notice.
	/// </summary>
	private const int maxFailRetry = 2;
	private int currentRetries;
	/// <summary>
	/// Written by CheckCollectButtonStatus and read each frame by Check, but only when a gold mine
	/// exists and the limit is not reached.
	/// </summary>
	private bool shouldCollectButtonBeEnabled = true;
	public List<FBUser> sendingUsers = new List<FBUser> ();
	public List<UIReceivedGoldListing> receivedGoldListings = new List<UIReceivedGoldListing>();
	
	private void Awake () {
		
	}

	private void Start()
	{
		bigPreloader.alpha = 0f;
	}

	private void OnEnable(){
		StartCoroutine (Check ());
		GetFBPlayingFriends();
		// Shows the stored count. A successful collect later rewrites this label with the new
		// total.
		collectLimit.text = "~ " + ScriptLocalization.GoldGiftCollected + ": " + Game.Instance.FBGoldCollectedCount + " / " + Game.Instance.GoldCollectLimit + " ~";
		goldRewardAmount.text = Utils.FormatNumber (Game.Instance.GoldRewardInvite);
	}

	/// <summary>
	/// Loops without end, re-evaluating after every frame. A missing gold mine or a reached limit
	/// forces the button off and picks the matching description.
	/// </summary>
	private IEnumerator Check(bool onStart = false){
		while (true) {
			yield return new WaitForEndOfFrame ();
			if (!Game.Instance.hasGoldMineBuilding) {
				collectAllButton.isEnabled = false;
				sectionDescription.text = ScriptLocalization.NoGoldMine;
			}
			else{
				if (Game.Instance.FBGoldCollectedCount >= Game.Instance.GoldCollectLimit) {
					collectAllButton.isEnabled = false;
					sectionDescription.text = ScriptLocalization.GiftsCollectedLimit;
				}
				else {
					collectAllButton.isEnabled = shouldCollectButtonBeEnabled;
					sectionDescription.text = ScriptLocalization.CollectGiftsInfoTip;
				}
			}
		}
    }

	/// <summary>
	/// Enables collecting if at least one received gift is unexpired. The loop stops at the first
	/// unexpired item, and expired ones before it set false. With an empty list the flag keeps its
	/// previous value.
	/// </summary>
	public void CheckCollectButtonStatus()
	{
		foreach (var item in GameManager.Instance.fbGoldReceived) {
			// Expiry is compared with UTC shifted by Game.Instance.TimeOffset, the same test used
			// in GetFBGoldReceived and MarkAsCollected.
			if (item.ExpireTime <= DateTime.UtcNow + Game.Instance.TimeOffset) {
				shouldCollectButtonBeEnabled = false;
			}
			else {
				shouldCollectButtonBeEnabled = true;
				break;
			}
		}
		collectAllButton.isEnabled = shouldCollectButtonBeEnabled;
    }

	/// <summary>
	/// Returns the panel to step one and drops the cached sent-gold map and listing references.
	/// OnDisable calls it after destroying the listing objects.
	/// </summary>
	private void ResetState(){
		step1.color = activeColor;
		step2.color = inactiveColor;
		step3.color = inactiveColor;
		sectionTitle.text = ScriptLocalization.CollectGiftsTitle;

		NGUITools.SetActive (preloader, true);
		NGUITools.SetActive (collectAllButton.gameObject, true);
		NGUITools.SetActive (giftAllButton.gameObject, false);
		NGUITools.SetActive (inviteFriendsButton.gameObject, false);
		NGUITools.SetActive (stepImagesHolder, false);
		NGUITools.SetActive (step2image, false);
		NGUITools.SetActive (step3image, false);

		sentGold.Clear ();
		receivedGoldListings.Clear ();
	}
	
	/// <summary>
	/// The listings and friend times are built only on a successful response. UpdateFriendList runs
	/// after sentGold is filled because it reads that map.
	/// </summary>
	private IEnumerator IGetGoldSent(){
		var response = new Response ();
		yield return StartCoroutine (RequestManager.Instance.RequestGoldSent (response));

		if (response.Code == Response.STATUS_OK) {
			var goldSent = response.Message.GetValue("goldSent");

			if (goldSent != null){
				var goldSentArray = (JSONArray)goldSent;
				foreach (JSONNode item in goldSentArray) {
					// A receiverId repeated in the response makes Dictionary.Add throw, which ends
					// the coroutine before the listings are built.
					sentGold.Add (ConvertJson.ToString(item.GetValue("receiverId")), ConvertJson.ToInt32(item.GetValue("timeLeft")));
				}
			}

			NGUITools.SetActive (preloader, false);
			CheckCollectButtonStatus();
			GetFBGoldReceived ();
			UpdateFriendList();
		} else {
			NGUITools.SetActive (preloader, false);
			UINotification.Instance.Show("Ooops", ScriptLocalization.GoldMineErrorMessage, "_empty");
		}
	}
	
	/// <summary>
	/// Friends are requested from Facebook only while the cached list is empty. It is never
	/// cleared, so later enables skip straight to the sent-gold request.
	/// </summary>
	private void GetFBPlayingFriends(){
		if (playingFriends.Count > 0) {
			StartCoroutine (IGetGoldSent ());
		} else {
			FB.API (queryPlayingFriends, HttpMethod.GET, APICallback);
		}
	}
	
	/// <summary>
	/// On an error it reissues the same query and counts the retry. After maxFailRetry retries it
	/// resets the counter, hides the preloader and shows an error. On success it resets the
	/// counter, appends an FBUser for each node in "data", then requests sent-gold info.
	/// </summary>
	void APICallback(IGraphResult result){
		if (result.Error != null) {
			if (currentRetries < maxFailRetry) {
				FB.API (queryPlayingFriends, HttpMethod.GET, APICallback);
				currentRetries++;
			} else {
				currentRetries = 0;
				NGUITools.SetActive (preloader, false);
				UINotification.Instance.Show("Ooops", ScriptLocalization.GoldMineErrorMessage, "_empty");
			}
			return;
		}
		currentRetries = 0;
		
		var friends = (JSONArray)JSON.Parse (result.RawResult).GetValue ("data");
		foreach (JSONNode item in friends) {
			var friend = new FBUser(item);
			playingFriends.Add (friend);
		}

		StartCoroutine (IGetGoldSent ());
	}

	/// <summary>
	/// Copies each friend's timeLeft from sentGold by matching user id. Friends with no entry keep
	/// whatever value they already had.
	/// </summary>
	private void UpdateFriendList(){
		foreach (var friend in playingFriends) {
			foreach (KeyValuePair<string, int> giftsInfo in sentGold) {
				if (friend.UserId == giftsInfo.Key) {
					friend.GoldReceivedTimeLeft = giftsInfo.Value;
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the big preloader during the request and hides it on both outcomes. On success it
	/// moves from step two to step three, fading the step-two image over 0.4 s and swapping the
	/// images through a 0.5 s timer.
	/// </summary>
	private IEnumerator ISendGold(JSONArray users){
		TweenAlpha.Begin (bigPreloader.cachedGameObject, 0.1f, 1f);
		var response = new Response ();
		yield return StartCoroutine (RequestManager.Instance.SendGold (users, Game.Instance.FBUserName, response));
		
		if (response.Code != Response.STATUS_OK) {
			UINotification.Instance.Show("Ooops", ScriptLocalization.GoldMineErrorMessage, "_empty");
			TweenAlpha.Begin (bigPreloader.cachedGameObject, 0.1f, 0f);
		}
		else{
			UINotification.Instance.Show (ScriptLocalization.GoldGiftSentNotificationsTitle, ScriptLocalization.GoldGiftSentNotificationsMessage, "gold_l");
			step2.color = inactiveColor;
			step3.color = activeColor;
			sectionTitle.text = ScriptLocalization.InviteFriends;
			NGUITools.SetActive (giftAllButton.gameObject, false);
			NGUITools.SetActive (inviteFriendsButton.gameObject, true);
			TweenAlpha.Begin (step2image, 0.4f, 0f);
			
			var timer = new Timer(0.5f, false, () => {
				NGUITools.SetActive (step2image, false);
				NGUITools.SetActive (step3image, true);
			});
			StartCoroutine (timer.Start ());
			timer.Stop ();
			TweenAlpha.Begin (bigPreloader.cachedGameObject, 0.1f, 0f);
		}
	}

	/// <summary>
	/// Only friends whose GoldReceivedTimeLeft is zero or less are included. When none qualify, an
	/// empty array is still sent.
	/// </summary>
	public void GiftAll(){
		var usersToGift = new JSONArray ();
		foreach (var friend in playingFriends) {
			if (friend.GoldReceivedTimeLeft <= 0) {
				usersToGift.Add (new JSONData (friend.UserId));
			}
		}
		StartCoroutine (ISendGold (usersToGift));
	}
	
	public void OpenFriendsNotPlaying(){
		UIWindow.ShowClean (GameManager.Instance.uiWindows.inviteFriendsOverlay);
	}
	
	/// <summary>
	/// Adds one listing per unexpired gift in list order, so the listing indexes match the order
	/// MarkAsCollected walks. The grid is repositioned once after all rows are added.
	/// </summary>
	private void GetFBGoldReceived(){
		foreach (var item in GameManager.Instance.fbGoldReceived) {
			if (item.ExpireTime > DateTime.UtcNow + Game.Instance.TimeOffset) {
				AddListing (item);
			}
		}
		grid.Reposition ();
	}

	private void AddListing(FBGoldReceived item){
		GameObject _obj = NGUITools.AddChild(grid.gameObject, prefab);
		var builder = _obj.GetComponent <UIReceivedGoldListing>();
		var _widget = _obj.GetComponent<UIWidget>();

		receivedGoldListings.Add (builder);
		builder.Set (item);

		// Zero-offset left and right anchors stretch the row to the scroll view's width.
		_widget.leftAnchor.target = scrollView.transform;
		_widget.leftAnchor.absolute = 0;
		_widget.rightAnchor.target = scrollView.transform;
		_widget.rightAnchor.absolute = 0;
		_widget.ResetAndUpdateAnchors();
		_obj.name = item.TimeLeft.ToString ();
	}

	public void CollectGoldReceived(){
		StartCoroutine (ICollectGoldReceived ());
	}

	/// <summary>
	/// The panel advances only when the response is OK and carries collectCount. Otherwise it stays
	/// on step one without any message.
	/// </summary>
	private IEnumerator ICollectGoldReceived(){
		var response = new Response ();
		yield return StartCoroutine (RequestManager.Instance.CollectGoldReceived (response));

		if (response.Code == Response.STATUS_OK) {
			var collectCount = response.Message.GetValue ("collectCount");
			if (collectCount != null) {
				collectedCount = ConvertJson.ToInt32(collectCount);
				// Adds collectedCount here because FBGoldCollectedCount is only increased after
				// the notification.
				collectLimit.text = "~ " + ScriptLocalization.GoldGiftCollected + ": " + (Game.Instance.FBGoldCollectedCount + collectedCount) + " / " + Game.Instance.GoldCollectLimit + " ~";
				UINotification.Instance.Show(ScriptLocalization.GoldGiftsCollectedTitle, ScriptLocalization.GoldGiftsCollectedMessage+" "+collectedCount * goldRewarded+" Gold", "gold_l");
				Game.Instance.FBGoldCollectedCount += collectedCount;
				
				MarkAsCollected (collectedCount);
				
				step1.color = inactiveColor;
				step2.color = activeColor;
				sectionTitle.text = ScriptLocalization.GiftYourFriends;

				NGUITools.SetActive (collectAllButton.gameObject, false);
				NGUITools.SetActive (giftAllButton.gameObject, true);
				
				var timer = new Timer(0.5f, false, () => {
					NGUITools.SetActive (stepImagesHolder, true);
					NGUITools.SetActive (step2image, true);
				});
				StartCoroutine (timer.Start ());
				timer.Stop ();
			}
		}
	}

	/// <summary>
	/// Marks the first no listings as collected. It then removes up to no unexpired entries from
	/// the shared list, advancing the index only past expired ones, because RemoveAt shifts later
	/// items down. For example, no = 2 on [expired, live, live, live] leaves [expired, live].
	/// </summary>
	private void MarkAsCollected(int no){
		for (int i = 0; i < no && i < receivedGoldListings.Count; i++) {
			receivedGoldListings[i].SetCollected();
		}
		var received = GameManager.Instance.fbGoldReceived;
		for (int i = 0; i < received.Count && no > 0; ) {
			if (received[i].ExpireTime > DateTime.UtcNow + Game.Instance.TimeOffset) {
				received.RemoveAt(i);
				no--;
			}
			else {
				i++;
			}
		}
		// Once the shared list is empty, the main collect-gold button is hidden.
		if (GameManager.Instance.fbGoldReceived.Count <= 0){
			NGUITools.SetActive (GameManager.Instance.uiComponents.collectGoldButton, false);
		}
    }
    
    void OnDisable(){
        // Listings are left in place during shutdown, but ResetState runs either way.
        if (!GameManager.isShuttingDown)
        {
            while (grid.transform.childCount > 0)
            {
                NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
            } 
        }
        ResetState();
    }   
}
