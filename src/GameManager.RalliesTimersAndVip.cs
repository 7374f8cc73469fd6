/*
 * Handles server pushes and request coroutines for quest collection, rallies, reports, timers, VIP
 * state, wonder titles and hero equipment. Each request coroutine follows one pattern: BlockUI,
 * yield on an m_RequestManager call that fills a Response, act on Response.Code, then UnBlockUI.
 * Rally state lives in the Game.Instance.Rallies and DefensiveRallies dictionaries keyed by rally
 * id, and member events for a rally not yet known are retried by polling. Timers are held on
 * m_GameInstance: the Set*Timer helpers either install and display a new timer or copy fresh
 * TimeLeft and RealTime into the one already held. The equipment handlers hand their UI work to
 * ScheduleTask instead of doing it inside the handler.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using SimpleJson;

using Dict = System.Collections.Generic.Dictionary<string, string>;

public partial class GameManager : MonoBehaviour
{
	#region Event.Quests

	/// <summary>
	/// Collects one VIP quest and reports the result through callback(success, quest). The reward
	/// popup is then built from the quest's own reward values, not from the response, and the quest
	/// lists are refreshed. The UI stays blocked from before the request until the refresh is done.
	/// </summary>
	private IEnumerator ICollectVipQuest (AllianceQuest quest, Action<bool, AllianceQuest> callback) {
		BlockUI ();
		Response response = new Response ();
		yield return StartCoroutine (m_RequestManager.CollectVipQuest (quest.Id, response));
		if (response.Code == Response.STATUS_OK) {
			callback (true, quest);
		} else {
			callback (false, quest);
		}

		// Only rewards with a non-zero value get an entry, so the popup lists just what the quest
		// grants; for example, a quest worth 500 food and nothing else yields the single pair
		// food_s with 500 formatted by Utils.FormatNumber.
		Dict dict = new Dict();
		if(quest.GetRewardValue(AllianceQuest.Reward.Power) != 0){ dict.Add("power_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Power))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Experience) != 0){ dict.Add("xp_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Experience))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Food) != 0){ dict.Add("food_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Food))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Iron) != 0){ dict.Add("iron_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Iron))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Loyalty) != 0){ dict.Add("loyalty_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Loyalty))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Silver) != 0){ dict.Add("silver_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Silver))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Stone) != 0){ dict.Add("stone_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Stone))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.Wood) != 0){ dict.Add("wood_s", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.Wood))); }
		if(quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints) != 0){ dict.Add("alliance_points", Utils.FormatNumber(quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints))); }

		if (response.Code == Response.STATUS_OK) {
			UINotification.Instance.ShowWithRewards(I2.Loc.ScriptLocalization.Rewards, dict, "quests_icon");
		}

		// The refresh runs after the popup is queued, and UnBlockUI comes last so the player
		// cannot interact until the lists are rebuilt.
		UpdateAllCompletedQuests ();
		UpdateAllAvailableQuests ();
		UnBlockUI ();
	}

	/// <summary>
	/// Returns at once; callback runs once per quest as each request completes.
	/// </summary>
	public void CollectVipQuests (List<AllianceQuest> dq, Action<bool, AllianceQuest> callback) {
		StartCoroutine (ICollectVipQuests (dq, callback));
	}

	/// <summary>
	/// Collects quests one at a time, because each yield waits for the previous request to finish,
	/// and reports each result through callback. Rewards from all quests are summed and shown in
	/// one popup at the end, so a batch of five quests produces one notification rather than five.
	/// </summary>
	private IEnumerator ICollectVipQuests (List<AllianceQuest> quests, Action<bool, AllianceQuest> callback) {
		BlockUI();

		// Running totals per reward key across the whole batch.
		Dictionary<string, int> dict = new Dictionary<string, int>();

		foreach(AllianceQuest quest in quests){
			Response response = new Response();
			yield return StartCoroutine(m_RequestManager.CollectVipQuest(quest.Id, response));
			if (response.Code == Response.STATUS_OK) {
				callback(true, quest);
			} else {
				callback(false, quest);
				continue;
			}

			// Each line reads the running total for its key via GetOrInsertNew, adds this quest's
			// amount and writes it back; two quests granting 100 and 250 wood leave wood_s at 350.
			if(quest.GetRewardValue(AllianceQuest.Reward.Power) != 0){ int dictValue = dict.GetOrInsertNew("power_s"); dictValue  += quest.GetRewardValue(AllianceQuest.Reward.Power); dict["power_s"] = dictValue;  }
			if(quest.GetRewardValue(AllianceQuest.Reward.Experience) != 0){ int dictValue = dict.GetOrInsertNew("xp_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Experience); dict["xp_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.Food) != 0){ int dictValue = dict.GetOrInsertNew("food_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Food); dict["food_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.Iron) != 0){ int dictValue = dict.GetOrInsertNew("iron_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Iron); dict["iron_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.Loyalty) != 0){ int dictValue = dict.GetOrInsertNew("loyalty_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Loyalty); dict["loyalty_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.Silver) != 0){ int dictValue = dict.GetOrInsertNew("silver_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Silver); dict["silver_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.Stone) != 0){ int dictValue = dict.GetOrInsertNew("stone_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Stone); dict["stone_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.Wood) != 0){ int dictValue = dict.GetOrInsertNew("wood_s"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.Wood); dict["wood_s"] = dictValue; }
			if(quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints) != 0){ int dictValue = dict.GetOrInsertNew("alliance_points"); dictValue += quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints); dict["alliance_points"] = dictValue; }
		}
		// Totals become plain ToString text here, not Utils.FormatNumber output as in the
		// single-quest path. An empty quest list still shows a popup, with an empty reward map.
		Dict dString = dict.ToDictionary(k => k.Key, k => k.Value.ToString());
		UINotification.Instance.ShowWithRewards(I2.Loc.ScriptLocalization.Rewards, dString, "quests_icon");

		UpdateAllCompletedQuests ();
		UpdateAllAvailableQuests ();
		UnBlockUI ();
	}

	#endregion

	#region Event.Rally

	/// <summary>
	/// Applies a pushed rally payload in one of two shapes. If the payload has a cancelled key, the
	/// rally id is read from the owner node, the rally is dropped from whichever dictionary holds
	/// it, and its start timer is zeroed. Otherwise the payload is a full rally that is merged into
	/// an existing entry or added as a new one with a notification. The march menu and rally
	/// indicator are refreshed in both cases.
	/// </summary>
	public void RefreshRally (JSONNode data) {
		if (data.GetValue ("cancelled") != null) {
			// You or recepient has cancelled the rally
			JSONNode target = data.GetValue ("owner") as JSONNode;
			if (target != null) {
				uint rallyId = ConvertJson.ToUInt32 (target.GetValue ("id"));
				if (Game.Instance.Rallies.ContainsKey (rallyId)) {
					Game.Instance.Rallies.Remove (rallyId);
				}
				else if (Game.Instance.DefensiveRallies.ContainsKey (rallyId)) {
					Game.Instance.DefensiveRallies.Remove(rallyId);
				}

				// The start timer stays in StartRallyTimers; only its remaining time is set to
				// zero.
				StartRallyTimer timerToRemove = Game.Instance.StartRallyTimers.Find(x => x.ActiveRally.ID == rallyId);
				if(timerToRemove != null){
					timerToRemove.TimeLeft = 0;
				}

				if (UpdateRally != null) {
					UpdateRally ();
				}
			}
		} else {
			// Parsed even when the rally is already known, because ID and IsOffensive are needed
			// to pick the dictionary. For a known rally this object is discarded, and a Rally
			// built from the stored entry plus the payload replaces it.
			Rally RallyFromPayload = new Rally(data);
			if (RallyFromPayload.IsOffensive) {
				if (Game.Instance.Rallies.ContainsKey (RallyFromPayload.ID)) {
					Rally RallyToRemove = Game.Instance.Rallies [RallyFromPayload.ID];
					Rally newRally = new Rally (RallyToRemove, data);
					Game.Instance.Rallies [RallyFromPayload.ID] = newRally;
				} else {
					
					Game.Instance.Rallies.Add (RallyFromPayload.ID, RallyFromPayload);

					// The enemy is shown as its alliance acronym in angle brackets followed by its
					// name; an acronym AB and a name Foo give <AB>Foo.
					string message = I2.Loc.ScriptLocalization.RallyStartedAgainstEnemyMessage.Replace("{ENEMY_NAME}", "<"+RallyFromPayload.Target.AllianceAcronym+">" + RallyFromPayload.Target.Name);
					UINotification.Instance.Show(I2.Loc.ScriptLocalization.RallyStartedAgainstEnemyMessageTitle, message, "rally_icon");
				}
			} else {
				if (Game.Instance.DefensiveRallies.ContainsKey (RallyFromPayload.ID)) {
					Rally RallyToRemove = Game.Instance.DefensiveRallies [RallyFromPayload.ID];
					Rally newRally = new Rally (RallyToRemove, data);
					Game.Instance.DefensiveRallies [RallyFromPayload.ID] = newRally;
				} else {
					Game.Instance.DefensiveRallies.Add (RallyFromPayload.ID, RallyFromPayload);
					string message;
					// Inside an alliance the message names the targeted player; otherwise a fixed
					// message about the user is shown with no substitution. The title is the same
					// either way.
					if (Game.Instance.User.IsInAlliance) {
						message = I2.Loc.ScriptLocalization.RallyStartedAgainstAnAllyMessage.Replace("{PLAYER_NAME}", "<"+RallyFromPayload.Target.AllianceAcronym+">" + RallyFromPayload.Target.Name);
					} else {
						message = I2.Loc.ScriptLocalization.RallyStartedAgainstYouMessage;
					}
					UINotification.Instance.Show(I2.Loc.ScriptLocalization.RallyStartedAgainstAnAllyMessageTitle, message, "rally_icon");
				}
			}
			if (UpdateRally != null) {
				UpdateRally ();
			}
		}
		// Runs after both the cancel and the update branch.
		if (UpdateMarchMenu != null) {
			UpdateMarchMenu ();
		}
		SetRallyIndicator();
	}

	/// <summary>
	/// Applies a pushed member change for a rally. It first finds which dictionary holds the rally
	/// id, then either flags and possibly drops a removed member, or adds or replaces a member. A
	/// change for a rally id that is not yet known is handed to CheckAndWaitForRally.
	/// </summary>
	public void RefreshRallyMember (JSONNode data) {
		uint rallyId = ConvertJson.ToUInt32 (data.GetValue ("rallyId"));
		JSONNode member = data.GetValue ("member") as JSONNode;

		RallyType rallyType = RallyType.None;
		if (Game.Instance.Rallies.ContainsKey (rallyId)) {
			rallyType = RallyType.Offensive;
		} else if (Game.Instance.DefensiveRallies.ContainsKey (rallyId)) {
			rallyType = RallyType.Defensive;
		}

		if (data.GetValue ("isRemoved") != null) {
			if (member != null) {
				RallyMember rallyMemberToRemove = new RallyMember (member);
				// A removed member is flagged IsRemoved in every case, but it is deleted from
				// Members only when the rally window is not the current window.
				bool isShowingUIRally = UIWindow.current == uiWindows.rally;
				switch (rallyType) {
                    case RallyType.Offensive:
					Game.Instance.Rallies [rallyId].Members[rallyMemberToRemove.ID].IsRemoved = true;
					//If we are Viewing a rally we dont need to remove it
					if (!isShowingUIRally)
						Game.Instance.Rallies [rallyId].Members.Remove (rallyMemberToRemove.ID);
    					break;
                    case RallyType.Defensive:
					Game.Instance.DefensiveRallies[rallyId].Members[rallyMemberToRemove.ID].IsRemoved = true;
					if (!isShowingUIRally)
						Game.Instance.DefensiveRallies [rallyId].Members.Remove (rallyMemberToRemove.ID);
					break;
                    // A removal for an unknown rally changes nothing, yet UpdateRallyMember still
                    // fires below.
                    case RallyType.None:
                        break;
                    default:
                        break;
                }

				if (UpdateRallyMember != null) {
					UpdateRallyMember (rallyMemberToRemove.ID);
				}
			}
		} else {
			
            // An existing member is replaced by the freshly parsed object. A new member is added,
            // and if that member is the current user a start-rally timer is set.
            switch (rallyType) {
                case RallyType.Offensive:
                    if (member != null) {
                    RallyMember member2 = new RallyMember(member);
                    if (Game.Instance.Rallies [rallyId].Members.ContainsKey (member2.ID)) {
                        Game.Instance.Rallies [rallyId].Members [member2.ID] = member2;
                    } else {
                        // Same object as the dictionary entry, so the timer built from it sees the
                        // member list including the one just added.
                        Rally rallyForStartRallyDescription = Game.Instance.Rallies[rallyId];
                        Game.Instance.Rallies [rallyId].Members.Add (member2.ID, member2);
                        if (member2.ID == Game.Instance.User.Id) {
                            // SetStartRallyTimer finds timers by rally id, so a repeated join
                            // event only refreshes the existing timer. Only the offensive branch
                            // also sets CountsAsMarch.
                            SetStartRallyTimer (new StartRallyTimer (rallyForStartRallyDescription), rallyForStartRallyDescription.ID);
                            Game.Instance.Rallies [rallyId].CountsAsMarch = true;
                        }

                    }
                    if (UpdateRallyMember != null) {
                        UpdateRallyMember (member2.ID);
                    }
                }
                    break;
                case RallyType.Defensive:
                    if (member != null) {
                        RallyMember member2 = new RallyMember (member);
                        if (Game.Instance.DefensiveRallies [rallyId].Members.ContainsKey (member2.ID)) {
                            Game.Instance.DefensiveRallies [rallyId].Members [member2.ID] = member2;
                        } else {
                            Rally RallyForStartRallyDescription = Game.Instance.DefensiveRallies[rallyId];
                            Game.Instance.DefensiveRallies [rallyId].Members.Add (member2.ID, member2);
                            if (member2.ID == Game.Instance.User.Id) {
                                SetStartRallyTimer (new StartRallyTimer (RallyForStartRallyDescription), RallyForStartRallyDescription.ID);

                            }

                        }
                        if (UpdateRallyMember != null) {
                            UpdateRallyMember (member2.ID);
                        }
                    }
                    break;
                // A member event can arrive before its rally; this defers the event instead of
                // dropping it. The removal path has no such retry.
                case RallyType.None:
                default:
                    StartCoroutine (CheckAndWaitForRally (data));
                    break;
            }
		}
	}

	/// <summary>
	/// Polls every 0.25 s and replays the event through RefreshRallyMember once the rally appears
	/// in either dictionary, and stops without replaying once noOfChecks exceeds 10. noOfChecks is a field shared by every
	/// pending wait and is reset when one finishes. Starting from zero with no rally, the check
	/// passes on the twelfth pass, after eleven waits, about 2.75 s.
	/// </summary>
	IEnumerator CheckAndWaitForRally (JSONNode data) {
		bool finished = false;
		while (!finished) {
			uint rallyId = ConvertJson.ToUInt32 (data.GetValue ("rallyId"));
			bool rallyKnown = Game.Instance.Rallies.ContainsKey (rallyId) || Game.Instance.DefensiveRallies.ContainsKey (rallyId);
			if (noOfChecks > 10 || rallyKnown) {
				noOfChecks = 0;
				if (rallyKnown) {
					RefreshRallyMember(data);
				}
				finished = true;
			}
			noOfChecks++;
			yield return new WaitForSeconds(.25f);
		}
	}

	#endregion

	#region Event.Reports

	/// <summary>
	/// Raised with the reports array taken from the server response.
	/// </summary>
	public static event Action<JSONArray> UpdateReports;

	public void GetReports(){
		StartCoroutine (StartGetReports ());
	}

	/// <summary>
	/// Requests reports and raises UpdateReports only when the response is not code 500 and carries
	/// a reports key, which is cast to JSONArray.
	/// </summary>
	IEnumerator StartGetReports () {
		Response response = new Response ();
		BlockUI ();
		yield return StartCoroutine (m_RequestManager.GetReports (response));
		if (response.Code == 500) {
		} else {
			object o;
			if (response.Message.TryGetValue ("reports", out o)) {
				JSONArray destArray = (JSONArray)o;
				UpdateReports(destArray);
			}
		}
		UnBlockUI ();
	}

	#endregion        

	#region Helper.Timers

	/// <summary>
	/// Stores the upgrade timer and records its tile as the one under construction. It builds a
	/// Building of the timer's type at the timer's level and caches it in buildingTiles only if
	/// that slot is empty, so an existing entry is kept. It then refreshes the tile and shows the
	/// timer in the queue.
	/// </summary>
	private void SetUpgradeTimer(UpgradeBuildingTimer upgradeTimer){
		m_GameInstance.UpgradeTimer = upgradeTimer;
		currentlyBuildingTileId = upgradeTimer.TileId;
		Building building = BuildingFactory.make(upgradeTimer.TypeId, upgradeTimer.TileId);

		building.Level = upgradeTimer.Level;
		if (GameManager.buildingTiles[upgradeTimer.TileId] == null){
			GameManager.buildingTiles[upgradeTimer.TileId] = building;
		}
		SetBuildingTile (building, activeTileId);
		uiScripts.uiQueue.DisplayTimer(m_GameInstance.UpgradeTimer);
	}

	/// <summary>
	/// Install-or-refresh pattern shared by the training, healing, quest and research helpers
	/// below. When no job is in progress, the new timer replaces the stored one, is shown in the
	/// queue and windows are cleared. Otherwise the stored instance is kept and only its TimeLeft
	/// and RealTime are copied from the incoming timer. The progress flags are not changed here.
	/// </summary>
	private void SetTrainTimer(TrainTroopsTimer trainTimer){
		if (isTrainingTroopsInProgress == false) {
			m_GameInstance.TrainTimer = trainTimer;
			uiScripts.uiQueue.DisplayTimer (m_GameInstance.TrainTimer);
			UIWindow.ShowClean ();
		} else {
			m_GameInstance.TrainTimer.TimeLeft = trainTimer.TimeLeft;
			m_GameInstance.TrainTimer.RealTime = trainTimer.RealTime;
		}
	}

	/// <summary>
	/// Same pattern as training, gated by isHealingTroopsInProgress.
	/// </summary>
	private void SetHealTroopsTimer(HealTroopsTimer healTroopsTimer){
		if (isHealingTroopsInProgress == false) {
			m_GameInstance.HealTimer = healTroopsTimer;
			uiScripts.uiQueue.DisplayTimer (m_GameInstance.HealTimer);
			UIWindow.ShowClean ();
		} else {
			m_GameInstance.HealTimer.TimeLeft = healTroopsTimer.TimeLeft;
			m_GameInstance.HealTimer.RealTime = healTroopsTimer.RealTime;
		}
	}

	/// <summary>
	/// Same pattern, gated by isDailyQuestInProgress.
	/// </summary>
	private void SetDailyQuestTimer (DailyQuestTimer dailyQuestT) {
		if (isDailyQuestInProgress == false) {
			m_GameInstance.DailyQuestTimer = dailyQuestT;
			uiScripts.uiQueue.DisplayTimer (m_GameInstance.DailyQuestTimer);
			UIWindow.ShowClean ();
		} else {
			m_GameInstance.DailyQuestTimer.TimeLeft = dailyQuestT.TimeLeft;
			m_GameInstance.DailyQuestTimer.RealTime = dailyQuestT.RealTime;
		}
	}

	/// <summary>
	/// Same pattern, gated by isAllianceQuestInProgress.
	/// </summary>
	private void SetAllianceQuestTimer (AllianceQuestTimer allianceQuestT) {
		if (isAllianceQuestInProgress == false) {
			m_GameInstance.AllianceQuestTimer = allianceQuestT;
			uiScripts.uiQueue.DisplayTimer (m_GameInstance.AllianceQuestTimer);
			UIWindow.ShowClean ();
		} else {
			m_GameInstance.AllianceQuestTimer.TimeLeft = allianceQuestT.TimeLeft;
			m_GameInstance.AllianceQuestTimer.RealTime = allianceQuestT.RealTime;
		}
	}

	/// <summary>
	/// Same pattern, gated by isVipQuestInProgress.
	/// </summary>
	private void SetVipQuestTimer (VipQuestTimer vipQuestT) {
		if (isVipQuestInProgress == false) {
			m_GameInstance.VipQuestTimer = vipQuestT;
			uiScripts.uiQueue.DisplayTimer (m_GameInstance.VipQuestTimer);
			UIWindow.ShowClean ();
		} else {
			m_GameInstance.VipQuestTimer.TimeLeft = vipQuestT.TimeLeft;
			m_GameInstance.VipQuestTimer.RealTime = vipQuestT.RealTime;
		}
	}

	/// <summary>
	/// Same pattern, gated by isResearchInProgress.
	/// </summary>
	private void SetResearchTimer(ResearchTimer researchTimer){
		if (isResearchInProgress == false) {
			m_GameInstance.ResearchTimer = researchTimer;
			uiScripts.uiQueue.DisplayTimer(m_GameInstance.ResearchTimer);
			UIWindow.ShowClean ();
		} else {
			m_GameInstance.ResearchTimer.TimeLeft = researchTimer.TimeLeft;
			m_GameInstance.ResearchTimer.RealTime = researchTimer.RealTime;
		}
	}

	/// <summary>
	/// Keeps at most one start timer per rally id. The list is created on first use, a new timer is
	/// appended and displayed, and a known rally's timer is updated in place so the queue never
	/// gets a second entry.
	/// </summary>
	private void SetStartRallyTimer(StartRallyTimer rallyTimer, uint rallyID){
		if (m_GameInstance.StartRallyTimers == null) {
			m_GameInstance.StartRallyTimers = new List<StartRallyTimer> ();
		}

		StartRallyTimer timer = m_GameInstance.StartRallyTimers.Find (x => x.ActiveRally.ID == rallyID);
		if (timer == null) {
			m_GameInstance.StartRallyTimers.Add (rallyTimer);
			uiScripts.uiQueue.DisplayTimer (rallyTimer);
		} else {
			timer.RealTime = rallyTimer.RealTime;
			timer.TimeLeft = rallyTimer.TimeLeft;
		}
	}

	/// <summary>
	/// Same keyed pattern as start-rally timers, matched on MarchID.
	/// </summary>
	public void SetMarchTimer (MarchTimer marchTimer, ulong marchID){
		if (m_GameInstance.MarchTimers == null) {
			m_GameInstance.MarchTimers = new List<MarchTimer> ();
		}

		MarchTimer timer = m_GameInstance.MarchTimers.Find (x => x.MarchID == marchID);
		if (timer == null) {
			m_GameInstance.MarchTimers.Add (marchTimer);
			uiScripts.uiQueue.DisplayTimer (marchTimer);
		} else {
			timer.RealTime = marchTimer.RealTime;
			timer.TimeLeft = marchTimer.TimeLeft;
		}
	}

	/// <summary>
	/// Same keyed pattern, matched on GahteringId.
	/// </summary>
	public void SetGatheringTimer (GatheringTimer gatheringTimer, ulong gatheringId){
		if (m_GameInstance.GatheringTimers == null) {
			m_GameInstance.GatheringTimers = new List<GatheringTimer> ();
		}

		GatheringTimer timer = m_GameInstance.GatheringTimers.Find (x => x.GahteringId == gatheringId);
		if (timer == null) {
			m_GameInstance.GatheringTimers.Add (gatheringTimer);
			uiScripts.uiQueue.DisplayTimer (gatheringTimer);
		} else {
			timer.RealTime = gatheringTimer.RealTime;
			timer.TimeLeft = gatheringTimer.TimeLeft;
		}
	}
    
	#endregion

	#region Vip

	/// <summary>
	/// Replaces the whole VIP state with one parsed from the payload, then refreshes the VIP UI.
	/// </summary>
	public void RefreshVip (JSONNode data) {
		Game.Instance.VipState = new VIPState (data);
		UpdateVIPInterface ();
	}
	/// <summary>
	/// Does nothing until a VIP state exists. The auto-complete check runs only when Level is a
	/// valid index into VIPLevels; with 10 levels, indices 0 to 9 pass and level 10 skips it. The
	/// quest tick is switched on when an active VIP level auto-completes a quest type that has
	/// pending quests. It is never switched off here.
	/// </summary>
	public void UpdateVIPInterface () {	
		if (Game.Instance.VipState == null) {
			return;
		}
        
		// Update VIP indicator
		Instance.uiScripts.uiVipIndicator.UpdateInformation ();
		// Check for auto complete quests
		if ((Game.VIPLevels.Count - 1) >= Game.Instance.VipState.Level) {

            
			bool autoDaily = (Game.Instance.VipState.IsActive == true) && (Game.VIPLevels [Game.Instance.VipState.Level].AutoCompleteDailyQuests == true);
			bool autoAlliance = (Game.Instance.VipState.IsActive == true) && (Game.VIPLevels [Game.Instance.VipState.Level].AutoCompleteAllianceQuests == true);
			bool autoVip = (Game.Instance.VipState.IsActive == true) && (Game.VIPLevels [Game.Instance.VipState.Level].AutoCompleteVipQuests == true);

			if (((autoDaily == true) && (dailyQuests.Count > 0)) ||
				((autoAlliance == true) && (allianceQuests.Count > 0)) ||
				((autoVip == true) && (vipQuests.Count > 0))) {
				NGUITools.SetActive (Instance.uiComponents.questsButtonTick, true);
			}
		}
	}

	public void LaunchActivateVIPWindow () {
		StartCoroutine (ILaunchActivateVIPWindow ());
	}

	/// <summary>
	/// Waits one frame end before showing the modal, keeping the UI blocked through that frame.
	/// </summary>
	private IEnumerator ILaunchActivateVIPWindow () {
		BlockUI ();
		yield return new WaitForEndOfFrame ();
		UIModal.Instance.Show (Instance.uiModals.activateVIPModal.cachedGameObject, 0f);
		UnBlockUI ();
	}
        
	#endregion

	#region Wonder

	public void GetWonderTitles (int realKingdomId) {
		StartCoroutine (IGetWonderTitles (realKingdomId));
	}

	/// <summary>
	/// Every known title is reset before the response is checked, so a failed request leaves all
	/// titles unassigned. On success each returned title id is matched to a known title and
	/// assigned its player; unknown ids are only logged. UpdateWonderTitles fires only when the
	/// titles key is present.
	/// </summary>
	private IEnumerator IGetWonderTitles (int realKingdomId) {
		BlockUI ();
		Response response = new Response ();
		yield return StartCoroutine (RequestManager.Instance.RequestGetWonderTitles (realKingdomId.ToString (), response));
		// ToList takes a snapshot of the pairs and each title's Reset is called on it.
		Game.WonderTitles.ToList ().ForEach (y => { y.Value.Reset (); });

		if (response.Code == Response.STATUS_OK) {
			object o;
			if (response.Message.TryGetValue ("titles", out o)) {
				JSONArray titleData = (JSONArray)o;
				titleData.ForEach (delegate (JSONNode dataObject) {
					uint titleId = ConvertJson.ToUInt32(dataObject.GetValue ("titleId"));
					if (Game.WonderTitles.ContainsKey (titleId)) {
						Game.WonderTitles [titleId].AssignPlayer (dataObject);
					} else {
						Debug.LogError("Title not found! Title id:" + titleId);
					}
				});
				if (UpdateWonderTitles != null) {
					UpdateWonderTitles ();
				}
			} else {
				Debug.LogError ("Error receiveing titles");
			}
		}
		UnBlockUI ();
		yield return null;
	}

	public void AssignTitle (Int32 kingdomId, Int32 userId, Int32 titleId, Action<bool> callback) {
		StartCoroutine (IAssignTitle (kingdomId, userId, titleId, callback));
	}

	/// <summary>
	/// Reports success only for code 200; the callback runs before UnBlockUI. Titles are not
	/// refetched here.
	/// </summary>
	private IEnumerator IAssignTitle (Int32 kingdomId, Int32 userId, Int32 titleId, Action<bool> callback) {
		BlockUI ();
		Response response = new Response ();
		yield return StartCoroutine (m_RequestManager.AssignWonderTitle (kingdomId, userId, titleId, response));

		if (response.Code == Response.STATUS_OK) {
			callback (true);
		} else {
			callback (false);
		}
		UnBlockUI ();
	}
	#endregion

	#region Events.Timers

	// Timer pushes (payload keys): onRefreshUpgradeTimer {tile_id, type, level, time_left, real_time, helps_requested},
	// onFinishUpgrade {tile_id, type, level}, onRefreshTrainTimer {time_left, real_time}, onFinishTrain {},
	// onRefreshResearchTimer {type, level, time_left, real_time, helps_requested, helps_received}, onFinishResearch {type, level},
	// onRefreshHealTroopsTimer {time_left, real_time, helps_requested}, onFinishHealTroops {}.
	public void DefineGameEventDelegatesTimers () {
		m_RequestManager.On ("onRefreshUpgradeTimer", data => {
			ScheduleTask (new Task (delegate {
				StartUpgradeTimer (new UpgradeBuildingTimer (data));
			}));
		});
		m_RequestManager.On ("onFinishUpgrade", data => {
			int tileId = ConvertJson.ToInt32 (data.GetValue ("tile_id"));
			int buildingType = ConvertJson.ToInt32 (data.GetValue ("type"));
			int level = ConvertJson.ToInt32 (data.GetValue ("level"));

			ScheduleTask (new Task (delegate {
				isBuildingInProgress = false;
				isBuildingType = BuildingsTypes.NONE;
				currentlyBuildingTileId = -1;
				m_GameInstance.UpgradeTimer = null;
				RemoveOwnHelpRequest ("upgrade");
				PlaceBuilding (tileId, buildingType, level);
				uiScripts.uiQueue.SetBuildingAvailable ();
				UINotification.Instance.Show (I2.Loc.ScriptLocalization.BuildingCompleted, BuildingsTypes.names [buildingType] + " " + I2.Loc.ScriptLocalization.Level + " " + level, "construction_icon");
			}));
		});
		m_RequestManager.On ("onRefreshTrainTimer", data => {
			ScheduleTask (new Task (delegate {
				SetTrainTimer (new TrainTroopsTimer (data));
				isTrainingTroopsInProgress = m_GameInstance.TrainTimer.TimeLeft > 0;
			}));
		});
		m_RequestManager.On ("onFinishTrain", data => {
			ScheduleTask (new Task (delegate {
				isTrainingTroopsInProgress = false;
				m_GameInstance.TrainTimer = null;
				UINotification.Instance.Show (I2.Loc.ScriptLocalization.TrainCompleted, I2.Loc.ScriptLocalization.TrainCompletedPushNotificationSubtitle, "train_icon");
			}));
		});
		m_RequestManager.On ("onRefreshResearchTimer", data => {
			ScheduleTask (new Task (delegate {
				SetResearchTimer (new ResearchTimer (data));
				isResearchInProgress = m_GameInstance.ResearchTimer.TimeLeft > 0;
				SetResearchIndicatorForAvailableResearch ();
			}));
		});
		m_RequestManager.On ("onFinishResearch", data => {
			int researchType = ConvertJson.ToInt32 (data.GetValue ("type"));
			int level = ConvertJson.ToInt32 (data.GetValue ("level"));

			ScheduleTask (new Task (delegate {
				isResearchInProgress = false;
				m_GameInstance.Researches [researchType].CurrentLevel = (byte)level;
				m_GameInstance.ResearchTimer = null;
				RemoveOwnHelpRequest ("research");
				uiScripts.uiQueue.SetResearchAvailable ();
				SetResearchIndicatorForAvailableResearch ();
				UINotification.Instance.Show (I2.Loc.ScriptLocalization.ResearchCompleted, ResearchTypes.names [researchType] + " " + I2.Loc.ScriptLocalization.Level + " " + level, "research_icon");
			}));
		});
		m_RequestManager.On ("onRefreshHealTroopsTimer", data => {
			ScheduleTask (new Task (delegate {
				SetHealTroopsTimer (new HealTroopsTimer (data));
				isHealingTroopsInProgress = m_GameInstance.HealTimer.TimeLeft > 0;
				SetHospitalIndicatorForInjuredTroops ();
			}));
		});
		m_RequestManager.On ("onFinishHealTroops", data => {
			ScheduleTask (new Task (delegate {
				isHealingTroopsInProgress = false;
				m_GameInstance.HealTimer = null;
				RemoveOwnHelpRequest ("heal");
				SetHospitalIndicatorForInjuredTroops ();
				if (UpdateInjuredTroops != null) {
					UpdateInjuredTroops ();
				}
				UINotification.Instance.Show (I2.Loc.ScriptLocalization.Heal, I2.Loc.ScriptLocalization.Get ("HealCompleted"), "heal_icon");
			}));
		});
	}

	// Installs a building timer (initGame "upgradeTimer" node), or refreshes the one in progress.
	private void StartUpgradeTimer (UpgradeBuildingTimer timer) {
		if (isBuildingInProgress && m_GameInstance.UpgradeTimer != null) {
			m_GameInstance.UpgradeTimer.TimeLeft = timer.TimeLeft;
			m_GameInstance.UpgradeTimer.RealTime = timer.RealTime;
			return;
		}
		activeTileId = timer.TileId;
		SetUpgradeTimer (timer);
		uiScripts.uiQueue.DestroyBuildingAvailable ();
		isBuildingInProgress = true;
		isBuildingType = timer.TypeId;
	}

	private void RemoveOwnHelpRequest (string type) {
		JSONArray helpRequests = m_GameInstance.UserHelpRequests;
		for (int i = 0; i < helpRequests.Count; i++) {
			JSONNode helpRequest = helpRequests [i];
			if (ConvertJson.ToInt32 (helpRequest ["userId"]) == Game.Instance.User.Id && ConvertJson.ToString (helpRequest ["type"]) == type) {
				m_GameInstance.RemoveUserHelpRequest (helpRequest);
				if (UpdateHelpRequestsView != null) {
					UpdateHelpRequestsView ();
				}
				break;
			}
		}
	}

	#endregion

	#region Events.HeroEquipment

	/// <summary>
	/// Registers handlers for three pushed equipment events on m_RequestManager; it must run before
	/// those events arrive or they go unhandled by this code.
	/// </summary>
	public void DefineGameEventDelegatesHeroEquipment () {
		m_RequestManager.On ("onRefreshEquipment", content => {
			int eqId = ConvertJson.ToInt32 (content.GetValue ("id"));
			int eqLvl = ConvertJson.ToInt32 (content.GetValue ("level"));
			int eqOwnedItemNum = ConvertJson.ToInt32 (content.GetValue ("items"));
			bool eqIsEquipped = ConvertJson.ToBoolean (content.GetValue ("equipped"));
			int eqSlot = ConvertJson.ToInt32 (content.GetValue ("slotId"));

			// A payload with zero owned items is ignored entirely, so an existing entry keeps its
			// previous count.
			if (eqOwnedItemNum == 0)
				return;
			// An unknown equipment id gets a new state at level 1, unequipped, in the payload's
			// slot; known and new entries then both take the owned count.
			EquipmentItemState itemState = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.FirstOrDefault (x => x.EquipmentId == eqId);
			if (itemState == null) {
				itemState = new EquipmentItemState ().Init (eqId, 1, eqOwnedItemNum, false, eqSlot);
				Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Add (itemState);
			} 
			itemState.UpdateOwnedItems (eqOwnedItemNum);

		});
		m_RequestManager.On ("onRefreshEquipmentTimer", data => {
			// Ignored unless an equipment upgrade is in progress. Missing keys fall back to 1 for
			// time left, real time and helps requested, and to 0 for helps received.
			if (isEquipmentUpgradeInProgress) {
				object o;
				int timeLeft = 1;
				int realTime = 1;
				int helpsRequested = 1;
				int helpsReceived = 0;

				if (data.TryGetValue ("time_left", out o)) {
					timeLeft = ConvertJson.ToInt32 (o);	
				}
				if (data.TryGetValue ("real_time", out o)) {
					realTime = ConvertJson.ToInt32 (o);	
				}
				if (data.TryGetValue ("helps_requested", out o)) {
					helpsRequested = ConvertJson.ToInt32 (o);	
				}
				if (data.TryGetValue ("helps_received", out o)) {
					helpsReceived = ConvertJson.ToInt32 (o);	
				}
				// Looks for the current user's upgradeEquipment help entry and updates its two
				// counts. If none exists, a new entry is appended only when either count is
				// non-zero; a payload with both counts at 0 and no entry appends nothing and skips
				// the view update.
				var helpsArray = Game.Instance.UserHelpRequests;
				bool addNewHelpRequest = false;
				foreach (JSONNode item in helpsArray) {
					if (item.TryGetValue ("userId", out o)) {
						int userId = ConvertJson.ToInt32 (o);
						if (userId == Game.Instance.User.Id) {
							if (item.TryGetValue ("type", out o)) {
								string type = ConvertJson.ToString (o);
								if (type == "upgradeEquipment") {
									item ["helps_requested"] = helpsRequested.ToString ();
									item ["helps_received"] = helpsReceived.ToString ();
									addNewHelpRequest = true;
									break;
								}
							}
						}
					}
				}
				if (!addNewHelpRequest) {
					if (helpsRequested != 0 || helpsReceived != 0) {
						addNewHelpRequest = true;
						JSONClass newRequest = new JSONClass ();
						newRequest ["helps_requested"] = helpsRequested.ToString ();
						newRequest ["helps_received"] = helpsReceived.ToString ();
						newRequest ["playerName"] = m_GameInstance.User.Name;
						newRequest ["type"] = "upgradeEquipment";
						newRequest ["userId"] = Game.Instance.User.Id.ToString ();
						newRequest ["level"] = m_GameInstance.UpgradeEquipmentTimer.Level.ToString();
						helpsArray.Add (newRequest);
					}

				}
				if (addNewHelpRequest) {
					// The list is written back and the view notified through ScheduleTask whenever
					// an entry was updated or appended.
					ScheduleTask (new Task(delegate {
						Game.Instance.UserHelpRequests = helpsArray;
						if (UpdateHelpRequestsView != null) {
							UpdateHelpRequestsView ();
						}
					}));
				}

				// Update the timer
				Game.Instance.UpgradeEquipmentTimer.TimeLeft = timeLeft;
				Game.Instance.UpgradeEquipmentTimer.RealTime = realTime;

				// At zero remaining time only the windows are cleared; the upgrade itself is
				// completed by onFinishEquipmentTimer.
				if (Game.Instance.UpgradeEquipmentTimer.TimeLeft <= 0) {
					ScheduleTask (new Task (delegate {
						UIWindow.ShowClean (null, true);
					}));

				}
			}
		});
		// Clears the progress flag at once, so later refresh events are ignored. The scheduled
		// task then finds the item definition by the timer's EquipmentId and takes the first
		// EquipmentGroups key whose value equals the item's group. It builds the localization key
		// from item type and group id, so type Helmet and group 2 give Equipment_Helmet2. Then it
		// notifies, upgrades the owned item and clears the timer last, because the earlier steps
		// read its EquipmentId and Level.
		m_RequestManager.On ("onFinishEquipmentTimer", data => {
			isEquipmentUpgradeInProgress = false;

			ScheduleTask (new Task(delegate {
				UnBlockUI();
				EquipmentItemDefinition itemDefinition = m_GameInstance.AvailableEquipmentItems.First(x => x.EquipmentId == m_GameInstance.UpgradeEquipmentTimer.EquipmentId);
				int groupID = HeroEquipmentState.EquipmentGroups.FirstOrDefault(x => x.Value == itemDefinition.ItemGroup).Key;
				string itemName = I2.Loc.ScriptLocalization.Get ("Equipment_" + itemDefinition.ItemType + groupID);

				UINotification.Instance.Show(I2.Loc.ScriptLocalization.EquipmentUpgradedNotificationTitle,I2.Loc.ScriptLocalization.EquipmentUpgradedNotificationDescription.Replace("{ITEM_NAME}", itemName).Replace("{LEVEL}",m_GameInstance.UpgradeEquipmentTimer.Level.ToString()), "construction_icon");
				Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.First (x => x.EquipmentId == m_GameInstance.UpgradeEquipmentTimer.EquipmentId).Upgrade ();
				Game.Instance.UpgradeEquipmentTimer = null;
			}));

		});
	}
    #endregion
}
