/*
 * Drives a refer-a-friend panel: it shares the player's referral code through native share
 * composers, lets the player enter and verify a friend's code, and lists the gold and item rewards
 * for castle level 5. OnEnable rebuilds the share message and the referrer view each time the
 * panel is shown. Start runs once and wires each share button to its composer only when that
 * service is available, then builds the reward rows. Every share method passes m_shareMessage to a
 * composer and shows it through NPBinding.Sharing. Verifying a friend's code runs as a coroutine
 * against RequestManager and reports the result through a fading status label.
 */
using System;
using System.Collections;
using UnityEngine;
using VoxelBusters.NativePlugins;

using SimpleJson;

public class UIReferAFriend : MonoBehaviour
{	
	private const string m_URL 								 = "http://m.onelink.me/ONELINK_LINK_ID";
	
	[Header ("Share Buttons")]
	public UIButton mail;
	public UIButton sms;
	public UIButton facebook;
	public UIButton whatsApp;
	public UIButton twitter;
	public UIButton more;
	public GameObject noReferrerState;
	public GameObject withReferrerState;
	public UIReferralListing referrerState;
	[Header ("Referral Code")]
	public UILabel referralCode;
	public UIButton copyCode;
	public UISprite copyConfirmation;
	[Header ("Enter Friend Referral Code")]
	public UIInput friendReferralCode;
	public UIButton verifyCode;
	public UISprite friendReferralCodeStatus;
	public UILabel friendReferralCodeStatusLabel;
	public UILabel friendReferralInfo;
	public Color successColor;
	public Color errorColor;
	[Header ("Castle Level 5 Rewards")]
	public UIGrid rewardGrid;
	public GameObject rewardPrefab;
	public GameObject rewardDisplay;
	public UILabel rewardTitle;
	/// <summary>
	/// Set by ShowCastleLevelRewards to the formatted gold line of the level-5 reward and read by
	/// UIReferralsList for its empty-list message. It is left unchanged when no level-5 reward
	/// exists.
	/// </summary>
	[HideInInspector]
	public string goldRewardValue;

	private string m_shareMessage 							 = string.Empty;
	private string[] m_smsRecipients;
	/// <summary>
	/// An empty array, so the general share sheet excludes no share option.
	/// </summary>
	eShareOptions[] m_excludedOptions 						 = new eShareOptions[0];

	private bool IsMessagingServiceAvailable ()
	{
		return NPBinding.Sharing.IsMessagingServiceAvailable ();
	}
	
	public void SendTextMessage ()
	{
		MessageShareComposer _composer						 = new MessageShareComposer ();
		_composer.Body 										 = m_shareMessage;
		_composer.ToRecipients 								 = m_smsRecipients;
		
		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	private bool IsMailServiceAvailable ()
	{
		return NPBinding.Sharing.IsMailServiceAvailable ();
	}
	
	public void SendHTMLTextMail ()
	{
		MailShareComposer _composer							 = new MailShareComposer ();
		_composer.Subject 									 = I2.Loc.ScriptLocalization.InviteMessageEmailSubject;
		_composer.Body 										 = m_shareMessage;
		_composer.IsHTMLBody 								 = false;
		// Passing null for every recipient list opens the mail composer with no addresses filled
		// in.
		_composer.ToRecipients 								 = null;
		_composer.CCRecipients 								 = null;
		_composer.BCCRecipients 							 = null;

		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	private bool IsWhatsAppServiceAvailable ()
	{
		return NPBinding.Sharing.IsWhatsAppServiceAvailable ();
	}
	
	public void ShareTextMessageOnWhatsApp ()
	{	
		WhatsAppShareComposer _composer						 = new WhatsAppShareComposer ();
		_composer.Text 										 = m_shareMessage;	
		
		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	public void ShareTextMessageOnSocialNetwork ()
	{
		SocialShareSheet _composer							 = new SocialShareSheet ();
		_composer.Text 										 = m_shareMessage;	

		// Anchors the sheet's popover at the last touch point, so it opens next to the tapped
		// button.
		NPBinding.UI.SetPopoverPointAtLastTouchPosition ();
		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	public void ShareMessage ()
	{
		ShareSheet _composer								 = new ShareSheet ();		
		_composer.Text 										 = m_shareMessage;
		_composer.ExcludedShareOptions 						 = m_excludedOptions;

		NPBinding.UI.SetPopoverPointAtLastTouchPosition ();
		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	private bool IsTwitterShareServiceAvailable ()
	{
		return NPBinding.Sharing.IsTwitterShareServiceAvailable ();
	}

	private void ShowTweetComposer ()
	{
		TwitterShareComposer _composer		 				 = new TwitterShareComposer ();		
		_composer.Text 										 = m_shareMessage;
		
		// Show share view
		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	private bool IsFBShareServiceAvailable ()
	{
		return NPBinding.Sharing.IsFBShareServiceAvailable ();
	}
	
	public void ShareMessageOnFB ()
	{
		FBShareComposer _composer							 = new FBShareComposer ();			
		_composer.Text 										 = m_shareMessage;
		
		NPBinding.Sharing.ShowView (_composer, FinishedSharing);
	}

	private void DismissedTweetComposer (eTwitterComposerResult result)
	{
	}	

	
	private void FinishedSharing (eShareResult result)
	{
	}


	/// <summary>
	/// The mail, SMS, WhatsApp, Twitter and Facebook buttons each get a click handler only when
	/// their service check passes; otherwise they are disabled and get no handler here. The "more"
	/// sheet, verify, input-change and copy handlers are always wired. Because Start runs only
	/// once, the reward rows are built a single time and are not rebuilt on later enables.
	/// </summary>
	void Start ()
	{
		if (IsMailServiceAvailable ())
		{
			mail.isEnabled 									 = true;
			EventDelegate.Set (mail.onClick, SendHTMLTextMail);
		}
		else
			mail.isEnabled 									 = false;

		if (IsMessagingServiceAvailable ())
		{
			sms.isEnabled 									 = true;
			EventDelegate.Set (sms.onClick, SendTextMessage);
		}
		else
			sms.isEnabled 									 = false;

		if (IsWhatsAppServiceAvailable ())
		{
			whatsApp.isEnabled								 = true;
			EventDelegate.Set (whatsApp.onClick, ShareTextMessageOnWhatsApp);
		}
		else
			whatsApp.isEnabled								 = false;

		if (IsTwitterShareServiceAvailable ())
		{
			twitter.isEnabled								 = true;
			EventDelegate.Set (twitter.onClick, ShowTweetComposer);
		}
		else
			twitter.isEnabled								 = false;

		if (IsFBShareServiceAvailable ())
		{
			facebook.isEnabled								 = true;
			EventDelegate.Set (facebook.onClick, ShareMessageOnFB);
		}
		else
			facebook.isEnabled								 = false;
		
		EventDelegate.Set (more.onClick, ShareMessage);
		EventDelegate.Set (verifyCode.onClick, SetReferrer);
		EventDelegate.Set (friendReferralCode.onChange, CheckInput);			
		EventDelegate.Set (copyCode.onClick, CopyCodeToClipboard);

		// The friend-code subtitle quotes the referral gold for level 1, not the level-5 gold
		// shown in the reward list.
		ShowFriendReferralInfo (Game.Instance.GetReferalGoldForLevel (1).ToString ());
		ShowCastleLevelRewards (5);
	}

	private void ShowFriendReferralInfo (string goldAmount)
	{
		friendReferralInfo.text 							 = I2.Loc.ScriptLocalization.FriendIDSubtitle.Replace ("{GOLD_AMOUNT}", goldAmount);
	}

	/// <summary>
	/// Runs on every activation, and before Start on the first one, so m_shareMessage is already
	/// filled when Start wires the share buttons.
	/// </summary>
	private void OnEnable ()
	{
		rewardTitle.text 									 = I2.Loc.ScriptLocalization.CastleRewardsTitle.Replace("{LEVEL}", "5");
		// The message is built in two passes. For example, "{REFERRAL_CODE}" becomes the player's
		// code, then "{GOLD_AMOUNT}" becomes the formatted GoldRewardInvite followed by " Gold".
		m_shareMessage 										 = I2.Loc.ScriptLocalization.InviteMessage.Replace ("{REFERRAL_CODE}", Game.Instance.ReferralCode);
		m_shareMessage 										 = m_shareMessage.Replace ("{GOLD_AMOUNT}", Utils.FormatNumber (Game.Instance.GoldRewardInvite) + " Gold");

		// Referrer details are read from the keys name, allianceAcronym, id and castle.level.
		// Exactly one of the two state objects is left active, depending on whether a referrer is
		// set.
		if (Game.Instance.ReferrerDetails != null)
		{
			JSONNode details 								 = Game.Instance.ReferrerDetails;			
			int castleLevel 								 = ConvertJson.ToInt32 (details.GetValue ("castle").GetValue ("level"));						
			referrerState.Set (ConvertJson.ToString (details.GetValue ("name")), ConvertJson.ToString (details.GetValue ("allianceAcronym")), ConvertJson.ToInt32 (details.GetValue ("id")), castleLevel);
            NGUITools.SetActive (noReferrerState.gameObject, false);
            NGUITools.SetActive (withReferrerState.gameObject, true);
		}
		else
		{
			NGUITools.SetActive (noReferrerState.gameObject, true);
			NGUITools.SetActive (withReferrerState.gameObject, false);
		}
		
		referralCode.text 									 = Game.Instance.ReferralCode;
		// Both confirmation widgets start invisible and only appear through their fade-in tweens.
		friendReferralCodeStatus.alpha 						 = 0;
		copyConfirmation.alpha 								 = 0;
		
		// Sets the verify button's state for any text that is still in the input from an earlier
		// visit.
		CheckInput ();
	}
	
	/// <summary>
	/// Runs on enable and on every input change. Verify is disabled when the field is empty or
	/// holds the player's own code; any other text enables it.
	/// </summary>
	private void CheckInput ()
	{
		if (string.IsNullOrEmpty (friendReferralCode.value) || friendReferralCode.value == Game.Instance.ReferralCode)
			verifyCode.isEnabled 							 = false;
		else
		{
			verifyCode.isEnabled 							 = true;
			// Converts the entered code to upper case before it can be sent.
			friendReferralCode.value 						 = friendReferralCode.value.ToUpper ();
		}
	}
	
	/// <summary>
	/// Looks up the reward for the given castle level in ReferralRewards and does nothing if there
	/// is none. Otherwise it adds one gold row first and then one row per entry in "items".
	/// </summary>
	void ShowCastleLevelRewards (uint level)
	{
		JSONNode rewards;
		var rewardExists 										 = Game.Instance.ReferralRewards.TryGetValue (level, out rewards);
		if (rewardExists)
		{
			JSONArray items 									 = rewards.GetValue ("items") as JSONArray;
			uint gold 											 = ConvertJson.ToUInt32 (rewards.GetValue ("gold"));

			UIGameEventPrizeListing newRow						 = AddRewardRow ();
			string goldString 									 = Utils.FormatNumber (gold) + " " + I2.Loc.ScriptLocalization.Gold;
			newRow.itemName.text 								 = goldString;
			newRow.multiplierLabel.text							 = "1x";
			newRow.icon.spriteName 								 = "gold_s";
			goldRewardValue										 = goldString;

			if (items != null)
			{
				int count 				 						 = 0;

				foreach (JSONNode item in items)
				{
					count++;
					UIGameEventPrizeListing newRow2 			 = AddRewardRow (item);
					// Only the last item row loses its border. With 3 items, count reaches 3 on
					// the third row, so that row's border is hidden.
					if (count == items.Count)
						NGUITools.SetActive (newRow2.border, false);
				}
			}
		}
	}
	
	/// <summary>
	/// Adds a row prefab under rewardGrid, fills it from item when one is given, and stretches it
	/// to rewardDisplay with 20 units of inset on each side. The gold row is created without an
	/// item and is filled in by the caller.
	/// </summary>
	UIGameEventPrizeListing AddRewardRow (JSONNode item = null)
	{
		GameObject rewardObject 							 = NGUITools.AddChild(rewardGrid.gameObject, rewardPrefab);
		UIWidget uiWidget 									 = rewardObject.GetComponent<UIWidget> ();	
		UIGameEventPrizeListing row 						 = rewardObject.GetComponent<UIGameEventPrizeListing> ();
		
		if (item != null)
			row.SetItem (item);
		
		uiWidget.leftAnchor.target 							 = rewardDisplay.transform;
		uiWidget.rightAnchor.target 						 = rewardDisplay.transform;
		uiWidget.leftAnchor.absolute 						 = 20;
		uiWidget.rightAnchor.absolute 						 = -20;
		uiWidget.ResetAndUpdateAnchors ();
		
		return row;
	}

	public void SetReferrer ()
	{
		StartCoroutine (ISetReferrer ());
	}

	/// <summary>
	/// The code is read when the coroutine starts, and the coroutine waits for the request to
	/// finish. Only response code 500 is shown as an error; any other code is shown as verified.
	/// </summary>
	public IEnumerator ISetReferrer ()
	{		
		string referrerCode 								 = friendReferralCode.value;
		Response response 									 = new Response ();
		yield return StartCoroutine (RequestManager.Instance.SetReferrer (response, referrerCode));

		if (response.Code == 500)
			ShowFriendReferralStatus (true);
		else
			ShowFriendReferralStatus ();
	}

	/// <summary>
	/// Fades the status in over 0.3 seconds. On success it disables the verify button, its collider
	/// and the input field, so the code cannot be submitted again. On error the input stays
	/// editable so the player can retry.
	/// </summary>
	void ShowFriendReferralStatus (bool isError = false)
	{
		TweenAlpha fadeInStatus 							 = TweenAlpha.Begin (friendReferralCodeStatus.cachedGameObject, 0.3f, 1f, 0);
		fadeInStatus.method 								 = UITweener.Method.EaseIn;
		
		string status 											 = "";
		if (isError)
		{
			status 												 = I2.Loc.ScriptLocalization.ReferralIDError;
			friendReferralCodeStatusLabel.color 				 = errorColor;
		}
		else
		{
			status 												 = I2.Loc.ScriptLocalization.ReferralIDVerified;
			friendReferralCodeStatusLabel.color 				 = successColor;
			verifyCode.isEnabled 								 = false;
			verifyCode.GetComponent<Collider>().enabled 		 = false;
			friendReferralCode.enabled							 = false;
		}
		
		friendReferralCodeStatusLabel.text 					 = status;
		friendReferralCodeStatusLabel.alpha 				 = 1f;
		
		Timer timer 											 = new Timer(3, false, () =>
		                                                          {
			TweenAlpha fadeOutStatus 						 = TweenAlpha.Begin (friendReferralCodeStatus.cachedGameObject, 0.3f, 0, 0);
			fadeOutStatus.method 							 = UITweener.Method.EaseOut;
		});
		
		// The fade-out timer is started only after the fade-in tween reports that it has finished.
		EventDelegate.Set (fadeInStatus.onFinished, () =>
		                   {
			StartCoroutine (timer.Start ());
			timer.Stop ();
		});
	}

	/// <summary>
	/// Copies the player's own referral code to the clipboard, then fades the confirmation in over
	/// 0.5 seconds and, once that finishes, fades it out over another 0.5 seconds.
	/// </summary>
	public void CopyCodeToClipboard ()
	{	
		UniPasteBoard.SetClipBoardString (Game.Instance.ReferralCode);
		TweenAlpha fadeIn 										 = TweenAlpha.Begin (copyConfirmation.cachedGameObject, 0.5f, 1f, 0);
		fadeIn.method 											 = UITweener.Method.EaseIn;
		EventDelegate.Set (fadeIn.onFinished, () =>
		                   {
			TweenAlpha.Begin (copyConfirmation.cachedGameObject, 0.5f, 0, 0).method = UITweener.Method.EaseOut;
		});
	}
}
