/*
 * Wraps the game's client-to-server calls in a lazily created singleton that owns one PomeloClient
 * socket. Init opens the first connection, to the build server. Login asks the gate which
 * connector to use, swaps m_PomeloClient for a client on that host, builds the sign-in message and
 * sends the entry request. The sign-in message holds a persisted id, device data, store, push
 * token and Facebook, Google Play or email details. Nearly every other method is a coroutine that
 * builds a JSON message and sends it on a named route. Its callback copies the server's reply into
 * the caller's Response, and the coroutine yields one frame at a time until that callback has run.
 * Callers run Init and Login first, drive each method with StartCoroutine or a yield, and read the
 * Response only after the coroutine ends; Release drops the socket.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Pomelo.DotNetClient;
using SimpleJson;
using LitJson;
using SecPlayerPrefs;
using Facebook.Unity;
using Prime31;
using Batch;

/*
 Implements an api that communicates with the server via Pomelo socket messaging.
*/

public class RequestManager
{
    /// <summary>
    /// Backing store for Instance. Nothing in this class resets it, so one manager and its socket
    /// are shared by every caller.
    /// </summary>
    private static RequestManager m_Instance;
    /// <summary>
    /// Seconds. It is both the longest SaveBookmark waits for its reply and the greatest age of the
    /// last heartbeat that CheckForServerHeartbeat still accepts.
    /// </summary>
    public readonly int RequestTimeout = 18;
    /// <summary>
    /// Seconds that Init waits for its connection. Login uses it for each of its two waits:
    /// gathering the sign-in data and awaiting the entry reply.
    /// </summary>
    public readonly int timePassedMax = 15;

    /// <summary>
    /// Set to true by Login when the connector's entry request gets any reply, whatever its
    /// content. Nothing in this class sets it back to false, not even LogOutAccount or Release.
    /// </summary>
    public bool isLoggedIn = false;
    /// <summary>
    /// Written by SetLoginType after an entry reply. It keeps its previous value when Login runs
    /// without LoginParams or never gets that reply.
    /// </summary>
    public LoginType loginType = LoginType.None;

    /// <summary>
    /// Set to 200 only by the Connect callback in Init. A failed or slow connection writes nothing,
    /// so the field keeps whatever it held before.
    /// </summary>
    public static int gateResponseCode;
    /// <summary>
    /// Reset to false at the start of Init and raised only when constructing the PomeloClient
    /// throws.
    /// </summary>
    public static bool connectionError = false;
    /// <summary>
    /// Holds the code field of the latest gate queryEntry reply. Login sends the entry request only
    /// when it equals 200. Login does not reset it, so a gate reply without a code leaves an older
    /// value in place.
    /// </summary>
    public static int initResponseCode;
    /// <summary>
    /// Becomes true after the first successful push registration in Login. Later logins in the same
    /// process then reuse m_PushNotificationRegId instead of subscribing to the events and
    /// registering again.
    /// </summary>
    private bool m_IsPushNotificationsRegistered = false;
    /// <summary>
    /// Push token chosen in the registration callback in Login. It stays empty until a registration
    /// succeeds.
    /// </summary>
    private string m_PushNotificationRegId = string.Empty;
    /// <summary>
    /// The one socket every request uses. Init creates it, Login replaces it with the connector
    /// client, and Release sets it to null. After Release the request methods dereference null and
    /// throw a NullReferenceException.
    /// </summary>
    protected PomeloClient m_PomeloClient;
    /// <summary>
    /// True from the moment Login opens a Facebook sign-in prompt until that prompt's callback
    /// runs. Login clears it at the start of each call.
    /// </summary>
    public bool fbIsSigningUp;
    /// <summary>
    /// True while Login waits for Google Play ids, from the start of that branch until the ids are
    /// added to the message.
    /// </summary>
    public bool gpIsSigningUp;
    
    /// <summary>
    /// Private, so an instance can only come from Instance.
    /// </summary>
    private RequestManager () { }
    
    /// <summary>
    /// Saves a map bookmark. Unlike most methods here it stops waiting after RequestTimeout
    /// seconds; if no reply arrives by then, the coroutine ends and the Response is left untouched.
    /// </summary>
    public IEnumerator SaveBookmark(Response response, int coordinates, int avatar, string name, int slot = 0) {
        // Because this is an iterator method, none of its body runs, not even the request, until
        // the coroutine is first stepped. The same holds for every IEnumerator method in this
        // class.
        bool finished = false;

        JSONClass cityMessage = new JSONClass();
        cityMessage.Add ("coordinate", new JSONData (coordinates));
        cityMessage.Add ("avatar", new JSONData (avatar));
        cityMessage.Add ("name", new JSONData (name));

        // A slot of 0 sends no slot key, so the server receives only coordinate, avatar and name.
        // Any other value, including a negative one, is sent as given.
        if (slot != 0) {
            cityMessage.Add ("slot", new JSONData (slot));
        }
        
        // Send the request
        m_PomeloClient.request ("city.bookmarkHandler.save", cityMessage,
                                delegate(JSONNode cityResponse) {
            // Runs when the server answers. The waiting loop only notices the flag on its next
            // frame step.
            response.Set (cityResponse);
            finished = true;

        }
        );
                
        // Wait till it's been delivered
        float timePassed = 0;
        // Time.deltaTime is scaled by Time.timeScale, so the 18 seconds are game time. At 60
        // frames per second each pass adds about 0.0167, and the loop gives up after roughly 1080
        // frames. With timeScale 0 the counter never grows.
        while (finished == false && timePassed < RequestTimeout)
        {
            timePassed += Time.deltaTime;
            yield return null;
        }
    }
    
    /// <summary>
    /// Removes the bookmark in the given slot. This wait has no time limit: the coroutine finishes
    /// only when the server's callback runs, which is the pattern most methods below follow.
    /// </summary>
    public IEnumerator DeleteBookmark(int slot, Response response) {
        bool finished = false;
        
        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("slot", new JSONData(slot));
        
        m_PomeloClient.request("city.bookmarkHandler.delete", cityMessage,
                               delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
        }
        );
        
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Asks the server to upgrade one equipment item, identified only by equipmentId. The int is
    /// passed straight to Add, relying on the JSON library's implicit conversion rather than the
    /// explicit JSONData wrapping used in SaveBookmark.
    /// </summary>
    public IEnumerator UpgradeEquipment(Response response, int equipmentId)
    {
        bool finished = false;

        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("equipmentId", equipmentId);

        m_PomeloClient.request ("city.heroHandler.upgradeEquipment", cityMessage,
                                delegate (JSONNode cityResponse)
                                {
                                    response.Set(cityResponse);
                                    finished = true;
                                }
            );

        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Puts an equipment item into a hero slot. It sends exactly the same two keys as
    /// UnequipEquipment and differs only in route, so swapping the routes would reverse the action.
    /// </summary>
    public IEnumerator EquipEquipment(Response response, int equipmentId, int slotId)
    {
        bool finished = false;

        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("equipmentId", equipmentId);
        cityMessage.Add("slot", slotId);

        m_PomeloClient.request("city.heroHandler.equip", cityMessage,
                                delegate (JSONNode cityResponse)
                                {
                                    response.Set(cityResponse);
                                    finished = true;
                                }
            );

        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Mirror of EquipEquipment on the unequip route; slotId is sent under the key slot.
    /// </summary>
    public IEnumerator UnequipEquipment(Response response, int equipmentId, int slotId)
    {
        bool finished = false;

        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("equipmentId", equipmentId);
        cityMessage.Add("slot", slotId);

        m_PomeloClient.request("city.heroHandler.unequip", cityMessage,
                                delegate (JSONNode cityResponse)
                                {
                                    response.Set(cityResponse);
                                    finished = true;
                                }
            );

        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Stores a hero preset. The caller's equipment and skills objects are nested under preset,
    /// giving {type, name, slot, preset:{equipment, skills}}. The same save route serves
    /// SaveMarchPreset; the two are told apart only by type and by what preset contains.
    /// </summary>
    public IEnumerator SaveHeroPreset(Response response, string presetType, string presetName, int presetSlot, JSONClass skillPreses, JSONClass equipmentPreset)
    {
        bool finished = false;
        JSONClass message = new JSONClass();
        message.Add("type", presetType);
        message.Add("name", presetName);
        message.Add("slot", presetSlot);

        JSONClass preset = new JSONClass();
        preset.Add("equipment", equipmentPreset);
        preset.Add("skills", skillPreses);

        message.Add("preset", preset);

        m_PomeloClient.request("city.presetsHandler.save", message,
                               delegate (JSONNode cityResponse)
                               {
                                   response.Set(cityResponse);
                                   finished = true;
                               }
            );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Stores a march preset on the shared presets save route. The preset holds the troop object
    /// and, only when lordActive is true, hero set to 1. With lordActive false the hero key is
    /// absent rather than 0.
    /// </summary>
    public IEnumerator SaveMarchPreset(Response response, string presetType, string presetName, int presetSlot, JSONClass marchPreset, bool lordActive)
    {
        bool finished = false;
        JSONClass message = new JSONClass();
        message.Add("type", presetType);
        message.Add("name", presetName);
        message.Add("slot", presetSlot);

        JSONClass preset = new JSONClass();
        preset.Add("troops", marchPreset);
        if (lordActive)
        {
            preset.Add("hero", 1);
        }

        message.Add("preset", preset);

        m_PomeloClient.request("city.presetsHandler.save", message,
                               delegate (JSONNode cityResponse)
                               {
                                   response.Set(cityResponse);
                                   finished = true;
                               }
                            );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Uses an item on a hero preset slot. The three UseItem...Preset methods send the identical
    /// shape {id, slot} on the useItem route, so the item's Id alone tells the server which effect
    /// to apply.
    /// </summary>
    public IEnumerator UseItemEquipHeroPreset(Response response, ItemEquipHeroPreset itemEquipHeroPreset, int slotIndex)
    {
        string route = "city.cityHandler.useItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", itemEquipHeroPreset.Id);
        parameters.Add("slot", slotIndex);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Same request as UseItemEquipHeroPreset, carrying the reset item's Id instead.
    /// </summary>
    public IEnumerator UseItemResetHeroPreset(Response response, ItemResetHeroPreset itemResetHeroPreset, int slotIndex)
    {
        string route = "city.cityHandler.useItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", itemResetHeroPreset.Id);
        parameters.Add("slot", slotIndex);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Same {id, slot} request again, carrying the march-preset reset item's Id.
    /// </summary>
    public IEnumerator UseItemResetMarchPreset(Response response, ItemResetMarchPreset itemResetMarchPreset, int slotIndex)
    {
        string route = "city.cityHandler.useItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", itemResetMarchPreset.Id);
        parameters.Add("slot", slotIndex);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Starts research. researchId is sent under the key researchType and level under level, and
    /// the wait has no time limit.
    /// </summary>
    public IEnumerator Research(int researchId, int level, Response response)
    {
        bool finished = false;
        JSONClass cityMessage = new JSONClass();

        cityMessage.Add("researchType", researchId);
        cityMessage.Add("level", level);

        m_PomeloClient.request ("city.researchHandler.start", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;

        }
        );
                
        // Wait till it's been delivered
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Completes research at once. Besides type and level it sends the caller's gold and realTime
    /// values as goldCost and realTime; nothing here computes or checks them.
    /// </summary>
    public IEnumerator InstantResearch(int researchId, int level, int realTime, int gold, Response response)
    {
        bool finished = false;
        JSONClass cityMessage = new JSONClass();

        cityMessage.Add("researchType", researchId);
        cityMessage.Add("level", level);
        cityMessage.Add("goldCost", gold);
        cityMessage.Add("realTime", realTime);
        
        m_PomeloClient.request ("city.researchHandler.instantResearch", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        // Wait till it's been delivered
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Creates the manager on the first read and returns the same object on every later read.
    /// </summary>
    public static RequestManager Instance {
        get {
            if (m_Instance == null) {
                m_Instance = new RequestManager ();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Reports whether the socket exists and its last heartbeat is less than RequestTimeout seconds
    /// old. Example: a heartbeat 10 seconds ago gives 10 &lt; 18 and true. A heartbeat 20 seconds
    /// ago, or a null client after Release, gives false.
    /// </summary>
    public bool CheckForServerHeartbeat() {
        if (m_PomeloClient != null &&
            (DateTime.Now - m_PomeloClient.getHeartbeatLastTime()).TotalSeconds < RequestTimeout)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Checks reachability through InternetReachabilityVerifier and keeps the no-internet modal in
    /// step with it. When offline, the modal is shown if hidden and onFail runs. When online, the
    /// modal is hidden only once the game is initialised, and onSuccess runs only while GameManager
    /// is not initialising. A success during start-up is therefore dropped, not deferred.
    /// </summary>
    public void CheckConnectionToMasterServer(Action onFail = null, Action onSuccess = null)
    {
        // Only the NetVerified status counts as connected; every other status takes the failure
        // path.
        bool connected = InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified;

        if (!connected)
        {
            if (!GameManager.Instance.uiModals.noInternetConnectionModal.activeSelf)
            {
                GameManager.Instance.uiModals.noInternetConnectionModal.SetActive(true);
            }
            
            if (onFail != null)
                onFail();
        }
        else
        {
            if (GameManager.isGameInit && GameManager.Instance.uiModals.noInternetConnectionModal.activeSelf)
                GameManager.Instance.uiModals.noInternetConnectionModal.SetActive(false);

            if (onSuccess != null && !GameManager.isInitialising)
                onSuccess();
        }
    }
    
    /// <summary>
    /// Creates the first socket, to the build server on port 3014, and waits up to timePassedMax
    /// seconds for it to connect. If the constructor throws, connectionError is set and no
    /// connection is tried. If the connect callback never runs, the coroutine simply ends after the
    /// wait, so callers check connectionError and gateResponseCode rather than the end of the
    /// coroutine.
    /// </summary>
    public IEnumerator Init()
    {
        connectionError = false;
        bool finished = false;
        bool problem = false;
        try
        {
            m_PomeloClient = new PomeloClient(GameManager.Instance.gameSettings.BuildServer, 3014);
        }
        catch (Exception)
        {
            problem = true;
            connectionError = true;
        }

        if(!problem)
        {
            Debug.Log("[NO PROBLEM]");
            // The callback ignores the reply data and treats any completed connect as success.
            m_PomeloClient.Connect (delegate (JSONNode data) {                
                                        gateResponseCode = 200;
                                        finished = true;
                                    }
                                );

            float timePassedForGateLogin = 0;
            // Same game-time counting as in SaveBookmark, capped at 15 seconds.
            while (!finished && timePassedForGateLogin < timePassedMax)
            {
                timePassedForGateLogin += Time.deltaTime;
                yield return null;
            }
        }       
    }
    
    /// <summary>
    /// Registers an email and password account on the auth route. The values are sent exactly as
    /// given, with no checks on the client side.
    /// </summary>
    public IEnumerator CreateNewAccount(string email, string password, Response response)
    {
        // Create the message
        JSONClass message = new JSONClass();
        message.Add("email", email);
        message.Add("password", password);
        
        // Send the request
        bool finished = false;
        m_PomeloClient.request("auth.authHandler.register", message,
                               delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        }
        );
        
        // Wait till it's been delivered
        while (finished == false)
            yield return null;

    }

    /// <summary>
    /// Sends an empty message to the logout route. isLoggedIn, loginType and the socket are left as
    /// they are.
    /// </summary>
    public IEnumerator LogOutAccount(Response response) {
        bool finished = false;
        
        JSONClass cityMessage = new JSONClass();

        m_PomeloClient.request ("auth.authHandler.logOut", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
        }
        );
        while (finished == false)
            yield return null;
    }
    
    /// <summary>
    /// The account string is sent under the key email on the connector's reset-password route.
    /// </summary>
    public IEnumerator ForgotAccountPassword(string account, Response response) {
        // Create the message
        bool finished = false;
        
        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("email", account);
        
        m_PomeloClient.request ("connector.accountHandler.resetPassword", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
        }
        );
        
        while (finished == false)
            yield return null;
    }
    
    /// <summary>
    /// Signs in through the gate and then the connector. It sends queryEntry on the current socket
    /// and, while that reply is pending, builds loginMessage. It then waits until the push,
    /// Facebook, Google Play and connector flags are all set, or timePassedMax passes. Only if the
    /// gate answered 200 does it send the entry request and wait up to timePassedMax again. Without
    /// a socket from Init the body is skipped and the coroutine yields once.
    /// </summary>
    public IEnumerator Login(Response response, LoginParams loginParams = null)
    {
        if (m_PomeloClient != null)
        {
            JSONClass loginMessage = new JSONClass();
            string newUid = string.Empty;

            // newUid is generated once and read back on every later launch. The server therefore
            // sees the same value across sessions unless the stored prefs are cleared.
            if (SecurePlayerPrefs.HasKey("newUid"))
            {
                newUid = SecurePlayerPrefs.GetString("newUid");
            }
            else { 
                newUid = Utils.GenerateUniqueCode();
                SecurePlayerPrefs.SetString("newUid", newUid);
                PlayerPrefs.Save();
            }

            //Add the unique user id to the login request
            loginMessage.Add("newUid", newUid);
            loginMessage.Add("appsFlyerUid", AppsFlyer.getAppsFlyerId());
            loginMessage.Add("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier.ToString());
            loginMessage.Add("systemLanguage", Application.systemLanguage.ToString());
            loginMessage.Add("clientVersion", AoLEnvironment.Instance.AolVersionName);
            //IF THIS IS CHANGED, CHANGE ALSO "ForgotAccountPassword"
            
            bool pomeloFinished = false;
            // Each flag means one part of the sign-in data is ready. Facebook, Google Play and
            // push start as true and are cleared only when their branch below has to wait for a
            // callback. The connector connection must always be waited for.
            bool fbFinished = true;
            bool gpFinished = true;
            bool gcmFinished = true;
            bool gateFinished = false;
            fbIsSigningUp = false;
            gpIsSigningUp = false;
            // Output slots for TryGetValue inside the gate callback.
            object host = null;
            object port = null;
            object code = null;

            //gate query entry
            JSONClass gateMessage = new JSONClass();
            gateMessage.Add("clientVersion", AoLEnvironment.Instance.AolVersionName);
            gateMessage.Add("uid", SystemInfo.deviceUniqueIdentifier.ToString());
            gateMessage.Add("newUid", newUid);
            gateMessage.Add("bundleID", Application.identifier);
            gateMessage.Add("platformName", "android");
            // Asks the gate which connector to use. The reply is handled entirely in this
            // callback, which may run while the rest of the method is still building loginMessage.
            m_PomeloClient.request(
                "gate.gateHandler.queryEntry", gateMessage,
                delegate(JSONNode dataFromGate)
                {
                    // A reply without code returns early and sets no flag. The wait loop below
                    // then runs its full timePassedMax, and the entry request depends on whatever
                    // initResponseCode already held.
                    if (!dataFromGate.TryGetValue("code", out code))
                        return;

                    initResponseCode = ConvertJson.ToInt32(dataFromGate["code"]);
                    // A non-200 code ends the wait at once through pomeloFinished. The later check
                    // on initResponseCode then skips the entry request entirely.
                    if(initResponseCode != 200)
                    {
                        pomeloFinished = true;
                        gateFinished = true;
                        return;
                    }

                    // A missing host or port also returns without setting pomeloFinished, so the
                    // wait runs to its limit and the gate socket stays current.
                    if (!dataFromGate.TryGetValue("host", out host) ||
                    !dataFromGate.TryGetValue("port", out port))
                        return;
                    
                    var hostString = ConvertJson.ToString(host) == "localhost" ? "127.0.0.1" : ConvertJson.ToString(host);
                    
                    // The gate socket is disconnected before m_PomeloClient is replaced. From here
                    // on every request, including the entry request below, goes to the connector.
                    // The new client reports closed connections to
                    // GameManager.OnSocketConnectionClosed.
                    m_PomeloClient.disconnect();
                    gateFinished = true;

                    m_PomeloClient = new PomeloClient(hostString, ConvertJson.ToInt32(port), GameManager.Instance.OnSocketConnectionClosed);
                    
                    // pomeloFinished is set only when this connector connection completes, which
                    // is the normal way the first wait ends.
                    m_PomeloClient.Connect(

                        delegate(JSONNode data) {
                            pomeloFinished = true;
                        }
                        
                        );
                }
                );// end of gate request entry

            loginMessage.Add("platformName", "android"); //add platform name both ios and android
            // Only the NAVER and GoogleKoreea stores add specialStore. Every other store sends no
            // such key.
            switch(IAPSettings.Instance.DeployStore){
                case IAPStoreManager.Stores.NAVER:
                    // add special store in case of naver around the world market
                    loginMessage.Add("specialStore", "naver"); //add store name both ios and android
                break;
                case IAPStoreManager.Stores.GoogleKoreea:
                    // add special store in case of google south korea market
                    loginMessage.Add("specialStore", "googleSK"); //add store name both ios and android
                break;
            }
            // Push setup runs only on Android. Elsewhere gcmFinished stays true and no
            // pushNotificationId is sent.
            if (Application.platform == RuntimePlatform.Android)
            {
                // Cleared so the wait below holds until registration succeeds or fails.
                gcmFinished = false;

                GoogleCloudMessaging.cancelAll();

                BatchPlugin batchPlugin = GameManager.Instance.uiScripts.PushManger.GetComponent<BatchPlugin>();
                if(batchPlugin == null)
                {
                    Debug.LogError("Batch Plugin reference missing!");
                }

                // When Batch is active it is given the GCM sender id and the Batch key before
                // starting, so its push token can be compared in the registration handler.
                if(PushSettings.Instance.IsActiveBatch){
                    batchPlugin.Push.GCMSenderID = PushSettings.Instance.GCMSenderID;

                    Config batchConfig = new Config();
                    batchConfig.AndroidAPIKey = PushSettings.Instance.BatchActiveKey;

                    batchPlugin.Push.Setup();
                    batchPlugin.StartPlugin(batchConfig);
                }
                
                // On the first login in this process the handlers are subscribed and registration
                // is started. Later logins take the else branch and reuse the stored id.
                if (!m_IsPushNotificationsRegistered)
                {
                    bool gcmRegisterFinished = false;
                    bool gcmCheckForNotificationsFinished = true; //True, because we have nothing to wait for if no notifications are available
                    
                    // Picks the id to send. If Batch has a token that differs from regId, Batch's
                    // token wins; if Batch's token equals regId or is empty, regId is used.
                    // Example: regId A with Batch token B sends B; regId A with no Batch token
                    // sends A.
                    GoogleCloudMessagingManager.registrationSucceededEvent += (regId) => {

                        if(!string.IsNullOrEmpty(batchPlugin.Push.LastKnownPushToken)){ //batch main push registration

                            if(regId != batchPlugin.Push.LastKnownPushToken){
                                m_PushNotificationRegId = batchPlugin.Push.LastKnownPushToken;
                            }else{ //native plugin registration is the same with batch plugin registration, use native plugin registration
                                m_PushNotificationRegId = regId;
                            }

                        }else{ //batch is disabled
                            m_PushNotificationRegId = regId;
                        }

                        // The handler writes into the captured loginMessage. The id reaches the
                        // server only if this runs before the entry request is sent.
                        loginMessage.Add("pushNotificationId", m_PushNotificationRegId);

                        gcmRegisterFinished = true;
                        // gcmCheckForNotificationsFinished starts true and nothing here sets it
                        // false, so the registration result alone releases the wait.
                        gcmFinished = gcmRegisterFinished && gcmCheckForNotificationsFinished;
                        m_IsPushNotificationsRegistered = true;
                    };
    
                    // A failed registration still releases the wait, so login goes on without a
                    // pushNotificationId.
                    GoogleCloudMessagingManager.registrationFailedEvent += (registrationFailedResponse) => {
                        gcmRegisterFinished = true;
                        gcmFinished = gcmRegisterFinished && gcmCheckForNotificationsFinished;
                    };

                    // A reported notification is added as its string form under
                    // windowLocationHref. The Facebook paths below can add that same key.
                    GoogleCloudMessagingManager.notificationReceivedEvent += (notification) => {

                        gcmCheckForNotificationsFinished = true;
                        gcmFinished = gcmRegisterFinished && gcmCheckForNotificationsFinished;
                        
                        loginMessage.Add("windowLocationHref", notification.ToString());
                    };

                    GoogleCloudMessaging.register(PushSettings.Instance.GCMSenderID);
                    GoogleCloudMessaging.checkForNotifications(); //this will register as well, also used after a push notification to see about whats the notification
                }
                else
                {
                    // Reuses the id stored by the first successful registration in this process.
                    loginMessage.Add("pushNotificationId", m_PushNotificationRegId);
                    gcmFinished = true;
                }
            }

            // Sign-in methods are checked in this order: forceFbSignUp, forceGooglePlay,
            // emailSignIn, then startNewAccount. Only the first match adds its keys, and with no
            // LoginParams none is added.
            if (loginParams != null && loginParams.forceFbSignUp)
            {
                loginMessage.Add("loginType", "facebook");
                
                // There are three Facebook cases. If the SDK is ready and the user is not logged
                // in, a login prompt opens. If the SDK is ready and the user is logged in, the
                // current token is added at once. If the SDK is not initialised, FB.Init runs and
                // then the same prompt opens. In both prompt cases fbFinished stays false until
                // the prompt's callback.
                if (FB.IsInitialized)
                {
                    if (!FB.IsLoggedIn)
                    {
                        fbIsSigningUp = true;
                        fbFinished = false;
                        FB.LogInWithReadPermissions(new List<string>{ "public_profile", "email", "user_friends" },
                            fbLoginResult => {
                            // A cancelled or failed prompt leaves no current token. The flags are
                            // released, and login continues without loginId or accessToken.
                            if (AccessToken.CurrentAccessToken == null) { fbFinished = true; fbIsSigningUp = false; return; }
                            
                            loginMessage.Add("loginId", AccessToken.CurrentAccessToken.UserId);
                            loginMessage.Add("accessToken", AccessToken.CurrentAccessToken.TokenString);
                            loginMessage.Add("windowLocationHref", FBcanvas.windowLocationHref);
                            fbFinished = true;
                            fbIsSigningUp = false;
                            
                        });
                    }
                    else
                    {
                        // Already logged in, so nothing needs waiting for; the token is read
                        // straight from AccessToken.CurrentAccessToken.
                        fbFinished = true;
                        loginMessage.Add("loginId", AccessToken.CurrentAccessToken.UserId);
                        loginMessage.Add("accessToken", AccessToken.CurrentAccessToken.TokenString);
                        loginMessage.Add("windowLocationHref", FBcanvas.windowLocationHref);
                    }
                }

                else
                {
                    fbIsSigningUp = true;
                    fbFinished = false;

                    FB.Init(() => {
                        FB.LogInWithReadPermissions(new List<string>{ "public_profile", "email", "user_friends" },
                        fbLoginResult => {
                            if (AccessToken.CurrentAccessToken == null) { fbFinished = true; fbIsSigningUp = false; return; }
                            loginMessage.Add("loginId", AccessToken.CurrentAccessToken.UserId);
                            loginMessage.Add("accessToken", AccessToken.CurrentAccessToken.TokenString);
                            loginMessage.Add("windowLocationHref", FBcanvas.windowLocationHref);
                            fbFinished = true;
                            fbIsSigningUp = false;
                        });
                    }
                    );
                }
            }
            else if (loginParams != null && loginParams.forceGooglePlay)
            {
                // Google Play sign-in; gpFinished stays false until both ids are in the message.
                loginMessage.Add("loginType", "googlePlay");
                gpIsSigningUp = true;
                gpFinished = false;

                //if we have already signed into accunt and pressed backbutton on consent page
                if (loginParams.googleId != string.Empty && loginParams.accesToken != string.Empty)
                {
                    loginMessage.Add("loginId", loginParams.googleId);
                    loginMessage.Add("accessToken", loginParams.accesToken);
                    Debug.LogError("++++first google if " + loginParams.googleId);
                    gpIsSigningUp = false;
                    gpFinished = true;
                }
                else
                GameManager.Instance.SocialAuthenticateWithCallback((googleId, accesToken) => {
                    loginMessage.Add("loginId", googleId);
                    loginMessage.Add("accessToken", accesToken);
                    Debug.LogError("++++second google if " + loginParams.googleId);
                    gpIsSigningUp = false;
                    gpFinished = true;
                });
            }
            else if (loginParams != null && loginParams.emailSignIn != null)
            {
                // Email sign-in sends the em and pas fields as email and password. Nothing waits
                // here, since no callback is involved.
                loginMessage.Add("loginType", "email");
                loginMessage.Add("email", loginParams.emailSignIn.em);
                loginMessage.Add("password", loginParams.emailSignIn.pas);
            }
            else if(loginParams != null && loginParams.startNewAccount)
            {
                // startNewAccount adds only a true flag and no loginType key.
                loginMessage.Add("startNewAccount", new JSONData(true));
            }            

            float timePassed = 0;
            // Waits until every flag is set or timePassedMax seconds of game time pass. On timeout
            // the method continues anyway, and the message is sent without the keys that late
            // callbacks have not yet added.
            while ((!gcmFinished || !fbFinished || !gpFinished || !pomeloFinished) && timePassed < timePassedMax)
            {
                timePassed += Time.deltaTime;
                yield return null;
            }

            //loging connection fail
            if(initResponseCode == 200)
            {
                // The entry request goes out only when the gate reported 200. Otherwise the
                // coroutine ends with the Response untouched and isLoggedIn unchanged.
                bool loginFinished = false;
                m_PomeloClient.request(
                "connector.entryHandler.entry", loginMessage, 
                delegate(JSONNode dataFromConnector) {
                    // Any reply, success or error payload, marks the session logged in and records
                    // the login type. Callers must inspect the Response to learn the outcome.
                    response.Set(dataFromConnector);
                    isLoggedIn = true;
                    loginFinished = true;

                        if (loginParams != null)
                        {
                            SetLoginType(loginParams);
                        }
                    }
                );

                float timePass = 0;
                // A second, independent wait of up to timePassedMax seconds for the entry reply.
                // After a timeout the Response is left untouched.
                while (!loginFinished && timePass < timePassedMax)
                {
                    timePass += Time.deltaTime;
                    yield return null;
                }
            }
        }
        // A final frame yield, reached on every path including the one with no socket.
        yield return null;
    }

    /// <summary>
    /// Maps LoginParams to loginType in priority order. startNewAccount gives Email before the
    /// Facebook and Google Play flags are looked at. A login that used only emailSignIn falls
    /// through to None.
    /// </summary>
    private void SetLoginType(LoginParams loginParams)
    {
        if (loginParams.startNewAccount)
        {
            loginType = LoginType.Email;
        }
        else if (loginParams.forceFbSignUp)
        {
            loginType = LoginType.Facebook;
        }
        else if (loginParams.forceGooglePlay)
        {
            loginType = LoginType.Googleplay;
        }
        else
        {
            loginType = LoginType.None;
        }
    }
    
    /// <summary>
    /// Registers a handler for a server push event on whichever client is current at the time of
    /// the call. Login replaces the client, so handlers registered before the swap stay on the old
    /// gate socket. Before Init the client is null and this throws.
    /// </summary>
    public void On (string eventName, Action<JSONNode> action) {
        m_PomeloClient.on(eventName, action);
    }
    
    /// <summary>
    /// Requests the initial game state. configMd5 is sent only when it is non-empty; with null or
    /// empty the message has no keys.
    /// </summary>
    public IEnumerator InitGame(Response response, string configMd5 = null) {
        bool finished = false;
        JSONClass cityMessage = new JSONClass();
        if (!string.IsNullOrEmpty(configMd5))
        {
            cityMessage.Add("configMd5", configMd5);
        }
        m_PomeloClient.request ("city.cityHandler.initGame", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        while (finished == false)
            yield return null;
    }
    
    /// <summary>
    /// Uses the request overload that takes no message body, unlike the other methods here, which
    /// send at least an empty JSONClass.
    /// </summary>
    public IEnumerator PostInitGame(Response response) {
        bool finished = false;

        m_PomeloClient.request ("city.cityHandler.postInitGame",
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Starts a quest with its time window. Both DateTimes are formatted as yyyy-MM-ddTHH:mm:ss.fff
    /// with a literal Z appended. No conversion to UTC happens, so the values are sent exactly as
    /// the caller's DateTime holds them. milestone, questId and eventId go as given.
    /// </summary>
    public IEnumerator StartGoogleQuest(Response response, string questId, string eventId, System.DateTime startDate, System.DateTime endDate, int milestone) {
        bool finished = false;

        var startUnixTime = startDate.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
        var finishUnixTime = endDate.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("startAt", startUnixTime);
        cityMessage.Add("finishAt", finishUnixTime);
        cityMessage.Add("milestone", milestone);
        cityMessage.Add("questId", questId);
        cityMessage.Add("eventId", eventId);
        
        m_PomeloClient.request ("city.googleQuestsHandler.start", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        // Wait till it's been delivered
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Claims a quest reward on the collect route; only questId is sent.
    /// </summary>
    public IEnumerator ClaimGoogleQuestReward(Response response, string questId) {
        bool finished = false;
        JSONClass cityMessage = new JSONClass();

        cityMessage.Add("questId", questId);

        m_PomeloClient.request ("city.googleQuestsHandler.collect", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Fetches completed quests with an empty message.
    /// </summary>
    public IEnumerator GetCompletedQuests(Response response) {
        bool finished = false;
        JSONClass cityMessage = new JSONClass();
        
        m_PomeloClient.request("city.googleQuestsHandler.getCompletedQuests", cityMessage,
                               delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Tracks an onboarding step. skip is sent as the string from bool.ToString, so the server gets
    /// "True" or "False" rather than a JSON boolean.
    /// </summary>
    public IEnumerator LogOnboardingStep(int onboardingStep, int onboardingType, bool skip, Response response) {
        bool finished = false;
        
        JSONClass message = new JSONClass ();
        message.Add("onboardingType", onboardingType);
        message.Add("onboardingStep", onboardingStep);
        message.Add("skip", skip.ToString());

        m_PomeloClient.request("city.trackingHandler.onboarding", message,
             delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Tracks a tutorial step; the type string goes under type and the step number under step.
    /// </summary>
    public IEnumerator LogTutorialStep(int tutorialStep, string tutorialType, Response response) {
        bool finished = false;
        
        JSONClass message = new JSONClass ();
        message.Add("type", tutorialType);
        message.Add("step", tutorialStep);
        m_PomeloClient.request("city.trackingHandler.tutorial", message,
                               delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        }
        );
            
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Logs a store visit with an empty message on the store tracking route.
    /// </summary>
    public IEnumerator LogEnterStore(Response response) {
        bool finished = false;
        
        JSONClass message = new JSONClass ();
     
        m_PomeloClient.request("city.trackingHandler.store", message,
                               delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        }
        );
            
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Uses the same store tracking route as LogEnterStore. The only difference is the externalId
    /// key naming the pack.
    /// </summary>
    public IEnumerator LogMoreDetailsStorePack(Response response, string externalPackId) {
        bool finished = false;
       
        JSONClass message = new JSONClass ();
        message.Add("externalId", externalPackId);

        m_PomeloClient.request("city.trackingHandler.store", message,
                               delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        }
        );
           
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Joins a chat channel by its string id.
    /// </summary>
    public IEnumerator ChatJoinChannel(string channelId, Response response)
    {
        bool finished = false;
        JSONClass message = new JSONClass();
        message.Add("channelId", channelId);
        
        m_PomeloClient.request("chat.chatHandler.joinChannel", message,
            delegate(JSONNode data) {
                response.Set(data);
                finished = true;
            }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Leaves a chat channel, sending the same message shape as joining.
    /// </summary>
    public IEnumerator ChatLeaveChannel(string channelId, Response response)
    {
        bool finished = false;
        JSONClass message = new JSONClass();
        message.Add("channelId", channelId);
        
        m_PomeloClient.request("chat.chatHandler.leaveChannel", message,
            delegate(JSONNode data) {
                response.Set(data);
                finished = true;
            }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Posts body to the channel. No length or emptiness checks are made here, so an empty body is
    /// sent as is.
    /// </summary>
    public IEnumerator ChatSendMessage(string channelId, string body, Response response)
    {
        bool finished = false;
        JSONClass message = new JSONClass();

        message.Add("channelId", channelId);
        message.Add("body", body);
        
        m_PomeloClient.request("chat.chatHandler.sendMessage", message,
            delegate(JSONNode data) {
                response.Set(data);
                finished = true;
            }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Answers every open help request. The list comes from Game.Instance.getHelpRequests() when
    /// the coroutine is first stepped, not when it is created.
    /// </summary>
    public IEnumerator HelpAll(Response response) {
        bool finished = false;
        JSONClass message = new JSONClass ();

        message.Add ("helpRequests", Game.Instance.getHelpRequests ());

        m_PomeloClient.request ("city.cityHandler.helpAll", message,
            delegate(JSONNode cityResponse) {
                response.Set (cityResponse);
                finished = true;
            }
        );
        
        while (finished == false)
            yield return null;
    }
    
    /// <summary>
    /// Uses the same helpAll route as HelpAll, but with the caller's chosen array instead of the
    /// game's full list.
    /// </summary>
    public IEnumerator HelpUsers(JSONArray users, Response response) {
        bool finished = false;
        JSONClass message = new JSONClass ();

        message.Add ("helpRequests", users);

        m_PomeloClient.request ("city.cityHandler.helpAll", message,
            delegate(JSONNode cityResponse) {
                response.Set (cityResponse);
                finished = true;
            }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Uses the free speed-up with an empty message; which timer it applies to is not sent from
    /// here.
    /// </summary>
    public IEnumerator UseFreeSpeedUp(Response response) {
        bool finished = false;
        
        JSONClass cityMessage = new JSONClass();

        m_PomeloClient.request ("city.cityHandler.useFreeSpeedUp", cityMessage,
            delegate(JSONNode cityResponse) {
                response.Set (cityResponse);
                finished = true;
            }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Reports a finished rewarded video. speedUpType is always added, so with the default the
    /// server gets an empty string rather than no key. The Debug.LogError call writes to the error
    /// log on every call.
    /// </summary>
    public IEnumerator SendVideoAdWatchedSuccesseful(Response response, string speedUpType = "") {
        Debug.LogError("video ad>SendVideoAdWatchedSuccesseful.");
        bool finished = false;
        JSONClass parameters = new JSONClass();
        parameters.Add("speedUpType",speedUpType);
        
        m_PomeloClient.request ("city.cityHandler.rewardVideoAdd", parameters,
                               delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
        }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Recalls a march with an item. The ulong march id is wrapped in JSONData, and the item's Id
    /// goes under id.
    /// </summary>
    public IEnumerator UseItemMarchRecall(Response response, ItemMarchRecall itemMarchRecall, ulong marchId)
    {
        string route = "city.cityHandler.useItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", itemMarchRecall.Id);
        parameters.Add("marchId", new JSONData(marchId));
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Teleports with an item whose id is passed as a string. The destination coordinates are
    /// written as strings from float.ToString, so a position of (12, 40) goes as x "12" and y "40".
    /// </summary>
    public IEnumerator UseItemTeleport(Response response, string id, Vector2 ToPosition)
    {
        string route = "city.cityHandler.useItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", id);
        parameters["destination"]["x"] = ToPosition.x.ToString();
        parameters["destination"]["y"] = ToPosition.y.ToString();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Tracks the rate-my-app choice, sending the option string under rated.
    /// </summary>
    public IEnumerator TrackRateMyApp(Response response, string option)
    {
        string route = "city.trackingHandler.rateMyApp";
        JSONClass parameters = new JSONClass();
        parameters.Add("rated", option);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Uses amount of an item and adds optional keys by case. A speed-up item with a timer sends
    /// the timer's type string. A march speed-up with a MarchTimer sends marchSpeedUp and the march
    /// id. Other items, or a missing timer, send neither, and the first matching branch wins.
    /// </summary>
    public IEnumerator UseItem(Response response, Item item, uint amount, QueueTimer timer = null, bool getAndUse = false)
    {
        string speedUpType = string.Empty;
        ulong marchId = 0;
        if (item is ItemSpeedUp)
        {
            if (timer != null)
            {
                speedUpType = timer.GetStringType();
            }
        }
        else if (item is ItemMarchSpeedUp && timer != null && timer is MarchTimer)
        {
            speedUpType = "marchSpeedUp";
            marchId = (timer as MarchTimer).MarchID;
        }

        string route = "city.cityHandler.useItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", new JSONData(item.Id));
        parameters.Add("amount", amount);
        // Optional keys are absent rather than empty. With no speed-up type, a march id of 0 and
        // getAndUse false, the message is just {id, amount}.
        if (!String.IsNullOrEmpty(speedUpType))
        {
            parameters.Add("speedUpType", speedUpType);
        }
        if (marchId != 0)
        {
            parameters.Add("marchId", new JSONData(marchId));
        }
        // getAndUse adds spendGold set to true; otherwise that key is absent.
        if(getAndUse)
        {
            parameters.Add("spendGold", new JSONData(true));
        }
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Uses and buys several resource items in one request. Each pair becomes {id: Key, amount:
    /// Value}, and an empty array leaves its key out. Example: useItems [(3,2)] with an empty
    /// buyItems gives {items:[{id:3,amount:2}]}. A null array throws on Length before anything is
    /// sent.
    /// </summary>
    public IEnumerator PurchaseUseResourceItems(Response response, KeyValuePair<int, uint>[] useItems, KeyValuePair<int, uint>[] buyItems)
    {
        string route = "city.cityHandler.useItems";
        JSONClass parameters = new JSONClass();
        if (useItems.Length > 0)
        {
            var useItemsJson = new JSONArray();
            foreach (var item in useItems)
            {
                var itemJson = new JSONClass();
                itemJson.Add("id", item.Key);
                itemJson.Add("amount", item.Value);
                useItemsJson.Add(itemJson);
            }
            parameters.Add("items", useItemsJson);
        }
        if (buyItems.Length > 0)
        {
            var buyItemsJson = new JSONArray();
            foreach (var item in buyItems)
            {
                var itemJson = new JSONClass();
                itemJson.Add("id", item.Key);
                itemJson.Add("amount", item.Value);
                buyItemsJson.Add(itemJson);
            }
            parameters.Add("buyItems", buyItemsJson);
        }

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Buys amount of the item with a string id. No store key is sent.
    /// </summary>
    public IEnumerator PurchaseItem(Response response, string id, uint amount)
    {
        string route = "city.storeItemsHandler.purchaseItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", id);
        parameters.Add("amount", amount);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Same purchase route as PurchaseItem, with store set to alliance.
    /// </summary>
    public IEnumerator PurchaseAllianceStoreItem(Response response, string id, uint amount)
    {
        string route = "city.storeItemsHandler.purchaseItem";
        JSONClass parameters = new JSONClass();
        parameters.Add("id", id);
        parameters.Add("amount", amount);
        parameters.Add("store", "alliance");
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Asks for help of the given type string on the requestHelp route.
    /// </summary>
    public IEnumerator RequestHelp(string type, Response response)
    {
        string route = "city.cityHandler.requestHelp";
        JSONClass parameters = new JSONClass();
        parameters.Add("type", type);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Spends hero skill points; the caller's object goes under skills unchanged.
    /// </summary>
    public IEnumerator AddSkillPoints(JSONClass skillPoints, Response response)
    {
        string route = "city.cityHandler.useHeroSkillPoints";
        JSONClass parameters = new JSONClass();
        parameters.Add("skills", skillPoints);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Collects a finished city quest by its int id.
    /// </summary>
    public IEnumerator CollectCityQuest(int questId, Response response)
    {
        string route = "city.cityHandler.collectQuest";
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// The daily, alliance and VIP quest methods below each send only questId. The route alone
    /// names the quest list, so the same id on another route refers to another list.
    /// </summary>
    public IEnumerator CollectDailyQuest(int questId, Response response)
    {
        string route = "city.cityHandler.collectDailyQuest";
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }
    
    /// <summary>
    /// Starts a daily quest by id.
    /// </summary>
    public IEnumerator StartDailyQuest(int questId, Response response)
    {
        string route = "city.cityHandler.startDailyQuest";
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Collects an alliance quest by id.
    /// </summary>
    public IEnumerator CollectAllianceQuest(int questId, Response response)
    {
        string route = "city.cityHandler.collectAllianceQuest";
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Starts an alliance quest; the route is written inline rather than in a local.
    /// </summary>
    public IEnumerator StartAllianceQuest(int questId, Response response)
    {
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request("city.cityHandler.startAllianceQuest", parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }
    
    /// <summary>
    /// Collects a VIP quest by id.
    /// </summary>
    public IEnumerator CollectVipQuest(int questId, Response response)
    {
        string route = "city.cityHandler.collectVipQuest";
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Starts a VIP quest by id.
    /// </summary>
    public IEnumerator StartVipQuest(int questId, Response response)
    {
        string route = "city.cityHandler.startVipQuest";
        JSONClass parameters = new JSONClass();
        parameters.Add("questId", questId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// The avatarType argument is sent under the key avatarId, wrapped in JSONData.
    /// </summary>
    public IEnumerator ChangePlayerAvatar(int avatarType, Response response)
    {
        string route = "city.cityHandler.changePlayerAvatar";

        JSONClass parameters = new JSONClass();
        parameters.Add("avatarId", new JSONData(avatarType));

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}
    
    /// <summary>
    /// Sets the player's side as a plain int; its meaning is left to the server.
    /// </summary>
    public IEnumerator SetPlayerSide(int side, Response response)
    {
        JSONClass parameters = new JSONClass();
        parameters.Add("side", new JSONData(side));
        
        bool finished = false;
        m_PomeloClient.request("city.cityHandler.setSide", parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Collects the daily bonus. Each flag is sent only when true, so a plain call sends an empty
    /// message. For example, videoAd true alone sends {videoAd:true}.
    /// </summary>
    public IEnumerator CollectDailyReward(Response response, bool videoAd = false, bool facebookLike = false, bool autoClose = false)
    {
        string route = "city.cityHandler.collectDailyBonus";

        JSONClass parameters = new JSONClass();
        if(videoAd)
        {
            parameters.Add("videoAd", new JSONData(videoAd));
        }
        if(facebookLike)
        {
            parameters.Add("facebookLike", new JSONData(facebookLike));
        }
        if(autoClose)
        {
            parameters.Add("autoClose", new JSONData(autoClose));
        }

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Starts training. tier, type and amount are uint values sent directly.
    /// </summary>
    public IEnumerator Train(uint tier, uint type, uint amount, Response response)
    {
        string route = "city.cityHandler.startTrain";

        JSONClass parameters = new JSONClass();
        parameters.Add("tier", tier);
        parameters.Add("type", type);
        parameters.Add("amount", amount);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

    /// <summary>
    /// Places a new building on a tile through the startUpgrade route, using the snake_case keys
    /// tile_id and type_id.
    /// </summary>
    public IEnumerator CreateBuilding(Response response, int tileId, int buildingTypeId) {
        bool finished = false;
        JSONClass cityMessage = new JSONClass();
        cityMessage.Add ("tile_id", tileId);
        cityMessage.Add ("type_id", buildingTypeId);

        m_PomeloClient.request ("city.cityHandler.startUpgrade", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
        });
        
        while (!finished)
            yield return null;
    }


	/// <summary>
	/// Builds instantly. Besides the tile and type it sends level and realTime as the caller
	/// supplies them, each wrapped in JSONData.
	/// </summary>
	public IEnumerator InstantBuild(Response response, int tileId, int buildingTypeId, int level, int realTime)
	{
		bool finished = false;
		JSONClass cityMessage = new JSONClass();
		cityMessage.Add ("tile_id", new JSONData(tileId));
		cityMessage.Add ("type_id", new JSONData(buildingTypeId));
		cityMessage.Add ("level", new JSONData(level));
		cityMessage.Add ("realTime", new JSONData(realTime));
		
		m_PomeloClient.request ("city.cityHandler.instantBuild", cityMessage,
			delegate(JSONNode cityResponse) {
				response.Set (cityResponse);
				finished = true;
				
			}
			);
		
		// Wait till it's been delivered
		while (finished == false)
			yield return null;
	}
    
	/// <summary>
	/// Demolishes at once. This route uses tileId in camelCase, unlike tile_id in the build routes.
	/// </summary>
	public IEnumerator InstantDemolish(int tileId, Response response)
	{
		string route = "city.cityHandler.instantDemolish";

		JSONClass parameters = new JSONClass();
		parameters.Add("tileId", tileId);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

    /// <summary>
    /// Stops map updates for the zones in array; isLastUnsubscribe adds lastUnsubscribe. Unlike
    /// most methods here, the wait is capped.
    /// </summary>
    public IEnumerator UnsubscribeOnMapZone(JSONArray array, Response response, bool isLastUnsubscribe = false)
    {
        string route = "map.mapHandler.unSubscribe";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("zones", array);
        if(isLastUnsubscribe){
            parameters.Add("lastUnsubscribe", new JSONData(true));
            Debug.Log("map-------lu");
        }
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );

        float time = 0;
        // The counter adds the nominal 0.1 per wait, not the measured time, so it stops after
        // about 60 waits. Each WaitForSeconds lasts at least 0.1 s of scaled time, so the real
        // wait is at least six seconds.
        while (!finished && time < 6)
        {
            time += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Starts map updates for the zones in array; isFirstSubscribe adds firstSubscribe. The wait is
    /// capped the same way as in UnsubscribeOnMapZone.
    /// </summary>
    public IEnumerator SubscribeOnMapZone(JSONArray array, Response response, bool isFirstSubscribe = false)
    {
        string route = "map.mapHandler.subscribe";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("zones", array);
        if(isFirstSubscribe){
            parameters.Add("firstSubscribe", new JSONData(true));
            Debug.Log("map-------fs");
        }
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );

        float time = 0;
        while (!finished && time < 6)
        {
            time += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
    }
    
    /// <summary>
    /// Recalls a gathering march through the goHome route; the ulong id is wrapped in JSONData.
    /// </summary>
    public IEnumerator StartGatheringRecall(ulong gatheringId, Response response)
    {
        string route = "city.cityHandler.goHome";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("gatheringId", new JSONData(gatheringId));
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Starts a march from a message the caller has already built; nothing is added to it here.
    /// </summary>
    public IEnumerator StartMarch(JSONClass marchJson, Response response) {
        string route = "city.cityHandler.startMarch";

        bool finished = false;
        m_PomeloClient.request(route, marchJson,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Sends the caller's push settings node nested under pushNotificationSettings.
    /// </summary>
    public IEnumerator ChangePushNotificationSettings(Response response, JSONNode pushSettings) {

        bool finished = false;
        JSONClass parameters = new JSONClass();
        parameters.Add("pushNotificationSettings", pushSettings);
        m_PomeloClient.request("city.cityHandler.changePushNotificationSettings", parameters,
                               delegate(JSONNode pushSettingsResponse) {
            response.Set(pushSettingsResponse);
            finished = true;
            
        }
        );

        while (finished == false)
            yield return null;
    }
 
    /// <summary>
    /// Releases reinforcements with an empty message.
    /// </summary>
    public IEnumerator SendReinforcementsHome(Response response)
    {
        string route = "city.cityHandler.releaseReinforcements";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Looks up the embassy at the uint map coordinates x and y.
    /// </summary>
    public IEnumerator CheckTargetEmbassy(uint x, uint y, Response response)
    {
        JSONClass parameters = new JSONClass();
        parameters.Add("x", x);
        parameters.Add("y", y);

        bool finished = false;
        m_PomeloClient.request("city.cityHandler.getTargetEmbassy", parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Recalls reinforcements from a player when playerID is positive, and otherwise from a
    /// kingdom. With both defaults, a playerID of 0 sends kingdomId 0.
    /// </summary>
    public IEnumerator RecallReinforcements(int playerID, Response response, int kingdomId = 0)
    {
        JSONClass parameters = new JSONClass();
        if (playerID > 0)
        {
            parameters.Add("playerId", playerID);
        }
        else
        {
            parameters.Add("kingdomId", kingdomId);
        }

        bool finished = false;
        m_PomeloClient.request("city.cityHandler.recallReinforcements", parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Starts a rally from a message the caller has built, like StartMarch.
    /// </summary>
    public IEnumerator StartRally(JSONClass marchJson, Response response)
    {
        bool finished = false;
        m_PomeloClient.request("city.cityHandler.startRally", marchJson,
		                        delegate(JSONNode data)
                                {
                                    response.Set(data);
                                    finished = true;
                                }
                                );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Cancels a rally with an empty message, so no rally is named.
    /// </summary>
    public IEnumerator CancelStartRally(Response response)
    {
        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request("city.cityHandler.cancelRally", parameters,
             delegate(JSONNode data)
             {
                 response.Set(data);
                 finished = true;
             }
         );
        while (!finished) 
            yield return null;
    }

    /// <summary>
    /// Hires a knight, sending its uint id under knightId.
    /// </summary>
    public IEnumerator HireKnight(uint knightID, Response response)
    {
        JSONClass parameters = new JSONClass();

        parameters.Add("knightId", knightID);

        bool finished = false;
        m_PomeloClient.request("city.cityHandler.hireKnight", parameters,
                                delegate(JSONNode data)
                                {
                                    response.Set(data);
                                    finished = true;
                                }
                                );
        while (!finished)
            yield return null;
    }

	/// <summary>
	/// Fetches the leaderboard leaders. This and the power, resource and troops-killed fetches
	/// below send empty messages and differ only in route.
	/// </summary>
	public IEnumerator RequestLeaderboardsLeaders(Response response)
	{
		string route = "city.leaderboardHandler.getLeaderboards";
		
		JSONClass parameters = new JSONClass();

		bool finished = false;
		m_PomeloClient.request(route, parameters,
                            delegate(JSONNode data)
                            {
                                response.Set(data);
                                finished = true;
                            }
                            );
		while (!finished)
			yield return null;
	}

    public IEnumerator RequestPlayersByPower(Response response)
    {
        string route = "city.leaderboardHandler.getPlayersByPower";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );
        while (!finished)
            yield return null;
    }

	/// <summary>
	/// Fetches one leaderboard; the name goes under the key type.
	/// </summary>
	public IEnumerator RequestLeaderboard(string name, Response response)
	{
		string route = "city.leaderboardHandler.getLeaderboard";

		JSONClass parameters = new JSONClass();
        parameters.Add("type", name);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	public IEnumerator RequestAlliancesByPower(Response response)
	{
		string route = "city.leaderboardHandler.getAlliancesByPower";
		
		JSONClass parameters = new JSONClass();
        
		bool finished = false;
		m_PomeloClient.request(route, parameters,
                    delegate(JSONNode data)
                    {
                        response.Set(data);
                        finished = true;
                    }
                    );
		while (!finished)
			yield return null;
	}

    public IEnumerator RequestPlayersByResourcesGathered(Response response)
    {
        string route = "city.leaderboardHandler.getPlayersByResourcesGathered";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                    delegate(JSONNode data)
                    {
                        response.Set(data);
                        finished = true;
                    }
                    );
        while (!finished)
            yield return null;
    }

    public IEnumerator RequestAlliancesByResourcesGathered(Response response)
    {
        string route = "city.leaderboardHandler.getAlliancesByResourcesGathered";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                    delegate(JSONNode data)
                    {
                        response.Set(data);
                        finished = true;
                    }
                    );
        while (!finished)
            yield return null;
    }

    public IEnumerator RequestPlayersByTroopsKilled(Response response)
    {
        string route = "city.leaderboardHandler.getPlayersByTroopsKilled";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }
    
    public IEnumerator RequestAlliancesByTroopsKilled(Response response)
    {
        string route = "city.leaderboardHandler.getAlliancesByTroopsKilled";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }


    /// <summary>
    /// Marks a conversation read, sending its id under conversationId.
    /// </summary>
    public IEnumerator ReadConversation(int conversationId, Response response)
    {
        string route = "city.messagesHandler.readConversation";

        JSONClass parameters = new JSONClass();
        parameters.Add("conversationId", conversationId);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Marks a system message read by messageId.
	/// </summary>
	public IEnumerator ReadSystemMessage(int messageId, Response response)
	{
		string route = "city.messagesHandler.readSystemMessage";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("messageId", messageId);
		
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}
    
    /// <summary>
    /// Starts a conversation. recipientId is wrapped in JSONData; subject and body are sent as
    /// given.
    /// </summary>
    public IEnumerator StartConversation(int recipientId, string subject, string body, Response response)
    {
        string route = "city.messagesHandler.startConversation";

        JSONClass parameters = new JSONClass();
        parameters.Add("recipientId", new JSONData(recipientId));
        parameters.Add("subject", subject);
        parameters.Add("body", body);

        bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
    }

    /// <summary>
    /// Replies in a conversation. The id key here is conversation_id, whereas ReadConversation and
    /// LeaveConversation use conversationId.
    /// </summary>
    public IEnumerator ReplyToConversation(int conversationId, string body, Response response)
    {
        string route = "city.messagesHandler.replyToConversation";

        JSONClass parameters = new JSONClass();
        parameters.Add("conversation_id", conversationId);
        parameters.Add("body", body);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
    }
    
    /// <summary>
    /// Blocks a user by id; UnblockUser sends the same message on its own route.
    /// </summary>
    public IEnumerator BlockUser(int userId, Response response)
    {
        string route = "city.messagesHandler.blockUser";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("userId", userId);
        
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
    }

    public IEnumerator UnblockUser(int userId, Response response)
    {
        string route = "city.messagesHandler.unblockUser";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("userId", userId);
        
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
    }

	/// <summary>
	/// Creates an alliance from a name and acronym. CheckAllianceName and CheckAllianceAcronym send
	/// those same keys on their check routes.
	/// </summary>
	public IEnumerator CreateAlliance(string allianceName, string allianceAcronym, Response response)
	{
		string route = "city.allianceHandler.createAlliance";

		JSONClass parameters = new JSONClass();
		parameters.Add("name", allianceName);
		parameters.Add("acronym", allianceAcronym);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Removes an alliance member by memberId.
	/// </summary>
	public IEnumerator KickAllianceMember(int memberId, Response response)
	{
		string route = "city.allianceHandler.kick";

		JSONClass parameters = new JSONClass();
		parameters.Add("memberId", memberId);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Changes a member's rank; both ints are sent as given.
	/// </summary>
	public IEnumerator SetAllianceUserRank(int memberId, int newRank, Response response)
	{
		string route = "city.allianceHandler.setUserRank";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("memberId", memberId);
		parameters.Add("newRank", newRank);
		
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Sets the alliance status string.
	/// </summary>
	public IEnumerator SetAllianceStatus(string status, Response response)
	{
		string route = "city.allianceHandler.setStatus";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("status", status);
		
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Leaves the current alliance with an empty message.
	/// </summary>
	public IEnumerator LeaveAlliance(Response response)
	{
		string route = "city.allianceHandler.leave";

		JSONClass parameters = new JSONClass();

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Checks an acronym, sending it under acronym as CreateAlliance does.
	/// </summary>
	public IEnumerator CheckAllianceAcronym(string allianceAcronym, Response response)
	{
		string route = "city.allianceHandler.checkAcronym";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("acronym", allianceAcronym);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Checks a name, sending it under name as CreateAlliance does.
	/// </summary>
	public IEnumerator CheckAllianceName(string name, Response response)
	{
		string route = "city.allianceHandler.checkName";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("name", name);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Joins an alliance by numeric id. The overload below uses the same route but sends
	/// allianceAcronym instead of id.
	/// </summary>
	public IEnumerator RequestJoinAlliance(int id, Response response)
	{
		string route = "city.allianceHandler.join";
		
		JSONClass parameters = new JSONClass();
        parameters.Add("id", id);

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

	/// <summary>
	/// Joins an alliance by acronym.
	/// </summary>
	public IEnumerator RequestJoinAlliance(string allianceAcronym, Response response)
	{
		string route = "city.allianceHandler.join";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("allianceAcronym", allianceAcronym);
		
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

    /// <summary>
    /// Fetches the player's alliance through cityHandler rather than allianceHandler.
    /// </summary>
    public IEnumerator RequestGetAlliance(Response response)
    {
        string route = "city.cityHandler.getAlliance";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
            {
                response.Set(data);
                finished = true;
            }
        );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches joinable alliances with an empty message. The name search below uses
    /// allianceHandler.getByName with the key name instead.
    /// </summary>
    public IEnumerator RequestGetJoinAlliances(Response response)
    {
        string route = "city.cityHandler.getAlliances";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
            {
                response.Set(data);
                finished = true;
            }
        );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Searches joinable alliances by name.
    /// </summary>
    public IEnumerator RequestGetJoinAlliancesByName(string key, Response response)
    {
        string route = "city.allianceHandler.getByName";

        JSONClass parameters = new JSONClass();
        parameters.Add("name", key);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches the member list with an empty message.
    /// </summary>
    public IEnumerator RequestAllianceMembers(Response response)
    {
        string route = "city.cityHandler.getAllianceMembers";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

	/// <summary>
	/// Collects one alliance gift by uint id. ClearAllianceGift sends the same shape on the
	/// clearGift route.
	/// </summary>
	public IEnumerator CollectAllianceGift(uint id, Response response)
	{
		string route = "city.allianceHandler.collectGift";
		
		JSONClass parameters = new JSONClass();
		parameters.Add("id", id);
		
		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

    /// <summary>
    /// Clears one alliance gift by uint id.
    /// </summary>
    public IEnumerator ClearAllianceGift(uint id, Response response)
    {
        string route = "city.allianceHandler.clearGift";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("id", id);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }
    
    /// <summary>
    /// Clears expired gifts with an empty message, so no ids are named.
    /// </summary>
    public IEnumerator ClearOpenAndExpiredGifts(Response response)
    {
        string route = "city.allianceHandler.clearExpiredGifts";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches wonder titles. kingdomId is a string here, while AssignWonderTitle sends it as a
    /// number.
    /// </summary>
    public IEnumerator RequestGetWonderTitles(string kingdomId, Response response)
    {
        string route = "city.wonderHandler.getTitles";

        JSONClass parameters = new JSONClass();
        parameters.Add("kingdomId", kingdomId);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Assigns a title to a user; all three ints are wrapped in JSONData.
    /// </summary>
    public IEnumerator AssignWonderTitle(int kingdomId, int userId, int titleId, Response response)
    {
        string route = "city.wonderHandler.assignTitle";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("kingdomId", new JSONData(kingdomId));
        parameters.Add("userId", new JSONData(userId));
        parameters.Add("titleId", new JSONData(titleId));
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Renames the player through the changePlayerName route.
    /// </summary>
    public IEnumerator SetUserName(string name, Response response)
    {
        string route = "city.cityHandler.changePlayerName";

        JSONClass parameters = new JSONClass();
        parameters.Add("name", name);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Collects the secret gift with an empty message.
    /// </summary>
    public IEnumerator CollectSecretGift(Response response)
    {
        string route = "city.cityHandler.collectSecretGift";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Heals troops. troops is turned into its JSON text by ToString, so the server receives a
    /// string containing JSON rather than a nested object. instant is sent as a JSON boolean.
    /// </summary>
    public IEnumerator StartHeal(Response response, JSONClass troops, bool instantHeal) {
        bool finished = false;

        JSONClass cityMessage = new JSONClass();
        cityMessage.Add("troops", troops.ToString());
        cityMessage.Add("instant", new JSONData(instantHeal));

        m_PomeloClient.request ("city.cityHandler.startHeal", cityMessage,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        // Wait till it's been delivered
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Leaves a conversation, sending its id under conversationId.
    /// </summary>
    public IEnumerator LeaveConversation(int conversationId, Response response) {
        // Create the message
        bool finished = false;
        
        JSONClass parameters = new JSONClass();
        parameters.Add("conversationId", conversationId);
        
        m_PomeloClient.request("city.messagesHandler.leaveConversation", parameters,
                               delegate(JSONNode reportsResponse) {
            response.Set(reportsResponse);
            finished = true;
            
        });

        while(finished == false)
            yield return null;
    }

    /// <summary>
    /// Fetches the inbox with an empty message.
    /// </summary>
    public IEnumerator GetInbox(Response response) {
        bool finished = false;

        //Create the message
        JSONClass inboxMessage = new JSONClass();
        m_PomeloClient.request ("city.cityHandler.getInbox", inboxMessage,
                                delegate(JSONNode inboxResponse) {
            response.Set (inboxResponse);
            finished = true;
            
        });
        
            while(finished == false)
            yield return null;
    }

    /// <summary>
    /// Deletes messages. ids is the caller's array, and type names the list they belong to.
    /// </summary>
    public IEnumerator DeleteMessages(JSONArray messageIds, string type, Response response) {
        bool finished = false;

        JSONClass message = new JSONClass ();
        message.Add("ids", messageIds);
        message.Add("type", type);
        
        m_PomeloClient.request("city.messagesHandler.deleteMessages", message,
                 delegate(JSONNode cityResponse) {
            response.Set(cityResponse);
            finished = true;
            
        });
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Fetches the FAQ with an empty message.
    /// </summary>
    public IEnumerator GetFrequentlyAskedQuestions(Response response) {
        //Create the message
        bool finished = false;
        
        JSONClass faqMessage = new JSONClass();
        m_PomeloClient.request ("city.cityHandler.getFaq", faqMessage,
                                delegate(JSONNode faqResponse) {
            response.Set (faqResponse);
            finished = true;
            
        });
        
        while(finished == false)
            yield return null;
    }

    /// <summary>
    /// Fetches reports with an empty message.
    /// </summary>
    public IEnumerator GetReports(Response response) {
        //Create the message
        bool finished = false;

        JSONClass reportMessage = new JSONClass();
        m_PomeloClient.request ("city.cityHandler.getReports", reportMessage,
                                delegate(JSONNode reportsResponse) {
            response.Set (reportsResponse);
            finished = true;
            
        });
        
        while(finished == false)
            yield return null;
    }
    
    /// <summary>
    /// Marks a report read; reportId is wrapped in JSONData.
    /// </summary>
    public IEnumerator ReadReport(int reportId, Response response)
    {
        string route = "city.messagesHandler.readReport";

        JSONClass parameters = new JSONClass();
        parameters.Add("reportId", new JSONData(reportId));

		bool finished = false;
		m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
	}

    /// <summary>
    /// Validates a Facebook payment. The three Validate methods share one route and differ only in
    /// their keys: paymentId, purchaseData with signature, or receipt.
    /// </summary>
    public IEnumerator ValidateFacebookTransaction(string paymentId, Response response) {
        string route = "city.paymentsHandler.validateTransaction";

        JSONClass parameters = new JSONClass();
        parameters.Add("paymentId", paymentId);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Validates an Android purchase by sending its purchase data and signature strings.
    /// </summary>
    public IEnumerator ValidateAndroidTransaction(string purchaseData, string signature, Response response) {
        string route = "city.paymentsHandler.validateTransaction";

        JSONClass parameters = new JSONClass();
        parameters.Add("purchaseData", purchaseData);
        parameters.Add("signature", signature);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );
        while (!finished)
            yield return null;
    }
    
    /// <summary>
    /// Validates an iOS purchase by sending its receipt string.
    /// </summary>
    public IEnumerator ValidateIOSTransaction(string receipt, Response response) {
        string route = "city.paymentsHandler.validateTransaction";

        JSONClass parameters = new JSONClass();
        parameters.Add("receipt", receipt);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Links a Facebook account with its user id and access token.
    /// </summary>
    public IEnumerator LinkFacebookAccount(Response response, string facebookUserId, string facebookAccessToken)
    {
        string route = "city.facebookHandler.connect";

        JSONClass parameters = new JSONClass();
        parameters.Add("facebookUserId", facebookUserId);
        parameters.Add("facebookAccessToken", facebookAccessToken);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
			delegate(JSONNode data)
		   {
			   response.Set(data);
			   finished = true;
		   }
		);
		while (!finished)
			yield return null;
    }

    /// <summary>
    /// Unlinks Facebook with an empty message.
    /// </summary>
    public IEnumerator DisconnectFacebookAccount(Response response)
    {
        string route = "city.facebookHandler.disconnect";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
            delegate(JSONNode data)
        {
            response.Set(data);
            finished = true;
        }
        );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Chooses which account to keep after linking, sending the selected id under account.
    /// </summary>
    public IEnumerator ChooseFacebookLinkAccount(Response response, string selectedAccountId)
    {
        string route = "city.facebookHandler.selectAccount";

        JSONClass parameters = new JSONClass();
        parameters.Add("account", selectedAccountId);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Sets a referral code; the parameter is sent under referralCode.
    /// </summary>
    public IEnumerator SetReferrer(Response response, string refferalCode)
    {
        string route = "city.facebookHandler.setReferrer";

        JSONClass parameters = new JSONClass();
        parameters.Add("referralCode", refferalCode);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches referrals with an empty message.
    /// </summary>
    public IEnumerator GetReferrals(Response response)
    {
        string route = "city.facebookHandler.getReferrals";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Links a Google Play account with its user id and access token, mirroring
    /// LinkFacebookAccount.
    /// </summary>
    public IEnumerator LinkGooglePlayAccount(Response response, string googlePlayUserId, string googlePlayAccessToken)
    {
        string route = "city.googlePlayHandler.connect";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("googlePlayUserId", googlePlayUserId);
        parameters.Add("googlePlayAccessToken", googlePlayAccessToken);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Unlinks Google Play with an empty message.
    /// </summary>
    public IEnumerator DisconnectGooglePlayAccount(Response response)
    {
        string route = "city.googlePlayHandler.disconnect";
        
        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Chooses which Google Play account to keep, sending it under account.
    /// </summary>
    public IEnumerator ChooseGooglePlayLinkAccount(Response response, string selectedAccountId)
    {
        string route = "city.googlePlayHandler.selectAccount";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("account", selectedAccountId);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Switches the Google Play account with an empty message.
    /// </summary>
    public IEnumerator SwitchGooglePlayAccount(Response response)
    {
        string route = "city.googlePlayHandler.switchAccount";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Logs a Facebook invite. The caller's node is sent as the whole message, with nothing added.
    /// </summary>
    public IEnumerator SetFBReferrer(JSONNode data, Response response) {
        bool finished = false;
        
        m_PomeloClient.request ("city.facebookHandler.logInviteRequest", data,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        while (finished == false)
            yield return null;
    }

    /// <summary>
    /// Fetches gold sent with an empty message.
    /// </summary>
    public IEnumerator RequestGoldSent(Response response)
    {
        string route = "city.facebookHandler.getGoldSent";
        
        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Sends gold to the given users under fbUsers, together with the sender's name under fbName.
    /// </summary>
    public IEnumerator SendGold(JSONArray users, string myFBUserName, Response response) {
        bool finished = false;
        JSONClass message = new JSONClass ();
        message.Add("fbUsers", users);
        message.Add("fbName", myFBUserName);
        
        m_PomeloClient.request ("city.facebookHandler.sendGold", message,
                                delegate(JSONNode cityResponse) {
            response.Set (cityResponse);
            finished = true;
            
        }
        );
        
        while(finished == false)
            yield return null;
    }

    /// <summary>
    /// Collects received gold with an empty message.
    /// </summary>
    public IEnumerator CollectGoldReceived(Response response)
    {
        string route = "city.facebookHandler.collectGoldReceived";
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches the alliance event history. The user and kingdom histories below use cityHandler
    /// routes instead.
    /// </summary>
    public IEnumerator GetAllianceEventHistory(Response response) {
        string route = "city.allianceHandler.getEventsHistory";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                    );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches the player's own event history.
    /// </summary>
    public IEnumerator GetUserEventHistory(Response response)
    {
        string route = "city.cityHandler.getEventsHistory";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches the kingdom event history.
    /// </summary>
    public IEnumerator GetKvKEventHistory(Response response)
    {
        string route = "city.cityHandler.getKingdomEventsHistory";
        
        JSONClass parameters = new JSONClass();
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Fetches alliance event members with an empty message.
    /// </summary>
    public IEnumerator GetAllianceEventMembers(Response response) {
        string route = "city.allianceHandler.eventMembers";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                    );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Same as GetAllianceEventMembers, on the kvk route.
    /// </summary>
    public IEnumerator GetAllianceKVKEventMembers(Response response) {
        string route = "city.allianceHandler.kvkEventMembers";

        JSONClass parameters = new JSONClass();

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                   delegate(JSONNode data)
                   {
                       response.Set(data);
                       finished = true;
                   }
                    );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Redeems a coupon, sending the code under code.
    /// </summary>
    public IEnumerator ConsumeCoupon(Response response, string couponCode)
    {
        string route = "city.couponsHandler.validate";
        
        JSONClass parameters = new JSONClass();
        parameters.Add("code", couponCode);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }
    
    /// <summary>
    /// Collects a daily subscription reward for the given packId.
    /// </summary>
    public IEnumerator CollectDailySubscription(Response response, string packId)
    {
        string route = "city.cityHandler.collectDailySubscription";

        JSONClass parameters = new JSONClass();
        parameters.Add("packId", packId);

        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Sends the caller's stats object as the whole message on the tracking route.
    /// </summary>
    public IEnumerator SendGooglePlayerStats(JSONClass stats, Response response)
    {   
        bool finished = false;

        
        m_PomeloClient.request("city.trackingHandler.logGooglePlayServices", stats,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );

        while (!finished)
            yield return null;
    }

    //if @isAlliance=true - this method sets countryCode of allliance
    public IEnumerator SetCountryCode(string countryCode, Response response, bool isAlliance = false)
    {
        // Picks the route once: city for the player, alliance when isAlliance is true. Both routes
        // use the same code key.
        string route = "city.cityHandler.setCountryCode";
        if (isAlliance)
        {
            route = "city.allianceHandler.setCountryCode";
        }
        
        JSONClass parameters = new JSONClass();
        parameters.Add("code", countryCode);
        
        bool finished = false;
        m_PomeloClient.request(route, parameters,
                               delegate(JSONNode data)
                               {
                                   response.Set(data);
                                   finished = true;
                               }
                               );
        while (!finished)
            yield return null;
    }

    /// <summary>
    /// Disconnects and forgets the socket. A second call does nothing because of the null check.
    /// Afterwards, requests need Init again, since they use m_PomeloClient without a null check.
    /// </summary>
    public void Release() { 
        if (m_PomeloClient != null) {
            m_PomeloClient.disconnect();
            m_PomeloClient = null;
        }
    }
    
}
