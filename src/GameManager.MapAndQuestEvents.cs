/*
 * Registers handlers for named server push events on m_RequestManager and turns each payload into
 * client state. The map handlers update the world-map cache, player and incoming march lists,
 * gathering info and attack metrics. The quest handlers replace quest lists and timers, show
 * notifications and unlock achievements. Most handlers read the JSON where it arrives, copy the
 * values they need into locals, and pass the state changes to ScheduleTask as Task delegates, so
 * the work runs when the task queue is processed rather than inside the network callback. Both
 * Define methods must run before events arrive, because an event name with no registered handler
 * gets no processing here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using I2.Loc;

using SimpleJson;

using Holoville.HOTween;
using Holoville.HOTween.Core;

using LitJson;
public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Binds every map, march, gathering and attack event; the handlers share the map cache in
    /// CellSubscriptionManager, MarchManager, m_PlayerIncomingMarches and the m_GameInstance march
    /// timers.
    /// </summary>
    public void DefineGameEventDelegatesMap()
    {
        m_RequestManager.On("onRefreshGathering", delegate(JSONNode content){});

        // A single tile refresh may carry several keys at once (castle, wonder, resource,
        // gathering, monster, emptyTile), and each one present is handled on its own, in the order
        // written here.
        m_RequestManager.On("onRefreshTile", delegate(JSONNode content)
        {
            // Reused as the out target for every TryGetValue below, so each later lookup
            // overwrites it; each block copies it into its own typed local before it builds a
            // closure.
            object responseJson = null;

            if(content.TryGetValue("castle", out responseJson))
            {
                JSONNode castleInfo = (JSONNode)responseJson;
                
                // Update-or-insert: when UpdateMapCacheResource returns false for this type, a new
                // cache resource is built from the same JSON and added.
                ScheduleTask(new Task(delegate()
                {
                    if(!CellSubscriptionManager.UpdateMapCacheResource(castleInfo, typeof(CastleCacheResource)))
                    {
                        CastleCacheResource theCastle = new CastleCacheResource(castleInfo);
                        CellSubscriptionManager.AddMapCacheResource(theCastle);
                    }
                }));
            }

            if(content.TryGetValue("wonder", out responseJson))
            {
                JSONNode wonderInfo = (JSONNode)responseJson;
    
                ScheduleTask(new Task(delegate()
                {
                    if(!CellSubscriptionManager.UpdateMapCacheResource(wonderInfo, typeof(WonderCacheResource)))
                    {
                        WonderCacheResource theWonder = new WonderCacheResource(wonderInfo);
                        CellSubscriptionManager.AddMapCacheResource(theWonder);
                    }
                }));
            }

            if(content.TryGetValue("resource", out responseJson))
            {
                // Empty resource nodes are skipped, so a refresh without child data neither adds
                // nor updates a gather point.
                if(ConvertJson.HasChildNodes(responseJson))
                {
                    JSONNode responseInfoJson = (JSONNode)responseJson;

                    ScheduleTask(new Task(delegate()
                    {
                        if(!CellSubscriptionManager.UpdateMapCacheResource(responseInfoJson, typeof(GatherPointCacheResource)))
                        {
                            GatherPointCacheResource responseInfo = new GatherPointCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
                        }
                    }));
                }
            }

            if(content.TryGetValue("gathering", out responseJson))
            {
                if(ConvertJson.HasChildNodes(responseJson))
                {
                    JSONNode responseInfoJson = (JSONNode)responseJson;

                    ScheduleTask(new Task(delegate()
                    {
                        if(!CellSubscriptionManager.UpdateMapCacheResource(responseInfoJson, typeof(GatheringCacheResource)))
                        {
                            GatheringCacheResource responseInfo = new GatheringCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
                        }
                    }));
                }
            }

            // Onboarding monster spawn: only a "monster" type that also has onboarding set to true
            // records its coordinates.
            if(content.TryGetValue("type", out responseJson))
            {
                if(ConvertJson.ToString(responseJson) == "monster")
                {
                    // These default to 0, so a missing x, y or k still reaches
                    // GetGridPositionFromRealKingdom as 0.
                    int x = 0;
                    int y = 0;
                    int k = 0;
                    
                    if(content.TryGetValue("onboarding", out responseJson))
                    {
                        if(ConvertJson.ToBoolean(responseJson) == true)
                        {
                            if(content.TryGetValue("x", out responseJson))
                            {
                                x = ConvertJson.ToInt32(responseJson);
                                // The PlayerPrefs writes are deferred, but each closure reads a
                                // variable that is set once and not changed afterwards, so it
                                // stores the parsed value.
                                ScheduleTask(new Task(delegate()
                                {
                                    PlayerPrefs.SetInt("OnboardingMonsterSpanedX", x);
                                }));
                            }                 

                            if(content.TryGetValue("y", out responseJson))
                            {
                                y = ConvertJson.ToInt32(responseJson);
                                ScheduleTask(new Task(delegate()
                                {
                                    PlayerPrefs.SetInt("OnboardingMonsterSpanedY", y);
                                }));
                            }    

                            if(content.TryGetValue("k", out responseJson))
                            {
                                k = ConvertJson.ToInt32(responseJson);
                                ScheduleTask(new Task(delegate()
                                {
                                    PlayerPrefs.SetInt("OnboardingMonsterSpanedK", k);
                                }));
                            }  

                            // Runs right away, outside any task, so ClosestLowLevelMonsterPosition
                            // changes before the deferred PlayerPrefs writes happen.
                            Game.Instance.ClosestLowLevelMonsterPosition = Game.Instance.Kingdoms.GetGridPositionFromRealKingdom(x, y, k);
                        }   
                    }
                }
            }

            if(content.TryGetValue("monster", out responseJson))
            {
                if(ConvertJson.HasChildNodes(responseJson))
                {
                    JSONNode responseInfoJson = (JSONNode)responseJson;

                    ScheduleTask(new Task(delegate()
                    {
                        if(!CellSubscriptionManager.UpdateMapCacheResource(responseInfoJson, typeof(MonsterCacheResource)))
                        {
                            MonsterCacheResource responseInfo = new MonsterCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
                        }
                    }));
                }
            }

            // An emptyTile entry removes whatever cached resource sat at that grid position and
            // redraws the tile with its plain terrain sprite.
            if(content.TryGetValue("emptyTile", out responseJson))
            {
                if(ConvertJson.HasChildNodes(responseJson))
                {
				    // Left at -1 when the coordinate is missing, so the cache removal and the tile
				    // lookup use position -1 on that axis.
				    int xPosition = -1;
				    int yPosition = -1;

                    JSONNode responseInfoJson = (JSONNode)responseJson;
                    if(responseInfoJson.TryGetValue("x", out responseJson))
                    {
                        xPosition = ConvertJson.ToInt32(responseJson);
                    }
                    
                    if(responseInfoJson.TryGetValue("y", out responseJson))
                    {
                        yPosition = ConvertJson.ToInt32(responseJson);
                    }

                    ScheduleTask(new Task(delegate()
                    {
                        Vector2 realTileGrid = new Vector2(xPosition, yPosition);
                        CellSubscriptionManager.RemoveMapCacheResourceFromGridPosition(realTileGrid);

                        // GetWorldTile can return null, for example when that position has no tile
                        // object loaded, and in that case only the cache entry is removed.
                        WorldTile worldTile = KingdomGridHandler.Instance.GetWorldTile(realTileGrid);
                        if(worldTile != null)
                        {
                            // The tile is redrawn at its own grid position, which can differ from
                            // the real tile coordinates used for the lookup, with the terrain
                            // sprite type computed for the real position.
                            KingdomGridHandler.SetTile(worldTile.GetGridPosition(), worldTile, (KingdomTileResource.TileSpriteType) MapTerrainTile.GetSpriteTileType(realTileGrid), false);
                        }
                    }));
                }
            }
        });

        // Zone subscription payload: lists of castles, marches, resources, gatherings, monsters
        // and wonders for a map zone, plus an optional refreshMarch entry.
        m_RequestManager.On("onMap", delegate(JSONNode content)
        {
			object zoneSubscribeObj;
            
            // Counted when the event arrives, not inside the task, so the onboarding counter goes
            // up before any of the zone's resources are cached.
            if(isOnboardingActive)
            {
                onboardingCellsSubscriptionNr++;
            }
            
            ScheduleTask(new Task(delegate()
            {
                // Reads the captured content inside the task, so all parsing of this payload is
                // deferred along with the cache inserts.
                if(content.TryGetValue("zoneSubscribe", out zoneSubscribeObj))
                {
			        JSONNode zoneSubscribeJson = zoneSubscribeObj as JSONNode;

				    // Dumps the full zone JSON only in debug builds.
				    if(UnityEngine.Debug.isDebugBuild)
				    {
					    Console.WriteLine(Environment.NewLine + "[XXX] Zone subscribe event: " + zoneSubscribeJson.ToString());
				    }

				    
                    object zoneSubscribeResourceObj;
				    if(zoneSubscribeJson.TryGetValue("castles", out zoneSubscribeResourceObj))
				    {
					    // Castles are always added, never updated first, and this list is not
					    // checked with HasChildNodes the way the other lists are.
					    JSONArray castlesInfo = (JSONArray) zoneSubscribeResourceObj;
                                    
                        castlesInfo.ForEach(delegate(JSONNode dataObject)
				        {
					        JSONNode castleInfoJson = dataObject;

                            CastleCacheResource castleInfo = new CastleCacheResource(castleInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(castleInfo); 
				        });
                    }

                    // Reset between lookups so a missing key leaves no value from the previous
                    // list in this variable.
                    zoneSubscribeResourceObj = null;
					
                    // HasChildNodes keeps empty arrays from reaching the JSONArray cast and
                    // ForEach.
                    if (zoneSubscribeJson.TryGetValue("marches", out zoneSubscribeResourceObj) && ConvertJson.HasChildNodes(zoneSubscribeResourceObj))
				    {   
					    JSONArray marchesInfo = (JSONArray) zoneSubscribeResourceObj;

					    marchesInfo.ForEach(delegate(JSONNode dataObject)
				        {
					        JSONNode responseInfoJson = dataObject;

                            // Zone marches go to MarchManager, not into the map cache.
                            MarchManager.Instance.AddMarch(responseInfoJson);
				        });
				    }

                    zoneSubscribeResourceObj = null;

				    if (zoneSubscribeJson.TryGetValue("resources", out zoneSubscribeResourceObj) && ConvertJson.HasChildNodes(zoneSubscribeResourceObj))
				    {   
					    JSONArray resourcesInfo = (JSONArray) zoneSubscribeResourceObj;

					    resourcesInfo.ForEach(delegate(JSONNode dataObject)
				        {
					        JSONNode responseInfoJson = dataObject;

                            GatherPointCacheResource responseInfo = new GatherPointCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
				        });
				    }

                    zoneSubscribeResourceObj = null;
                
				    if (zoneSubscribeJson.TryGetValue("gatherings", out zoneSubscribeResourceObj) && ConvertJson.HasChildNodes(zoneSubscribeResourceObj))
				    {   

					    JSONArray gatheringsInfo = (JSONArray) zoneSubscribeResourceObj;

					    gatheringsInfo.ForEach(delegate(JSONNode dataObject)
				        {
					        JSONNode responseInfoJson = dataObject;

                            GatheringCacheResource responseInfo = new GatheringCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
				        });
				    }

                    zoneSubscribeResourceObj = null;

				    if (zoneSubscribeJson.TryGetValue("monsters", out zoneSubscribeResourceObj) && ConvertJson.HasChildNodes(zoneSubscribeResourceObj))
				    {   

					    JSONArray monstersInfo = (JSONArray) zoneSubscribeResourceObj;

					    monstersInfo.ForEach(delegate(JSONNode dataObject)
				        {
					        JSONNode responseInfoJson = dataObject;

                            MonsterCacheResource responseInfo = new MonsterCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
				        });
				    }

                    zoneSubscribeResourceObj = null;

				    if (zoneSubscribeJson.TryGetValue("wonders", out zoneSubscribeResourceObj) && ConvertJson.HasChildNodes(zoneSubscribeResourceObj))
				    {   

					    // This array holds wonders and each entry becomes a WonderCacheResource.
					    JSONArray gatheringsInfo = (JSONArray) zoneSubscribeResourceObj;

					    gatheringsInfo.ForEach(delegate(JSONNode dataObject)
				        {
					        JSONNode responseInfoJson = dataObject;

                            WonderCacheResource responseInfo = new WonderCacheResource(responseInfoJson);
                            CellSubscriptionManager.AddMapCacheResource(responseInfo);
				        });
				    }
                }
			    
                // Handled in the same task as the zone lists, even when zoneSubscribe is absent.
                if(content.TryGetValue("refreshMarch", out zoneSubscribeObj))
                {
                    object responseBody = zoneSubscribeObj;

                    // Scheduled from inside an already running task, so this march is added on a
                    // later pass of the task queue, after the zone resources above.
                    ScheduleTask(new Task(delegate()
                    {
                        JSONNode responseJson = (JSONNode)responseBody;

                        MarchManager.Instance.AddMarch(responseJson);
                    }));
                }


            }));

        });

        // Stores the level at once, without ScheduleTask; a payload without "level" leaves the
        // last value in place.
        m_RequestManager.On("onRefreshKilledMonster", delegate(JSONNode data)
        {
            JSONNode responseJson = data;

            object responseObj;
            if(responseJson.TryGetValue("level", out responseObj))
            {
                Game.Instance.Monsters.LastKilledMonsterLevel = ConvertJson.ToInt32((JSONNode)responseObj);
            }
        });

        // One event either ends or refreshes a player march, depending on time_left.
        m_RequestManager.On("onRefreshMarch", delegate(JSONNode data)
        {
            object responseBody = data;

            ScheduleTask(new Task(delegate()
            {
                JSONNode responseJson = (JSONNode)responseBody;
                object responseObject;

                // Stays 0 when "id" is missing, so only timers with MarchID 0 would match below.
                UInt64 removePlayerMarchId = 0;
                // A missing time_left stays 0 and counts as a finished march.
                int marchTimeLeft = 0;
                if(responseJson.TryGetValue("id", out responseObject))
                {
                    removePlayerMarchId = ConvertJson.To_UInt64(responseObject);
                }
                if(responseJson.TryGetValue("time_left", out responseObject))
                {
                    marchTimeLeft = ConvertJson.ToInt32(responseObject);
                }

                // Finished march: every timer with this id is set to TimeLeft 0, then the march
                // info is removed. Example: id 42 with time_left 0 zeroes all timers whose MarchID
                // is 42.
                if(marchTimeLeft <= 0)
                {
                    if(m_GameInstance.MarchTimers != null)
                    {
                        foreach(MarchTimer marchTimer in m_GameInstance.MarchTimers)
                        {
                            if(marchTimer != null && marchTimer.MarchID == removePlayerMarchId)
                            {
                                marchTimer.TimeLeft = 0;
                            }
                        }
                    }
                    RemovePlayerMarchInfo(removePlayerMarchId);
                }
                else
                {
                    // Passes the raw payload object, not the parsed values, to AddPlayerMarchInfo.
                    AddPlayerMarchInfo(responseBody);
                }
            }));
        });
    
        // Adds or updates an entry in m_PlayerIncomingMarches keyed by Id, and plays the attack
        // sound on every refresh.
        m_RequestManager.On("onRefreshIncomingMarch", delegate(JSONNode data) {
            ScheduleTask(new Task(delegate()
            {
                SoundManager.Instance.PlayOngoingAttackSound();
                // Built before the search so its Id is available; it is added only when no
                // existing entry has that Id.
                IncomingMarch incomingMarch = new IncomingMarch(data);

                bool didUpdateMarch = false;
                foreach(IncomingMarch incoming in m_PlayerIncomingMarches)
                {
                    if(incoming.Id == incomingMarch.Id)
                    {
                        didUpdateMarch = true;
                        // An existing entry is updated in place with the new payload, so
                        // references to it held elsewhere stay valid.
                        incoming.UpdateObject(data);
                        break;
                    }
                }

                if(didUpdateMarch == false)
                {
                    m_PlayerIncomingMarches.Add(incomingMarch);
                }

                // The button is only shown here, and only when a watchtower exists; it is never
                // hidden in this handler.
                if(m_PlayerIncomingMarches.Count > 0 && Game.Instance.hasWatchtowerBuilding)
                {
                    NGUITools.SetActive(uiComponents.incomingMarchButton, true);
                }

                // The UI callback fires whether the march was added or updated.
                if (UpdateIncomingMarches != null)
                {
                    UpdateIncomingMarches();
                }
            }));
        });

        // Builds an IncomingMarch only to read its Id, then removes every entry with that Id.
        m_RequestManager.On("onFinishIncomingMarch", delegate(JSONNode data) {
            ScheduleTask(new Task(delegate()
            {
                IncomingMarch incomingMarch = new IncomingMarch(data);
                m_PlayerIncomingMarches.RemoveAll(x => x.Id == incomingMarch.Id);
                if (UpdateIncomingMarches != null)
                {
                    UpdateIncomingMarches();
                }
            }));
        });

        // Stores the gathering from the raw payload once the task runs.
        m_RequestManager.On("onStartGathering", delegate(JSONNode data) 
        { 
            object responseBody = data;

            ScheduleTask(new Task(delegate()
            {
                AddPlayerGatheringInfo(responseBody);
            }));
        });

        m_RequestManager.On("onFinishGathering", delegate(JSONNode data) 
        { 
            object responseBody = data;
            JSONNode responseJson = (JSONNode) responseBody;
            // Parsed when the event arrives; a missing gatheringId stays 0 and is passed on to the
            // removal unchanged.
            UInt64 removePlayerGatheringId = 0;
            object responseObject; 
            if(responseJson.TryGetValue("gatheringId", out responseObject))
            {
                removePlayerGatheringId = ConvertJson.To_UInt64(responseObject);
            }

            ScheduleTask(new Task(delegate()
            {
                // The gathering is removed before the active-march views are told to refresh, so
                // they redraw without it.
                RemovePlayerGatheringInfo(removePlayerGatheringId);
                if (UpdateActiveMarchesViews != null)
                {
                    UpdateActiveMarchesViews();
                }
            }));
            
        });    
    
        // Parses both sides of a battle, logs the result for whichever side is the current user,
        // and flashes the city background when the user defended.
        m_RequestManager.On("onFinishAttack", delegate(JSONNode dataInit) 
        {
            object responseBody = dataInit;
            
            JSONNode dataObjectJson = null;
            dataObjectJson = (JSONNode) responseBody;
            
            int idAttacker = 0;
            int troopsLostAmountAttacker = 0;
            int idDeffender = 0;
            int troopsLostAmountDeffender = 0;
            string winner = string.Empty;
            int powerLostAttacker = 0;
            int powerLostDefender = 0;
            object responseObject;
            // winner stays empty when absent, so the comparisons with "attacker" and "defender"
            // both fail.
            if(dataObjectJson.TryGetValue("winner", out responseObject) && ConvertJson.HasChildNodes(responseObject))
            {
                winner = ConvertJson.ToString(responseObject);				
            }

            // Any missing id, troopsLostAmount or powerLost field stays 0.
            if(dataObjectJson.TryGetValue("attacker", out responseObject) && ConvertJson.HasChildNodes(responseObject))
            {
                JSONNode attackerObject = (JSONNode)responseObject;
                object attackerObj;
                if(attackerObject.TryGetValue("id", out attackerObj))
                {
                    idAttacker = ConvertJson.ToInt32(attackerObj);
                }
                if(attackerObject.TryGetValue("troopsLostAmount", out attackerObj))
                {
                    troopsLostAmountAttacker = ConvertJson.ToInt32(attackerObj);
                }

                if(attackerObject.TryGetValue("powerLost", out attackerObj))
                {
                    powerLostAttacker = ConvertJson.ToInt32(attackerObj);
                }   
            }

            if(dataObjectJson.TryGetValue("defender", out responseObject) && ConvertJson.HasChildNodes(responseObject))
            {
                JSONNode defendertObject = (JSONNode)responseObject;
                object defenderObj;
                if(defendertObject.TryGetValue("id", out defenderObj))
                {
                    idDeffender = ConvertJson.ToInt32(defenderObj);
                }
                if(defendertObject.TryGetValue("troopsLostAmount", out defenderObj))
                {
                    troopsLostAmountDeffender = ConvertJson.ToInt32(defenderObj);
                }

                if(defendertObject.TryGetValue("powerLost", out defenderObj))
                {
                    powerLostDefender = ConvertJson.ToInt32(defenderObj);
                }
            }

            ScheduleTask(new Task(delegate()        
            {
                // The attacker check comes first, so when both ids match the user only the
                // offensive result is logged.
                if(idAttacker == Game.Instance.User.Id)
                {
                    // Outcome for the attacker: "attacker" means Win, "defender" means Lost, and
                    // any other value stays Draw.
                    MetricsManagerHandler.AttackResult attackResult = MetricsManagerHandler.AttackResult.Draw;
                    if(winner.Equals("attacker"))
                    {
                        attackResult = MetricsManagerHandler.AttackResult.Win;
                    } 
					else if(winner.Equals("defender"))
                    {
                        attackResult = MetricsManagerHandler.AttackResult.Lost;
                    }

                    MetricsManagerHandler.Log_AttackOffensive(attackResult, troopsLostAmountAttacker, powerLostAttacker);
                } 
                else if(idDeffender == Game.Instance.User.Id)
                {
                    // Outcome for the defender: Win only when winner is "defender"; every other
                    // winner value ends as Lost.
                    MetricsManagerHandler.AttackResult attackResult = MetricsManagerHandler.AttackResult.Draw;
                    attackResult = MetricsManagerHandler.AttackResult.Lost;
                    if(winner.Equals("defender"))
                    {
                        attackResult = MetricsManagerHandler.AttackResult.Win;
                    }                        
                    else if(winner.Equals("attacker"))
                    {
                        attackResult = MetricsManagerHandler.AttackResult.Lost;
                    }
                    MetricsManagerHandler.Log_AttackDefensive(attackResult, troopsLostAmountDeffender, powerLostDefender);
                }
            })); 

            // A second task, queued after the metrics task, for the defeat-side visual.
            ScheduleTask(new Task(delegate()        
            {
                if(idDeffender == Game.Instance.User.Id)
                {
                    // Finds the city background sprite by its name under the city scroll view.
                    UI2DSprite background = Utils.GetTransform("City View Background", uiComponents.cityScrollView.transform).GetComponent<UI2DSprite>();

                    // Each loop tweens to red in 0.3s and back to white in 0.3s; 3 loops give 1.8s
                    // of flashing, ending on white.
                    Sequence seq = new Sequence();
                    seq.Append(HOTween.To(background, 0.3f, new TweenParms().Prop("color", Color.red)));
                    seq.Append(HOTween.To(background, 0.3f, new TweenParms().Prop("color", Color.white)));
                    seq.loops = 3;
                    seq.Play();
                    
                }
            }));

        });
    }  

    /// <summary>
    /// Binds quest events; the handlers share dailyQuests, allianceQuests, vipQuests, the
    /// in-progress flags and the quest UI callbacks.
    /// </summary>
    public void DefineGameEventDelegatesQuests()
    {
        # region Quests

        // Logs a recommended quest completion, shows a notification, then runs a follow-up for
        // certain quest ids.
        m_RequestManager.On("onQuestCompleted", delegate(JSONNode data) 
        {
            object responseBody = data;
            
            JSONNode dataObjectJson = (JSONNode) responseBody;
            object responseObject;
            if(dataObjectJson.TryGetValue("quest_id", out responseObject))
            {
                // Parsed when the event arrives and captured by value for the task; without
                // quest_id the event does nothing.
                int quest_ID = ConvertJson.ToInt32(responseObject);

                ScheduleTask(new Task(delegate()
                {                  
                    MetricsManagerHandler.Log_QuestCompleted("Recommended Quests", quest_ID);

                    UINotification.Instance.Show(ScriptLocalization.CompletedQuest, CityQuest.GetShortDescription(quest_ID), "quests_icon");

                    // Each listed id maps to one achievement key, a rate prompt, a Google Play
                    // modal or a march capacity update; all other ids only log and notify.
                    switch(quest_ID)
                    {
                        case 31:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_31");
                            break;

                        case 47:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_47");
                            break;

                        case 55:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_55");
                            break;

                        case 120:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_120");
                            break;

                        case 147:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_147");
                            break;

                        case 509:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_509");
                            break;

                        case 578:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_578");
                            break;

                        case 645:
                            Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_645");
                            break;

                        // These ids share one branch, and the native rating popup appears only
                        // while shouldShowRateMyApp is true.
                        case 48:
                        case 103:
                        case 151:
                        case 194:
                        case 411:
                            if(GameManager.shouldShowRateMyApp == true)
                            {
                                Instance.RateMyAppNativePopUp();
                            }
                        break;

						case 14:
							// Only for users not socially signed in on a Google Play build; the
							// modal is set up through a 5-second Timer started as a coroutine.
							if (!Instance.isSocialAuthenticated && StoresExtensions.IsGooglePlay(IAPSettings.Instance.DeployStore))
                            {
                                Timer timer = new Timer(5f, false, () => Instance.uiModals.GooglePlayModal.ShowModal(Instance.uiModals.GooglePlayModal.views.introView));
                                StartCoroutine(timer.Start());
                                timer.Stop();
                            }								
							break;

						case 822:
                            // Recomputes march capacity after this quest.
                            Game.Instance.UpdateMarchesCapacity();
                            break;
                    }
                }));
            }
        });

        // Replaces the daily quest list at once, outside any task, with one DailyQuest per array
        // entry.
        m_RequestManager.On("onRefreshDailyQuests", delegate(JSONNode data) 
        {
            // Cast directly to JSONArray, so this handler expects the payload to be an array.
            JSONArray responseJson = (JSONArray) data;
            dailyQuests.Clear();
            if (dateForDailyQuestsRefresh <= DateTime.UtcNow)
                dateForDailyQuestsRefresh = dateForDailyQuestsRefresh.AddHours(6);
            
            responseJson.ForEach(delegate(JSONNode dataObject) 
            {
                DailyQuest dailyQuest = new DailyQuest(dataObject);
                dailyQuests.Add(dailyQuest);
            });

            // Only the UI callback is deferred; the list already holds the new quests when it
            // runs.
            ScheduleTask(new Task(delegate()
            {
                if(UpdateDailyQuests != null)
                    UpdateDailyQuests();
            }));
        });
        
        m_RequestManager.On("onRefreshAllianceQuests", delegate(JSONNode data)
        {
            JSONArray responseJson = (JSONArray) data;
            allianceQuests.Clear();
            if (dateForAllianceQuestsRefresh <= DateTime.UtcNow)
                dateForAllianceQuestsRefresh = dateForAllianceQuestsRefresh.AddHours(6);
            
            responseJson.ForEach(delegate(JSONNode dataObject) 
            {
                AllianceQuest allianceQuest = new AllianceQuest(dataObject);
                allianceQuests.Add(allianceQuest);
            });

            ScheduleTask(new Task(delegate()
            {   
                if(UpdateAllianceQuests != null)
                    UpdateAllianceQuests();
            }));
        });
        
        // VIP quests reuse the AllianceQuest type and status enum.
        m_RequestManager.On("onRefreshVipQuests", delegate(JSONNode data) 
        {
            JSONArray responseJson = (JSONArray) data;
            vipQuests.Clear();
            if (dateForVipQuestsRefresh <= DateTime.UtcNow)
                dateForVipQuestsRefresh = dateForVipQuestsRefresh.AddHours(6);
            
            responseJson.ForEach(delegate(JSONNode dataObject) 
            {
                AllianceQuest vipQuest = new AllianceQuest(dataObject);
                vipQuests.Add(vipQuest);
            });

            ScheduleTask(new Task(delegate()
            {
                if(UpdateVipQuests != null)
                    UpdateVipQuests();
            }));
        });
        
        // Replaces the daily quest timer and derives the in-progress flag from it.
        m_RequestManager.On("onRefreshDailyQuestsTimer", delegate(JSONNode data) {
            JSONNode dailyQuestJson = data;
            ScheduleTask(new Task(delegate()
            {
                
                SetDailyQuestTimer(new DailyQuestTimer(dailyQuestJson));
                // Reads the timer through m_GameInstance, so SetDailyQuestTimer must have stored
                // it there first.
                if(m_GameInstance.DailyQuestTimer.TimeLeft <= 0)
                {
                    // TimeLeft of 0 or less means no daily quest is running; any positive value
                    // marks one in progress.
                    isDailyQuestInProgress = false;
                }
                else
                {
                    isDailyQuestInProgress = true;
                }
                if(UpdateDailyQuests != null)
                    UpdateDailyQuests();
            }));
        });
        
        m_RequestManager.On("onRefreshAllianceQuestsTimer", delegate(JSONNode data) {
            JSONNode allianceQuestJson = data;
            ScheduleTask(new Task(delegate()
            {
                SetAllianceQuestTimer(new AllianceQuestTimer(allianceQuestJson));
                if(m_GameInstance.AllianceQuestTimer.TimeLeft <= 0)
                {
                    isAllianceQuestInProgress = false;
                }
                else
                {
                    isAllianceQuestInProgress = true;
                }
                if(UpdateAllianceQuests != null)
                    UpdateAllianceQuests();
            }));
        });
        
        m_RequestManager.On("onRefreshVipQuestsTimer", delegate(JSONNode data) {
            JSONNode vipQuestJson = data;
            ScheduleTask(new Task(delegate()
            {
                SetVipQuestTimer(new VipQuestTimer(vipQuestJson));
                if(m_GameInstance.VipQuestTimer.TimeLeft <= 0)
                {
                    isVipQuestInProgress = false;
                }
                else
                {
                    isVipQuestInProgress = true;
                }
                if(UpdateVipQuests != null)
                    UpdateVipQuests();
            }));
        });
        
        // Payload unused: every Started daily quest becomes Completed, the flag clears, and the
        // aggregate lists are rebuilt.
        m_RequestManager.On("onDailyQuestCompleted", delegate(JSONNode data) {
            ScheduleTask(new Task(delegate()
            {
                
                foreach(DailyQuest quest in dailyQuests)
                {
                    if(quest.QuestStatus == DailyQuest.Status.Started)
                    {
                        quest.QuestStatus = DailyQuest.Status.Completed;
                    }
                }
                isDailyQuestInProgress = false;
                if(UpdateDailyQuests != null)
                    UpdateDailyQuests();
                // The notification shows before the completed and available lists are rebuilt.
                UINotification.Instance.Show(ScriptLocalization.DailyQuestFinishedNotificationTitle, ScriptLocalization.DailyQuestFinishedNotificationDescription, "quests_icon");
                UpdateAllCompletedQuests();
                UpdateAllAvailableQuests();
            }));
        });
        
        m_RequestManager.On("onAllianceQuestCompleted", delegate(JSONNode data) {
            ScheduleTask(new Task(delegate()
            {
                foreach(AllianceQuest quest in allianceQuests)
                {
                    if(quest.QuestStatus == AllianceQuest.Status.Started)
                    {
                        quest.QuestStatus = AllianceQuest.Status.Completed;
                    }
                }
                isAllianceQuestInProgress = false;
                if(UpdateAllianceQuests != null)
                    UpdateAllianceQuests();
                UINotification.Instance.Show(ScriptLocalization.AllianceQuestFinishedNotificationTitle, ScriptLocalization.AllianceQuestFinishedNotificationDescription, "quests_icon");
                UpdateAllCompletedQuests();
                UpdateAllAvailableQuests();
            }));
        });
        
        m_RequestManager.On("onVipQuestCompleted", delegate(JSONNode data) {
            ScheduleTask(new Task(delegate()
            {
                // Iterates vipQuests with the AllianceQuest status values, matching how the VIP
                // list is built.
                foreach(AllianceQuest quest in vipQuests)
                {
                    if(quest.QuestStatus == AllianceQuest.Status.Started)
                    {
                        quest.QuestStatus = AllianceQuest.Status.Completed;
                    }
                }
                isVipQuestInProgress = false;
                if(UpdateVipQuests != null)
                    UpdateVipQuests();
                UINotification.Instance.Show(ScriptLocalization.VipQuestFinishedNotificationTitle, ScriptLocalization.VipQuestFinishedNotificationDescription, "quests_icon");
                UpdateAllCompletedQuests();
                UpdateAllAvailableQuests();
            }));
        });        
        
        // Stores the city quests right away, then rebuilds the quest lists and windows in a task.
        m_RequestManager.On("onRefreshQuests", delegate(JSONNode data) 
        {
            object responseBody = data;
            
            JSONNode dataObjectJson = (JSONNode) responseBody;
            object responseObject;
            if(dataObjectJson.TryGetValue("quests", out responseObject))
            {
                JSONNode quests = (JSONNode)responseObject;
                SetCityQuests(quests);

                ScheduleTask(new Task(delegate()
                {
                    UpdateAllCompletedQuests();
                    UpdateAllAvailableQuests();
                    // The window refresh runs as a coroutine, so it can finish over later frames,
                    // after the list rebuilds.
                    StartCoroutine(IUpdateQuestsWindows());
                }));
            }
        });
        #endregion

        // Forwards each event counter to IncrementEvent, at most once per eventId within one
        // payload.
        m_RequestManager.On("onRefreshGoogleEvent", delegate(JSONNode data) 
        {
            object responseBody = data;
            
            // Uses an "as" cast, so a payload that is not an array gives null here.
            JSONArray dataObjectJson = responseBody as JSONArray;
            {
                List<string> updatedEventsIds = new List<string>();
                dataObjectJson.ForEach(delegate(JSONNode node)
                {
                    // Fields missing from an entry keep these defaults and are still passed on.
                    string questId = string.Empty;
                    string eventId = string.Empty;
                    int eventCount = 0;
                    // responseBody is reused as the out target, replacing the payload reference
                    // after the array was taken.
                    if(node.TryGetValue("eventId", out responseBody))
                    {
                        eventId = ConvertJson.ToString(responseBody);
                    }
                    if(node.TryGetValue("questId", out responseBody))
                    {
                        questId = ConvertJson.ToString(responseBody);
                    }
                    if(node.TryGetValue("eventCounter", out responseBody))
                    {
                        eventCount = ConvertJson.ToInt32(responseBody);
                    }
                    // The first entry with a given eventId wins; later duplicates in the same
                    // array are skipped. Example: two entries for event "a" with counters 3 and 5
                    // pass only 3.
                    if(!updatedEventsIds.Contains(eventId))
                    {
                        updatedEventsIds.Add(eventId);
                        IncrementEvent(eventId, questId, eventCount);
                    }
                });      
            }
        });
    }

}
