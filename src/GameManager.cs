/*
 * Runs the game's top-level lifecycle as a singleton MonoBehaviour. Awake registers the first
 * instance, and Start blocks the UI, starts initialisation through InitGame and fades the city in
 * once both background textures have loaded from an asset bundle. Connection health is watched
 * from several sides (reachability status changes, a heartbeat polled every 60 frames, a
 * master-server check every 360 frames, and app pause and resume), and these either show a
 * no-connection or kicked modal or restart InitGame. Work passed to ScheduleTask, as in
 * OnSocketConnectionClosed, goes into a lock-guarded queue that Update drains one task per frame.
 * ResetData wipes cached city, research, queue and march state, and InitGameFinished sets the
 * flags that gate reconnection.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Random = UnityEngine.Random;

using I2.Loc;
using SimpleJson;
using PlayerPrefs = UnityEngine.PlayerPrefs;


using VoxelBusters.NativePlugins;

public partial class GameManager : MonoBehaviour
{
    #region Global Variables

    private RequestManager m_RequestManager;
    private Game m_GameInstance;

    private bool onHelpRequest;

    /// <summary>
    /// Static, so these dates are shared by the whole process and survive ResetData, which does not
    /// touch them.
    /// </summary>
    public static DateTime dateForDailyQuestsRefresh;
    public static DateTime dateForAllianceQuestsRefresh;
    public static DateTime dateForVipQuestsRefresh;
    public static DateTime eventFinishDate;
    public static UIPanel activeView;
    /// <summary>
    /// Taken from the city view's tiles in Start; ResetData walks it and empties each non-null
    /// tile.
    /// </summary>
    public static GameObject[] cityTiles;
    /// <summary>
    /// Filled from the city view in Start, then replaced by ResetData with a fresh array of 53
    /// empty slots.
    /// </summary>
    public static Building[] buildingTiles;

    public static string serverIp;

    [HideInInspector] public WorldTile activeKingdomTile;
    
    [HideInInspector] public March lastSelectedMarch;

    private UIPanel cityView;
    private UIWidget walls;

    public bool isUpdateVersionPopUpVisible;

    #endregion

    #region Framework Components And Game Settings

    public AoLEnvironment gameSettings;
    public UIComponentsSpecific uiComponentsSpecific;
    public UIComponents uiComponents;
    public UIScripts uiScripts;
    public UIWindows uiWindows;
    public UIModals uiModals;
    public UIFonts uiFont;
    public UIAnimations uiAnimations;

    #endregion
    #region Automatic Properties

    /// <summary>
    /// Set only by the first GameManager to run Awake; a later instance leaves it as it is, so
    /// Instance keeps pointing at the first.
    /// </summary>
    private static GameManager m_Instance;

    public static GameManager Instance { get { return m_Instance; } }

    //quests
    public CityQuest recommendedQuest;

    #endregion

    //actions
    public GameManager.QueueAction ExecuteAfterHideAll;

    /// <summary>
    /// Static events outlive any GameManager instance, so a subscriber stays attached until it
    /// removes its own handler.
    /// </summary>
    public static event Action<uint> UpdateGoldAmount;
    public static event Action<int> UpdateUnreadMessages;
    public static event Action<int> UpdateCompletedQuests;
    public static event Action<int> UpdateAvailableQuests;
    public static event Action UpdateAlliancePoints;
    public static event Action UpdateEventPoints;
    public static event Action<JSONNode> UpdateResources;
    public static event Action<JSONClass> UpdateMessages;
    public static event Action<JSONClass> UpdateSystemMessages;
    public static event Action<User> InitUser;
    public static event Action<List<AllianceMember>> UpdateAllianceMembers;
    public static event Action<Alliance> UpdateAlliance;
    public static event Action<List<Alliance>> UpdateJoinAlliances;
    public static event Action<bool> UpdateUserName;
    public static event Action<List<AllianceMember>> UpdateLeaderboardDetails;

    public static event Action UpdateActiveMarchesViews;
    public static event Action UpdateInjuredTroops;
    public static event Action UpdateDailyQuests;
    public static event Action UpdateAllianceQuests;
    public static event Action UpdateVipQuests;
    public static event Action UpdatePlayerItemsViews;
    public static event Action QueuedUpdates;
    public static event Action UpdateHelpRequestsView;
    public static event Action UpdateIncomingMarches;
    public static event Action<JSONNode> UpdateLeaderboardsLeaders;
    public static event Action UpdateHeroSkillPoints;
    public static event Action UpdateReinforcements;
    public static event Action UpdateMarchMenu;
    public static event Action UpdateRally;
    public static event Action<uint> UpdateRallyMember;
    public static event Action UpdateKnight;
    public static event Action UpdateStorePacks;
    public static event Action UpdateAllianceGifts;
    public static event Action UpdateAllianceGiftLevel;
    public static event Action UpdateWonderTitles;
    public static event Action ForcedBuyButtonUpdate;

    public List<CityQuest> cityQuests = new List<CityQuest>();
    public List<DailyQuest> dailyQuests = new List<DailyQuest>();
    public List<AllianceQuest> vipQuests = new List<AllianceQuest>();
    public List<AllianceQuest> allianceQuests = new List<AllianceQuest>();
    public List<FBGoldReceived> fbGoldReceived = new List<FBGoldReceived>();
    public Dictionary<int, BlockedUser> blockedUsers = new Dictionary<int, BlockedUser>();

    public List<Troop> troops = new List<Troop>();

    /// <summary>
    /// Update runs at most one queued task per frame and ResetData empties the queue, both under
    /// _queueLock, so adding and draining never overlap.
    /// </summary>
    private Queue<Task> TaskQueue = new Queue<Task>();
    private object _queueLock = new object();

    public Dictionary<int, float> equipmentSkills = new Dictionary<int, float>();

    [Header("Player side configuration")]
    public PlayerSideAssets playserSide;


    #region March Cache

    private List<PlayerGatheringCacheResource> m_PlayerGatheringsInfo = new List<PlayerGatheringCacheResource>();

    public List<PlayerMarchCacheResource> PlayerMarchesInfo { get { return m_PlayerMarchesInfo; } }
    public List<PlayerGatheringCacheResource> PlayerGatheringsInfo { get { return m_PlayerGatheringsInfo; } }
    public List<IncomingMarch> PlayerIncomingMarches { get { return m_PlayerIncomingMarches; } }

    List<PlayerMarchCacheResource> m_PlayerMarchesInfo = new List<PlayerMarchCacheResource>();
    List<IncomingMarch> m_PlayerIncomingMarches = new List<IncomingMarch>();

    #endregion

    /// <summary>
    /// Makes OnApplicationPause skip its first call whatever the pause status, so that call neither
    /// reinitialises the game nor releases the connection.
    /// </summary>
    bool ignoreFirstOnApplicationPause = true;
    /// <summary>
    /// Latch for the heartbeat check in Update: after one missed heartbeat reports a closed
    /// connection it turns false, so the report is not repeated every 60 frames until ResetData
    /// sets it back to true.
    /// </summary>
    private bool m_InternetIsPresent = true;

    protected string lastResponse = string.Empty;

    #region APPLICATION LIFECYCLE EVENTS

    private Dictionary<string, bool> mUnlockedAchievements = new Dictionary<string, bool>();
    SimpleJson.JSONClass stats = new SimpleJson.JSONClass();

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("--------------->>>>> application PAUSE BEFORE");
        if (ignoreFirstOnApplicationPause)
        {
            ignoreFirstOnApplicationPause = false;
            return;
        }

        // Resuming: the game is rebuilt from scratch with InitGame, unless a Facebook sign-up, the
        // store, a purchase or a menu that may have sent the player out of the app is still open.
        if (pauseStatus == false)
        {
            if (!m_RequestManager.fbIsSigningUp && !Instance.uiModals.facebookModal.gameObject.activeSelf)
            {
                if (!IAPStoreManager.Instance.IsTransactionInProgress && !Instance.uiWindows.store.gameObject.activeSelf
                    && !Instance.uiWindows.moreWindows.gameObject.activeSelf && !Instance.uiScripts.uiMoreMenu.gameObject.activeSelf
                    && !Instance.uiWindows.signInOverlay.gameObject.activeSelf)
                {
                    Debug.Log("----------------------------->>> REINIT GAME App Pause");
                    // An onboarding step left open would sit over the freshly initialised UI, so
                    // it is hidden first.
                    if (Instance.uiScripts.uiOnboardingHolder.curentOnboarding.gameObject.activeSelf)
                    {
                        Instance.uiScripts.uiOnboardingHolder.curentOnboarding.gameObject.SetActive(false);
                    }

                    // The master-server check and InitGame are started one after the other here,
                    // not chained through a callback as in NetStatusChanged.
                    RequestManager.Instance.CheckConnectionToMasterServer();
                    Instance.uiModals.noInternetConnectionModal.SetActive(false);
                    Instance.InitGame();
                }
            }
        }
        else
        {
            // Pausing: under the same exceptions as on resume, input is blocked, the connection is
            // released and the window stack is cleared, so the resume branch starts from an empty
            // UI.
            if (!m_RequestManager.fbIsSigningUp && !Instance.uiModals.facebookModal.gameObject.activeSelf)
            {
				if (!IAPStoreManager.Instance.IsTransactionInProgress && !Instance.uiWindows.store.gameObject.activeSelf
					&& !Instance.uiWindows.moreWindows.gameObject.activeSelf && !Instance.uiScripts.uiMoreMenu.gameObject.activeSelf
					&& !uiWindows.signInOverlay.gameObject.activeSelf)
				{
	                BlockUI();
	                Debug.Log("--------------------------- Releasing connection ");
	                m_RequestManager.Release();
	                UIWindow.ShowClean();
				}
            }
            // Onboarding is hidden on every pause, even when one of the exceptions above skipped
            // the release.
            if (Instance.uiScripts.uiOnboardingHolder.curentOnboarding.gameObject.activeSelf)
            {
                Instance.uiScripts.uiOnboardingHolder.curentOnboarding.gameObject.SetActive(false);
            }
        }
    }

    #endregion
    


    #region IOS Unity BUG WORK AROUND FOR BLACK SCREEN INPUT( BUG `Z` IS THE RESULT!! )

    private Coroutine bugUserRefrenceCoroutine;
    
    public int refreshCycles;

    int retryValidateNo = 0; 

    /// <summary>
    /// Only one refresh runs at a time, and only on iPhone; calls made while one is pending are
    /// dropped.
    /// </summary>
    private void BugUserForInput()
    {
        if (bugUserRefrenceCoroutine == null && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            bugUserRefrenceCoroutine = StartCoroutine(IBugUserForInput());
        }
    }

    private IEnumerator IBugUserForInput()
    {
        // Waiting for the end of frame lets the current frame finish drawing before the UI root is
        // switched off and on, which rebuilds the NGUI hierarchy.
        yield return new WaitForEndOfFrame();
        uiComponents.uiRoot.SetActive(false);
        uiComponents.uiRoot.SetActive(true);
        // Clearing the handle lets the next BugUserForInput call start a new refresh.
        bugUserRefrenceCoroutine = null;
    }


    #endregion

    #region IOS Option

    public static bool IsSnowFXOn {
        get {
            // A missing key defaults to on and is stored, so later reads find it.
            if (!PlayerPrefs.HasKey("isSnowFXOn")) {
                PlayerPrefs.SetString("isSnowFXOn", Convert.ToString(true));
            }
            // The value is kept as the string form of a bool and parsed back with
            // Convert.ToBoolean.
            return Convert.ToBoolean(PlayerPrefs.GetString("isSnowFXOn"));
        }
        set {
            PlayerPrefs.SetString("isSnowFXOn", Convert.ToString(value));
            PlayerPrefs.Save();
        }
    }

    #endregion

    #region Normal Implementation

    /// <summary>
    /// Waits frame by frame until BundleManager exists and is ready, loads the bundle only if it is
    /// not loaded yet, then waits for it before reading the asset. If the asset comes back null the
    /// callback is never invoked, so a caller waiting on the callback waits forever.
    /// </summary>
    public IEnumerator LoadCityBackground(string assetBundleName, string assetName, Action<object> callback)
    {
        while (BundleManager.Instance == null)
        {
            yield return null;
        }

        while (!BundleManager.Instance.isReady)
        {
            yield return null;
        }

        if (!BundleManager.Instance.IsBundleLoaded(assetBundleName))
        {
            BundleManager.Instance.LoadBundle(assetBundleName);
        }

        while (!BundleManager.Instance.IsBundleLoaded(assetBundleName))
        {
            yield return null;
        }

        UnityEngine.Object asset = BundleManager.Instance.GetAssetFromBundle(assetBundleName, assetName);
        if (asset != null)
        {
            callback(asset);
        }
    }

    /// <summary>
    /// For right-to-left languages the main camera's projection is mirrored horizontally; otherwise
    /// it is restored to the default.
    /// </summary>
    public void CheckIfRTL(bool forceRefresh = false)
    {
        if (LocalizationManager.IsRight2Left)
        {
            // Resetting first keeps repeated calls from stacking: two flips in a row without a
            // reset would multiply x by -1 twice and undo the mirroring.
            Camera.main.ResetProjectionMatrix();
            Matrix4x4 projection = Camera.main.projectionMatrix;
            projection *= Matrix4x4.Scale(new Vector3(-1f, 1f, 1f));
            Camera.main.projectionMatrix = projection;
            // Toggling the UI root makes NGUI redraw under the new projection.
            uiComponents.uiRoot.SetActive(false);
            uiComponents.uiRoot.SetActive(true);
        }
        else
        {
            Camera.main.ResetProjectionMatrix();
        }

        if (forceRefresh)
        {
            uiComponents.uiRoot.SetActive(false);
            uiComponents.uiRoot.SetActive(true);
        }
    }

    void Awake()
    {
        // Runs on every GameManager's Awake, before the singleton check.
        CheckIfRTL();
        if (m_Instance == null)
        {
            m_Instance = this;
            m_GameInstance = Game.Instance;
        }
    }

    /// <summary>
    /// Every status other than NetVerified either shows the no-connection modal or, in the default
    /// case, shows it only until the game has been initialised.
    /// </summary>
    public void NetStatusChanged (InternetReachabilityVerifier.Status newStatus)
    {
        switch (newStatus) {
        case InternetReachabilityVerifier.Status.Offline:
        case InternetReachabilityVerifier.Status.PendingVerification:
        case InternetReachabilityVerifier.Status.Error:
        case InternetReachabilityVerifier.Status.Mismatch:
            uiModals.noInternetConnectionModal.gameObject.SetActive(true);
            break;
        case InternetReachabilityVerifier.Status.NetVerified:
            uiModals.noInternetConnectionModal.gameObject.SetActive(false);

            // Skipped while a game is already initialised or initialising, so a verified
            // connection never starts a second InitGame; here InitGame waits for the master-server
            // check's callback.
            if (!isGameInit && !isInitialising) {
                RequestManager.Instance.CheckConnectionToMasterServer(null, () => {
                    Instance.InitGame ();
                });
            }
            break;
        default:
            uiModals.noInternetConnectionModal.gameObject.SetActive(!isGameInit);
            break;
        }
    }

    void Start()
    {
        InternetReachabilityVerifier.Instance.statusChangedDelegate += NetStatusChanged;	

        // Input stays blocked from here through InitGame.
        BlockUI();

        if (SoundManager.Instance != null) {
            SoundManager.Instance.PlayInGameMusic();
        }
            
        // Both arrays are read from the city view before InitGame, which starts filling the city.
        cityTiles = uiScripts.uiCityView.tiles;
        buildingTiles = uiScripts.uiCityView.buildings;

        Debug.Log("----------------------------->>> REINIT GAME ->> App Start " + DateTime.Now);
        // Cleared so the heartbeat check in Update runs again.
        userHasBeenKicked = false;
        InitGame ();



        // Found by object name; if either object is renamed, Find returns null and GetComponent
        // throws.
        cityView = GameObject.Find("City View - Scroll View").transform.GetComponent<UIPanel>();
        walls = GameObject.Find("Tile 1").GetComponent<UIWidget>();


        StartCoroutine(LoadCityBackgrounds());

    }
    

    private IEnumerator LoadCityBackgrounds() {

        // City and walls stay invisible until both backgrounds are applied.
        walls.alpha = 0;
        cityView.alpha = 0;

        while (!BundleManager.Instance.isReady) {
            yield return null;
        }

        // Rural then urban load in a chain, and only the urban callback reveals the city, so if
        // either asset is missing the city view keeps alpha 0.
        StartCoroutine(Instance.LoadCityBackground("city_background", "city_bg_rural", (object ruralTxt) => {
            GameObject.Find("City View Background/Rural").transform.GetComponent<UITexture>().mainTexture = ruralTxt as Texture;

            StartCoroutine(Instance.LoadCityBackground("city_background", "city_bg_urban", (object urbanTxt) => {
                GameObject.Find("City View Background/Urban").transform.GetComponent<UITexture>().mainTexture = urbanTxt as Texture;

                StartCoroutine(ShowCityAndWalls());
            }));
        }));
    }

    private IEnumerator ShowCityAndWalls() {
        // Brief delay after the textures are set before the city and walls become visible.
        yield return new WaitForSeconds(0.3f);
        cityView.alpha = 1;
        walls.alpha = 1;
    }


    /// <summary>
    /// Ignored while initialising, so a drop during InitGame does not show a modal; otherwise the
    /// state flags and modals are changed inside a queued task that Update runs.
    /// </summary>
    public void OnSocketConnectionClosed(bool isKicked = false)
    {        
        if (!isInitialising)
        {
            ScheduleTask(new Task(delegate {
                isConnectionClosed = true;
                isGameInit = false;
                // A kick shows the kicked-from-server modal; any other close shows the
                // no-connection modal, and either one is activated only if not already showing.
                if (isKicked)
                {
                    if (!uiModals.uiKickedFromServer.gameObject.activeSelf)
                    {
                        Instance.uiModals.uiKickedFromServer.SetActive(true);
                    }
                }
                else
                {
                    if (!uiModals.noInternetConnectionModal.gameObject.activeSelf)
                    {
                        uiModals.noInternetConnectionModal.SetActive(true);
                    }                
                }
            }));
        }   
    }

    #endregion

    #region Build server info

    private int m_NrOfRequestsForBottomLoader = 0;

    #endregion

    void OnApplicationQuit()
    {
        // Flagged before the release, so code reached from the release can tell that the app is
        // quitting.
        isShuttingDown = true;
        m_RequestManager.Release();
    }
    
    private void OnEnable() {
        NetworkConnectivity.NetworkConnectivityChangedEvent += OnNetworkConnectivityEvent;
    }
    
    private void OnDisable() {
        NetworkConnectivity.NetworkConnectivityChangedEvent -= OnNetworkConnectivityEvent;
    }
    
    private void OnNetworkConnectivityEvent(bool connectionStatus)
    {
        Debug.Log("[STATUS] Internet connection: "+connectionStatus);
    }


    private const int maxFailRetry = 2;
    private int currentRetries = 0;
    bool mAuthenticating;
    
    void Update ()
    {
        lock(_queueLock)
        {
            if (TaskQueue.Count > 0)
            {
                // The task runs while the lock is still held, so a long task also keeps other
                // callers of ScheduleTask or ResetData waiting for the lock.
                TaskQueue.Dequeue()();
            }   
        }
        
        // Every 60th frame, about once a second at 60 fps, the heartbeat is polled unless the user
        // was kicked.
        if (Time.frameCount % 60 == 0)
        {
            if (m_RequestManager != null && !userHasBeenKicked)
            {
                bool isServerRunning = m_RequestManager.CheckForServerHeartbeat();
				// Fires only on the change from connected to missing heartbeat, because of the
				// latch set below.
				if (!isServerRunning && m_InternetIsPresent)
                {
                    OnSocketConnectionClosed();
					m_InternetIsPresent = isServerRunning;
                }
            }
            // A pending help request makes the help-all button appear on the next 60th-frame pass,
            // not right away.
            if (onHelpRequest)
            {
                onHelpRequest = false;
                NGUITools.SetActive(uiComponents.helpAllButton, true);
            }
        }
        // Every 360th frame the master server is checked again, but not while the no-connection
        // modal is showing.
        if (Time.frameCount % 360 == 0 && m_RequestManager != null && !Instance.uiModals.noInternetConnectionModal.activeSelf)
        {
            m_RequestManager.CheckConnectionToMasterServer();
        }


    }


    private int noOfChecks = 0;

    /// <summary>
    /// Clears the previous session's state before a new initialisation: city tiles, researches,
    /// pending tasks, queues, marches, progress flags and session-only UI.
    /// </summary>
    public void ResetData()
    {
        foreach (GameObject cityTile in cityTiles)
        {
            if (cityTile != null)
            {
                // Uses the first UICityTile among the tile's children, inactive ones included; a
                // tile without one throws here.
                UICityTile bt = cityTile.GetComponentsInChildren<UICityTile>(true)[0];
                bt.SetTileEmpty();
            }
        }

        // Index 0 is set explicitly and then every research type's index is given a fresh
        // Research(0, 0).
        m_GameInstance.Researches[0] = new Research(0, 0);
        foreach (ResearchTypes.Type researchType in Enum.GetValues(typeof(ResearchTypes.Type)))
        {
            m_GameInstance.Researches[(int)researchType] = new Research(0, 0);
        }

        lock(_queueLock)
        {
            if (TaskQueue.Count > 0)
            {
                TaskQueue.Clear();   
            }
        }
        
        uiScripts.uiQueue.ClearQueue();
        // A new list object is assigned, so anyone still holding the list from
        // PlayerIncomingMarches keeps the old entries.
        m_PlayerIncomingMarches = new List<IncomingMarch>();
        m_GameInstance.ResetGameData();
        AccountManager.ResetData();
        uiScripts.uiQueue.ResetData();
        buildingTiles = new Building[53];
        isTrainingTroopsInProgress = false;
        isBuildingInProgress = false;
        isBuildingType = BuildingsTypes.NONE;
        isResearchInProgress = false;
        isDailyQuestInProgress = false;
        isAllianceQuestInProgress = false;
        isVipQuestInProgress = false;
        isHealingTroopsInProgress = false;
        isUpdateVersionPopUpVisible = false;
        onHelpRequest = false;
		m_InternetIsPresent = true;
        activeTileId = -1;
        m_GameInstance.InAppPurchaseStoreItems = new List<IAPStoreProduct>();
        m_GameInstance.Bookmarks = new List<Bookmark>();
        Game.Instance.StorePacks = new JSONArray();
        if (MarchManager.Instance != null)
        {
            MarchManager.Instance.ClearMarches();   
        }
        // The iOS UI root refresh runs after the reset so the emptied UI is redrawn.
        BugUserForInput();

        NGUITools.SetActive(uiComponents.kingdomView, false);
        NGUITools.SetActive(uiComponents.helpAllButton, false);
        NGUITools.SetActive(uiComponents.marchMenuButton, false);
        uiScripts.uiChatPreview.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// isGameInit and isConnectionClosed change only on success, but isInitialising is cleared in
    /// every case, so NetStatusChanged and OnSocketConnectionClosed can act again after a failed
    /// attempt.
    /// </summary>
    void InitGameFinished(bool finishedOK)
    {
        if (finishedOK)
        {
            isGameInit = true;
            isConnectionClosed = false;
            QuickActionsHandler.Instance.HandleShortcut();

            VideoAdHandler.CheckForVideoAdsCallback();
        }
        isInitialising = false;
        
    }

    private Coroutine m_InitGameCoroutine;

    /// <summary>
    /// Only one initialisation runs at a time: a coroutine still running from an earlier call is
    /// stopped before IInitGame is started again.
    /// </summary>
    public void InitGame(LoginParams loginParams = null, bool showBlockUI = true)
    {
        if (m_InitGameCoroutine != null)
        {
            StopCoroutine(m_InitGameCoroutine);
        }
        m_InitGameCoroutine = StartCoroutine(IInitGame(loginParams, showBlockUI));
    }
}
