/*
 * Loads the game's startup state: it asks the server for init data, sending the cached config
 * hash, then copies each section of the reply into the shared Game.Instance singleton, this
 * GameManager's own fields and the UI. The config comes from the reply when present and is saved
 * in PlayerPrefs; otherwise the saved copy is parsed again. Everything under the "player" key is
 * applied in a fixed order, and some sections read state set by earlier ones: help requests come
 * before the upgrade timers that edit them, and the parsed config is needed for hero equipment.
 * Store packs are built last, outside the player block, and then the store product query and the
 * store refresh event run whether or not packs arrived.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using SimpleJson;
using System.Globalization;
using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Coroutine that must be started with StartCoroutine. Its only yield waits for the init
	/// request, so all parsing after that happens in a single frame, with no more yields.
	/// </summary>
	IEnumerator GetInitData()
	{
        // Stays empty when no hash has been saved yet, for example on a first launch, so the
        // request carries no config version.
        string configVersion = string.Empty;
        if (PlayerPrefs.HasKey("configVersion"))
        {
            configVersion = PlayerPrefs.GetString("configVersion");
        }
        // InitGame fills this object in place, so its Code and Message are only read after the
        // nested coroutine has finished.
        Response response = new Response();
        // Waits for the nested request coroutine to complete before anything in the reply is
        // inspected.
        yield return StartCoroutine(m_RequestManager.InitGame(response, configVersion));
        // A 500 status stops initialization here. The UI is unblocked first so the player is not
        // left behind the blocker, and no part of the reply is applied.
        if(response.Code == 500)
        {
			if(response.Message != null)
			{
            }
			UnBlockUI();
            yield break;
        }
        
        // Any code other than 500 carries on with parsing; this check only controls the log line.
        if (response.Code == Response.STATUS_OK)
        {
            Debug.Log("<INIT GAME OK>");
        }
       
        // Kingdoms List Landmarks
        
        object landmarksObject;
        
        
        // Declared outside the branches below because the hero equipment section near the end of
        // the player block reads it. It stays null when neither the reply nor the cache supplies a
        // config.
        JSONNode configJSONNode = null;
        object configObject;
        // Saves the hash the server sent back, so the next launch sends it from PlayerPrefs in the
        // request above.
        if (response.Message.TryGetValue("configMd5", out configObject))
        {
            PlayerPrefs.SetString("configVersion", ConvertJson.ToString(configObject));
            PlayerPrefs.Save();
        }

        // A fresh config takes priority. Its text form is saved so a later launch can rebuild it
        // when the server leaves the config out of the reply.
        if (response.Message.TryGetValue("config", out configObject) && configObject != null)
        {
            configJSONNode = (JSONNode)configObject;
            PlayerPrefs.SetString("config", configJSONNode.ToString());
            PlayerPrefs.Save();

            LoadDataFromConfig(configJSONNode);
        }
        else if (PlayerPrefs.HasKey("config") && !string.IsNullOrEmpty(PlayerPrefs.GetString("config")))
        {
            string str = PlayerPrefs.GetString("config");

            if (Debug.isDebugBuild)
            {
                Console.WriteLine(Environment.NewLine + "[XXX] Loading cached config:" + str);
            }

            // Rebuilds the node tree from the saved text so LoadDataFromConfig gets the same shape
            // as a fresh reply.
            configJSONNode = JSON.Parse(str);
            LoadDataFromConfig(configJSONNode);
        }
        else
        {
            // With no config at all, LoadDataFromConfig is skipped and configJSONNode stays null,
            // so hero equipment definitions are not loaded either.
            Debug.LogError("CONFIG STRING IS EMPTY");
        }
        
        // The landmarks node maps kingdom id keys to objects that map landmark id keys to landmark
        // data. For example {"3":{"10":{...},"11":{...}}} produces a list of two landmarks stored
        // under kingdom 3.
        if(response.Message.TryGetValue("landmarks", out landmarksObject))
        {
            JSONNode landmarks = landmarksObject as JSONNode;
			if(landmarks != null)
			{
				foreach(KeyValuePair<string, JSONNode> kingdomKeyValuePair in landmarks.NodesWithKeys)
				{
					uint kingdomId = ConvertJson.ToUInt32(kingdomKeyValuePair.Key);
					List<Landmark> landmarksList = new List<Landmark>();
					foreach(KeyValuePair<string, JSONNode> landmarkKeyValuePair in kingdomKeyValuePair.Value.NodesWithKeys)
					{
						uint landmarkId = ConvertJson.ToUInt32(landmarkKeyValuePair.Key);
						Landmark landmark = new Landmark(kingdomId, landmarkId, landmarkKeyValuePair.Value);
						landmarksList.Add(landmark);
					}
					// Each kingdom's list is stored under its numeric id, so the user's own
					// kingdom can be looked up by id below.
					Game.Instance.Landmarks.Add(kingdomId, landmarksList);
				}
			}
            // Copies the user's kingdom landmarks into the static Game.KingdomLandmarks by
            // position, so the i-th landmark in reply order goes into slot i.
            uint userKingdomId = (uint)Game.Instance.User.KingdomId;
            List<Landmark> userLandmarks = new List<Landmark>();
            if (Game.Instance.Landmarks.TryGetValue(userKingdomId, out userLandmarks))
            {
                for (int i = 0; i < userLandmarks.Count; i++)
                {
                    Game.KingdomLandmarks[i] = userLandmarks[i];
                }
            }
        }
        
        object deviceObject;
        // The device section is passed on as a node; a value that is not a JSONNode arrives as
        // null.
        if(response.Message.TryGetValue("device", out deviceObject))
        {
            LoadDataFromDevice(deviceObject as JSONNode);
        }
		
		// Player Parameters
		object playerObject;
		// Everything up to the end of this block runs only when the reply has a player section.
		// Without it, no player state is touched, including the event list reset and the default
		// VIP state.
		if(response.Message.TryGetValue("player", out playerObject))
		{
			JSONNode player = (JSONNode) playerObject;

            if (Debug.isDebugBuild)
            {
                Console.WriteLine(Environment.NewLine + "[XXX] Player JSON: " + player.ToString());
            }

			// Get the prefixed json data first
			GetPLAYERJsonSpecific(player);

			// helpsRequestedObject is reused as a general out variable by several later sections,
			// not only for help requests.
			object helpsRequestedObject;
            if (player.TryGetValue("shouldShowRateMyApp", out helpsRequestedObject))
            {
                shouldShowRateMyApp = ConvertJson.ToBoolean(helpsRequestedObject);
            }

            if (player.TryGetValue("shouldShowFacebookLike", out helpsRequestedObject))
            {
                shouldShowFacebookLike = ConvertJson.ToBoolean(helpsRequestedObject);
            }
			
			object objTemp;
			if(player.TryGetValue("referralCode", out objTemp))
			{
				Game.Instance.ReferralCode = ConvertJson.ToString(objTemp);
			}

			if(player.TryGetValue("storeGroup", out objTemp))
			{
				Game.Instance.StoreGroup = ConvertJson.ToString(objTemp);
			}
			
			if(player.TryGetValue("referrer", out objTemp))
			{
				Game.Instance.ReferrerDetails = objTemp as JSONNode;
			}

            // The kingdom pass is stored on the user first. Only an active pass adds a booster,
            // and that booster lasts for the time left until the pass's ExpireAt.
            if (player.TryGetValue("kingdomPass", out objTemp))
            {
                Game.Instance.User.SetKingdomPass(objTemp as JSONNode);
                if (Game.Instance.User.KingdomPass.IsActive)
                {
                    Game.Instance.AddActiveBoost(new Booster(Utils.GetTimeLeft(Game.Instance.User.KingdomPass.ExpireAt), 0, ItemsHandler.AvailableBoosts["kingdomPass"]));
                }
            }

            // The titles list is replaced on every init and holds pairs of title id and amount in
            // reply order. For example {"2":5} gives one pair (2, 5).
            if (player.TryGetValue("titles", out objTemp))
            {
                Game.Instance.User.MyWonderTitles = new List<KeyValuePair<int, int>>();
                foreach (var title in (objTemp as JSONNode).NodesWithKeys)
                {
                    var titleId = ConvertJson.ToInt32(title.Key);
                    var titleAmount = ConvertJson.ToInt32(title.Value);
                    Game.Instance.User.MyWonderTitles.Add(new KeyValuePair<int, int>(titleId, titleAmount));
                }
            }

            // Level, current points and required points are read from the same nested object and
            // stored as unsigned values.
            if (player.TryGetValue("allianceGiftLevel", out objTemp))
            {
                var giftLvl = DictionaryExtensions.GetValue(objTemp as JSONNode, "level");
                var giftPoints = DictionaryExtensions.GetValue(objTemp as JSONNode, "points");
                var pointsRequired = DictionaryExtensions.GetValue(objTemp as JSONNode, "pointsRequired");

                Game.Instance.AllianceGiftLevel = ConvertJson.ToUInt32(giftLvl);
                Game.Instance.AllianceGiftPointsCurrent = ConvertJson.ToUInt32(giftPoints);
                Game.Instance.AllianceGiftPointsRequired = ConvertJson.ToUInt32(pointsRequired);
            }

            // Gifts are appended to the existing PlayerAllianceGifts list, which is not cleared
            // here, and then the gifts notifier is refreshed once.
            if (player.TryGetValue("allianceGifts", out objTemp))
            {
                var allianceGifts = objTemp as JSONArray;
                foreach (var gift in allianceGifts)
                {
                    Game.Instance.PlayerAllianceGifts.Add(new AllianceGift(gift as JSONNode));
                }

                uiScripts.uiAllianceGiftsNotify.OnUpdateEvent();
            }
			
			object monstersObj;
            if(player.TryGetValue("killedMonsterLevel", out monstersObj))
			{
                Game.Instance.Monsters.LastKilledMonsterLevel = ConvertJson.ToInt32(monstersObj);
			}
			
			if(player.TryGetValue("embassy", out objTemp))
			{
				Game.Instance.EmbassyDetails = new EmbassyBuildingDetails(objTemp as JSONNode);
			}

			// Only an array is read here; any other value gives a null tokens reference and the
			// list is left as it was.
			if(player.TryGetValue("facebookInviteTokens", out objTemp))
			{
				JSONArray tokens = objTemp as JSONArray;

				if (tokens != null)
				{
					foreach (var t in tokens)
					{
						string token = ConvertJson.ToString(t);
						Game.Instance.FacebookInvitedTokens.Add(token);
					}
				}
			}

            #region Onboarding Tutorial

            // The onboarding type goes into a static field on UIOnboarding rather than into
            // Game.Instance.
            if (player.TryGetValue("onboardingType", out helpsRequestedObject))
            {
                int onboardType = ConvertJson.ToInt32(helpsRequestedObject);
                UIOnboarding.OnboardingType = onboardType;
            }

            #endregion Onboarding Tutorial

            // Each counter that is present is stored on Game.Instance and also posted to its
            // leaderboard, so a missing counter is neither reset nor posted.
            if (player.TryGetValue("counters", out helpsRequestedObject))
            {
                JSONNode counters = (JSONNode)helpsRequestedObject;
                object counter;

                if (counters.TryGetValue("troopsKilled", out counter))
                {
                    uint troopsKilled = ConvertJson.ToUInt32(counter);
                    Game.Instance.TotalTroopsKilled = troopsKilled;
                    Instance.PostToLeaderboard("YOUR_TROOPS_KILLED_LEADERBOARD_ID", Game.Instance.TotalTroopsKilled);
                }

                if (counters.TryGetValue("monstersKilled", out counter))
                {
                    uint monstersKilled = ConvertJson.ToUInt32(counter);
                    Game.Instance.TotalMonstersKilled = monstersKilled;
                    Instance.PostToLeaderboard("YOUR_MONSTERS_KILLED_LEADERBOARD_ID", Game.Instance.TotalMonstersKilled);
                }

            }

            #region BOOSTS INIT
            // Keys of the boosts node are boost kinds. A kind not found in
            // ItemsHandler.AvailableBoosts makes FirstOrDefault return a default pair whose Key is
            // null, so unknown kinds are skipped instead of creating a booster.
            if (player.TryGetValue("boosts", out helpsRequestedObject))
            {
                JSONNode boostsNodes = (helpsRequestedObject as JSONNode);
                foreach (var boostNode in boostsNodes.NodesWithKeys)
                {
                    string boostKind = ConvertJson.ToString(boostNode.Key);
                    var boostData = ItemsHandler.AvailableBoosts.FirstOrDefault(e => e.Key == boostKind);

                    if (boostData.Key != null)
                    {
                        Game.Instance.AddActiveBoost(new Booster(boostNode.Value, boostData.Value));
                    }
                }
            }

            #endregion BOOSTS INIT

            #region SUBSCRIPTIONS INIT

            // Subscriptions are cleared and rebuilt, keyed by packId. The indicator check runs
            // after each one is added, so it sees the list as it grows.
            if (player.TryGetValue("subscriptions", out objTemp))
            {
                Game.Instance.PlayerSubscriptions.Clear();
                JSONArray subscriptions = (JSONArray)objTemp;
                foreach (JSONNode subscription in subscriptions)
                {
                    // packId, collected, specialTitle and finishAt come from the subscription
                    // itself, while items and gold come from its nested rewards node.
                    int packId = ConvertJson.ToInt32(DictionaryExtensions.GetValue(subscription, "packId"));
                    JSONNode rewards = DictionaryExtensions.GetValue(subscription, "rewards") as JSONNode;
                    JSONArray items = DictionaryExtensions.GetValue(rewards, "items") as JSONArray;
                    bool collected = ConvertJson.ToBoolean(DictionaryExtensions.GetValue(subscription, "collected"));
                    int gold = ConvertJson.ToInt32(DictionaryExtensions.GetValue(rewards, "gold"));
                    string specialTitle = ConvertJson.ToString(DictionaryExtensions.GetValue(subscription, "specialTitle"));
                    object finishAt = DictionaryExtensions.GetValue(subscription, "finishAt");
                    Game.Instance.PlayerSubscriptions.Add(packId, new Subscription(packId, items, gold, finishAt, specialTitle, collected));
                    uiScripts.uiSubscriptionIndicator.CheckForActiveSubscriptions();
                }
            }
            // The account creation date is set before the incentive subscription check that
            // follows runs.
            if (player.TryGetValue("createdAt", out objTemp))
            {
                Game.Instance.User.CreatedAt = (DateTime)Utils.GetDateValue(objTemp);
                uiScripts.uiSubscriptionIndicator.IncetiveSubscriptions();
            }
            

            #endregion SUBSCRIPTIONS INIT

            #region VIP INIT
            // When VIP data is missing, a default VIPState is created instead, so later code finds
            // a VipState either way. The VIP interface is refreshed only when server data was
            // applied.
            if (player.TryGetValue("vip", out helpsRequestedObject))
            {
                JSONNode vipStatus = helpsRequestedObject as JSONNode;
                Game.Instance.VipState = new VIPState(vipStatus);

                Instance.UpdateVIPInterface();
            }
            else
            {
                Game.Instance.VipState = new VIPState();
            }

            #endregion VIP INIT

            #region KINGDOM HELP REQUEST INIT
            // Help requests are loaded before the two upgrade timer sections below, which search
            // and extend Game.Instance.UserHelpRequests.
            if (player.TryGetValue("helpsRequested", out helpsRequestedObject))
            {
                SetHelpRequests((JSONArray)helpsRequestedObject);
            }
            #endregion KINGDOM HELP REQUEST INIT

            #region REPEATABLE QUESTS INIT
            // A single refreshAt Unix time sets the refresh date for daily, alliance and VIP
            // quests alike.
            if (player.TryGetValue("repetitiveQuestsTimer", out helpsRequestedObject))
            {
                int refreshAt = ConvertJson.ToInt32((helpsRequestedObject as JSONNode)["refreshAt"]);
                dateForDailyQuestsRefresh = Utils.FromUnixTime(refreshAt);
                dateForAllianceQuestsRefresh = Utils.FromUnixTime(refreshAt);
                dateForVipQuestsRefresh = Utils.FromUnixTime(refreshAt);
            }
            #endregion REPEATABLE QUESTS INIT

            #region EVENT INIT

            // The event list is replaced on every init, so events from an earlier init do not
            // remain; up to three events are added below.
            Game.Instance.GameEvents = new List<GameEvent>();
			
			// User Event
			if(player.TryGetValue("event", out objTemp))
			{
				UserGameEvent userEvent = new UserGameEvent(objTemp as JSONNode);
				Game.Instance.GameEvents.Add(userEvent);
			}
			
			// Alliance Event
			if(player.TryGetValue("allianceEvent", out objTemp))
			{
				AllianceGameEvent allianceEvent = new AllianceGameEvent(objTemp as JSONNode);
				Game.Instance.GameEvents.Add(allianceEvent);
			}
			
			// Inter Kingdom Event
			if(player.TryGetValue("kingdomEvent", out objTemp))
			{
				KvKGameEvent kvkEvent = new KvKGameEvent(objTemp as JSONNode);
				Game.Instance.GameEvents.Add(kvkEvent);
			}

            #endregion EVENT INIT
			
			
			// Reset first, so the value stays at DateTime.MinValue when there is no ads section or
			// no readable lastView date.
			Game.Instance.LastViewedVideoAd = DateTime.MinValue;
			if(player.TryGetValue("ads", out objTemp))
			{
				DateTime? lastView = Utils.GetDateValue(DictionaryExtensions.GetValue(objTemp as JSONNode, "lastView"));
				
				if(lastView.HasValue)
				{
					Game.Instance.LastViewedVideoAd = lastView.Value;
				}
			}
			
			// The events interface is refreshed only after the event list and the ad view time
			// have both been set.
			UpdateEventsInterface();
			
            // Hero equipment definitions come from the config, not the player data. The config
            // nests rarity groups and then items; these are flattened into one array in reply
            // order, so two rarities with three items each give six definitions.
            if (configJSONNode != null && configJSONNode.TryGetValue("heroEquipment", out objTemp))
            {
                List<EquipmentItemDefinition> equipmentItems = new List<EquipmentItemDefinition>();
                foreach (var rarity in (objTemp as JSONNode).NodesWithKeys)
                {
                    foreach (var item in rarity.Value.NodesWithKeys)
                    {
                        EquipmentItemDefinition available = new EquipmentItemDefinition().Init(item.Value);
                        equipmentItems.Add(available);
                    }
                }

                Game.Instance.AvailableEquipmentItems = equipmentItems.ToArray();
            }

            // Equipment and skill presets are added to HeroPresets by id. For march presets only
            // the first node per id is kept, and ids already present are skipped.
            if (player.TryGetValue("presets", out objTemp))
            {
                JSONNode equipmentPresets = DictionaryExtensions.GetValue(objTemp as JSONNode, "equipment") as JSONNode;
                JSONNode skillPresets = DictionaryExtensions.GetValue(objTemp as JSONNode, "skills") as JSONNode;
                JSONNode marchPresets = DictionaryExtensions.GetValue(objTemp as JSONNode, "march") as JSONNode;
                if (equipmentPresets != null)
                {
                    foreach (var preset in equipmentPresets.NodesWithKeys)
                    {
                        int id = ConvertJson.ToInt32(preset.Key);
                        JSONNode presetData = preset.Value;
                        
                        PresetDefinition current = new PresetDefinition().Init(id, presetData);
                        Game.Instance.HeroPresets.AddEquipmentPreset(current);
                    }
                }

                if (skillPresets != null)
                {
                    foreach (var skill in skillPresets.NodesWithKeys)
                    {
                        int id = ConvertJson.ToInt32(skill.Key);
                        JSONNode skillData = skill.Value;

                        PresetDefinition current = new PresetDefinition().Init(id, skillData);
                        Game.Instance.HeroPresets.AddSkillsPreset(current);
                    }
                }

                if (marchPresets != null)
                {
                    foreach (var equipment in marchPresets.NodesWithKeys)
                    {
                        int id = ConvertJson.ToInt32(equipment.Key);
                        JSONNode equipmentData = equipment.Value;
                        
                        if (!Game.Instance.MarchPresets.ContainsKey(id))
                            Game.Instance.MarchPresets.Add(id, equipmentData);
                    }
                }
            }
            
            // Rebuilds the hero's equipment state from scratch and clears equipmentSkills, so the
            // id-to-level map matches the new item list.
            if (player.TryGetValue("equipment", out objTemp))
            {
                JSONArray equipmentSet = (JSONArray)objTemp;

                List<EquipmentItemState> equipment = new List<EquipmentItemState>();
                this.equipmentSkills.Clear();
                foreach (JSONNode item in equipmentSet)
                {
                    object temp;
                    // An item without a slot field is treated as being in slot 1.
                    int slot = 1;
                    if (item.TryGetValue("slot", out temp))
                    {
                        slot = ConvertJson.ToInt32(temp);
                    }
                    EquipmentItemState itemState = new EquipmentItemState().Init(ConvertJson.ToInt32(DictionaryExtensions.GetValue(item, "id")),
                                                                         ConvertJson.ToInt32(DictionaryExtensions.GetValue(item, "level")),
                                                                         ConvertJson.ToInt32(DictionaryExtensions.GetValue(item, "items")),
                                                                         ConvertJson.ToBoolean(DictionaryExtensions.GetValue(item, "equipped")),
                                                                         slot);

                    equipment.Add(itemState);
                    equipmentSkills.Add(ConvertJson.ToInt32(DictionaryExtensions.GetValue(item, "id")), ConvertJson.ToInt32(DictionaryExtensions.GetValue(item, "level")));
                }
                
                // A new HeroEquipmentState replaces the old one before ReloadEquipment fills it,
                // so equipment from before the reply is dropped.
                Game.Instance.HeroCurrentEquipment = new HeroEquipmentState();

                Game.Instance.HeroCurrentEquipment.ReloadEquipment(equipment);
            }
            
			// Upgrade Equipment Timer
			object upgradeTimerObject;
			// The timer counts only when the node has child nodes; a present but empty object is
			// treated as no equipment upgrade.
			if(player.TryGetValue("upgradeEquipmentTimer", out upgradeTimerObject) && ConvertJson.HasChildNodes(upgradeTimerObject))
			{
                isEquipmentUpgradeInProgress = true;
				SetUpgradeEquipmentTimer(new UpgradeHeroEquipmentTimer((JSONNode)upgradeTimerObject));

                #region Generate Help for UpgradeEquipmentTimer BEGIN

                object objRequest;
                JSONNode upTimer = upgradeTimerObject as JSONNode;
                // Missing counts default to one request and zero received. A timer with neither
                // field therefore still passes the nonzero test below and produces a help entry.
                int requests = 1;
                int receieved = 0;

                if (upTimer.TryGetValue("helps_requested", out objRequest))
                {
                    requests = ConvertJson.ToInt32(objRequest);
                }
                if (upTimer.TryGetValue("helps_received", out objRequest))
                {
                    receieved = ConvertJson.ToInt32(objRequest);
                }

                JSONArray helpRequests = Game.Instance.UserHelpRequests;
                bool equipmentUpgradeExists = false;
                // Looks for this user's own entry of type "upgradeEquipment". The first match gets
                // the new counts, stored as strings, and the loop stops.
                foreach (JSONNode helpRequest in helpRequests)
                {
                    if (helpRequest.TryGetValue("userId", out objRequest))
                    {
                        int userId = ConvertJson.ToInt32(objRequest);
                        if (userId == Game.Instance.User.Id && helpRequest.TryGetValue("type", out objRequest))
                        {
                            string type = ConvertJson.ToString(objRequest);
                            if (type == "upgradeEquipment")
                            {

                                helpRequest["helps_requested"] = requests.ToString();
                                helpRequest["helps_received"] = receieved.ToString();
                                { equipmentUpgradeExists = true; break; }
                            }
                        }
                    }
                }

                // With no existing entry, a new one is built unless both counts are zero. For
                // example, requests 0 and received 0 add nothing and leave the flag false, so the
                // view is not refreshed.
                if (!equipmentUpgradeExists)
                {
                    if (requests != 0 || receieved != 0)
                    {
                        equipmentUpgradeExists = true;

                        JSONClass newHelp = new JSONClass();
                        // Basic stats;
                        newHelp["helps_requested"] = requests.ToString();
                        newHelp["helps_received"] = receieved.ToString();
                        newHelp["playerName"] = Game.Instance.User.Name;

                        newHelp["type"] = "upgradeEquipment";
                        newHelp["userId"] = Game.Instance.User.Id.ToString();
                        // The entry's id and level come from Game.Instance.UpgradeEquipmentTimer,
                        // so this relies on that timer already describing the current upgrade.
                        newHelp["what"] = Game.Instance.UpgradeEquipmentTimer.EquipmentId.ToString();
                        newHelp["level"] = Game.Instance.UpgradeEquipmentTimer.Level.ToString();

                        helpRequests.Add(newHelp);
                    }
                }
                // The list is written back and subscribers are told only when an entry was updated
                // or added.
                if (equipmentUpgradeExists)
                {
                    Game.Instance.UserHelpRequests = helpRequests;
                    if (UpdateHelpRequestsView != null)
                    {
                        UpdateHelpRequestsView();
                    }
                }
                #endregion Generate Help for UpgradeEquipmentTimer END
            }
			else
			{
                isEquipmentUpgradeInProgress = false;
			}
			
			// Hero parameters
			object heroObj;
			if(player.TryGetValue("hero", out heroObj))
			{
				// The hero is set before the labels are read, so the level and XP shown come from
				// the new Hero.
				Game.Instance.HeroHandler.SetHero(new Hero(heroObj as JSONNode));
				
				uiComponents.heroLevelLabel.text = Game.Instance.HeroHandler.Hero.Level.ToString();
                // Progress is current XP divided by the cap for the next level, using float
                // division so it is not truncated to zero. For example, 150 XP with a cap of 600
                // gives 0.25.
                uiComponents.heroLevelProgressBar.value = (float)Game.Instance.HeroHandler.Hero.CurrentLevelXP / (float)Game.Instance.HeroHandler.GetLevelExperienceCap(Game.Instance.HeroHandler.Hero.Level+1);
			}

            // FBID
            object fbidObj = DictionaryExtensions.GetValue(player, "fbUserId");
            // The Facebook link flag depends only on whether fbUserId is present; a null result
            // counts as not linked.
            if (fbidObj == null)
            {
                AccountManager.IsFbAuthentificated = false;
            }
            else
            {
                AccountManager.IsFbAuthentificated = true;
            }

            // GPID
            object gpidObj = DictionaryExtensions.GetValue(player, "gpUserId");
            // When gpUserId is missing, the shown ID is cleared and the Google Play flag is turned
            // off. When it is present, the flag is set if a saved progress key exists or if the
            // current login is Google Play.
            if (gpidObj == null)
            {
                uiModals.GooglePlayModal.googlePlayID = string.Empty;
                AccountManager.IsGPAuthentificated = false;
            }
            else
            {
                uiModals.GooglePlayModal.googlePlayID = ConvertJson.ToString(gpidObj);
                if (PlayerPrefs.HasKey("googleProgressSaved")) //check if the user does not loggout 
                {
                    AccountManager.IsGPAuthentificated = true;
                }
                
                if (RequestManager.Instance.isLoggedIn && RequestManager.Instance.loginType == LoginType.Googleplay)
                {
                    // A Google Play login saves the ID under googleProgressSaved, so the key check
                    // above succeeds on later launches, and it also triggers the achievement
                    // check.
                    PlayerPrefs.SetString("googleProgressSaved", ConvertJson.ToString(gpidObj));
                    AccountManager.IsGPAuthentificated = true;
                    
                    CheckCompletedAchievments();
                }
            }
            // Runs in every case, after the Google Play flags have been set from this reply.
            LoginGoogle();
            // Account email
            if (player.TryGetValue("accountEmail", out heroObj))
            {
                AccountManager.accountEmail = ConvertJson.ToString(heroObj);
            }
            else
            {
                AccountManager.accountEmail = string.Empty;
            }
			
			
			object countersObject;
			if(player.TryGetValue("initCounters", out countersObject))
			{
			}
			
            // Buildings Status  
            object buildingsObject;
            // Each array index is also the tile index. Null entries, and entries missing type or
            // level, are skipped, so those tiles keep whatever they had. The max-level table is
            // cleared before the loop.
            if (player.TryGetValue("buildings", out buildingsObject))
            {
                JSONArray buildings = (JSONArray)buildingsObject;

                Game.Instance.m_BuildingsMaxLevel.Clear();
                for (int i = 0; i < buildings.Count; i++)
                {                    
					if(buildings[i] == null)
						continue;
						
                    JSONNode buildingData = buildings[i];
                    object type;
                    object level;
                    if (buildingData.TryGetValue("type", out type) && buildingData.TryGetValue("level", out level))
                    {
                        int t = ConvertJson.ToInt32(type);
                        int l = ConvertJson.ToInt32(level);

                        // The factory receives both the type and the tile index; the level is
                        // applied afterwards.
                        Building building = BuildingFactory.make(t, i);                        
                        building.Level = l;
                        Game.Instance.AddBuilding(building);
                        // The building is registered with Game.Instance and also kept in this
                        // manager's buildingTiles at the same index.
                        buildingTiles[i] = building;

						// The tile visual is only set up when a city tile exists at that index.
						if(cityTiles[i] != null)
						{
							
							SetBuildingTile(building, i, true, false);
						}
                    }
                }
            }

			object jsonItemsObj;
			if (player.TryGetValue("items", out jsonItemsObj))
			{
                // The items node is stored as it is; a value that is not a JSONNode would store
                // null.
                Game.Instance.Items.PlayerItems = jsonItemsObj as JSONNode;
			}
			
			object dailyBonus;
			if(player.TryGetValue("dailyBonus", out dailyBonus))
			{
				object bonusData;
				if((dailyBonus as JSONNode).TryGetValue("daysInARow", out bonusData))
				{
					// The same days-in-a-row value feeds both the general counter and the daily
					// reward counter.
					Game.Instance.CurrentDayInARow = ConvertJson.ToInt32(bonusData);
                    Game.Instance.CurrentDayInARowForDailyReward = ConvertJson.ToInt32(bonusData);
				}
				if((dailyBonus as JSONNode).TryGetValue("available", out bonusData))
				{
					Game.Instance.isDailyBonusAvailable = ConvertJson.ToBoolean(bonusData);
				}
				if((dailyBonus as JSONNode).TryGetValue("rewards", out bonusData))
				{
					Game.Instance.DailyRewards = bonusData as JSONArray;
				}
				
				if((dailyBonus as JSONNode).TryGetValue("rewardId", out bonusData))
				{
					Game.Instance.CurrentRewardToBeCollectedForDailyReward = ConvertJson.ToInt32(bonusData);
				}
			}
			
			// Upgrade Timer
			object upgradeTimerObject2;
			// As with the equipment timer, only a node with child nodes counts as a building
			// upgrade in progress.
			if(player.TryGetValue("upgradeTimer", out upgradeTimerObject2) && ConvertJson.HasChildNodes(upgradeTimerObject2))
			{
                // The tile id from the timer is used only when activeTileId is -1, so a value that
                // is already set is kept.
                if (activeTileId == -1)
                {
                    object tileid;
                    JSONNode tileIdTrying = (JSONNode)upgradeTimerObject2;
                    tileIdTrying.TryGetValue("tile_id", out tileid);
                    activeTileId = ConvertJson.ToInt32(tileid);
                }

                UpgradeBuildingTimer timer = new UpgradeBuildingTimer((JSONNode)upgradeTimerObject2);
                SetUpgradeTimer(timer);
                // The queue UI is updated before the in-progress flag and building type are
                // recorded.
                uiScripts.uiQueue.DestroyBuildingAvailable();

                isBuildingInProgress = true;
                isBuildingType = timer.TypeId;

                #region Generate Help for UpgradeTimer BEGIN

                object objRequest;
                JSONNode upTimer = upgradeTimerObject2 as JSONNode;
                // Same defaults as the equipment timer: one request and zero received when the
                // fields are missing.
                int requests = 1;
                int receieved = 0;

                if (upTimer.TryGetValue("helps_requested", out objRequest))
                {
                    requests = ConvertJson.ToInt32(objRequest);
                }
                if (upTimer.TryGetValue("helps_received", out objRequest))
                {
                    receieved = ConvertJson.ToInt32(objRequest);
                }

                JSONArray helpRequests = Game.Instance.UserHelpRequests;
                bool buildingUpgradeExists = false;
                // Same search as for equipment, but matching type "upgrade"; the first entry of
                // this user gets the new counts.
                foreach (JSONNode helpRequest in helpRequests)
                {
                    if (helpRequest.TryGetValue("userId", out objRequest))
                    {
                        int userId = ConvertJson.ToInt32(objRequest);
                        if (userId == Game.Instance.User.Id && helpRequest.TryGetValue("type", out objRequest))
                        {
                            string type = ConvertJson.ToString(objRequest);
                            if (type == "upgrade")
                            {

                                helpRequest["helps_requested"] = requests.ToString();
                                helpRequest["helps_received"] = receieved.ToString();
                                { buildingUpgradeExists = true; break; }
                            }
                        }
                    }
                }

                if (!buildingUpgradeExists)
                {
                    if (requests != 0 || receieved != 0)
                    {
                        buildingUpgradeExists = true;

                        JSONClass newHelp = new JSONClass();
                        // Basic stats;
                        newHelp["helps_requested"] = requests.ToString();
                        newHelp["helps_received"] = receieved.ToString();
                        newHelp["playerName"] = Game.Instance.User.Name;

                        newHelp["type"] = "upgrade";
                        newHelp["userId"] = Game.Instance.User.Id.ToString();
                        // For building upgrades, "what" holds the building type id, while the
                        // equipment entry stores the equipment id.
                        newHelp["what"] = Game.Instance.UpgradeTimer.TypeId.ToString();
                        newHelp["level"] = Game.Instance.UpgradeTimer.Level.ToString();

                        helpRequests.Add(newHelp);
                    }
                }
                if (buildingUpgradeExists)
                {
                    Game.Instance.UserHelpRequests = helpRequests;
                    if (UpdateHelpRequestsView != null)
                    {
                        UpdateHelpRequestsView();
                    }
                }
                #endregion Generate Help for UpgradeTimer END
            }
			else
			{
                // With no building timer, the queue is marked available and the in-progress state
                // is reset to no building type.
                uiScripts.uiQueue.SetBuildingAvailable();
                isBuildingInProgress = false;
                isBuildingType = BuildingsTypes.NONE;
			}
			
			object goldObject;
			// Gold is read from gold.amount as an unsigned value and then passed to any gold
			// listeners.
			if(player.TryGetValue("gold", out goldObject))
			{
				JSONNode goldNode = (JSONNode)goldObject;
				object goldAmount;
				if(goldNode.TryGetValue("amount", out goldAmount))
				{
					uint gold = ConvertJson.ToUInt32(goldAmount);
					Game.Instance.GoldAmount = gold;
					
					if(UpdateGoldAmount != null)
					{
						UpdateGoldAmount(gold);
					}
				}
			}
			
			object trainCapacityObject;
			if(player.TryGetValue("trainCapacity", out trainCapacityObject))
			{
				uint trainCapacity = ConvertJson.ToUInt32(trainCapacityObject);
				Game.Instance.TrainCapacity = trainCapacity;
			}

            #region QUESTS REQUESTS

            object dailyQuestsObject;
			// Daily quests are rebuilt from the array. The completed and available lists are
			// recomputed after each quest kind is loaded, so up to three times per init.
			if(player.TryGetValue("dailyQuests", out dailyQuestsObject))
            {
				JSONArray dailyQuestsArray = (JSONArray)dailyQuestsObject;
				if(Debug.isDebugBuild)
				{
					Console.WriteLine(Environment.NewLine + "[XXX] Daily Quests Init: " + dailyQuestsObject.ToString());
				}
				
				dailyQuests.Clear();
				dailyQuestsArray.ForEach((data)=>{
					dailyQuests.Add(new DailyQuest((JSONNode)data));
				});
				
				UpdateAllCompletedQuests();
				UpdateAllAvailableQuests();
			}
			
            // Deserialize DailyQuest timer
			object dailyQuestTimerObject;
			// The in-progress flag follows the timer: a TimeLeft of zero or less means no daily
			// quest is running.
			if(player.TryGetValue("dailyQuestsTimer", out dailyQuestTimerObject) && dailyQuestTimerObject != null)
			{
				JSONNode dailyQuestNode = (JSONNode) dailyQuestTimerObject;
				SetDailyQuestTimer(new DailyQuestTimer(dailyQuestNode));
				
				if(Game.Instance.DailyQuestTimer.TimeLeft <= 0)
				{
					isDailyQuestInProgress = false;
				}
				else
				{
					isDailyQuestInProgress = true;
				}
			}
			
			object allianceQuestsObject;
			if(player.TryGetValue("allianceQuests", out allianceQuestsObject))
            {
				JSONArray allianceQuestsArray = (JSONArray)allianceQuestsObject;
				if(Debug.isDebugBuild)
				{
					Console.WriteLine(Environment.NewLine + "[XXX] Alliance Quests Init: " + allianceQuestsObject.ToString());
				}
				
				allianceQuests.Clear();
				allianceQuestsArray.ForEach((data)=>{
					allianceQuests.Add(new AllianceQuest((JSONNode)data));
				});
				
				UpdateAllCompletedQuests();
				UpdateAllAvailableQuests();
			}
			
            // Deserialize AllianceQuest timer
			object allianceQuestTimerObject;
			// Alliance quest timer, handled the same way as the daily one, with its own
			// in-progress flag.
			if(player.TryGetValue("allianceQuestsTimer", out allianceQuestTimerObject) && allianceQuestTimerObject != null)
			{
				JSONNode allianceQuestNode = (JSONNode) allianceQuestTimerObject;

				SetAllianceQuestTimer(new AllianceQuestTimer(allianceQuestNode));
				
				if(Game.Instance.AllianceQuestTimer.TimeLeft <= 0)
				{
					isAllianceQuestInProgress = false;
				}
				else
				{
					isAllianceQuestInProgress = true;
				}
			}

            // VIP Specific

            object vipQuestsObject;
            // VIP quests are built as AllianceQuest objects. When the section is missing, the VIP
            // quests button's collider is disabled so it cannot be tapped.
            if (player.TryGetValue("vipQuests", out vipQuestsObject))
            {
                JSONArray vipQuestsArray = (JSONArray)vipQuestsObject;
                if (Debug.isDebugBuild)
                {
                    Console.WriteLine(Environment.NewLine + "[XXX] Vip Quests Init: " + vipQuestsObject.ToString());
                }

                vipQuests.Clear();
                vipQuestsArray.ForEach((data) =>
                {
                    vipQuests.Add(new AllianceQuest((JSONNode)data));
                });

                UpdateAllCompletedQuests();
                UpdateAllAvailableQuests();
            }
            else
            {
                uiScripts.uiRecommendedQuests.VIPQuests.GetComponent<BoxCollider>().enabled = false;
            }

            // Deserialize VipQuest timer
            object vipQuestTimerObject;
            // VIP quest timer, handled the same way as the other quest timers.
            if (player.TryGetValue("vipQuestsTimer", out vipQuestTimerObject) && vipQuestTimerObject != null)
            {
                JSONNode vipQuestNode = (JSONNode)vipQuestTimerObject;

                SetVipQuestTimer(new VipQuestTimer(vipQuestNode));

                if (Game.Instance.VipQuestTimer.TimeLeft <= 0)
                {
                    isVipQuestInProgress = false;
                }
                else
                {
                    isVipQuestInProgress = true;
                }
            }

            #endregion QUESTS REQUESTS

            #region HEAL TROOPS TIMER INIT
            object healTroopsTimerObject;
			// Troop healing counts as in progress only while the heal timer still has time left.
			if(player.TryGetValue("healTroopsTimer", out healTroopsTimerObject) && healTroopsTimerObject != null)
			{
				JSONNode healTroopsTimerNode = (JSONNode) healTroopsTimerObject;
				SetHealTroopsTimer(new HealTroopsTimer(healTroopsTimerNode));

				if(Game.Instance.HealTimer.TimeLeft <= 0)
				{
					isHealingTroopsInProgress = false;
				}
				else
				{
					isHealingTroopsInProgress = true;
				}
			}
            #endregion HEAL TROOPS TIMER INIT


			object jsonMarchesInfo;
			// Active marches are cleared and rebuilt through AddPlayerMarchInfo, then the march
			// menu listeners are notified.
			if(player.TryGetValue("activeMarches", out jsonMarchesInfo))
			{
				JSONArray marchesInfo = (JSONArray)jsonMarchesInfo;
				m_PlayerMarchesInfo.Clear();
				marchesInfo.ForEach((dataObject)=>{
					AddPlayerMarchInfo(dataObject);	
				});
				
				if(UpdateMarchMenu != null)
				{
					UpdateMarchMenu();
				}
			}
			
			object jsonFBInviteTokens;
			// Invite strings are appended without clearing, so they add to whatever
			// FacebookInvites already holds.
			if(player.TryGetValue("facebookInvites", out jsonFBInviteTokens))
			{
				JSONArray tokens = (JSONArray)jsonFBInviteTokens;

				tokens.ForEach((dataObject)=>{
					Game.Instance.FacebookInvites.Add(ConvertJson.ToString(dataObject));
				});
			}
			
            
			object userMarchesInfo;
			// Incoming marches are rebuilt. The button is shown only when there is at least one
			// incoming march and the player has a watchtower; otherwise it is hidden.
			if(player.TryGetValue("incomingMarches", out userMarchesInfo))
			{
				JSONArray marchesInfo = (JSONArray)userMarchesInfo;
				m_PlayerIncomingMarches.Clear();
				marchesInfo.ForEach((data) =>
				{
					var incomingMarch = new IncomingMarch(data);
                    m_PlayerIncomingMarches.Add(incomingMarch);
				});

				if (m_PlayerIncomingMarches.Count > 0 && Game.Instance.hasWatchtowerBuilding)
                {
                    NGUITools.SetActive(uiComponents.incomingMarchButton, true);
                }
                else
                {
                    NGUITools.SetActive(uiComponents.incomingMarchButton, false);
                }
                
				if(UpdateIncomingMarches != null)
				{
					UpdateIncomingMarches();
				}
			}
			
			
			object gatheringsInfo;
			// Gatherings are rebuilt like active marches and also refresh the march menu.
			if(player.TryGetValue("gatherings", out gatheringsInfo))
			{
				m_PlayerGatheringsInfo.Clear();
				JSONArray marchesInfo = (JSONArray)gatheringsInfo;
				marchesInfo.ForEach((dataObject)=>{
					AddPlayerGatheringInfo(dataObject);	
				});
				if(UpdateMarchMenu != null)
				{
					UpdateMarchMenu();
				}
			}
			
			object secretGift;
			if(player.TryGetValue("secretGift", out secretGift))
			{
				uiScripts.uiSecretGift.Set((JSONNode)secretGift);
			}
			
			object fbGoldReceivedData;
			// The received gold list is replaced. The collect button is shown and its timer
			// updated only when the list is non-empty; an empty list does not hide it.
			if(player.TryGetValue("fbGoldReceived", out fbGoldReceivedData))
			{
				JSONArray fbGoldReceivedArray = (JSONArray) fbGoldReceivedData;
				fbGoldReceived = new List<FBGoldReceived>();
				fbGoldReceivedArray.ForEach((item)=>{
					fbGoldReceived.Add(new FBGoldReceived(item));
				});
				
				if(fbGoldReceivedArray.Count > 0)
				{
					NGUITools.SetActive(uiComponents.collectGoldButton, true);
					uiScripts.uiCollectGoldButton.UpdateCollectGoldTimer();
				}
			}
			
			object fbGoldCollected;
			if(player.TryGetValue("fbGoldCollected", out fbGoldCollected))
			{
				Game.Instance.FBGoldCollectedCount = ConvertJson.ToInt32(fbGoldCollected);
			}
			
			object alliancePoints;
			// Total points and points earned from helping are read from the same node.
			if(player.TryGetValue("alliancePoints", out alliancePoints))
			{
				JSONNode alliancePointsNode = (JSONNode)alliancePoints;
				Game.Instance.AlliancePoints = ConvertJson.ToInt32(DictionaryExtensions.GetValue(alliancePointsNode, "total"));
				Game.Instance.HelpAlliancePoints = ConvertJson.ToInt32(DictionaryExtensions.GetValue(alliancePointsNode, "pointsFromHelping"));
			}
			
			object blockedUsersObject;
			// The blocked users map is replaced and keyed by each user's id field.
			if(player.TryGetValue("blockedUsers", out blockedUsersObject))
			{
                blockedUsers = new Dictionary<int, BlockedUser>();
				JSONArray blockedUsersArray = (JSONArray)blockedUsersObject;
				blockedUsersArray.ForEach((user)=>{
					blockedUsers.Add(ConvertJson.ToInt32(DictionaryExtensions.GetValue(user, "id")), new BlockedUser(user));
				});
			}

            #region HERO STAMINA INIT
            object staminaObject;
            if(player.TryGetValue("stamina", out staminaObject))
            {
                Game.Instance.HeroHandler.Stamina = new HeroStamina((JSONNode)staminaObject);
            }
            #endregion HERO STAMINA INIT

            #region RALLY INIT
            object ralliesObject;
			// Each rally is stored by its ID. A start-rally timer is set only for rallies whose
			// members include the current user. The indicator and march menu are refreshed even
			// when the value is not an array.
			if(player.TryGetValue("rallies", out ralliesObject))
			{
				JSONArray ralliesArray = ralliesObject as JSONArray;
				if(ralliesArray != null)
				{
					ralliesArray.ForEach((rally) =>
                    {
                        Rally r = new Rally(rally);
                        Game.Instance.Rallies.Add(r.ID, r);
						
						if(r.Members.ContainsKey((uint)Game.Instance.User.Id))
						{
							SetStartRallyTimer(new StartRallyTimer(r), r.ID);
						}
					});
				}
				
				SetRallyIndicator();
				
				if(UpdateMarchMenu != null)
				{
					UpdateMarchMenu();
				}
			}
			#endregion RALLY INIT

			#region DEFENSIVE RALLY INIT
			object defensiveRalliesObject;
			// Same handling as offensive rallies, but stored in DefensiveRallies.
			if(player.TryGetValue("defensiveRallies", out defensiveRalliesObject))
			{
				JSONArray defensiveRalliesArray = defensiveRalliesObject as JSONArray;
				if(defensiveRalliesArray != null)
				{
					defensiveRalliesArray.ForEach((rally) =>
	                {
	                    Rally r = new Rally(rally);
	                    Game.Instance.DefensiveRallies.Add(r.ID, r);
	
						if(r.Members.ContainsKey((uint)Game.Instance.User.Id))
						{
							SetStartRallyTimer(new StartRallyTimer(r), r.ID);
						}
					});
				}
				
				SetRallyIndicator();
				
				if(UpdateMarchMenu != null)
				{
					UpdateMarchMenu();
				}
			}
			#endregion DEFENSIVE RALLY INIT

            #region REINFORCEMENT INIT
            object reinforcementsObj;
            // Reinforcements come from the nested activeMarches array and are keyed by the sending
            // player's id. The march menu is refreshed whenever the section is present.
            if(player.TryGetValue("reinforcements", out reinforcementsObj))
            {
                JSONNode reinforcementsNode = reinforcementsObj as JSONNode;
                if(reinforcementsNode != null)
                {
                    if (reinforcementsNode.TryGetValue("activeMarches", out reinforcementsObj))
                    {
                        JSONArray reinforcementsArray = reinforcementsObj as JSONArray;
                        reinforcementsArray.ForEach((item) =>
                        {
                            ActiveReinforcement reinforcement = new ActiveReinforcement(item);
                            Game.Instance.ActiveReinforcements.Add(reinforcement.PlayerID, reinforcement);
                        });
                    }
                }

                if (UpdateMarchMenu != null)
                {
                    UpdateMarchMenu();
                }
            }
            #endregion REINFORCEMENT INIT
			
			#region KNIGHTS INIT
			object knightsObj;
			// Only knights already known in Game.Instance.Knights are updated. They are marked
			// hired even when the finish time fails to parse.
			if(player.TryGetValue("knights", out knightsObj))
			{
				JSONArray knightsArray = knightsObj as JSONArray;
				if(knightsArray != null)
				{
					foreach(var hiredKnight in knightsArray)
					{
						uint knightId = ConvertJson.ToUInt32(DictionaryExtensions.GetValue(hiredKnight as JSONNode, "id"));
						string finishAt = ConvertJson.ToString(DictionaryExtensions.GetValue(hiredKnight as JSONNode, "finishAt"));
						if(Game.Instance.Knights.ContainsKey(knightId))
						{
							Game.Instance.Knights[knightId].IsHired = true;
							DateTime finishTime;
							// finishAt must match the exact UTC form year-month-dayThh:mm:ss.fffZ
							// with milliseconds. Any other form leaves ExpireTime unchanged.
							if(DateTime.TryParseExact(finishAt, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out finishTime))
							{
								Game.Instance.Knights[knightId].ExpireTime = finishTime;	
							}
						}
					}
				}
				
				
			}
			#endregion KNIGHTS INIT

            #region BOOKMARKS INIT
            object bookmarksCapacity;
            // Bookmark capacity is stored as an unsigned value only when the key is present.
            if (player.TryGetValue("bookmarkCapacity", out bookmarksCapacity))
            {
                uint capacity = ConvertJson.ToUInt32(bookmarksCapacity);
                Game.Instance.BookmarksCapacity = capacity;
            }
            #endregion BOOKMARKS INIT
        }
		
		object storePacksObject;
		// Store packs are read outside the player block, so they load even without player data.
		// The product list is replaced here.
		if(response.Message.TryGetValue("storePacks", out storePacksObject))
		{
			JSONNode storePacks = (JSONNode)storePacksObject;
			Game.Instance.InAppPurchaseStoreItems = new List<IAPStoreProduct>();
			if(Debug.isDebugBuild)
			{
				Console.WriteLine(Environment.NewLine + "[XXX] Init Store packs: " + storePacks.ToString());
			}
			
			foreach(KeyValuePair<string, JSONNode> kvp in storePacks.NodesWithKeys)
			{
                IAPStoreProductFormatter packFormatter = new IAPStoreProductFormatter(kvp.Value);
                // A pack with no download path becomes a plain product. One with a path becomes an
                // asset bundle product, which also carries the description key, the download path
                // and the fake timer duration.
                if (string.IsNullOrEmpty(packFormatter.DownloadPath))
                {
                    Game.Instance.InAppPurchaseStoreItems.Add(new IAPStoreProduct(packFormatter.PackType,
                                                                                  packFormatter.ProductBackEndId,
                                                                                  packFormatter.ProductId,
                                                                                  packFormatter.PackName,
                                                                                  packFormatter.GoldAmount,
                                                                                  packFormatter.DaysSubscription,
                                                                                  packFormatter.ProductOffering,
                                                                                  packFormatter.ProductItems,
                                                                                  packFormatter.IsUniqueOffer,
                                                                                  packFormatter.Position,
                                                                                  packFormatter.StartDate,
                                                                                  packFormatter.EndDate,
                                                                                  packFormatter.SpecialTitle,
                                                                                  packFormatter.SpecialTitleDescription,
                                                                                  packFormatter.ExpireDate));
                }
                else
                {
                    IAPStoreProductAssetBundle sp = new IAPStoreProductAssetBundle(packFormatter.PackType,
                                                                                   packFormatter.ProductBackEndId,
                                                                                   packFormatter.ProductId,
                                                                                   packFormatter.PackName,
                                                                                   packFormatter.GoldAmount,
                                                                                   packFormatter.DaysSubscription,
                                                                                   packFormatter.ProductOffering,
                                                                                   packFormatter.ProductItems,
                                                                                   packFormatter.SpecialTitle,
                                                                                   packFormatter.SpecialTitleDescriptionKey,
                                                                                   packFormatter.DownloadPath,
                                                                                   packFormatter.StartDate,
                                                                                   packFormatter.EndDate,
                                                                                   packFormatter.IsUniqueOffer,
                                                                                   packFormatter.ExpireDate,
                                                                                   packFormatter.FakeTimerDuration,
                                                                                   packFormatter.Position);
                    Game.Instance.InAppPurchaseStoreItems.Add(sp);
                }
			}
		}
		
		// IAP Store products query
		IAPStoreManager.Instance.LoadProducts(null, true);

        // Store listeners are notified after the product query has started, whether or not store
        // packs were in the reply.
        if(UpdateStorePacks != null)
		{
			UpdateStorePacks();
		}
	}
}
