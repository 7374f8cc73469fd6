// The game state singleton. Resources come from GameManager.UpdateResources (onRefreshResources):
// {"<resourceType>": {"amount", "capacity", "income", "upkeep"}} with the ResourcesTypes ids; income and upkeep per hour.
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using UnityEngine;
using IAPProduct = Prime31.IAPProduct;

public class Game
{
	/// <summary>
	/// Which chat channel is active; each one has its own history list and joined/started-join
	/// flags below.
	/// </summary>
	public enum Chatroom
	{
		Kingdom,
		Alliance,
		Language
	}

	public enum ConnectivityPriority
	{
		GooglePlay,
		Facebook
	}

	public enum RateMyAppBehaviour
	{
		Intrusive
	}

	public class LandmarkBonus
	{
		public uint BonusID;
		public uint BonusValue;
	}

	/// <summary>
	/// Client-side estimate of one resource, extrapolated from the last server snapshot at the net
	/// hourly rate.
	/// </summary>
	public class Resource
	{
		/// <summary>
		/// Amount as of m_UpdatedAt; the Amount getter extrapolates from this snapshot.
		/// </summary>
		private ulong m_Amount;
		private DateTime m_UpdatedAt;

		public Resource(int type)
		{
			Name = ResourcesTypes.GetMapGatherResourceType(type).ToString();
			// With a zero snapshot and zero rates, a resource that has never been Set reports 0.
			m_UpdatedAt = DateTime.UtcNow;
		}

		public string Name { get; private set; }
		public long Capacity { get; private set; }
		public long OverallHourlyIncome { get; private set; }
		public long Upkeep { get; private set; }

		/// <summary>
		/// Example: snapshot 1000, income 600, upkeep 100 (net 500), 0.5 h elapsed gives 1250,
		/// capped to 1200 if Capacity is 1200.
		/// </summary>
		public ulong Amount
		{
			get
			{
				long net = OverallHourlyIncome - Upkeep;
				double hours = (DateTime.UtcNow - m_UpdatedAt).TotalHours;
				double amount = m_Amount + net * hours;
				// Growth stops at Capacity, but Math.Max keeps a stock already above Capacity from
				// being pulled down; losses have no cap here.
				if (net > 0)
				{
					amount = Math.Max(m_Amount, Math.Min(amount, Capacity));
				}
				// A negative result, e.g. 100 with net -300 after 1 h, floors to 0 before the
				// unsigned cast.
				return amount > 0 ? (ulong)amount : 0;
			}
		}

		/// <summary>
		/// Replaces the whole snapshot and restarts the clock, so extrapolation starts again from
		/// the server's figures.
		/// </summary>
		public void Set(JSONNode data)
		{
			m_Amount = ConvertJson.To_UInt64(data.GetValue("amount"));
			Capacity = ConvertJson.ToInt64(data.GetValue("capacity"));
			OverallHourlyIncome = ConvertJson.ToInt64(data.GetValue("income"));
			Upkeep = ConvertJson.ToInt64(data.GetValue("upkeep"));
			m_UpdatedAt = DateTime.UtcNow;
		}
	}

	/// <summary>
	/// Number of slots in KingdomLandmarks.
	/// </summary>
	private const int KINGDOM_LANDMARKS = 8;

	private static Game m_Instance;

	/// <summary>
	/// Created lazily on first access; creation subscribes to resource updates, so updates raised
	/// before anything reads Instance are not received.
	/// </summary>
	public static Game Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new Game();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Static tables shared by the process: ResetGameData clears AllianceGifts and LandmarkBonuses
	/// and rebuilds KingdomLandmarks, but leaves constructionMaxLevel, VIPLevels and WonderTitles
	/// as they are.
	/// </summary>
	public static int constructionMaxLevel;
	public static Dictionary<uint, AllianceGiftItem> AllianceGifts = new Dictionary<uint, AllianceGiftItem>();
	public static Landmark[] KingdomLandmarks = NewKingdomLandmarks();
	public static Dictionary<uint, LandmarkBonus> LandmarkBonuses = new Dictionary<uint, LandmarkBonus>();
	public static Dictionary<uint, VipLevel> VIPLevels = new Dictionary<uint, VipLevel>();
	public static Dictionary<uint, WonderTitle> WonderTitles = new Dictionary<uint, WonderTitle>();

	/// <summary>
	/// Resource type id -&gt; Resource, filled on demand by getResource.
	/// </summary>
	private Dictionary<int, Resource> m_Resources = new Dictionary<int, Resource>();
	/// <summary>
	/// Kept non-null by setHelpsRequested and ResetGameData, so Add, Remove and Count need no null
	/// check.
	/// </summary>
	private JSONArray m_HelpRequests = new JSONArray();
	/// <summary>
	/// 1 plus extra march slots from research, set by UpdateMarchesCapacity and reset to 0 by
	/// ResetGameData.
	/// </summary>
	private int m_MarchesCapacity;

	public User User;
	public TimeSpan TimeOffset;
	/// <summary>
	/// One entry per ResearchTypes.Type value; the constructor fills each with Research(0, 0), so
	/// no entry is null.
	/// </summary>
	public Research[] Researches = new Research[Enum.GetValues(typeof(ResearchTypes.Type)).Length];
	public Requirements Requirements;
	/// <summary>
	/// Bonuses and Kingdoms start from empty JSON objects so they are usable before server data
	/// arrives.
	/// </summary>
	public Bonuses Bonuses = new Bonuses(new JSONClass());
	public BuildingCapacities BuildingCapacities;
	public InstantBuildCosts InstantBuildCosts;
	public KingdomsHandler Kingdoms = new KingdomsHandler(new JSONClass());
	public MonsterHandler Monsters;
	public ItemsHandler Items = new ItemsHandler();
	public HeroHandler HeroHandler = new HeroHandler();
	public HeroPresets HeroPresets = new HeroPresets();
	public HeroEquipmentState HeroCurrentEquipment = new HeroEquipmentState();
	/// <summary>
	/// Equipment definitions; their order also decides the slot given to newly received items in
	/// HeroEquipmentState.UpdateEquipmentState.
	/// </summary>
	public EquipmentItemDefinition[] AvailableEquipmentItems = new EquipmentItemDefinition[0];
	public VIPState VipState;
	public EmbassyBuildingDetails EmbassyDetails;
	/// <summary>
	/// Building type -&gt; highest level among placed buildings of that type; read by
	/// areConstructionRequirementsMet.
	/// </summary>
	public Dictionary<int, int> m_BuildingsMaxLevel = new Dictionary<int, int>();

	public uint GoldAmount;
	public int AlliancePoints;
	public int HelpAlliancePoints;
	public uint TrainCapacity;
	public uint TotalTroopsKilled;
	public uint TotalMonstersKilled;
	public JSONNode UserTroops = new JSONClass();
	public JSONNode UserInjuredTroops = new JSONClass();
	public Dictionary<int, string[]> TroopStrongAgainst = new Dictionary<int, string[]>();
	public Dictionary<int, string[]> TroopWeakAgainst = new Dictionary<int, string[]>();
	public float TradeMarchBaseSpeed;
	public KeyValuePair<MapCacheResource.ResourceType, int>[] AttackableTilesLevels = new KeyValuePair<MapCacheResource.ResourceType, int>[0];

	public TrainTroopsTimer TrainTimer;
	public HealTroopsTimer HealTimer;
	public UpgradeBuildingTimer UpgradeTimer;
	public UpgradeHeroEquipmentTimer UpgradeEquipmentTimer;
	public ResearchTimer ResearchTimer;
	public DailyQuestTimer DailyQuestTimer;
	public AllianceQuestTimer AllianceQuestTimer;
	public VipQuestTimer VipQuestTimer;
	public List<MarchTimer> MarchTimers = new List<MarchTimer>();
	public List<GatheringTimer> GatheringTimers = new List<GatheringTimer>();
	public List<StartRallyTimer> StartRallyTimers = new List<StartRallyTimer>();

	public List<Booster> ActiveBoosts = new List<Booster>();
	public Dictionary<int, ActiveReinforcement> ActiveReinforcements = new Dictionary<int, ActiveReinforcement>();
	public Dictionary<uint, Rally> Rallies = new Dictionary<uint, Rally>();
	public Dictionary<uint, Rally> DefensiveRallies = new Dictionary<uint, Rally>();
	public Dictionary<uint, Knight> Knights = new Dictionary<uint, Knight>();
	public Dictionary<uint, List<Landmark>> Landmarks = new Dictionary<uint, List<Landmark>>();
	public ushort LandmarkRadius;
	public WorldTile ClosestLowLevelMonster;
	public Vector2 ClosestLowLevelMonsterPosition;
	public Dictionary<int, JSONNode> MarchPresets = new Dictionary<int, JSONNode>();
	public List<Bookmark> Bookmarks = new List<Bookmark>();
	public uint BookmarksCapacity;
	public uint MaxBookmarksCapacity;

	public List<Alliance> Alliances = new List<Alliance>();
	public List<AllianceGift> PlayerAllianceGifts = new List<AllianceGift>();
	public uint AllianceGiftLevel;
	public uint AllianceGiftPointsCurrent;
	public uint AllianceGiftPointsRequired;
	public JSONArray UserHelpRequests = new JSONArray();

	public Chatroom ActiveChatroom;
	public string ActiveChannelName = string.Empty;
	public string SelectedLanguageChat = "language_English";
	public string[] LanguageChatNames = { "language_English", "language_Spanish", "language_Portuguese", "language_Russian", "language_Turkish", "language_Italian", "language_French", "language_German", "language_Arabic" };
	public List<ChatMessage> KingdomChatHistory = new List<ChatMessage>();
	public List<ChatMessage> AllianceChatHistory = new List<ChatMessage>();
	public List<ChatMessage> LanguageChatHistory = new List<ChatMessage>();
	public bool IsKingdomChatJoined;
	public bool IsAllianceChatJoined;
	public bool IsLanguageChatJoined;
	public bool KingdomChatStartedJoin;
	public bool AllianceChatStartedJoin;
	public bool LanguageChatStartedJoin;
	public int UnreadConversations;
	public int UnreadReports;
	public int UnreadSystemMessages;

	public List<GameEvent> GameEvents = new List<GameEvent>();
	public List<IAPStoreProduct> InAppPurchaseStoreItems = new List<IAPStoreProduct>();
	public List<IAPProduct> GameProducts = new List<IAPProduct>();
	public List<string> GameStorePacks = new List<string>();
	public JSONArray StorePacks = new JSONArray();
	public string StoreGroup = string.Empty;
	public int PromosDisplayMode;
	public bool AreCouponsHidden;
	public Dictionary<int, Subscription> PlayerSubscriptions = new Dictionary<int, Subscription>();

	public bool isDailyBonusAvailable;
	public int CurrentDayInARow;
	public int CurrentDayInARowForDailyReward;
	public int CurrentRewardToBeCollectedForDailyReward;
	public JSONArray DailyRewards = new JSONArray();

	public string ReferralCode = string.Empty;
	public JSONNode ReferrerDetails;
	public Dictionary<uint, JSONNode> ReferralRewards = new Dictionary<uint, JSONNode>();
	public uint GoldRewardInvite;
	public List<string> FacebookInvitedTokens = new List<string>();
	public List<string> FacebookInvites = new List<string>();
	public string FBUserName = string.Empty;
	public int FBGoldCollectedCount;
	public readonly int GoldCollectLimit = 10;

	public PushSettingsItem[] PushSettings = new PushSettingsItem[0];
	public RateMyAppBehaviour RateAppBehaviour = RateMyAppBehaviour.Intrusive;
	public ConnectivityPriority ConnectivityBehaviour = ConnectivityPriority.GooglePlay;
	public bool ForceGooglePlaySignIn;
	public DateTime LastViewedVideoAd = DateTime.MinValue;
	public TimeSpan VideoAdsInterval;
	public float VideoAdsSpeedupPercent;
	public int VideoAdsMinTimer;
	public int VideoAdsMaxTimer;

	/// <summary>
	/// Private, so the only instance is the one Instance creates.
	/// </summary>
	private Game()
	{
		for (int i = 0; i < Researches.Length; i++)
		{
			Researches[i] = new Research(0, 0);
		}
		// Routes every resource payload raised by GameManager into m_Resources.
		GameManager.UpdateResources += OnUpdateResources;
	}

	/// <summary>
	/// Builds the array with a fresh Landmark in each slot, so no slot is null and a reset drops
	/// the old objects.
	/// </summary>
	private static Landmark[] NewKingdomLandmarks()
	{
		Landmark[] landmarks = new Landmark[KINGDOM_LANDMARKS];
		for (int i = 0; i < landmarks.Length; i++)
		{
			landmarks[i] = new Landmark();
		}
		return landmarks;
	}

	/// <summary>
	/// Each key is parsed as a resource type id; types absent from the payload keep their old
	/// snapshot, and unseen ids get new entries.
	/// </summary>
	private void OnUpdateResources(JSONNode data)
	{
		if (data == null)
		{
			return;
		}
		foreach (KeyValuePair<string, JSONNode> entry in data.NodesWithKeys)
		{
			getResource(ConvertJson.ToInt32(entry.Key)).Set(entry.Value);
		}
	}

	/// <summary>
	/// Never returns null: an unknown type gets a new zero Resource that stays in m_Resources.
	/// </summary>
	public Resource getResource(int type)
	{
		Resource resource;
		if (!m_Resources.TryGetValue(type, out resource))
		{
			resource = new Resource(type);
			m_Resources.Add(type, resource);
		}
		return resource;
	}

	public string ActiveLanguageChat
	{
		get { return SelectedLanguageChat; }
	}

	#region Buildings

	/// <summary>
	/// Only ever raises the recorded maximum: with level 4 recorded, adding a level 3 building
	/// leaves 4 and a level 6 building makes it 6.
	/// </summary>
	public void AddBuilding(Building building)
	{
		int maxLevel;
		if (!m_BuildingsMaxLevel.TryGetValue(building.Type, out maxLevel) || building.Level > maxLevel)
		{
			m_BuildingsMaxLevel[building.Type] = building.Level;
		}
	}

	/// <summary>
	/// Drops the type's maximum and rebuilds it from the other tiles of that type.
	/// </summary>
	public void RemoveBuilding(int tileId)
	{
		Building removed = GetBuilding(tileId);
		if (removed == null)
		{
			return;
		}
		m_BuildingsMaxLevel.Remove(removed.Type);
		Building[] buildings = GameManager.buildingTiles;
		for (int i = 0; i < buildings.Length; i++)
		{
			// The removed tile is skipped, so its level is not counted again while it is still in
			// buildingTiles. Example: farms at tile 3 (level 5) and tile 7 (level 2); removing
			// tile 3 leaves 2, and removing the only farm leaves no entry.
			if (i != tileId && buildings[i] != null && buildings[i].Type == removed.Type)
			{
				AddBuilding(buildings[i]);
			}
		}
	}

	/// <summary>
	/// Null when there is no tile array, when tileId is out of range or when the tile is empty.
	/// </summary>
	public Building GetBuilding(int tileId)
	{
		Building[] buildings = GameManager.buildingTiles;
		if (buildings == null || tileId < 0 || tileId >= buildings.Length)
		{
			return null;
		}
		return buildings[tileId];
	}

	/// <summary>
	/// Index of the first tile holding that building type, or -1 if there is none or no tile array;
	/// the has* properties below scan again on each read.
	/// </summary>
	private int FindBuildingTile(int buildingType)
	{
		Building[] buildings = GameManager.buildingTiles;
		if (buildings != null)
		{
			for (int i = 0; i < buildings.Length; i++)
			{
				if (buildings[i] != null && buildings[i].Type == buildingType)
				{
					return i;
				}
			}
		}
		return -1;
	}

	public int GetWatchtowerTileId()
	{
		return FindBuildingTile(BuildingsTypes.WATCHTOWER);
	}

	public bool HasBarrackBuildingBuilt()
	{
		return FindBuildingTile(BuildingsTypes.BARRACKS) != -1;
	}

	public bool HasFarmBuildingBuilt()
	{
		return FindBuildingTile(BuildingsTypes.FARM) != -1;
	}

	public bool hasEmbassyBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.EMBASSY) != -1; }
	}

	public bool hasGoldMineBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.GOLD_MINE) != -1; }
	}

	public bool hasHallOfWarBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.HALL_OF_WAR) != -1; }
	}

	public bool hasMarketplaceBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.MARKETPLACE) != -1; }
	}

	public bool hasStorehouseBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.STOREHOUSE) != -1; }
	}

	public bool hasUniversityBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.UNIVERSITY) != -1; }
	}

	public bool hasWatchtowerBuilding
	{
		get { return FindBuildingTile(BuildingsTypes.WATCHTOWER) != -1; }
	}

	/// <summary>
	/// Every building, resource and item requirement must hold; with no Requirements loaded the
	/// answer is false, and a null enumerator means nothing is needed.
	/// </summary>
	public bool areConstructionRequirementsMet(int buildingType, int level)
	{
		if (Requirements == null)
		{
			return false;
		}
		IEnumerator<KeyValuePair<string, JSONNode>> needed = Requirements.ConstructionRequirements.getBuildingsNeeded(buildingType, level);
		while (needed != null && needed.MoveNext())
		{
			int builtLevel;
			// A building type never built reads as level 0: needing type 3 at level 5 with 4
			// recorded fails.
			m_BuildingsMaxLevel.TryGetValue(ConvertJson.ToInt32(needed.Current.Key), out builtLevel);
			if (builtLevel < ConvertJson.ToInt32(needed.Current.Value))
			{
				return false;
			}
		}
		needed = Requirements.ConstructionRequirements.getResourcesNeeded(buildingType, level);
		while (needed != null && needed.MoveNext())
		{
			// Uses the extrapolated Amount, so the result can change over time without any server
			// update.
			if (getResource(ConvertJson.ToInt32(needed.Current.Key)).Amount < ConvertJson.ToUInt32(needed.Current.Value))
			{
				return false;
			}
		}
		JSONNode items = Requirements.ConstructionRequirements.GetItemsNeeded(buildingType, level);
		// The object cast makes this a plain reference null check, bypassing any == operator
		// defined for JSONNode.
		if ((object)items != null)
		{
			foreach (JSONNode item in items)
			{
				// Each item entry gives an id and an amount, read through the null-tolerant
				// GetValue; any owned count below the amount fails the check.
				if (Items.GetItemsNoOwned(ConvertJson.ToString(DictionaryExtensions.GetValue(item, "id"))) < ConvertJson.ToInt64(DictionaryExtensions.GetValue(item, "amount")))
				{
					return false;
				}
			}
		}
		return true;
	}

	public void UpdateMarchesCapacity()
	{
		// Before Requirements is loaded the capacity is 1; research granting 2 extra slots makes
		// it 3.
		m_MarchesCapacity = 1 + (Requirements != null ? Requirements.ResearchRequirements.GetExtraMarchSlot() : 0);
	}

	#endregion

	public void AddActiveBoost(Booster booster)
	{
		// Keeps one boost per BoosterName, so the newest booster replaces an older one with the
		// same name.
		ActiveBoosts.RemoveAll(x => x.BoosterName == booster.BoosterName);
		ActiveBoosts.Add(booster);
	}

	public uint GetReferalGoldForLevel(int level)
	{
		JSONNode rewards;
		// A level with no entry or a null entry gives 0 gold.
		if (ReferralRewards.TryGetValue((uint)level, out rewards) && rewards != null)
		{
			return ConvertJson.ToUInt32(rewards.GetValue("gold"));
		}
		return 0;
	}

	#region Help requests

	public JSONArray getHelpRequests()
	{
		return m_HelpRequests;
	}

	public void setHelpsRequested(JSONArray helpRequests)
	{
		// A null array becomes empty so later calls never hit null.
		m_HelpRequests = helpRequests ?? new JSONArray();
	}

	public void addHelpRequest(JSONNode helpRequest)
	{
		m_HelpRequests.Add(helpRequest);
	}

	public void removeHelpRequest(JSONNode helpRequest)
	{
		m_HelpRequests.Remove(helpRequest);
	}

	public void AddUserHelpRequest(JSONNode helpRequest)
	{
		UserHelpRequests.Add(helpRequest);
	}

	public void RemoveUserHelpRequest(JSONNode helpRequest)
	{
		UserHelpRequests.Remove(helpRequest);
	}

	public bool showHelpAll()
	{
		// Looks only at m_HelpRequests; UserHelpRequests is a separate list that does not count
		// here.
		return m_HelpRequests.Count > 0;
	}

	#endregion

	/// <summary>
	/// Clears per-player state; User, GoldAmount, Requirements, Items, HeroHandler and
	/// AvailableEquipmentItems are not touched.
	/// </summary>
	public void ResetGameData()
	{
		m_Resources.Clear();
		m_HelpRequests = new JSONArray();
		UserHelpRequests = new JSONArray();
		m_BuildingsMaxLevel.Clear();
		ActiveBoosts.Clear();
		ActiveReinforcements.Clear();
		Rallies.Clear();
		DefensiveRallies.Clear();
		StartRallyTimers.Clear();
		MarchTimers.Clear();
		GatheringTimers.Clear();
		TrainTimer = null;
		HealTimer = null;
		UpgradeTimer = null;
		UpgradeEquipmentTimer = null;
		ResearchTimer = null;
		DailyQuestTimer = null;
		AllianceQuestTimer = null;
		VipQuestTimer = null;
		Knights.Clear();
		Landmarks.Clear();
		// A new array of fresh landmarks rather than clearing the old one, so references held
		// elsewhere keep the old data.
		KingdomLandmarks = NewKingdomLandmarks();
		AllianceGifts.Clear();
		LandmarkBonuses.Clear();
		TroopStrongAgainst.Clear();
		TroopWeakAgainst.Clear();
		MarchPresets.Clear();
		// New HeroPresets and HeroEquipmentState instances; code still holding the old objects
		// keeps seeing the old presets and equipment.
		HeroPresets = new HeroPresets();
		HeroCurrentEquipment = new HeroEquipmentState();
		PlayerAllianceGifts.Clear();
		PlayerSubscriptions.Clear();
		FacebookInvitedTokens.Clear();
		FacebookInvites.Clear();
		GameEvents.Clear();
		// The chat histories are new lists, not cleared ones, so references held elsewhere keep
		// their old messages.
		KingdomChatHistory = new List<ChatMessage>();
		AllianceChatHistory = new List<ChatMessage>();
		LanguageChatHistory = new List<ChatMessage>();
		IsKingdomChatJoined = false;
		IsAllianceChatJoined = false;
		IsLanguageChatJoined = false;
		KingdomChatStartedJoin = false;
		AllianceChatStartedJoin = false;
		LanguageChatStartedJoin = false;
		UnreadConversations = 0;
		UnreadReports = 0;
		UnreadSystemMessages = 0;
		UserTroops = new JSONClass();
		UserInjuredTroops = new JSONClass();
		m_MarchesCapacity = 0;
	}
}
