/*
 * Copies server configuration and player data into the shared game state held by m_GameInstance
 * and Game.Instance, and into static collections on Game. LoadDataFromConfig reads each config key
 * on its own, so a missing key leaves the earlier value or a coded default in place. Buildings and
 * researches are held back until the end, where they are combined into one Requirements object.
 * LoadDataFromDevice rebuilds the push-notification list from the saved device settings.
 * GetPLAYERJsonSpecific takes the country from player data or, when it is absent, starts a
 * coroutine that detects it and then applies it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


/// <summary>
/// Brain of the game.
/// Initializes specific components and loads game data
/// from local save or files downloaded from server.
/// </summary>
public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Static, so listeners can subscribe without a GameManager reference; GetPLAYERJsonSpecific
	/// raises it with the country code when player data carries one, and checks for null first
	/// because raising it with no subscribers would throw.
	/// </summary>
	public static event Action<string> UpdateUserCountry;
	public static event Action<string> UpdateAllianceCountry;

	/// <summary>
	/// Loads the data from device job.
	/// </summary>
	/// <param name="deviceJSONNode">Device JSON node.</param>
	public void LoadDataFromDevice(SimpleJson.JSONNode deviceJSONNode)
	{
        // The full device node is printed only in debug builds.
        if(Debug.isDebugBuild)
        {
            Console.WriteLine(Environment.NewLine + "[XXX] Push settings: " + deviceJSONNode.ToString());
        }
		
		object pushSettingsJSONNode;
		// When the key is absent, PushSettings is not rebuilt and keeps whatever it held before.
		if (deviceJSONNode.TryGetValue("pushNotificationSettings", out pushSettingsJSONNode))
		{
			CreatePushSettingsObject((SimpleJson.JSONNode)pushSettingsJSONNode);   
		}
	}


	/// <summary>
	/// Loads the data from config job.
	/// </summary>
	/// <param name="configJSONNode">Config JSON node.</param>
	public void LoadDataFromConfig(SimpleJson.JSONNode configJSONNode)
	{
        // The whole config is dumped only in debug builds, since it can be large.
        if (Debug.isDebugBuild)
        {
            Console.WriteLine(Environment.NewLine + "[XXX] Config: " + configJSONNode.ToString());
        }

		object o;
		
		// These two stay null unless their keys are present, and they are always passed to the
		// Requirements constructors at the end of the method, even when null.
		SimpleJson.JSONNode buildingsJSONNode = null;
		SimpleJson.JSONNode researchesJSONNode = null;
		
		GetCONFIGJsonSpecific(configJSONNode);
		
		// Only each pack's "android" id is kept; entries without one are skipped. The product
		// query runs after the list is filled so that it sees every id.
		if (configJSONNode.TryGetValue("storePacksExternalIds", out o))
		{
			SimpleJson.JSONArray dataObjects = (SimpleJson.JSONArray)o;   
			Game.Instance.GameStorePacks = new List<string>();
			dataObjects.ForEach(delegate(SimpleJson.JSONNode dataObject) {
				SimpleJson.JSONNode dataObjectDict = dataObject;
				object dataO;
				if (dataObjectDict.TryGetValue("android", out dataO))
				{
					Game.Instance.GameStorePacks.Add(ConvertJson.ToString(dataO));
				}
			});
			IAPStoreManager.Instance.GetGameProducts();
		}
        // An absent key falls back to Intrusive; a present value is cast straight to the enum
        // without a range check.
        if (configJSONNode.TryGetValue("rateMyAppVersion", out o))
        {
            m_GameInstance.RateAppBehaviour = (Game.RateMyAppBehaviour)ConvertJson.ToInt32(o);
        }
        else
        {
            m_GameInstance.RateAppBehaviour = Game.RateMyAppBehaviour.Intrusive;
        }

		if (configJSONNode.TryGetValue("disableCoupons", out o))
		{
			SimpleJson.JSONNode couponsJSONObject = o as SimpleJson.JSONNode;
			// Only the "android" flag is read; if it is missing, AreCouponsHidden keeps its
			// earlier value.
			if(couponsJSONObject.TryGetValue("android", out o))
			{
				m_GameInstance.AreCouponsHidden = ConvertJson.ToBoolean(o);
			}
		}

		
		if (configJSONNode.TryGetValue("connectivityPriority", out o))
		{
			m_GameInstance.ConnectivityBehaviour= (Game.ConnectivityPriority)ConvertJson.ToInt32(o);
		}
		else
		{
			m_GameInstance.ConnectivityBehaviour = Game.ConnectivityPriority.GooglePlay;
			
		}
		
		if (configJSONNode.TryGetValue("forceGooglePlaySignIn", out o))
		{
			m_GameInstance.ForceGooglePlaySignIn = ConvertJson.ToBoolean(o); 
			// Sign-in starts only when the server forces it and the player has neither declined
			// nor signed out before, as recorded by those two PlayerPrefs keys.
			if (Game.Instance.ForceGooglePlaySignIn &&
			    !PlayerPrefs.HasKey("declinedGooglePlayConnect") &&
			    !PlayerPrefs.HasKey("signOutGooglePlayConnect"))
            {
                Debug.Log("[GOOGLE] SocialAuthenticate forceGooglePlaySignIn");
				SocialAuthenticate();
			}
		}
		else
		{
			m_GameInstance.ForceGooglePlaySignIn = false; 
		}

		#region MONSTER_CONFIG
		if (configJSONNode.TryGetValue("monsters", out o))
		{
			m_GameInstance.Monsters = new MonsterHandler((SimpleJson.JSONNode)o);
		}
		#endregion
		
		if (configJSONNode.TryGetValue("maxBookmarkSlots", out o))
		{
			m_GameInstance.MaxBookmarksCapacity = ConvertJson.ToUInt32(o);
		}

		#region KINGDOM
		if (configJSONNode.TryGetValue("kingdoms", out o))
		{
			m_GameInstance.Kingdoms = new KingdomsHandler((SimpleJson.JSONNode)o);
		}
		#endregion
		
		if (configJSONNode.TryGetValue("tradeMarchBaseSpeed", out o))
		{
			m_GameInstance.TradeMarchBaseSpeed = ConvertJson.ToFloat(o);
		}
		
		if (configJSONNode.TryGetValue("gameItems", out o))
		{
            if(Debug.isDebugBuild)
            {
                Console.WriteLine(Environment.NewLine + "[XXX] All types of items (MyItems): " + (o as SimpleJson.JSONNode).ToString());
            }
			m_GameInstance.Items.ItemDetails = (o as SimpleJson.JSONNode);
		}
		
		if (configJSONNode.TryGetValue("storeItems", out o))
		{
            if(Debug.isDebugBuild)
            {
                Debug.Log(Environment.NewLine + "[XXX] All  items in store items: " + (o as SimpleJson.JSONNode).ToString());
            }
			m_GameInstance.Items.StoreItems = (o as SimpleJson.JSONNode);
		}
		
		if (configJSONNode.TryGetValue("allianceStoreItems", out o))
		{
			m_GameInstance.Items.AllianceStoreItems = (o as SimpleJson.JSONNode);
		}
		
		if (configJSONNode.TryGetValue("buildings", out o))
		{
			buildingsJSONNode = (SimpleJson.JSONNode)o;
		}
		
		if (configJSONNode.TryGetValue("researches", out o))
		{
			researchesJSONNode = (SimpleJson.JSONNode)o;
		}
		
		if (configJSONNode.TryGetValue("researchesMaxLevel", out o))
		{
			SimpleJson.JSONNode researchesMaxLevelJSONNode = (SimpleJson.JSONNode)o;
            // Each research type is looked up by its integer value written as decimal text, so
            // type 3 reads key "3"; types missing from the node keep their current MaxLevel.
            foreach (ResearchTypes.Type enumValue in Enum.GetValues(typeof(ResearchTypes.Type)))
			{
				object researchMaxLevelObject;
				
				string enumValueString = ((int)enumValue) + string.Empty;
				if (researchesMaxLevelJSONNode.TryGetValue(enumValueString, out researchMaxLevelObject))
				{
					int maxLevel = ConvertJson.ToInt32(researchMaxLevelObject);
					// The unchecked byte cast wraps values above 255, so 300 becomes 44.
					// Researches is indexed by the enum's integer value, so it must have a slot
					// for every type.
					m_GameInstance.Researches[(int)enumValue].MaxLevel = (byte)maxLevel;
				}
			}
			// The queue UI is refreshed only after every limit is applied, so availability is
			// judged against the new limits.
			uiScripts.uiQueue.SetResearchAvailable();
		}
		
		if (configJSONNode.TryGetValue("allianceGifts", out o))
		{
			SimpleJson.JSONNode allianceGiftsMinLevelJSONNode = (o as SimpleJson.JSONNode);
			if (allianceGiftsMinLevelJSONNode != null)
			{
				IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumeratorMinLevel = allianceGiftsMinLevelJSONNode.NodesWithKeys.GetEnumerator();
				while (enumeratorMinLevel.MoveNext())
				{
					// Each key is parsed to a number and used both as the dictionary key and as
					// the gift item's own key.
					Game.AllianceGifts.Add(ConvertJson.ToUInt32(enumeratorMinLevel.Current.Key), new AllianceGiftItem(enumeratorMinLevel.Current.Value, ConvertJson.ToUInt32(enumeratorMinLevel.Current.Key)));
				}
			}
		}
		
		if (configJSONNode.TryGetValue("vipLevels", out o))
		{
			SimpleJson.JSONNode vipLevelsJSONNode = o as SimpleJson.JSONNode;
			if (vipLevelsJSONNode != null)
			{
				// Cleared first so that a reload replaces the levels instead of adding to them.
				Game.VIPLevels.Clear();
				IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumerator = vipLevelsJSONNode.NodesWithKeys.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Game.VIPLevels.Add(ConvertJson.ToUInt32(enumerator.Current.Key), new VipLevel(enumerator.Current.Value));
				}
			}
		}
		
		if (configJSONNode.TryGetValue("kingdomTitles", out o))
		{
			SimpleJson.JSONNode wonderTitlesJSONNode = o as SimpleJson.JSONNode;
			if (wonderTitlesJSONNode != null)
			{
				// Cleared first, like the VIP levels, so the titles mirror the latest config.
				Game.WonderTitles.Clear();
				IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumerator = wonderTitlesJSONNode.NodesWithKeys.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Game.WonderTitles.Add(ConvertJson.ToUInt32(enumerator.Current.Key), new WonderTitle(enumerator.Current.Value));
				}
			}
		}
		
		if (configJSONNode.TryGetValue("instantBuild", out o)) 
		{
			SimpleJson.JSONArray instantBuildCosts = (SimpleJson.JSONArray)o;   
			m_GameInstance.InstantBuildCosts = new InstantBuildCosts(instantBuildCosts);
		}

		if (configJSONNode.TryGetValue("landmarkRadius", out o)) 
		{
			m_GameInstance.LandmarkRadius = ConvertJson.ToUInt16(o);
		}

		if (configJSONNode.TryGetValue("landmarkTypes", out o))       
		{  
			SimpleJson.JSONNode landmarkTypesJSONNode = (o as SimpleJson.JSONNode);
			if (landmarkTypesJSONNode != null)
			{
				IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumerator = landmarkTypesJSONNode.NodesWithKeys.GetEnumerator();
				while (enumerator.MoveNext())
				{
					// The landmark id comes from the object key; entries whose value is null are
					// skipped.
					UInt32 landmarkId = ConvertJson.ToUInt32(enumerator.Current.Key);
					SimpleJson.JSONNode landmarkBonusJSONNode = enumerator.Current.Value;
					if (landmarkBonusJSONNode != null)
					{                        
						Game.LandmarkBonus landmarkBonus;
						landmarkBonus = new Game.LandmarkBonus();
						// Both fields are read with GetValue and converted without a presence
						// check.
						landmarkBonus.BonusID = ConvertJson.ToUInt32(landmarkBonusJSONNode.GetValue("bonusId"));
						landmarkBonus.BonusValue = ConvertJson.ToUInt32(landmarkBonusJSONNode.GetValue("bonusValue"));
						Game.LandmarkBonuses.Add(landmarkId, landmarkBonus);
					}
				}
			}
		}
		
		if (configJSONNode.TryGetValue("referralRewards", out o))
		{
			SimpleJson.JSONNode referralRewards = o as SimpleJson.JSONNode;
			if (referralRewards != null)
			{
				IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumerator = referralRewards.NodesWithKeys.GetEnumerator();
                // A fresh dictionary replaces any earlier one, so only the latest rewards stay.
                Game.Instance.ReferralRewards = new Dictionary<uint, SimpleJson.JSONNode>();
				while (enumerator.MoveNext())
				{
                    UInt32 reward = ConvertJson.ToUInt32(enumerator.Current.Key);
                    Game.Instance.ReferralRewards.Add(reward, enumerator.Current.Value);
				}
                SimpleJson.JSONNode referralReward;
                // The gold amount of reward key 1 is copied to GoldRewardInvite; without that key,
                // the invite gold keeps its earlier value.
                if (Game.Instance.ReferralRewards.TryGetValue(1, out referralReward))
                {
                    Game.Instance.GoldRewardInvite = ConvertJson.ToUInt32(referralReward.GetValue("gold"));
                }
            }
		}

        #region KNIGHT
        if (configJSONNode.TryGetValue("knights", out o))
        {
            SimpleJson.JSONNode knights = o as SimpleJson.JSONNode;
            if (knights != null)
            {
                IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumerator = knights.NodesWithKeys.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The parsed id is both the dictionary key and a constructor argument, so each
                    // Knight knows its own id.
                    UInt32 knightId = ConvertJson.ToUInt32(enumerator.Current.Key);
                    Game.Instance.Knights.Add(knightId, new Knight(knightId, enumerator.Current.Value));
                }
            }
        }
        #endregion

		#region HERO
		object heroObject;
		if (configJSONNode.TryGetValue("hero", out heroObject))
		{      
			// Levels and skills are applied on their own, so a hero node with only one of them
			// still updates that part.
			if ((heroObject as SimpleJson.JSONNode).TryGetValue("levels", out o))
			{
				SimpleJson.JSONNode heroLevelDetails = (SimpleJson.JSONNode)o;
				m_GameInstance.HeroHandler.SetHeroLevelsDetails(heroLevelDetails);
			}

			
			if ((heroObject as SimpleJson.JSONNode).TryGetValue("skills", out o))
			{
				SimpleJson.JSONNode heroSkillDetails = (SimpleJson.JSONNode)o;
				m_GameInstance.HeroHandler.SetHeroSkillsDetails(heroSkillDetails);
			}
		}
		#endregion
		
		if (configJSONNode.TryGetValue("troops", out o)) 
		{
			SimpleJson.JSONArray troopsJsonArray = (SimpleJson.JSONArray)o;
			// A new list replaces the earlier troops, with one Troop per array element in array
			// order.
			troops = new List<Troop>();
			troopsJsonArray.ForEach(delegate(SimpleJson.JSONNode dataObject)
			{
				SimpleJson.JSONNode dataObjectDict = dataObject;
				troops.Add(new Troop(dataObjectDict));
			});
		}
		
		if (configJSONNode.TryGetValue("videoAds", out o))
		{
			object videoAdsValue;
			if ((o as SimpleJson.JSONNode).TryGetValue("interval", out videoAdsValue))
			{
				// The interval is given in seconds, so 1800 becomes a 30-minute TimeSpan.
				Game.Instance.VideoAdsInterval = TimeSpan.FromSeconds(ConvertJson.ToInt32(videoAdsValue));
			}
			
			// Each video-ad field is optional and is set only when present.
			if ((o as SimpleJson.JSONNode).TryGetValue("speedUpPercent", out videoAdsValue))
			{
				Game.Instance.VideoAdsSpeedupPercent = ConvertJson.ToFloat(videoAdsValue);
			}
			
			if ((o as SimpleJson.JSONNode).TryGetValue("min", out videoAdsValue))
			{
				Game.Instance.VideoAdsMinTimer = ConvertJson.ToInt32(videoAdsValue);
			}
			
			if ((o as SimpleJson.JSONNode).TryGetValue("max", out videoAdsValue))
			{
				Game.Instance.VideoAdsMaxTimer = ConvertJson.ToInt32(videoAdsValue);
			}
		}
		
		#region ATTACK_MAP_TILES
		if (configJSONNode.TryGetValue("attackableResourceTiles", out o))
		{
			// Each resource type's integer value, as text, selects a nested object whose keys are
			// tile levels and whose values are flags. For example, {"2":{"5":true,"6":false}}
			// gives one pair: the type with value 2 and level 5.
			List<KeyValuePair<MapCacheResource.ResourceType, int>> attackableIDAndMinLevelList = new List<KeyValuePair<MapCacheResource.ResourceType, int>>();
            foreach (MapCacheResource.ResourceType enumValue in Enum.GetValues(typeof(MapCacheResource.ResourceType)))
			{
				object specificResourceList;
				
				if ((o as SimpleJson.JSONNode).TryGetValue(((int)enumValue).ToString(), out specificResourceList))
				{
					IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> enumerator = (specificResourceList as SimpleJson.JSONNode).NodesWithKeys.GetEnumerator();
					while (enumerator.MoveNext())
					{
						// Levels flagged false are dropped, so only levels marked true end up in
						// the array.
						if (ConvertJson.ToBoolean(enumerator.Current.Value))
						{
							attackableIDAndMinLevelList.Add(new KeyValuePair<MapCacheResource.ResourceType, int>(enumValue, ConvertJson.ToInt32(enumerator.Current.Key)));
						}
					}
				}
			}
			
			// The array is replaced as a whole, so types missing from the config lose their
			// entries.
			Game.Instance.AttackableTilesLevels = attackableIDAndMinLevelList.ToArray();
		}
		#endregion
		
		// This runs last because it needs both nodes gathered above; the construction max level is
		// then read from the finished requirements using argument 1.
		m_GameInstance.Requirements = new Requirements(new ConstructionRequirements(buildingsJSONNode), new ResearchRequirements(researchesJSONNode));
		Game.constructionMaxLevel = m_GameInstance.Requirements.ConstructionRequirements.GetMaxLevel(1);
	}
	
	
	/// <summary>
	/// Gets the user country (in case the user does not have a country setup when the app starts).
	/// </summary>
	/// <returns>The user country.</returns>
	IEnumerator GetUserCountry()
	{
		// Detection is started here and polled once per frame until it reports done, so the
		// coroutine never stops sooner.
		uiComponentsSpecific.countryDetection.LocateNow();
		
		while (!uiComponentsSpecific.countryDetection.done)
		{
			yield return null;
		}
		string countryCode = uiComponentsSpecific.countryDetection.countryCode;
		
		// The detected code is stored on the user first and then passed to SetCountryCode with
		// false.
		m_GameInstance.User.CountryCode = countryCode;
		SetCountryCode(countryCode, false);
	}
	
	
	/// <summary>
	/// Builds the player PushSettings object.
	/// </summary>
	/// <param name="pushSettingsJSONNode">the setting json from config.json.</param>
	void CreatePushSettingsObject(SimpleJson.JSONNode pushSettingsJSONNode)
	{
		// Only these fifteen notification keys produce items; each maps to a value passed as the
		// first PushSettingsItem argument.
		Dictionary<UInt32, UInt32> keysDescriptions = new Dictionary<UInt32, UInt32>(){{8,1}, {9,1}, {14,1}, {15,1}, {17,1}, {20,1}, {2,2}, {5,2}, {6,2}, {7,2}, {18,2}, {19,2}, {1,3}, {4,3}, {10,3}};  

		List<PushSettingsItem> pushSettingsItems = new List<PushSettingsItem>();
		
		Dictionary<UInt32, string> pushNotificationSettings = new Dictionary<UInt32, string>();
		IEnumerator<KeyValuePair<string, SimpleJson.JSONNode>> pushSettingsEnumerator = pushSettingsJSONNode.NodesWithKeys.GetEnumerator();
		while (pushSettingsEnumerator.MoveNext())
		{
			// Every saved key is parsed as a number; saved keys that are not in keysDescriptions
			// are read but never become items.
			UInt32 notificationKey = ConvertJson.ToUInt32(pushSettingsEnumerator.Current.Key);
			pushNotificationSettings.Add(notificationKey, ConvertJson.ToString(pushSettingsEnumerator.Current.Value));
		}
		
		foreach (UInt32 notificationKey in keysDescriptions.Keys)
		{
			PushSettingsItem pushSettingsItem = null;
			if (pushNotificationSettings.ContainsKey(notificationKey))
			{
				pushSettingsItem = new PushSettingsItem(keysDescriptions[notificationKey], pushNotificationSettings[notificationKey], notificationKey);
			}
			else
			{
				// Keys with no saved value default to "on". For example, saved {"8":"off"} gives
				// key 8 set to "off" and the other fourteen set to "on".
				pushSettingsItem = new PushSettingsItem(keysDescriptions[notificationKey], "on", notificationKey);
			}
			pushSettingsItems.Add(pushSettingsItem);
		}
		
		// The array always has one item for each key in keysDescriptions, whatever the saved
		// settings contain.
		m_GameInstance.PushSettings = pushSettingsItems.ToArray();
	}

	/// <summary>
	/// Parses the config.json file in the
	/// case we need specific code for this job.
	/// </summary>
	/// <param name="configJSONNode">Config json node.</param>
	void GetCONFIGJsonSpecific(SimpleJson.JSONNode configJSONNode)
	{
	}
	
	/// <summary>
	/// Parses the player.json file in the
	/// case we need specific code for this job.
	/// </summary>
	/// <param name="playerJSONNode">Player JSON node.</param>
	void GetPLAYERJsonSpecific(SimpleJson.JSONNode playerJSONNode)
	{
        object o;
		// When player data has a country, it is stored and announced straight away; otherwise
		// detection runs asynchronously and the code is applied through SetCountryCode once it is
		// found.
		if (playerJSONNode.TryGetValue("countryCode", out o))
		{
			string countryCode = ConvertJson.ToString(o); 
			m_GameInstance.User.CountryCode = countryCode;
			
			if (UpdateUserCountry != null)
			{
				UpdateUserCountry(countryCode);
			}
		}
		else
		{
			StartCoroutine(GetUserCountry());
		}
		
		if (playerJSONNode.TryGetValue("tutorialTypes", out o))
		{
			SimpleJson.JSONArray dataObjects = (SimpleJson.JSONArray)o;   
			dataObjects.ForEach(delegate(SimpleJson.JSONNode dataObject) {
				SimpleJson.JSONNode dataObjectDict = dataObject;											 	
				// Only "train" and "research" set flags; other tutorial names are ignored, and
				// this method never sets a flag back to false.
				switch (ConvertJson.ToString(dataObjectDict))
				{
				case "train":
					isOnboardingTrainAvailable = true;
					break;
					
				case "research":
					isOnboardingResearchAvailable = true;
					break;
				}
			});
		}
		
		if (playerJSONNode.TryGetValue("promoPackDisplay", out o))
		{
			// The raw integer is stored as the promo display mode with no range check.
			Game.Instance.PromosDisplayMode = ConvertJson.ToInt32(o);
		}
	}
}
