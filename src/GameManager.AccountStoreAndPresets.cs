/*
 * Account, store, social-link, bookmark, block-list and hero-preset actions for the game manager.
 * Most public methods start a coroutine that creates a Response, waits on the matching
 * m_RequestManager call, and then updates game state or UI depending on whether response.Code is
 * STATUS_OK. BlockUI and UnBlockUI share the full-screen preloader and the "UnBlockUITween" tween
 * id, while ManageBottomLoader keeps its own request counter for the bottom-left preloader. A
 * purchase goes from BuyPackage through IAPStoreManager back into PurchaseFinished, where
 * retryValidateNo allows one re-validation. RefreshStorePacks rebuilds the store product list
 * inside a Task queued through ScheduleTask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System;
using System.Diagnostics;
using SimpleJson;
using I2.Loc;
using System.Linq;
using Debug = UnityEngine.Debug;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Drops every help request whose "userId" equals the current user's id, so the user never sees
	/// their own requests. Requests with no "userId" field are kept. The filtered array is then
	/// stored, and the help-all button is shown or hidden to match.
	/// </summary>
	private void SetHelpRequests( JSONArray helpRequests ) {
		List<JSONNode> toRemove = new List<JSONNode>();
		
		foreach( JSONNode request in helpRequests ) {
			object o;
			if( request.TryGetValue("userId", out o ) ) {
				int userId	= ConvertJson.ToInt32( o );
				if( userId == Game.Instance.User.Id ) {
					toRemove.Add( request );
				}
			} 
		}
		
		// Removal is done in a second pass because removing nodes from helpHequests while the
		// first foreach enumerates it would break that enumeration.
		foreach( JSONNode nodeToRemove in toRemove ) {
			helpRequests.Remove( nodeToRemove );
		}			
		Game.Instance.setHelpsRequested( helpRequests );
		// This runs after setHelpsRequested so that showHelpAll sees the filtered list.
		NGUITools.SetActive( uiComponents.helpAllButton, Game.Instance.showHelpAll()  );
	}
	
	
	//User actions	
	public void SetUserName( string name ) {
		StartCoroutine( ISetUserName( name ) );
	}
	
	/// <summary>
	/// The local user name changes only when the server answers STATUS_OK. Subscribers to
	/// UpdateUserName receive true or false either way, and the UI is unblocked on both paths.
	/// </summary>
	private IEnumerator ISetUserName( string name ) {
		BlockUI();
		
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.SetUserName( name, response ) );
		
		
		bool nameUpdated	= false;
		if( response.Code == Response.STATUS_OK ) {
			nameUpdated	= true;
			m_GameInstance.User.Name = name;
        }
		
		// The event may have no subscribers, so it is checked for null before it is raised.
		if( UpdateUserName != null ) {
			UpdateUserName( nameUpdated );
		}
		UnBlockUI();
	}

    public void CollectSecretGift()
    {
        StartCoroutine(ICollectSecretGift());
    }

    /// <summary>
    /// The notification text is taken from the current reward item before Set replaces the panel's
    /// data, so that the title shown is the gift just collected. The panel is re-set on both
    /// success and failure, using the "secretGift" node from the reply or null when the reply has
    /// none.
    /// </summary>
    public IEnumerator ICollectSecretGift()
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.CollectSecretGift(response));
        string textNotification = string.Empty;
        // This must run before uiSecretGift.Set below, which swaps in the next gift.
        textNotification += uiScripts.uiSecretGift.RewardItem.GetTitle();
        if (response.Code == Response.STATUS_OK)
            UINotification.Instance.Show(ScriptLocalization.CollectSecretGiftConfirmation, textNotification, "chest_open");

        JSONNode secretGift = null;
        object obj = null;
        if (response.Message.TryGetValue("secretGift", out obj))
        {

            secretGift = (JSONNode)obj;
        }
        uiScripts.uiSecretGift.Set(secretGift);
        UnBlockUI();
    }


	//===========================
    public void CollectDailyBonus(System.Action callback, bool videoAd = false,bool facebookLike = false, bool autoClose = false)
    {
        StartCoroutine(ICollectDailyBonus(callback, videoAd,facebookLike, autoClose));
	}
	
    /// <summary>
    /// The three flags are passed to the request unchanged. The UI is unblocked before the result
    /// is handled, and one end-of-frame wait separates the two. callback runs only on STATUS_OK, so
    /// it must be non-null for a successful call; any other code shows the general modal instead.
    /// </summary>
    public IEnumerator ICollectDailyBonus(System.Action callback, bool videoAd = false,bool facebookLike = false,bool autoClose = false)	{
		Response response	= new Response();
		BlockUI();
        yield return StartCoroutine(m_RequestManager.CollectDailyReward(response, videoAd,facebookLike,autoClose));
		UnBlockUI();
		// This waits one frame so that the callback or the error modal runs after the preloader
		// has started to fade out.
		yield return new WaitForEndOfFrame();
		if( response.Code == Response.STATUS_OK ) {
			callback();
		} else {
            ShowGeneralModal(ScriptLocalization.ActionNotCompleted, string.Empty, ScriptLocalization.PleaseTryAgainLater, true);
        }
	}
	
	
	
	
	
		

	//===========================
	// Authentification
	
	#region Facebook authentification and disconnection
	
	public void FacebookLinkAccount(string fbUserId, string fbUserAccessToken, System.Action FailedResponse, System.Action<JSONNode,bool> SuccesfulResponse ) {
		StartCoroutine( IFacebookLinkAccount( fbUserId, fbUserAccessToken, FailedResponse, SuccesfulResponse ) );
	}
	
	/// <summary>
	/// On failure, the server message is logged as a string and FailedResponse is called. On
	/// success, the Facebook flag is set and the raw reply is passed on with false as the second
	/// argument.
	/// </summary>
	private IEnumerator IFacebookLinkAccount( string fbUserId, string fbUserAccessToken, System.Action FailedResponse, System.Action<JSONNode,bool> SuccesfulResponse ) {
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.LinkFacebookAccount( response, fbUserId, fbUserAccessToken ) );
		
		if( response.Code != Response.STATUS_OK ) {			
			Debug.LogError("Facebook link account error: "+(string)response.Message);
			FailedResponse();
		} else{
			AccountManager.IsFbAuthentificated = true;
			// The false flag marks the reply as coming from a link. IChooseFacebookLinkAccount
			// instead passes a null node and true.
			SuccesfulResponse( response.Message, false );
		}
	}
	
	/// <summary>
	/// This is a public coroutine, so the caller has to start it. Here the server is told which
	/// account to keep. On success, the Facebook flag is set and SuccesfulResponse gets (null,
	/// true).
	/// </summary>
	public IEnumerator IChooseFacebookLinkAccount( string account, System.Action FailedResponse, System.Action<JSONNode,bool> SuccesfulResponse ) {
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.ChooseFacebookLinkAccount( response, account ) );
		if( response.Code != Response.STATUS_OK ) {
			FailedResponse();
		} else{
			AccountManager.IsFbAuthentificated = true;
			SuccesfulResponse( (JSONNode)null, true);
		}
	}
	
	public void DisconnectFacebookAccount() {
		StartCoroutine( IDisconnectFacebookAccount() );
	}
	
	/// <summary>
	/// Changes happen only on STATUS_OK: the Facebook flag is cleared, the connectivity panel is
	/// refreshed, and the SDK session is logged out if the SDK was initialized. A failed reply
	/// leaves every flag and view unchanged and shows nothing.
	/// </summary>
	public IEnumerator IDisconnectFacebookAccount() {
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.DisconnectFacebookAccount( response ) );
		if( response.Code == Response.STATUS_OK ) {
			AccountManager.IsFbAuthentificated = false;
			uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();
			if (Facebook.Unity.FB.IsInitialized == true ) {
				Facebook.Unity.FB.LogOut();
			}

            UINotification.Instance.Show("Facebook account disconnected", "You have successfully disconnected your Facebook account", "fb_icon_round");
        }
	}
	#endregion
	
	#region Google Play authentification and disconnection
	public void GooglePlayLinkAccount( string gpUserId, string gpUserAccessToken, System.Action FailedResponse, System.Action<JSONNode,bool> SuccesfulResponse ) {
		StartCoroutine( IGooglePlayLinkAccount( gpUserId, gpUserAccessToken, FailedResponse, SuccesfulResponse ) );
	}
	
	/// <summary>
	/// This mirrors the Facebook link flow: errors are logged and FailedResponse is called, and a
	/// success hands the reply to SuccesfulResponse with false. IsGPAuthentificated is set by the
	/// choose and switch coroutines, not here.
	/// </summary>
	private IEnumerator IGooglePlayLinkAccount( string gpUserId, string gpUserAccessToken, System.Action FailedResponse, System.Action<JSONNode,bool> SuccesfulResponse ) {
		Response response = new Response();
		yield return StartCoroutine( m_RequestManager.LinkGooglePlayAccount( response, gpUserId, gpUserAccessToken ) );
		
		if( response.Code != Response.STATUS_OK ) {			
			Debug.LogError("Google Play  link account error: "+(string)response.Message);
			FailedResponse();
		} else {
            SuccesfulResponse(response.Message, false);
		}
	}

	/// <summary>
	/// The server is told which Google Play account to keep. On success, IsGPAuthentificated is set
	/// and the callback receives only true.
	/// </summary>
	public IEnumerator IChooseGooglePlayLinkAccount( string account, System.Action FailedResponse, System.Action<bool> SuccesfulResponse ) {
		Response response = new Response();
		yield return StartCoroutine( m_RequestManager.ChooseGooglePlayLinkAccount( response, account ) );
		if( response.Code != Response.STATUS_OK ) {
			FailedResponse();
		} else {
			AccountManager.IsGPAuthentificated = true;
			SuccesfulResponse(true);
		}
	}

    /// <summary>
    /// This requests an account switch with no arguments. Like the choose path, it sets
    /// IsGPAuthentificated and calls SuccesfulResponse(true) only on STATUS_OK.
    /// </summary>
    public IEnumerator ISwitchGooglePlayAccount(System.Action FailedResponse, System.Action<bool> SuccesfulResponse)
    {
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.SwitchGooglePlayAccount(response));
        if (response.Code != Response.STATUS_OK)
        {
            FailedResponse();
        }
        else
        {
            AccountManager.IsGPAuthentificated = true;
            SuccesfulResponse(true);
        }
    }


    public bool HasProgress(string gpUserId)
    {
        return true;
    }
	
	/// <summary>
	/// This disconnects locally without any server request. It clears the flag, refreshes the
	/// connectivity options, signs out of the social session if one is active, and shows the
	/// notification.
	/// </summary>
	public void DisconnectGooglePlayAccount() {
		AccountManager.IsGPAuthentificated = false;
		uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();

        if (isSocialAuthenticated == true)
        {
            SocialSignOut();
        }
        UINotification.Instance.Show("Google Play account disconnected", "You have successfully disconnected your Goole Play account", "google_play_services_button");
    }

	/// <summary>
	/// This does the same steps as DisconnectGooglePlayAccount, but only after the server confirms
	/// with STATUS_OK. A failed reply changes nothing.
	/// </summary>
	public IEnumerator IDisconectGooglePlayAccount() {
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.DisconnectGooglePlayAccount( response ) );
		if( response.Code == Response.STATUS_OK ) {
			AccountManager.IsGPAuthentificated = false;
			uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();

            if (isSocialAuthenticated == true)
            {
                SocialSignOut();
            }
			
			UINotification.Instance.Show("Google Play account disconnected", "You have successfully disconnected your Goole Play account", "google_play_services_button");
        }
    }
	#endregion

    //===========================
    //Achievements	
    public void CheckCompletedAchievments()
	{
		StartCoroutine( ICheckCompletedAchievments() );
	}
	
	/// <summary>
	/// The coroutine waits until isInitialising is false before asking for completed quests. Each
	/// known quest id unlocks the achievement mapped to it in the switch, and ids not listed are
	/// ignored. The two threshold checks at the end run whether or not the quest request succeeded.
	/// </summary>
	private IEnumerator ICheckCompletedAchievments()	{
		Response response	= new Response();
		// WaitWhile re-checks the condition every frame, so the request is not sent while
		// initialisation is still running.
		yield return new WaitWhile( () => isInitialising == true );
		yield return StartCoroutine( m_RequestManager.GetCompletedQuests( response ) );
		if( response.Code == Response.STATUS_OK ) {
            var quests	= response.Message.GetValue("quests") as JSONArray;
			foreach( JSONNode quest in quests )
            {
				var questId	= ConvertJson.ToInt32( quest.GetValue("id") );
				switch( questId ) {	
				case 31:
					Instance.UnlockAchievement( "YOUR_ACHIEVEMENT_ID_1" );
					break;
				case 47:
					Instance.UnlockAchievement( "YOUR_ACHIEVEMENT_ID_2" );
					break;
				case 55:
					Instance.UnlockAchievement( "YOUR_ACHIEVEMENT_ID_3" );
					break;
				case 120:
					Instance.UnlockAchievement( "YOUR_ACHIEVEMENT_ID_6" );
					break;
                case 147:
                    Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_7");
                    break;
                case 645:
                    Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_9");
                    break;
				case 509:
                    Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_8");
                    break;
                case 578:
					Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_10");
					break;
                }
			}
		}
		
		// The comparison is inclusive. For example, Power 1000 unlocks the achievement and 999
		// does not; hero level 3 unlocks the next one and level 2 does not.
		if( Game.Instance.User.Power >= 1000 ) {
			UnlockAchievement( "YOUR_ACHIEVEMENT_ID_5" );
		}
		if( m_GameInstance.HeroHandler.Hero.Level >= 3 ) {			
			UnlockAchievement( "YOUR_ACHIEVEMENT_ID_4" );
		}
	}
	
	public void CreateNewAccount(string email, string password, System.Action<Response> callback )
	{
		StartCoroutine( ICreateNewAccount( email, password, callback ) );
	}

	/// <summary>
	/// The callback receives the Response whatever its code, so the caller must inspect Code
	/// itself. A null callback is allowed and simply skipped.
	/// </summary>
	private IEnumerator ICreateNewAccount(string email, string password, System.Action<Response> callback ) {
		Response response = new Response();
		yield return StartCoroutine( m_RequestManager.CreateNewAccount( email, password, response ) );
		if( callback != null ) {
			callback( response );
		}
	}
	
	public void LogOutAccount( System.Action<Response> callback )
	{
		StartCoroutine( ILogOutAccount( callback ) );
	}
	
	/// <summary>
	/// The callback is passed the raw Response from the logout request on success or failure, and
	/// is skipped when null.
	/// </summary>
	private IEnumerator ILogOutAccount( System.Action<Response> callback ) {
		Response response = new Response();
		yield return StartCoroutine( m_RequestManager.LogOutAccount( response ) );
		if( callback != null ) {
			callback( response );
		}
	}
	
	public void ForgotAccountPassword( string account , System.Action<Response> callback )
	{
		StartCoroutine( IForgotAccountPassword( account, callback ) );
	}
	
	/// <summary>
	/// The callback gets the Response for the password-reset request as is, and is skipped when
	/// null.
	/// </summary>
	private IEnumerator IForgotAccountPassword( string account , System.Action<Response> callback ) {
		Response response = new Response();
		yield return StartCoroutine( m_RequestManager.ForgotAccountPassword( account, response ) );
		if( callback != null ) {
			callback( response );
		}
	}
	
	
	
	
	//===========================
    //Train Action
    public void StartTrain(uint tier, uint type, uint amount) {
		StartCoroutine( IStartTrain( tier, type, amount ) );
	}
	
	/// <summary>
	/// The tracking event is sent before the request, so it is recorded even when the server then
	/// rejects the training.
	/// </summary>
	private IEnumerator IStartTrain( uint tier, uint type, uint amount ) {
		Response response	= new Response();
		BlockUI();
		MobileAppTrackerHandler.TrackTrainTroops (tier, type, amount);
		yield return StartCoroutine( m_RequestManager.Train( tier, type, amount, response ) );
		if( response.Code == Response.STATUS_OK ) {

		}
		UnBlockUI();
	}
	
	/// <summary>
	/// This is fire-and-forget logging: the Response is never read and the UI is not blocked.
	/// </summary>
	public void LogEnterStore() {
		Response response	= new Response();
		StartCoroutine( m_RequestManager.LogEnterStore( response ) );
	}

	public void LogEnterMoreDetailsStorePack(string externalId)
	{
		Response response = new Response();
		StartCoroutine(m_RequestManager.LogMoreDetailsStorePack(response, externalId));
	}

	/// <summary>
	/// _queueLock guards TaskQueue across callers. Once 100 tasks are queued, further tasks are
	/// dropped without notice. For example, at Count 99 the task is enqueued, and at Count 100 it
	/// is discarded.
	/// </summary>
	public void ScheduleTask(Task newTask)
	{
		lock(_queueLock) {
			if(TaskQueue.Count < 100)      // to prevent memory outage if the server is not responding and queues too much tasks
				TaskQueue.Enqueue(newTask);
		}
	}

	/// <summary>
	/// Resetting retryValidateNo gives each new purchase one re-validation attempt in
	/// PurchaseFinished. Unique offers and subscriptions are marked unavailable before the store
	/// purchase starts, and nothing here sets them back if it fails.
	/// </summary>
	public void BuyPackage( IAPStoreProduct storeProduct) {
		retryValidateNo = 0;
		if( storeProduct.IsUniqueOffer || storeProduct.Type == IAPStoreProduct.PackType.Subscription )
		{
			storeProduct.IsAvailable = false;
		}
		IAPStoreManager.Instance.PurchaseConsumableProduct( storeProduct, PurchaseFinished );
	}
	
	/// <summary>
	/// Keeps only the characters that char.IsDigit accepts. For example, "$4.99" becomes "499".
	/// </summary>
	private string GetNumbers( string input ) {
		return new string( input.Where( char.IsDigit ).ToArray() );
	}
	
	/// <summary>
	/// The outcomes are checked in this order: a validated purchase sends analytics, shows a
	/// confirmation and closes an open asset-bundle pack popup; a store-side failure shows the
	/// app-store message; an unvalidated purchase that has a transaction is re-validated once and
	/// is queued for later validation after that; anything else gets the generic failure message.
	/// </summary>
	public void PurchaseFinished( bool validated, bool failWhenPurchasingInAppStore, IAPStoreProduct sp, InAppTransaction transaction ) {
		Debug.Log( "iap> Purchase FINISHED ---->>>> validated = " + validated + " failedWhenPurchasingInStore: " + failWhenPurchasingInAppStore);
		if( validated ) 
        {			
            Dictionary<string,object> iapParameters = new Dictionary<string, object>();
			iapParameters.Add( "Package Name", sp.PackName );
			iapParameters.Add( "Package ID", sp.ProductId );
			
			// The price text has the currency code removed before it is parsed. For example, with
			// currencyCode "USD", "USD4.99" becomes "4.99".
			var numberPrice = sp.Price.Replace(IAPStoreManager.Instance.currencyCode, string.Empty);
			//facebooks log purchase
			if(Facebook.Unity.FB.IsInitialized == false)
			{
				// When the Facebook SDK is not initialized yet, the purchase is logged inside the
				// Init callback, so it is sent only once initialization completes.
				Facebook.Unity.FB.Init(delegate ()
				{
					Facebook.Unity.FB.LogPurchase(Convert.ToSingle(numberPrice), IAPStoreManager.Instance.currencyCode, iapParameters );
				});
			}
			else
			{
				float floatNumbPrice;
				
				// TryParse is used here so that a price string that does not parse skips the
				// Facebook log instead of throwing.
				if(float.TryParse(numberPrice, out floatNumbPrice))
				{
					Facebook.Unity.FB.LogPurchase(floatNumbPrice, IAPStoreManager.Instance.currencyCode, iapParameters );
				}
				else
				{

				}
			}
			
			MobileAppTrackerHandler.TrackPurchaseCompleted( numberPrice, sp.ProductId, sp.PackName, IAPStoreManager.Instance.currencyCode );

			UINotification.Instance.Show( ScriptLocalization.PurchaseCompletedSubTitle, ScriptLocalization.PurchaseCompletedMessage, "advisor_circle" );
			// The pack popup is closed through its own close button's OnClick handler. This
			// happens only for asset-bundle products, only when the display has a child, and only
			// when that child carries UIStoreIAPProductAssetBundle.
			if( sp is IAPStoreProductAssetBundle && Instance.uiWindows.specialPackDisplay.transform.childCount > 0 ) {
				Transform popUpContent		= Instance.uiWindows.specialPackDisplay.transform.GetChild(0);
				UIStoreIAPProductAssetBundle uiStoreIAPProductAssetBundle	= popUpContent.GetComponent<UIStoreIAPProductAssetBundle>();
				if( uiStoreIAPProductAssetBundle != null ) {
					uiStoreIAPProductAssetBundle.closeButton.SendMessage("OnClick");
				}
			}
		} 
        else if( failWhenPurchasingInAppStore ) 
        {
			UINotification.Instance.Show( ScriptLocalization.PurchaseNotCompletedSubTitle, ScriptLocalization.PurchaseNotCompletedAppStoreFault, "error_icon" );
		}
        else if (transaction != null)
        {
            // retryValidateNo is 0 on the first unvalidated pass after BuyPackage, so validation
            // is retried once. On a later pass it is already 1, so the restart-app message is
            // shown and the transaction is stored for later validation under the product's
            // back-end id.
            if (retryValidateNo == 0)
            {
                retryValidateNo++;
                IAPStoreManager.Instance.PurchaseValidation(transaction);
            }
            else
            {
                UINotification.Instance.Show(ScriptLocalization.PurchaseNotCompletedSubTitle, ScriptLocalization.PurchaseNotCompletedMessageRestartApp, "error_icon");
                IAPStoreManager.Instance.AddTransactionToBeLaterValidated(transaction, sp.ProductBackEndId);
            }
        }
        else 
        {
			UINotification.Instance.Show( ScriptLocalization.PurchaseNotCompletedSubTitle, ScriptLocalization.PurchaseNotCompletedMessage, "error_icon" );
		}
		Debug.Log("Puchase finished: ");
	}
	


	//===========================
	//StorePacks
	public void RefreshStorePacks()
	{
		// The StorePacks array is captured, and both boost dictionaries are reset immediately on
		// the calling thread. The product list itself is rebuilt only when the queued task runs,
		// and it is a new list rather than a cleared one. Each pack node becomes a plain product
		// when its DownloadPath is null or empty, and an asset-bundle product otherwise. After all
		// nodes are added, the store products are loaded and UpdateStorePacks is raised.
		JSONArray storePacksJSONArray = Game.Instance.StorePacks;
        ItemsHandler.BoostsInActiveStorePacks = new Dictionary<string, string>();
        ItemsHandler.PromoPacksWithTempBoosts = new Dictionary<string, string>();
        ScheduleTask(
            new Task(
				() 
				=> {
					// A fresh list is assigned instead of clearing the old one, so any reference
					// to the old list keeps the previous products.
					m_GameInstance.InAppPurchaseStoreItems	= new List<IAPStoreProduct>();

					if (Debug.isDebugBuild)
					{
						Console.WriteLine(Environment.NewLine + "[XXX] Refresh Store packs: " + storePacksJSONArray.ToString());
					}
					
					foreach (JSONNode jsonNode in storePacksJSONArray) 
					{
						var temp = new IAPStoreProductFormatter(jsonNode);
						
						if (string.IsNullOrEmpty(temp.DownloadPath))
						{ // Normal list item
							m_GameInstance.InAppPurchaseStoreItems.Add(new IAPStoreProduct(temp.PackType, temp.ProductBackEndId, temp.ProductId, temp.PackName, temp.GoldAmount, temp.DaysSubscription, temp.ProductOffering, temp.ProductItems, temp.IsUniqueOffer, temp.Position, temp.StartDate, temp.EndDate, temp.SpecialTitle, temp.SpecialTitleDescription, temp.ExpireDate));
						}
						else { // Asset Bundle list item
							var temporaryStoreProduct = new IAPStoreProductAssetBundle(temp.PackType,
							                                                           temp.ProductBackEndId,
							                                                           temp.ProductId,
							                                                           temp.PackName,
								                                                       temp.GoldAmount,
							                                                           temp.DaysSubscription,
							                                                           temp.ProductOffering,
							                                                           temp.ProductItems,
                                                                                       temp.SpecialTitle,
							                                                           temp.SpecialTitleDescriptionKey,
							                                                           temp.DownloadPath,
							                                                           temp.StartDate,
							                                                           temp.EndDate,
							                                                           temp.IsUniqueOffer,
							                                                           temp.ExpireDate,
                                                                                       temp.FakeTimerDuration,
								                                                       temp.Position);
							m_GameInstance.InAppPurchaseStoreItems.Add(temporaryStoreProduct);
						}
					}
					
					// Products are loaded only after the whole list is built, so LoadProducts sees
					// every pack from this refresh.
					IAPStoreManager.Instance.LoadProducts(null, false);
					
					if( UpdateStorePacks != null )
						UpdateStorePacks();
				}
			)
		);
	}
	
	/// <summary>
	/// The preloader is switched off first. Then, when it carries a UIWidget, any running fade-out
	/// is killed so that the fade's OnComplete cannot hide the preloader again. Alpha is reset to
	/// fully opaque before the preloader is switched back on.
	/// </summary>
	public void BlockUI() {
		NGUITools.SetActive( uiComponents.fullScreenPreloader, false );
		var preloader	= uiComponents.fullScreenPreloader.GetComponent<UIWidget>();
		if( preloader != null ) {
			HOTween.Kill( "UnBlockUITween" );
			preloader.alpha = 1;
			NGUITools.SetActive( uiComponents.fullScreenPreloader, true );
		} else {			
			NGUITools.SetActive( uiComponents.fullScreenPreloader, true );
		}
	}
	
	/// <summary>
	/// With a UIWidget, the preloader fades alpha to 0 over 0.2 seconds with linear easing and is
	/// deactivated when the fade completes. The shared tween id lets a BlockUI during the fade
	/// cancel it. There is no nesting count: one UnBlockUI after two BlockUI calls still hides the
	/// preloader.
	/// </summary>
	public void UnBlockUI() {
		var preloader	= uiComponents.fullScreenPreloader.GetComponent<UIWidget>();
		if( preloader != null ) {
			NGUITools.SetActive( uiComponents.fullScreenPreloader, true );
			
			HOTween.Kill( "UnBlockUITween" );
			HOTween.To( preloader, 0.2f, new TweenParms().Prop("alpha", 0).Id("UnBlockUITween").Ease( EaseType.Linear ).OnComplete( delegate { 
				NGUITools.SetActive( uiComponents.fullScreenPreloader, false );
			}));
			
		} else {			
			NGUITools.SetActive( uiComponents.fullScreenPreloader, false );
		}
	}

	/// <summary>
	/// This is a counter rather than a flag, so each show call needs a matching hide call. For
	/// example, two shows and one hide leave the count at 1 and the loader visible. Extra hides
	/// push the count below zero, and later shows then have to climb back above zero before the
	/// loader appears.
	/// </summary>
	public void ManageBottomLoader( bool show ) {
		if( show ) {
			m_NrOfRequestsForBottomLoader++;
		} else {
			m_NrOfRequestsForBottomLoader--;
		}

		if( m_NrOfRequestsForBottomLoader > 0 ) {
			NGUITools.SetActive( uiComponents.bottomLeftPreloader, true );			
		} else {
			NGUITools.SetActive( uiComponents.bottomLeftPreloader, false );	
		}
	}
	
	/// <summary>
	/// With hideExisting true, every open modal is hidden before the general modal is filled with
	/// the three texts and shown.
	/// </summary>
	public void ShowGeneralModal( string title, string subTitle, string message, bool hideExisting = false ) {
		if( hideExisting ) {
			UIModal.Instance.HideAll();
		}
		uiModals.generalModal.SetValues( title, subTitle, message );
		UIModal.Instance.Show( uiModals.generalModal.gameObject, 0f );
	}

	public void AddHeroSkillPoints( JSONClass skillPoints ) {
		StartCoroutine( IAddHeroSkillPoints( skillPoints ) );
	}
	
	/// <summary>
	/// On success nothing changes locally. On failure, a modal is shown and each skill id key is
	/// read with its point count. That many points are removed from the skill, and their total is
	/// added back to the available pool. For example, {"12":2,"15":1} removes 2 points from skill
	/// 12 and 1 from skill 15, then adds 3 available points.
	/// </summary>
	public IEnumerator IAddHeroSkillPoints( JSONClass skillPoints ) {
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.AddSkillPoints( skillPoints, response ) );
		if( response.Code == Response.STATUS_OK ) {
			
		} else {
			GameManager.Instance.ShowGeneralModal( "Failed add points", string.Empty, "Couldn't add hero skill points. Please try later", true );
			var nodesEnumerator	= skillPoints.NodesWithKeys.GetEnumerator();
			int skillPointsSpent	= 0;
			while( nodesEnumerator.MoveNext() ) {
				int skillId	= ConvertJson.ToInt32( nodesEnumerator.Current.Key );
				int nrOfPoints	= ConvertJson.ToInt32( nodesEnumerator.Current.Value.Value );
				for( int i = 0; i < nrOfPoints; i++ ) {
					m_GameInstance.HeroHandler.Hero.RemovePointFromSkill( skillId );
					skillPointsSpent++;
				}
			}
			m_GameInstance.HeroHandler.Hero.SetAvailableSkillPoints( m_GameInstance.HeroHandler.Hero.AvailableSkillPoints + skillPointsSpent );
		}
	}
	
	public void ChangePushNotificationSettings( PushSettingsItem[] modifiedItems ) {
		StartCoroutine( IChangePushNotificationSettings( modifiedItems ) );
	}
	
	/// <summary>
	/// Only the modified items are sent, each keyed by its ItemId as a string with the value from
	/// GetStringValue.
	/// </summary>
	public IEnumerator IChangePushNotificationSettings( PushSettingsItem[] modifiedItems ) {
		Response response	= new Response();
		JSONClass updatedSettings	= new JSONClass();
		
		foreach( PushSettingsItem pushSettingsItem in modifiedItems ) {
			updatedSettings.Add( pushSettingsItem.ItemId.ToString(), pushSettingsItem.GetStringValue() );
		}
		yield return StartCoroutine( m_RequestManager.ChangePushNotificationSettings( response, updatedSettings ) );
		
		if( response.Code == Response.STATUS_OK ) {
			
		}
	}

	public void SaveReferrer( JSONNode data ) {
		StartCoroutine( ISaveReferrer( data ) );
	}

	/// <summary>
	/// The UI is blocked for the whole request, and one more frame passes before it is unblocked.
	/// </summary>
	private IEnumerator ISaveReferrer( JSONNode data ) {
		BlockUI();
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.SetFBReferrer( data, response ) );
		
		if( response.Code == Response.STATUS_OK ) {
		}
		yield return null;		
		UnBlockUI();
	}

	public void SaveBookmark( int coordinates, int avatar, string name, int slot = 0 ) {
		StartCoroutine( ISaveBookmark( coordinates, avatar, name, slot ) );
	}
	
	/// <summary>
	/// When the reply contains "slot", the bookmark is added under the slot the server chose.
	/// Otherwise any bookmark at the requested slot is replaced and the bookmarks window is
	/// refreshed. The success notification is shown after the UI is unblocked.
	/// </summary>
	private IEnumerator ISaveBookmark( int coordinates, int avatar, string name, int slot = 0 ) {
		BlockUI();
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.SaveBookmark( response, coordinates, avatar, name, slot ) );
		
		if( response.Code == Response.STATUS_OK ) {
			object o;
			if( response.Message.TryGetValue("slot", out o ) ) {
				int newSlot	= ConvertJson.ToInt32( o );
				m_GameInstance.Bookmarks.Add( new Bookmark( avatar, coordinates, name, newSlot ) );
			} else {
				// Removing first keeps at most one bookmark per slot when an existing slot is
				// overwritten.
				m_GameInstance.Bookmarks.RemoveAll( x => x.Slot == slot );
				m_GameInstance.Bookmarks.Add( new Bookmark( avatar, coordinates, name, slot ) );
				
				Instance.uiWindows.uiBookmarksWindow.GetComponent<UIBookmarksWindow>().RefreshView();
			}
		}
		yield return null;		
		UnBlockUI();	
		if( response.Code == Response.STATUS_OK ) {
			UINotification.Instance.Show(ScriptLocalization.ConfirmationGetItemTitle, ScriptLocalization.BookmarkSavedSuccess, "advisor_circle");
		}
	}

	public void DeleteBookmark( int slot ) {
		StartCoroutine( IDeleteBookmark( slot ) );
	}
	
	/// <summary>
	/// On STATUS_OK, every bookmark in the slot is removed, the window is refreshed and all modals
	/// are closed. A failure leaves the list as it was. The UI is unblocked one frame after the
	/// request either way.
	/// </summary>
	private IEnumerator IDeleteBookmark( int slot ) {
		BlockUI();
		Response response	= new Response();
		yield return StartCoroutine( m_RequestManager.DeleteBookmark( slot, response ) );
		
		if( response.Code == Response.STATUS_OK ) {
			m_GameInstance.Bookmarks.RemoveAll( x => x.Slot == slot );
			
			uiWindows.uiBookmarksWindow.GetComponent<UIBookmarksWindow>().RefreshView();
			
			UIModal.Instance.HideAll();
		}
		yield return null;		
		UnBlockUI();
	}

	/// <summary>
	/// This only opens a confirmation modal. Confirming starts IBlockUser and closes the modal, and
	/// cancelling only closes it. The player is displayed as "&lt;" + acronym + "&gt;" + name
	/// inside the localized message.
	/// </summary>
	public void BlockUser(string allianceAcronym, string userName, int userId)
	{
        Instance.uiModals.generalModalWithConfirmation.SetValues(
            () => {
                    StartCoroutine(IBlockUser(allianceAcronym, userName, userId));
                    Instance.uiModals.generalModalWithConfirmation.CloseModal();
                }, 
                Instance.uiModals.generalModalWithConfirmation.CloseModal,
                ScriptLocalization.BlockUser, 
                ScriptLocalization.BlockUserMessagePopUp.Replace("{PLAYER_NAME}", "<" + allianceAcronym + ">" + userName),
                false);
				UIModal.Instance.Show(Instance.uiModals.generalModalWithConfirmation.gameObject, 0f, true);
    }

	/// <summary>
	/// The user is added to blockedUsers only after the server confirms. On success, a notification
	/// is shown and the view navigates back; on failure, an error notification uses the same
	/// "&lt;acronym&gt;name" form.
	/// </summary>
	private IEnumerator IBlockUser(string allianceAcronym, string userName, int userId) 
    {
		BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.BlockUser( userId, response));

		if (response.Code == Response.STATUS_OK) {
			Instance.blockedUsers.Add(userId, new BlockedUser(allianceAcronym, userName, userId));
			UINotification.Instance.Show(ScriptLocalization.BlockedUserNotificationTitle, 
			                             ScriptLocalization.BlockedUserNotificationMessage.Replace("{PLAYER_NAME}", "<" + allianceAcronym + ">" + userName), 
			                             "advisor_circle");
			UIWindow.GoBack();
        }else{
			UINotification.Instance.Show("Ooops", "We encountered a problem while blocking <" + allianceAcronym + ">" + userName, "error_icon");

        }
        yield return null;
        UnBlockUI();
    }

	/// <summary>
	/// This is raised with the user id once the server has confirmed an unblock and the entry is
	/// gone from blockedUsers.
	/// </summary>
	public static event Action<int> UnblockUserEvent;
    
	public void UnblockUser(int userId)
	{
		Instance.uiModals.generalModalWithConfirmation.SetValues(() => {
				StartCoroutine(IUnblockUser(userId));
				Instance.uiModals.generalModalWithConfirmation.CloseModal();
			},Instance.uiModals.generalModalWithConfirmation.CloseModal, 
			ScriptLocalization.UnblockUserPopUpTitle, 
			ScriptLocalization.UnblockUserPopUpMessage,
			false);
		UIModal.Instance.Show(Instance.uiModals.generalModalWithConfirmation.gameObject, 0f, true);
	}
        
    /// <summary>
    /// The local entry is removed and UnblockUserEvent is raised only on STATUS_OK. The UI is
    /// unblocked one frame after the request either way.
    /// </summary>
    private IEnumerator IUnblockUser(int userId)
    {
        BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.UnblockUser(userId, response));

        if (response.Code == Response.STATUS_OK)
        { 
            Instance.blockedUsers.Remove(userId);
 			
 			if (UnblockUserEvent != null)
            {
                UnblockUserEvent(userId);
            }
        }
        yield return null;
        UnBlockUI();
    }

    /// <summary>
    /// Returns true exactly when blockedUsers holds an entry for userId.
    /// </summary>
    public bool CheckIfUserIsBlocked(int userId)
    {
        BlockedUser blockedUser;
        if (!Instance.blockedUsers.TryGetValue(userId, out blockedUser))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    #region hero presets
	public void SaveHeroPreset( string presetType, string presetName, int presetSlot, JSONClass skillPreset, JSONClass equipmentPreset ) {
		StartCoroutine( ISaveHeroPreset( presetType, presetName, presetSlot, skillPreset, equipmentPreset ) );
	}
	
	/// <summary>
	/// The result is only written to the log; on both success and failure, the player receives no
	/// on-screen feedback.
	/// </summary>
	private IEnumerator ISaveHeroPreset( string presetType, string presetName, int presetSlot, JSONClass skillPreset, JSONClass equipmentPreset ) {
		Response response	= new Response();
		BlockUI();
		yield return StartCoroutine( m_RequestManager.SaveHeroPreset( response, presetType, presetName, presetSlot, skillPreset, equipmentPreset ) );
		if( response.Code == Response.STATUS_OK ) {
			Debug.LogError( "Hero Preset SAVED"+ response.Message.ToString() );
		} else {
			Debug.LogError( "ERROR SAVING PRESET: "+ response.Message.ToString() );
		}
		UnBlockUI();
	}

	public void SaveMarchPreset(string presetType, string presetName, int presetSlot, JSONClass marchPreset, bool lordActive) {
		StartCoroutine( ISaveMarchPreset( presetType, presetName, presetSlot, marchPreset, lordActive ) );
	}

	/// <summary>
	/// This matches ISaveHeroPreset but also sends lordActive with the march preset. The result is
	/// only logged, both on success and on failure.
	/// </summary>
	private IEnumerator ISaveMarchPreset( string presetType, string presetName, int presetSlot, JSONClass marchPreset, bool lordActive ) {
		Response response	= new Response();
		BlockUI();
		yield return StartCoroutine( m_RequestManager.SaveMarchPreset( response, presetType, presetName, presetSlot, marchPreset, lordActive ) );
		if( response.Code == Response.STATUS_OK ) {
			Debug.LogError( "March Preset SAVED"+ response.Message.ToString() );
		} else {
			Debug.LogError( "ERROR SAVING PRESET: "+ response.Message.ToString() );
		}
		UnBlockUI();
	}
	
	public void EquipHeroPreset( ItemEquipHeroPreset itemEquipHeroPreset, int slotIndex ) {
		StartCoroutine( IEquipHeroPreset( itemEquipHeroPreset, slotIndex ) );
	}

	/// <summary>
	/// Modals are closed before the UI is blocked. On STATUS_OK, the preset's items are equipped
	/// locally for slotIndex; a failure shows a notification instead. The view is then refreshed
	/// the same way in both cases.
	/// </summary>
	private IEnumerator IEquipHeroPreset( ItemEquipHeroPreset itemEquipHeroPreset, int slotIndex ) {
		Response response	= new Response();
		UIModal.Instance.HideAll();
		BlockUI();
		yield return StartCoroutine( m_RequestManager.UseItemEquipHeroPreset( response, itemEquipHeroPreset, slotIndex ) );
		if( response.Code == Response.STATUS_OK ) {
			uiScripts.uiHeroPresetItem.EquipPresetItems( slotIndex );
			Debug.LogError( "Preset equipped["+slotIndex+"] "+ response.Message.ToString() );
		} else {
			UINotification.Instance.Show(
				ScriptLocalization.HeroPreset,
				ScriptLocalization.NotificationHeroPresetEquipFail,
				"advisor_circle" );
			Debug.LogError( "ERROR equipping preset["+slotIndex+"] "+ response.Message.ToString() );
		}
		UnBlockUI();
		// If the presets window is open, the view simply goes back. Otherwise the user profile
		// window is turned off and on again, under a UI block, so that it is rebuilt with the new
		// equipment.
		if (Instance.uiWindows.uiHeroPresetsWindow.gameObject.activeSelf)
		{
			UIWindow.GoBack();
		} else {
			BlockUI();
			NGUITools.SetActive( Instance.uiWindows.userProfile.gameObject, false );		
			NGUITools.SetActive( Instance.uiWindows.userProfile.gameObject, true );
			UnBlockUI();
		}
	}	
	
	public void ResetHeroPreset( ItemResetHeroPreset itemResetHeroPreset, int slotIndex ) {
		StartCoroutine( IResetHeroPreset( itemResetHeroPreset, slotIndex ) );
	}

    #endregion
}
