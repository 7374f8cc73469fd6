/*
 * Registers one handler per server push event on the request manager, after first calling the
 * timer, map, quest and hero-equipment registrations. Each handler reads its JSON payload and
 * writes the result into shared game state held on Game.Instance or m_GameInstance. UI work such
 * as notifications, label updates and delegate calls is wrapped in a Task and passed to
 * ScheduleTask. Some handlers change state before scheduling and others only inside the task, so
 * the moment state changes depends on the event. Event delegates are null-checked before each call
 * because nothing may have subscribed to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SimpleJson;

public partial class GameManager : MonoBehaviour {
     
    /// <summary>
    /// Only binds handlers to event names; none of the code below runs until a push with the
    /// matching name arrives.
    /// </summary>
    public void DefineGameEventDelegates() {
        DefineGameEventDelegatesTimers();
        DefineGameEventDelegatesMap();
        DefineGameEventDelegatesQuests();
        DefineGameEventDelegatesHeroEquipment();

        // Sender id and name are read before scheduling, so the task captures plain strings. The
        // id identifies the collectable gift, and the name is used only in the notification text.
        m_RequestManager.On("onFbGoldReceived", (data) => {
            string senderId = ConvertJson.ToString(data.GetValue("fbSenderId"));
            string senderName = ConvertJson.ToString(data.GetValue("fbName"));

            ScheduleTask(new Task(() => {
                FBGoldReceived fBGoldReceived = new FBGoldReceived(senderId);

                // Contains is checked with a freshly built entry, so whether a repeat gift from
                // the same sender is skipped depends on how FBGoldReceived compares instances.
                if (!fbGoldReceived.Contains(fBGoldReceived)) {
                    fbGoldReceived.Add(new FBGoldReceived(senderId));
                }

                UINotification.Instance.Show("Gift received", "You have received a gift from " + senderName + "!", "gold_l");

                // Shows the collect button and refreshes its timer display so the new gift can be
                // claimed.
                NGUITools.SetActive(uiComponents.collectGoldButton, true);
                uiScripts.uiCollectGoldButton.UpdateCollectGoldTimer();
            }));
        });
        
        m_RequestManager.On("onRefreshItems", (data) => {
            // The items node maps item keys to owned counts, and each pair is applied at once,
            // before the UI refresh is scheduled. For example, {"items":{"12":3}} sets the owned
            // count of item "12" to 3.
            data = data["items"];

            foreach (var item in data.NodesWithKeys) {
                Game.Instance.Items.RefreshOwnedItem(item.Key, ConvertJson.ToInt32(item.Value));
            }

            ScheduleTask(new Task(() => {
                Instance.CallUpdatePlayerItems();
            }));
        });


        m_RequestManager.On("onRefreshStamina", (data) => {
            // Replaces the stamina object wholesale from the payload, with no UI refresh.
            m_GameInstance.HeroHandler.Stamina = new HeroStamina(data);
        });

        m_RequestManager.On("onReinforcementsReceived", (body) => {
            // The received, released and refresh-embassy pushes all rebuild the whole embassy
            // details from the payload. They differ only in the notification shown, and all three
            // then fire UpdateReinforcements.
            Game.Instance.EmbassyDetails = new EmbassyBuildingDetails(body);

            ScheduleTask(new Task(() => {
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.ReinforcementReceivedMessageTitle, I2.Loc.ScriptLocalization.ReinforcementReceivedMessage, "reinforce_icon");

                if (UpdateReinforcements != null) {
                    UpdateReinforcements();
                }
            }));
        });

        m_RequestManager.On("onReinforcementsReleased", (body) => {
            Game.Instance.EmbassyDetails = new EmbassyBuildingDetails(body);

            ScheduleTask(new Task(() => {
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.ReinforcementsSentHomeTitle, I2.Loc.ScriptLocalization.ReinforcementsSentHomeMessage, "reinforce_icon");

                if (UpdateReinforcements != null) {
                    UpdateReinforcements();
                }
            }));
        });

        m_RequestManager.On("onRefreshEmbassy", (body) => {
            Game.Instance.EmbassyDetails = new EmbassyBuildingDetails(body);

            ScheduleTask(new Task(() => {
                if (UpdateReinforcements != null) {
                    UpdateReinforcements();
                }
            }));
        });

        m_RequestManager.On("onRefreshReinforcementsSent", (body) => {
            // Entries are keyed by the PlayerID of the player being reinforced.
            ActiveReinforcement activeReinforcement = new ActiveReinforcement(body);

            // An existing entry is replaced by removing it and re-adding it only if Troops is
            // above zero, so a push with 0 troops drops that reinforcement from the march list. An
            // unknown player id is added whatever its troop count.
            if (Game.Instance.ActiveReinforcements.ContainsKey(activeReinforcement.PlayerID)) {
                Game.Instance.ActiveReinforcements.Remove(activeReinforcement.PlayerID);

                if(activeReinforcement.Troops > 0) {
                    Game.Instance.ActiveReinforcements.Add(activeReinforcement.PlayerID, activeReinforcement);
                }
            } else {
                Game.Instance.ActiveReinforcements.Add(activeReinforcement.PlayerID, activeReinforcement);
            }

            ScheduleTask(new Task(() => {
                if (UpdateMarchMenu != null) {
                    UpdateMarchMenu();
                }
            }));
        });

        m_RequestManager.On("onReinforcementsSent", (body) => {
            ActiveReinforcement activeReinforcement = new ActiveReinforcement(body);
            // A new reinforcement is added at once, then a notification and a march menu refresh
            // are scheduled.
            Game.Instance.ActiveReinforcements.Add(activeReinforcement.PlayerID, activeReinforcement);

            ScheduleTask(new Task(() => {
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.ReinforcementSentMessageTitle, I2.Loc.ScriptLocalization.ReinforcementSentMessageTitle, "reinforce_icon");

                if (UpdateMarchMenu != null) {
                    UpdateMarchMenu();
                }
            }));
        });

        m_RequestManager.On("onRefreshResearches", (data) => {
            // Payload keys are research type numbers written as strings; for example, the type
            // whose value is 4 is read from key "4". Types missing from the payload keep their
            // current level. Levels are stored as byte, so values are expected to fall from 0 to
            // 255.
            object body = data;
            JSONNode json = (JSONNode)body;
            
            foreach (ResearchTypes.Type resType in Enum.GetValues(typeof(ResearchTypes.Type))) {
                object levelToken;
                if (json.TryGetValue(((int)resType) + string.Empty, out levelToken)) {
                    m_GameInstance.Researches[(int)resType].CurrentLevel = (byte)ConvertJson.ToInt32(levelToken);
                }
            }
        });
		
		// Helps Responses
        m_RequestManager.On("onHelpRequest", (json) => {
            // All parsing happens inside the task. Missing fields default to 0 or an empty string,
            // so a payload without userId is treated as coming from user id 0.
            ScheduleTask(new Task(() => {
                object token;
                int requestUserId = 0;
                int serverHelpsReceived = 0;
                int serverHelpsRequested = 0;
                string type = string.Empty;
                bool helpAlreadyProvided = false;

                if (json.TryGetValue("userId", out token)) {
                    requestUserId = ConvertJson.ToInt32(token);
                }

                if (json.TryGetValue("type", out token)) {
                    type = ConvertJson.ToString(token);
                }

                if (json.TryGetValue("helps_received", out token)) {
                    serverHelpsReceived = ConvertJson.ToInt32(token);
                }

                if (json.TryGetValue("helps_requested", out token)) {
                    serverHelpsRequested = ConvertJson.ToInt32(token);
                }

                // helpers is an object keyed by user id strings. If the current user's id is a
                // key, this user has already helped, and the request is not listed again for them.
                if (json.TryGetValue("helpers", out token)) {
                    if (((JSONNode)token).ContainsKey(Game.Instance.User.Id.ToString())){
                        helpAlreadyProvided = true;
                    }
                }

                int idx = -1;
                JSONArray helpRequests = m_GameInstance.getHelpRequests();

                // For another player's request, any listed entry with the same userId and type is
                // removed first. A push therefore replaces an entry rather than duplicating it.
                if (requestUserId != Game.Instance.User.Id) {
                    for (int i = 0; i < helpRequests.Count; i++) {
                        JSONNode currentHelpRequest = helpRequests[i];
                        int reqUserId = ConvertJson.ToInt32(currentHelpRequest["userId"]);
                        string reqType = ConvertJson.ToString(currentHelpRequest["type"]);
                        if (reqUserId == requestUserId && reqType == type) {
                            idx = i;
                            break;
                        }
                    }
                    // If we have help requests in here
                    if (idx != -1) {
                        m_GameInstance.removeHelpRequest(helpRequests[idx]);
                    }

                    // If there are more requests available on the server (helpsRequested > helpsReceived)
                    if (serverHelpsRequested != serverHelpsReceived && !helpAlreadyProvided) {
                        m_GameInstance.addHelpRequest(json);
                        onHelpRequest = true;
                    }
                }

                // The user's own requests live in UserHelpRequests and are replaced the same way.
                // There is no helpers check here, so the user's own request stays listed while
                // requested and received differ.
                if (requestUserId == Game.Instance.User.Id) {
                    idx = -1;
                    helpRequests = m_GameInstance.UserHelpRequests;
                    for (int i = 0; i < helpRequests.Count; i++) {
                        JSONNode currentHelpRequest = helpRequests[i];
                        int reqUserId = ConvertJson.ToInt32(currentHelpRequest["userId"]);
                        string reqType = ConvertJson.ToString(currentHelpRequest["type"]);
                        if (reqUserId == requestUserId && reqType == type) {
                            idx = i;
                            break;
                        }
                    }
                    if (idx != -1) {
                        m_GameInstance.RemoveUserHelpRequest(helpRequests[idx]);
                    }

                    if (serverHelpsRequested != serverHelpsReceived) {
                        m_GameInstance.AddUserHelpRequest(json);
                    }                 
                }

                // The help-all button is only ever hidden here, once no requests from other
                // players remain.
                if (m_GameInstance.getHelpRequests().Count == 0) {
                    uiComponents.helpAllButton.SetActive(false);
                }

                if (UpdateHelpRequestsView != null) {
                    UpdateHelpRequestsView();
                }
            }));
            
        });
		
		// timerType and helperName fill the {User} and {Timer} placeholders of the localized
		// template. A missing field leaves an empty string in its place.
		m_RequestManager.On("onHelpReceived", (data) => {
            object body = data;
            string timerType = string.Empty;
            string userName = string.Empty;
            object token;
            if (((JSONNode)body).TryGetValue("timerType", out token)) {
                timerType = ConvertJson.ToString(token);
            }
            if(((JSONNode)body).TryGetValue("helperName", out token)) {
                userName = ConvertJson.ToString(token);
            }



            ScheduleTask(new Task(() => {
                string helpedByUserTimerText = I2.Loc.ScriptLocalization.UserHelpedYouOnTimer;
                helpedByUserTimerText = helpedByUserTimerText.Replace("{User}", userName);
                helpedByUserTimerText = helpedByUserTimerText.Replace("{Timer}", timerType);
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.HelpReceived, helpedByUserTimerText, "help_notification_icon");
            }));
        });

        m_RequestManager.On("onRefreshResources", (data) => {
            object body = data;
            // Each task is scheduled only if its delegate has a subscriber. The resource payload
            // reaches UpdateResources cast to JSONNode.
            if (UpdateResources != null) {
                ScheduleTask(new Task(() => {
                    UpdateResources(body as JSONNode);
                }));
            }

            // Every resource refresh also triggers CallQueuedUpdates when something is queued on
            // QueuedUpdates.
            if (QueuedUpdates != null) {
                ScheduleTask(new Task(() => {
                    Instance.CallQueuedUpdates();
                }));
            }
        });

        m_RequestManager.On("onRefreshBonuses", (data) => {
            object body = data;
            // Bonuses are replaced wholesale from the payload.
            m_GameInstance.Bonuses = new Bonuses((JSONNode)body);
        });

        m_RequestManager.On("onRefreshAlliancePoints", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            // The alliance total and the share earned by helping are stored as separate counters.
            m_GameInstance.AlliancePoints = ConvertJson.ToInt32(json.GetValue("total"));
            m_GameInstance.HelpAlliancePoints = ConvertJson.ToInt32(json.GetValue("pointsFromHelping"));

            if (UpdateAlliancePoints != null) {
                ScheduleTask(new Task(() => {
                    UpdateAlliancePoints();
                }));
            }
        });


        m_RequestManager.On("onRefreshEvent", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            long eventPoints = ConvertJson.ToInt64(json.GetValue("points"));

            // A scope of "kvk" sends the points to the KvK event's solo details, but only when
            // SoloParticipation is set. Any other scope, or none, goes to the first user event. If
            // no matching event exists, the points are dropped and no refresh is scheduled.
            if (json.ContainsKey("scope") && ConvertJson.ToString(json.GetValue("scope")) == "kvk") {
                KvKGameEvent kvkGameEvent = Game.Instance.GameEvents.FirstOrDefault(g => g.GameEventType == GameEvent.EventType.KVKEvent) as KvKGameEvent;

                if (kvkGameEvent != null && kvkGameEvent.SoloParticipation) {
                    kvkGameEvent.SoloDetails.Points = eventPoints;

                    if (UpdateEventPoints != null) {
                        ScheduleTask(new Task(() => {
                            UpdateEventPoints();
                        }));
                    }
                }
            } else {
                UserGameEvent userGameEvent = Game.Instance.GameEvents.FirstOrDefault(g => g.GameEventType == GameEvent.EventType.UserEvent) as UserGameEvent;
                if (userGameEvent != null) {
                    userGameEvent.Details.Points = eventPoints;

                    if (UpdateEventPoints != null) {
                        ScheduleTask(new Task(() => {
                            UpdateEventPoints();
                        }));
                    }
                } 
            }
        });

        m_RequestManager.On("onRefreshAllianceEventPoints", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            long eventPoints = ConvertJson.ToInt64(json.GetValue("points"));

            // Routing mirrors onRefreshEvent at alliance level. KvK points go to AllianceDetails
            // only when AllianceParticipation is set; otherwise they go to the first alliance
            // event.
            if (json.ContainsKey("scope") && ConvertJson.ToString(json.GetValue("scope")) == "kvk") {
                KvKGameEvent kvkGameEvent = Game.Instance.GameEvents.FirstOrDefault(g => g.GameEventType == GameEvent.EventType.KVKEvent) as KvKGameEvent;

                if (kvkGameEvent != null && kvkGameEvent.AllianceParticipation) {
                    kvkGameEvent.AllianceDetails.Points = eventPoints;

                    if (UpdateEventPoints != null) {
                        ScheduleTask(new Task(() => {
                            UpdateEventPoints();
                        }));
                    }
                }
            } else {
                AllianceGameEvent allianceGameEvent = Game.Instance.GameEvents.FirstOrDefault(g => g.GameEventType == GameEvent.EventType.AllianceEvent) as AllianceGameEvent;

                if (allianceGameEvent != null) {
                    allianceGameEvent.Details.Points = eventPoints;

                    if (UpdateEventPoints != null) {
                        ScheduleTask(new Task(() => {
                            UpdateEventPoints();
                        }));
                    }
                }
            }
        });

        m_RequestManager.On("onRefreshAllianceEvent", (data) => {
            object body = data;
            JSONNode newAllianceEvent = (JSONNode)body;
            ScheduleTask(new Task(() => {
                // Each push appends a new alliance event rather than replacing an existing one,
                // then redraws the events interface.
                Game.Instance.GameEvents.Add(new AllianceGameEvent(newAllianceEvent));
                UpdateEventsInterface();
            }));
        });

        m_RequestManager.On("onRefreshPower", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            object token;
            // Power changes only when the key is present, and the power refresh is scheduled only
            // in that case.
            if (json.TryGetValue("power", out token)) {
                Game.Instance.User.Power = ConvertJson.ToUInt32(token);

                // The achievement is only granted once the user's power reaches 1.000,
                // so it is not accidentally rewarded during login + resources update
                ScheduleTask(new Task(() => {
                    if (Game.Instance.User.Power >= 1000){
                       Instance.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_POWER");
                    }

                    Response.UpdateAllPower();
                }));
            }
        });

        m_RequestManager.On("onRefreshUser", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            object token;
            if (json.TryGetValue("user", out token)) {
                // The old alliance id is captured before the user object is replaced, so the task
                // can detect joining or leaving an alliance. The rebuilt user is handed the
                // current KingdomPass.
                int oldAllianceId = Game.Instance.User.AllianceId;
                Game.Instance.User = new User((JSONNode)token, Game.Instance.User.KingdomPass);


                ScheduleTask(new Task(() => {
                    Response.UpdateAllPower();
                    // The avatar sprite name is built from the side and avatar numbers; for
                    // example, side 1 with avatar 3 gives "1_avatar_3".
                    uiComponents.userAvatar.spriteName = ((int)Game.Instance.User.PlayerSide) + "_avatar_" + ((int)m_GameInstance.User.Avatar);
                    uiScripts.uiSelectPlayerSide.UpdateGraphics();
                    // On an alliance change, a non-zero id switches the chat preview to the
                    // alliance room. An id of 0 means the user left: open windows are cleared with
                    // ShowClean and the preview falls back to the kingdom room.
                    if (Game.Instance.User.AllianceId != oldAllianceId) {
                        if (Game.Instance.User.AllianceId != 0) {
                            uiScripts.uiChatPreview.SetChatPreview(Game.Chatroom.Alliance);
                        } else {
                            UIWindow.ShowClean(null, true);
                            uiScripts.uiChatPreview.SetChatPreview(Game.Chatroom.Kingdom);
                        }
                    }
                }));
            }
        });

        m_RequestManager.On("onRefreshKingdomPass", (data) => {
            Game.Instance.User.SetKingdomPass(data);

            ScheduleTask(new Task(() => {
                // An active pass adds a booster that lasts until ExpireAt. An inactive pass
                // removes every booster for which IsKingdomPassBooster is true.
                if (m_GameInstance.User.KingdomPass.IsActive) {
                    m_GameInstance.AddActiveBoost(new Booster((Utils.GetTimeLeft(m_GameInstance.User.KingdomPass.ExpireAt)), 0, ItemsHandler.AvailableBoosts["kingdomPass"]));
                } else {
                    m_GameInstance.ActiveBoosts.RemoveAll(x => x.IsKingdomPassBooster());
                }
            }));
        });

        m_RequestManager.On("onRefreshHero", (data) => {
            ScheduleTask(new Task(() => {
                // A payload with skills builds the hero entirely from it. Otherwise the current
                // hero's SkillCurrentLevels are carried into the new hero, so a partial push keeps
                // the skill levels. This second path reads the existing hero.
                Hero oldHero = m_GameInstance.HeroHandler.Hero;
                if (data.ContainsKey("skills")) {
                    m_GameInstance.HeroHandler.SetHero(new Hero(data));
                } else {
                    m_GameInstance.HeroHandler.SetHero(new Hero(data, m_GameInstance.HeroHandler.Hero.SkillCurrentLevels));
                }


                if (UpdateHeroSkillPoints != null) {
                    UpdateHeroSkillPoints();
                }

                Instance.uiComponents.heroLevelLabel.text = m_GameInstance.HeroHandler.Hero.Level.ToString();
                Hero newHero = m_GameInstance.HeroHandler.Hero;
                if (oldHero != null && newHero.Level > oldHero.Level) {
                    uiModals.heroLevelUpModal.Set(newHero.Level, ConvertJson.ToInt32(data.GetValue("powerGain")), newHero.AvailableSkillPoints - oldHero.AvailableSkillPoints, newHero.AvailableSkillPoints);
                    UIModal.Instance.Show(uiModals.heroLevelUpModal.gameObject);
                }
                // Progress is the XP within the current level divided by the cap of the next
                // level. For example, 250 XP against a cap of 1000 for Level + 1 gives 0.25.
                Instance.uiComponents.heroLevelProgressBar.value = (float)m_GameInstance.HeroHandler.Hero.CurrentLevelXP / (float)m_GameInstance.HeroHandler.GetLevelExperienceCap(m_GameInstance.HeroHandler.Hero.Level + 1);               

                // Hero level achievement
                if (m_GameInstance.HeroHandler.Hero.Level >= 3) {
                    Instance.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_HERO_LEVEL");
                }
            }));
        });

        m_RequestManager.On("onNewMessage", (data) => {
            object token;
            // Only a message whose sender.id is present and differs from the current user's id
            // counts as an unread conversation. The user's own messages and sender-less ones still
            // play the sound and refresh the badge.
            if(data.TryGetValue("sender", out token) && token != null) {
                JSONNode senderJson = (token as JSONNode);
                if(senderJson.TryGetValue("id", out token) && token != null) {
                    int senderId = ConvertJson.ToInt32(token);
                    if(senderId != Game.Instance.User.Id) {
                        Game.Instance.UnreadConversations++;
                    }
                }
            }

            ScheduleTask(new Task(() => {
                SoundManager.Instance.PlayMailSound();

                if (UpdateUnreadMessages != null) {
                    // The badge shows the sum of the three counters; for example, 2 conversations,
                    // 3 reports and 1 system message show 6.
                    UpdateUnreadMessages(Game.Instance.UnreadConversations + Game.Instance.UnreadReports + Game.Instance.UnreadSystemMessages);
                }
            }));
        });

        m_RequestManager.On("onNewReport", (data) => {
            ScheduleTask(new Task(() => {
                SoundManager.Instance.PlayMailSound();
            }));

            // The report counter is incremented at once, outside the tasks. The badge task reads
            // the counter only when it runs.
            Game.Instance.UnreadReports++;

            ScheduleTask(new Task(() => {
                if (UpdateUnreadMessages != null) {
                    UpdateUnreadMessages(Game.Instance.UnreadConversations + Game.Instance.UnreadReports + Game.Instance.UnreadSystemMessages);
                }
            }));
        });

        m_RequestManager.On("onRefreshGold", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            object token;
            if (json.TryGetValue("gold", out token)) {
                if (((JSONNode)token).TryGetValue("amount", out token)) {
                    // Gold is read from the nested gold.amount. If either key is missing, nothing
                    // changes and no refresh is scheduled.
                    m_GameInstance.GoldAmount = ConvertJson.ToUInt32(token);

                    ScheduleTask(new Task(() => {
                        if (UpdateGoldAmount != null) {
                            UpdateGoldAmount(m_GameInstance.GoldAmount);
                        }
                    }));
                }
            }
        });

        m_RequestManager.On("onRefreshTroops", (data) => {
            object troopsToken;
            JSONNode json = data;
            if (json.TryGetValue("troops", out troopsToken)) {
                JSONNode troops = (JSONNode)troopsToken;
                // The troops node is replaced wholesale, and no UI event is raised.
                Game.Instance.UserTroops = troops;
            }
        });

        m_RequestManager.On("onRefreshTroopsInjured", (data) => {
            object troopsToken;
            JSONNode json = data;
            if (json.TryGetValue("troopsInjured", out troopsToken)) {
                JSONNode troopsInjured = (JSONNode)troopsToken;
                // The injured troops node is stored at once. The hospital indicator and the
                // UpdateInjuredTroops refresh happen inside the task.
                Game.Instance.UserInjuredTroops = troopsInjured;

                ScheduleTask(new Task(() => {
                    SetHospitalIndicatorForInjuredTroops();

                    if (UpdateInjuredTroops != null) {
                        UpdateInjuredTroops();
                    }
                }));
            }
        });

        m_RequestManager.On("onRefreshBuildingsCapacities", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;

            ScheduleTask(new Task(() => {
                // Capacities are rebuilt inside the task rather than when the push arrives.
                Game.Instance.BuildingCapacities = new BuildingCapacities(json);
            }));
        });

        m_RequestManager.On("onRefreshUnreadMessages", (data) => {
            object body = data;
            JSONNode dataBody = (JSONNode)body;

            ScheduleTask(new Task(() => {
                // Unlike the incremental onNewMessage and onNewReport, this push overwrites all
                // three counters with the server's absolute counts, replacing any local
                // increments.
                Game.Instance.UnreadConversations = ConvertJson.ToInt32(dataBody["unreadConversations"]);
                Game.Instance.UnreadReports = ConvertJson.ToInt32(dataBody["unreadReports"]);
                Game.Instance.UnreadSystemMessages = ConvertJson.ToInt32(dataBody["systemMessages"]);
                if (UpdateUnreadMessages != null) {
                    UpdateUnreadMessages(Game.Instance.UnreadConversations + Game.Instance.UnreadReports + Game.Instance.UnreadSystemMessages);
                }
            }));
        });

        m_RequestManager.On("onChatMessage", (data) => {
            object body = data;
            // The body goes through Response.SetMessage, and the resulting Message is what builds
            // the ChatMessage.
            Response chatMessageResponse = new Response();
            chatMessageResponse.SetMessage(body);

            ScheduleTask(new Task(() => {
                if (UpdateChatMessage != null) {
                    UpdateChatMessage(new ChatMessage(chatMessageResponse.Message));
                }
            }));
        });

        m_RequestManager.On("onRefreshCounters", (data) => {
            object body = data;
            JSONNode json = (JSONNode)body;
            object token;
            uint troopsKilled = 0;
            uint monstersKilled = 0;

            // Each total is overwritten only when its key is present. Both leaderboards are posted
            // from the stored totals either way, so a missing key posts the previous value again.
            if (json.TryGetValue("troopsKilled", out token)) {
                troopsKilled = ConvertJson.ToUInt32(token);
                m_GameInstance.TotalTroopsKilled = troopsKilled;
            }

            if (json.TryGetValue("monstersKilled", out token)) {
                monstersKilled = ConvertJson.ToUInt32(token);
                m_GameInstance.TotalMonstersKilled = monstersKilled;
            }

            ScheduleTask(new Task(() => {
                Instance.PostToLeaderboard("LEADERBOARD_ID_PLACEHOLDER_TROOPS", m_GameInstance.TotalTroopsKilled);
                Instance.PostToLeaderboard("LEADERBOARD_ID_PLACEHOLDER_MONSTERS", m_GameInstance.TotalMonstersKilled);
            }));
        });

        m_RequestManager.On("onRefreshRally", (data) => {
            // The rally, rally member and VIP pushes pass the raw payload to their refresh methods
            // inside the task.
            ScheduleTask(new Task(() => {
                RefreshRally(data);
            }));
        });

        m_RequestManager.On("onRefreshRallyMember", (data) => {
            ScheduleTask(new Task(() => {
                RefreshRallyMember(data);
            }));
        });

        m_RequestManager.On("onRefreshKnight", (data) => {
            // Without a knight node nothing is scheduled and UpdateKnight does not fire.
            JSONNode knightObject = data.GetValue("knight") as JSONNode;

            if (knightObject != null) {
                ScheduleTask(new Task(() => {
                    uint id = ConvertJson.ToUInt32(knightObject.GetValue("id"));
                    string expireTime = ConvertJson.ToString(knightObject.GetValue("finishAt"));

                    // Unknown knight ids are ignored, but UpdateKnight still runs.
                    if (Game.Instance.Knights.ContainsKey(id)) {
                        Game.Instance.Knights[id].IsHired = true;

                        DateTime timeResponse;
                        // finishAt is expected in ISO form with milliseconds and a trailing Z, and
                        // it is parsed as UTC. If parsing fails, the knight is still marked hired
                        // and keeps its previous ExpireTime.
                        if (DateTime.TryParseExact(expireTime, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out timeResponse)) {
                            Game.Instance.Knights[id].ExpireTime = timeResponse;
                        }
                    }

                    if (UpdateKnight != null) {
                        UpdateKnight();
                    }
                }));
            }
        });

        m_RequestManager.On("onRemoveKnight", (data) => {
            JSONNode knightObject = data.GetValue("knight") as JSONNode;

            if (knightObject != null) {
                ScheduleTask(new Task(() => {
                    uint id = ConvertJson.ToUInt32(knightObject.GetValue("id"));

                    if (Game.Instance.Knights.ContainsKey(id)) {
                        // Only the hired flag is cleared; ExpireTime is left as it was.
                        Game.Instance.Knights[id].IsHired = false;
                    }

                    if (UpdateKnight != null) {
                        UpdateKnight();
                    }
                }));
            }
        });

        m_RequestManager.On("onRefreshAllianceGift", (data) => {
            ScheduleTask(new Task(() => {
                // Each push appends a new gift to the player's list.
                Game.Instance.PlayerAllianceGifts.Add(new AllianceGift(data));

                if (UpdateAllianceGifts != null) {
                    UpdateAllianceGifts();
                }
            }));
        });

        m_RequestManager.On("onRefreshAllianceGiftLevel", (data) => {
            ScheduleTask(new Task(() => {
                object levelToken = data.GetValue("level");
                object pointsToken = data.GetValue("points");
                object pointsRequiredToken = data.GetValue("pointsRequired");
                // Level, current points and required points are each stored as uint straight from
                // the payload.
                m_GameInstance.AllianceGiftLevel =  ConvertJson.ToUInt32(levelToken);
                m_GameInstance.AllianceGiftPointsCurrent =  ConvertJson.ToUInt32(pointsToken);
                m_GameInstance.AllianceGiftPointsRequired =  ConvertJson.ToUInt32(pointsRequiredToken);

                if (UpdateAllianceGiftLevel != null) {
                    UpdateAllianceGiftLevel();
                }
            }));
        });

        m_RequestManager.On("onRefreshVip", (data) => {
            ScheduleTask(new Task(() => {
                RefreshVip(data);
            }));
        });

        m_RequestManager.On("onWonderEnteredContestedMode", (data) => {
            ScheduleTask(new Task(() => {
                // The contested notification uses no payload data.
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.NotificationWonderContestedTitle, I2.Loc.ScriptLocalization.NotificationWonderContestedText, "reinforce_icon");
            }));
        });

        m_RequestManager.On("onWonderEnteredProtectedMode", (data) => {
            ScheduleTask(new Task(() => {
                // The player is shown as the acronym in angle brackets followed by the king's
                // name, for example "<ABC> Player".
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.NotificationWonderProtectedTitle, I2.Loc.ScriptLocalization.NotificationWonderProtectedText.Replace("{PLAYER_NAME}", "<" + data.GetValue("kingAllianceAcronym").ToString() + "> " + data.GetValue("kingName").ToString()), "reinforce_icon");
            }));
        });

        m_RequestManager.On("onRefreshTitle", (data) => {
            // The localization key is "The" followed by the name of the WonderTitleKind member for
            // the id. The kingdom number comes from the user's displayed kingdom, not from the
            // payload.
            string playerName = "<" + data.GetValue("ownerAllianceAcronym").ToString() + "> " + ConvertJson.ToString(data.GetValue("ownerName"));
            int titleId = ConvertJson.ToInt32(data.GetValue("id"));
            int kingdomNumber = Game.Instance.User.DisplayKingdomId;
            string titleString = "The" + ((WonderTitleKind)titleId);

            ScheduleTask(new Task(() => {
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.NotificationWonderTitleIssuedTitle, I2.Loc.ScriptLocalization.NotificationWonderTitleIssuedText.Replace("{PLAYER_NAME}", playerName).Replace("{TITLE_NAME}", I2.Loc.ScriptLocalization.Get(titleString)).Replace("{KINGDOM_NUMBER}", kingdomNumber.ToString()), "reinforce_icon");
            }));
        });

        m_RequestManager.On("onSubscriptionActivated", (data) => {
            ScheduleTask(new Task(() => {
                // storePackId is used both to find the store product by its back-end id and, read
                // as an integer, as the subscription key. Expiry is the server-adjusted time now
                // (UtcNow plus TimeOffset) plus DaysSubscription days; for example, 30 days gives
                // a subscription ending 30 days from that adjusted time.
                string product = ConvertJson.ToString(DictionaryExtensions.GetValue(data, "storePackId"));
                IAPStoreProduct storePack = Game.Instance.InAppPurchaseStoreItems.Find(x => x.ProductBackEndId == product);

                DateTime timeRightNow = DateTime.UtcNow + Game.Instance.TimeOffset;
                int subId = ConvertJson.ToInt32(DictionaryExtensions.GetValue(data, "storePackId"));
                JSONArray items = storePack.ProductItems;
                int gold = storePack.GoldAmount;
                string specialTitle = storePack.SpecialTitle;
                DateTime expirationTime = timeRightNow.AddDays(storePack.DaysSubscription);

                // After the subscription is added, the indicator re-checks which subscriptions are
                // active.
                Game.Instance.PlayerSubscriptions.Add(subId, new Subscription(subId, items, gold, expirationTime, specialTitle, false));
                Instance.uiScripts.uiSubscriptionIndicator.CheckForActiveSubscriptions();
            }));
        });

        m_RequestManager.On("onRefreshStorePacks", (data) => {            
            // Store packs are replaced by the payload array and refreshed at once, without going
            // through ScheduleTask.
            Game.Instance.StorePacks = new JSONArray();
            Game.Instance.StorePacks = (JSONArray)data;
            Instance.RefreshStorePacks();
        });
    }
	
}
