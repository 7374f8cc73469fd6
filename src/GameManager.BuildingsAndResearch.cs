/*
 * Drives the city-view building, research and hero equipment actions, and keeps the building
 * tiles' visuals and notification indicators in step with them. Each public action starts a
 * coroutine that blocks the UI and waits for the matching RequestManager call to fill a Response.
 * On STATUS_OK the coroutine applies the result; building, demolish and speed-up failures show a
 * retry modal instead. The UI is unblocked on every outcome. Tile state lives in the shared
 * buildingTiles and cityTiles arrays, indexed by tile id, with activeTileId naming the selected
 * tile. The static flags hold session-wide state, such as whether research or healing is running.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

public partial class GameManager : MonoBehaviour
{
    public enum QueueAction
    {
        None,
        OpenTilePopup
    }

    public static bool isShuttingDown = false;
    public static bool isInitialising = false;
    public static bool isGameInit = false;
    public static bool isConnectionClosed = false;

    /// <summary>
    /// Static, so these flags outlive any GameManager instance; isBuildingType starts as
    /// BuildingsTypes.NONE rather than 0.
    /// </summary>
    public static bool isBuildingInProgress = false;
    public static int isBuildingType = BuildingsTypes.NONE;
    /// <summary>
    /// Read by SetResearchIndicatorForAvailableResearch, which hides the university indicator while
    /// research runs.
    /// </summary>
    public static bool isResearchInProgress = false;
    public static bool isDailyQuestInProgress = false;
    public static bool isAllianceQuestInProgress = false;
    public static bool isVipQuestInProgress = false;

    public static bool isMailOpen = false;

    public static bool isCityViewActive = true;

    public static bool shouldShowRateMyApp = false;
	public static bool shouldShowFacebookLike = false;

    public static bool isOnboardingActive = false;
    public static int onboardingCellsSubscriptionNr = 0;
    public static bool isOnboardingTrainAvailable = false, isOnboardingResearchAvailable = false, isOnboardingBuildAvailable = false;

    public static bool isTrainingTroopsInProgress = false;
    /// <summary>
    /// Read by SetHospitalIndicatorForInjuredTroops, which hides the hospital indicator while
    /// healing runs.
    /// </summary>
    public static bool isHealingTroopsInProgress = false;

    public static bool userHasBeenKicked = false;

    public static Queue<Action> taskQueue = new Queue<Action>();

    /// <summary>
    /// -1 means no tile is selected; CreateBuilding, InstantBuild and InstantDemolish take its
    /// value at the moment they are called.
    /// </summary>
    public static int activeTileId = -1;
    public static bool inCityView = true;

    /// <summary>
    /// Starts at -1, the same no-tile value activeTileId uses.
    /// </summary>
    public static int currentlyBuildingTileId = -1;

    /// <summary>
    /// Set true by StartUpgradeEquipment once the server accepts an upgrade.
    /// </summary>
    public static bool isEquipmentUpgradeInProgress = false;

     private enum RallyType
    {
        None,
        Offensive,
        Defensive
    }

	private static void bdl(bool success) {

	}

	/// <summary>
	/// Each array entry carries an id and an amount. Ids with no match in AvailableEquipmentItems
	/// are skipped, so they neither change the hero's equipment state nor reach the modal. Example:
	/// entries for id 4 with amount 2 plus one unknown id give a one-element array holding item 4
	/// with 2. The modal is shown even when nothing matched, with an empty array.
	/// </summary>
	public void EquipmentChestOpened(SimpleJson.JSONArray data)
	{
		Debug.LogError("Equipment chest opened :" + ConvertJson.ToString(data.Value));
		List<KeyValuePair<EquipmentItemDefinition, int>> equipmentReceived = new List<KeyValuePair<EquipmentItemDefinition, int>> ();
		data.ForEach((SimpleJson.JSONNode dataObject) => {
			SimpleJson.JSONNode details = dataObject as SimpleJson.JSONNode;
			int amount = details.GetValue("amount").ToInt32();
			var equipmentType = Game.Instance.AvailableEquipmentItems.FirstOrDefault(x => x.EquipmentId == details.GetValue("id").ToInt32());
			if (equipmentType != null) {
				equipmentReceived.Add(new KeyValuePair<EquipmentItemDefinition, int> (equipmentType, amount));
				Game.Instance.HeroCurrentEquipment.UpdateEquipmentState(equipmentType, amount, 1);
			}
		});
		GameManager.Instance.uiModals.equipmentItemsReceivedModal.ShowItems(equipmentReceived.ToArray());
	}

	public void UpgradeEquipment(int equipmentType)
	{
		StartCoroutine(StartUpgradeEquipment(equipmentType));
	}

	/// <summary>
	/// On success the upgrade flag is set even if the response has no upgradeEquipmentTimer; a
	/// timer is only stored and shown when that key is present.
	/// </summary>
	private IEnumerator StartUpgradeEquipment(int equipmentType)
	{
		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.UpgradeEquipment(response, equipmentType));
		if (response.Code == Response.STATUS_OK) {
			GameManager.isEquipmentUpgradeInProgress = true;
			object returnValue;
			if (response.Message.TryGetValue("upgradeEquipmentTimer", out returnValue))
			{
				SetUpgradeEquipmentTimer(new UpgradeHeroEquipmentTimer(returnValue as SimpleJson.JSONNode));
			}
		}
		UnBlockUI();
	}

	public void EquipEquipment(int equipmentType, int slotId)
	{
		StartCoroutine(StartEquipEquipment(equipmentType, slotId));
	}

	private IEnumerator StartEquipEquipment(int equipmentType, int slotId)
	{
		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.EquipEquipment(response, equipmentType, slotId));
		if (response.Code == Response.STATUS_OK) {
		}
		UnBlockUI();
	}

	public void UnequipEquipment(int equipmentType, int slotId)
	{
		StartCoroutine(StartUnequipEquipment(equipmentType, slotId));
	}

	private IEnumerator StartUnequipEquipment(int equipmentType, int slotId)
	{
		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.UnequipEquipment(response, equipmentType, slotId));
		if (response.Code == Response.STATUS_OK) {
		}
		UnBlockUI();
	}

	/// <summary>
	/// Stores the timer on the game instance first, then passes the stored one to the queue
	/// display.
	/// </summary>
	private void SetUpgradeEquipmentTimer(UpgradeHeroEquipmentTimer upgradeTimer)
	{
		m_GameInstance.UpgradeEquipmentTimer = upgradeTimer;
		uiScripts.uiQueue.DisplayTimer(m_GameInstance.UpgradeEquipmentTimer);
    }

	/// <summary>
	/// Registers a server event handler. The payload maps each research type's integer value,
	/// written as a string key, to its level. Types missing from the payload keep their current
	/// level. Example: a payload with key 3 and value 5 sets Researches[3].CurrentLevel to 5 and
	/// leaves every other research untouched.
	/// </summary>
	public void DefineGameEventDelegatesResearch()
	{
		m_RequestManager.On("onRefreshResearches", delegate(SimpleJson.JSONNode data) {
			SimpleJson.JSONNode researches = data as SimpleJson.JSONNode;
			foreach (ResearchTypes.Type res in System.Enum.GetValues(typeof(ResearchTypes.Type))) {
				object resObject;
				if (researches.TryGetValue(((int)res)+"", out resObject)) {
					// The explicit byte cast in the default unchecked context keeps only the low 8
					// bits of the level.
					m_GameInstance.Researches[(int)res].CurrentLevel = (byte)(resObject).ToInt32();
				}
			}
		});
	}

	/// <summary>
	/// The metric is logged when the request starts, not when it succeeds; the other action methods
	/// below do the same.
	/// </summary>
	public void StartResearch(int researchType, int level) {
		StartCoroutine(IStartResearch(researchType, level));
		MetricsManagerHandler.Log_ActionCityView("Research", "Start Research", ResearchTypes.stringId[researchType], level.ToString());
	}

	private IEnumerator IStartResearch(int researchType, int level) {

		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.Research(researchType, level, response));

		if (response.Code == Response.STATUS_OK) {
		}
		UnBlockUI();
	}

	public void StartInstantResearch(int researchType, int level, int goldCost)
	{
		StartCoroutine(IStartInstantResearch(researchType, level, goldCost));
		MetricsManagerHandler.Log_ActionCityView("Research", "Instant Research", ResearchTypes.stringId[researchType], level.ToString());
	}

	private IEnumerator IStartInstantResearch(int researchType, int level, int goldCost)
	{
		BlockUI();

		// The duration sent is the base time for this research level after GetResearchRealTime
		// applies the player's bonuses; goldCost is passed through as given.
		int originalTime = m_GameInstance.Requirements.ResearchRequirements.getTimeNeeded(researchType, level);
		int realTime = m_GameInstance.Bonuses.GetResearchRealTime( originalTime );

		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.InstantResearch(researchType, level, realTime, goldCost, response));
		if (response.Code == Response.STATUS_OK) {
			UIWindow.ShowClean();
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.ResearchCompleted, ResearchTypes.names[researchType] + " " + I2.Loc.ScriptLocalization.Level + " " + level, "research_icon");
			uiScripts.uiQueue.SetResearchAvailable();
        }
        UnBlockUI();
	}

	public void CreateBuilding(int buildingType)
	{
		// activeTileId is read here and passed in, so the coroutine keeps this tile even if the
		// selection changes while the request waits.
		StartCoroutine(ICreateBuilding(activeTileId, buildingType));
		MetricsManagerHandler.Log_ActionCityView("Construction", "Start Construction", BuildingsTypes.stringId[buildingType]);
	}

	private IEnumerator ICreateBuilding(int tileId, int buildingType)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.CreateBuilding(response, tileId, buildingType));

		if (response.Code == Response.STATUS_OK)
		{
			object timerObject;
			// A timer starts only when upgradeTimer is present and has child nodes; an empty node
			// leaves no timer running.
			if (response.Message.TryGetValue("upgradeTimer", out timerObject) && ConvertJson.HasChildNodes(timerObject))
			{
				StartUpgradeTimer(new UpgradeBuildingTimer((SimpleJson.JSONNode)timerObject));
			}
			UIWindow.ShowClean();
		}
		else
		{
			ShowGeneralModal(I2.Loc.ScriptLocalization.ActionNotCompleted, string.Empty, I2.Loc.ScriptLocalization.PleaseTryAgainLater, true);
		}
		UnBlockUI();
	}

	/// <summary>
	/// Target level is one above the tile's current building when that building has the same type,
	/// otherwise 1. Example: a level-4 building of this type gives level 5; an empty tile or
	/// another type gives 1. The construction time for that level passes through
	/// GetConstructionRealTime before it is sent.
	/// </summary>
	public void InstantBuild(int buildingType)
	{
		int tileId = activeTileId;
		Building building = buildingTiles[tileId];
		int level = (building != null && building.Type == buildingType) ? building.Level + 1 : 1;
		int originalTime = m_GameInstance.Requirements.getTimeNeeded(Requirements.RequirementType.Construction, buildingType, level);
		int realTime = m_GameInstance.Bonuses.GetConstructionRealTime(originalTime);

		StartCoroutine(IInstantBuild(tileId, buildingType, level, realTime));
		MetricsManagerHandler.Log_ActionCityView("Construction", "Instant Construction", BuildingsTypes.stringId[buildingType], level.ToString());
	}

	private IEnumerator IInstantBuild(int tileId, int buildingType, int level, int realTime)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.InstantBuild(response, tileId, buildingType, level, realTime));

		if (response.Code == Response.STATUS_OK)
		{
			UIWindow.ShowClean();
			// Tile model and visuals change only after the server confirms.
			PlaceBuilding(tileId, buildingType, level);
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.BuildingCompleted, BuildingsTypes.names[buildingType] + " " + I2.Loc.ScriptLocalization.Level + " " + level, "construction_icon");
		}
		else
		{
			ShowGeneralModal(I2.Loc.ScriptLocalization.ActionNotCompleted, string.Empty, I2.Loc.ScriptLocalization.PleaseTryAgainLater, true);
		}
		UnBlockUI();
	}

	public void InstantDemolish()
	{
		uiModals.generalModalWithConfirmation.CloseModal();
		StartCoroutine(IInstantDemolish(activeTileId));
		MetricsManagerHandler.Log_ActionCityView("Demolish", "Instant Demolish");
	}

	private IEnumerator IInstantDemolish(int tileId)
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.InstantDemolish(tileId, response));

		if (response.Code == Response.STATUS_OK)
		{
			UIWindow.ShowClean();
			// The tile slot is cleared before the loop so the demolished building is not passed to
			// AddBuilding again. Its type's entry is dropped from m_BuildingsMaxLevel, and every
			// building of that type still on the tiles is added back, rebuilding the entry without
			// the removed one.
			Building demolished = buildingTiles[tileId];
			buildingTiles[tileId] = null;
			m_GameInstance.m_BuildingsMaxLevel.Remove(demolished.Type);
			foreach (Building building in buildingTiles)
			{
				if (building != null && building.Type == demolished.Type)
				{
					m_GameInstance.AddBuilding(building);
				}
			}
			cityTiles[tileId].GetComponentInChildren<UICityTile>(true).SetTileEmpty();
			// The removed building may have been the university, hospital or hall of war that
			// carried an indicator, so all three are refreshed.
			SetResearchIndicatorForAvailableResearch();
			SetHospitalIndicatorForInjuredTroops();
			SetRallyIndicator();
		}
		else
		{
			ShowGeneralModal(I2.Loc.ScriptLocalization.ActionNotCompleted, string.Empty, I2.Loc.ScriptLocalization.PleaseTryAgainLater, true);
		}
		UnBlockUI();
	}

	public void UseFreeSpeedUp()
	{
		StartCoroutine(IUseFreeSpeedUp());
		MetricsManagerHandler.Log_ActionCityView("Speed Up", "Free Speed Up");
	}

	private IEnumerator IUseFreeSpeedUp()
	{
		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(m_RequestManager.UseFreeSpeedUp(response));

		if (response.Code != Response.STATUS_OK)
		{
			ShowGeneralModal(I2.Loc.ScriptLocalization.ActionNotCompleted, string.Empty, I2.Loc.ScriptLocalization.PleaseTryAgainLater, true);
		}
		UnBlockUI();
	}

	/// <summary>
	/// Chooses a tile to scroll to. The first choice is the highest-level building of buildingType
	/// still below maxLevel, with ties kept on the lowest tile index. Otherwise it takes the first
	/// empty tile whose Urban tag matches the type, and if neither exists nothing happens. Example:
	/// buildings of the type at levels 3, 6 and 9 with maxLevel 8 pick the level-6 tile.
	/// </summary>
	public void HighlighBuilding(int buildingType, int maxLevel)
	{
		int tileId = -1;
		for (int i = 0; i < buildingTiles.Length; i++)
		{
			Building building = buildingTiles[i];
			if (building != null && building.Type == buildingType && building.Level < maxLevel && (tileId == -1 || building.Level > buildingTiles[tileId].Level))
			{
				tileId = i;
			}
		}

		if (tileId == -1)
		{
			bool isUrban = BuildingsTypes.IsUrban(buildingType);
			for (int i = 0; i < cityTiles.Length; i++)
			{
				// cityTiles entries may be null; the tag comparison keeps urban types on
				// Urban-tagged tiles and other types on the remaining tiles.
				if (cityTiles[i] != null && buildingTiles[i] == null && cityTiles[i].CompareTag("Urban") == isUrban)
				{
					tileId = i;
					break;
				}
			}
		}

		if (tileId != -1)
		{
			StartCoroutine(IHighlighBuilding(cityTiles[tileId].transform));
		}
	}

	/// <summary>
	/// Centering waits for the end of the frame. The center-on-child component is switched on just
	/// for the CenterOn call and off again, then the punch scale starts after a one second delay
	/// and runs three loops.
	/// </summary>
	private IEnumerator IHighlighBuilding(Transform tile)
	{
		yield return new WaitForEndOfFrame();
		uiScripts.uiCenterChildCityView.enabled = true;
		uiScripts.uiCenterChildCityView.CenterOn(tile);
		uiScripts.uiCenterChildCityView.enabled = false;
		tile.DOPunchScale(new Vector3(0.1f, 0.1f), 1, 2, 0.2f).SetDelay(1).SetLoops(3);
	}

	/// <summary>
	/// Reuses the tile's Building object when it already has this type, so only its level changes;
	/// otherwise a new one from BuildingFactory replaces whatever was there. The tile is then drawn
	/// as finished, with its level shown and no scaffold.
	/// </summary>
	private void PlaceBuilding(int tileId, int buildingType, int level)
	{
		Building building = buildingTiles[tileId];
		if (building == null || building.Type != buildingType)
		{
			building = BuildingFactory.make(buildingType, tileId);
			buildingTiles[tileId] = building;
		}
		building.Level = level;
		m_GameInstance.AddBuilding(building);
		SetBuildingTile(building, tileId, true, false);

		SetResearchIndicatorForAvailableResearch();
		SetHospitalIndicatorForInjuredTroops();
		SetRallyIndicator();
	}

	/// <summary>
	/// Draws the tile as under construction. When the tile already holds a different Building
	/// object, that current one is drawn with its level, as an upgrade; otherwise the given
	/// building is drawn without a level.
	/// </summary>
	private void SetBuildingTile(Building building, int tileId)
	{
		Building current = buildingTiles[tileId];
		bool isUpgrade = current != null && current != building;
		SetBuildingTile(isUpgrade ? current : building, tileId, isUpgrade, true);
	}

	private void SetBuildingTile(Building building, int tileId, bool showLevel, bool underConstruction)
	{
		UICityTile cityTile = cityTiles[tileId].GetComponentInChildren<UICityTile>(true);
		int level = building.Level;
		// Icon tier from level: below 5 is 1, 5 to 9 is 2, 10 to 14 is 3, 15 to 19 is 4, exactly
		// 20 is 5 and above 20 is 6. Example: a level-12 building uses its stringId followed by
		// _3.
		int iconLevel = level < 5 ? 1 : level < 10 ? 2 : level < 15 ? 3 : level < 20 ? 4 : level == 20 ? 5 : 6;
		string spriteName = BuildingsTypes.stringId[building.Type] + "_" + iconLevel;

		cityTile.buildingIcon.spriteName = spriteName;
		cityTile.uiButton.normalSprite = spriteName;
		// Old click handlers are removed before the tile's window button is pointed at the
		// building details window.
		cityTile.uiButton.onClick.Clear();
		cityTile.windowButton.window = uiWindows.buildingDetails;
		cityTile.buildingName.text = building.Name;
		NGUITools.SetActive(cityTile.nameHolder, true);
		cityTile.level.GetComponentInChildren<UILabel>(true).text = level.ToString();
		NGUITools.SetActive(cityTile.level, showLevel);
		NGUITools.SetActive(cityTile.scaffoldFx, underConstruction);
		cityTile.SetAnimator(building);
	}

    /// <summary>
    /// Finds buildings through Game.Instance.GetBuilding instead of buildingTiles. Only the first
    /// university found is updated, and its indicator is visible while no research is in progress.
    /// </summary>
    private void SetResearchIndicatorForAvailableResearch()
    {

        for (int i = 0, iMax = GameManager.cityTiles.Length; i < iMax; i++)
        {
                Building building = Game.Instance.GetBuilding(i);
                if (building != null && building.Type == BuildingsTypes.UNIVERSITY)
                {
                    UISprite buildSprite = GameManager.cityTiles[i].transform.Find("Indicator Sprite").GetComponent<UISprite>();
                    buildSprite.spriteName = "research_available_notification";
					NGUITools.SetActive(buildSprite.gameObject, !isResearchInProgress);
                    break;
                }
        }

    }

    private void SetHospitalIndicatorForInjuredTroops()
    {
        // Sums counts two levels deep, tier and then troop type. Example: one tier with 3 and
        // another with 2 give 5. With no injured-troop data the total stays 0 and the indicator
        // hides.
        uint injured = 0;
        if (Game.Instance.UserInjuredTroops != null)
        {
            foreach (KeyValuePair<string, SimpleJson.JSONNode> tier in Game.Instance.UserInjuredTroops.NodesWithKeys)
            {
                foreach (KeyValuePair<string, SimpleJson.JSONNode> type in tier.Value.NodesWithKeys)
                {
                    injured += ConvertJson.ToUInt32(type.Value);
                }
            }
        }
        SetBuildingIndicator(BuildingsTypes.HOSPITAL, "heal_available_notification", injured > 0 && !isHealingTroopsInProgress);
    }

    private void SetRallyIndicator()
    {
        // Offensive or defensive rallies alike switch the hall of war indicator on.
        bool hasRallies = Game.Instance.Rallies.Count > 0 || Game.Instance.DefensiveRallies.Count > 0;
        SetBuildingIndicator(BuildingsTypes.HALL_OF_WAR, "rally_notification", hasRallies);
    }

    /// <summary>
    /// Only the first tile holding buildingType is updated; the child named Indicator Sprite is
    /// looked up again on each call.
    /// </summary>
    private void SetBuildingIndicator(int buildingType, string spriteName, bool show)
    {
        for (int i = 0, iMax = GameManager.cityTiles.Length; i < iMax; i++)
        {
            Building building = GameManager.buildingTiles[i];
            if (building != null && building.Type == buildingType)
            {
                UISprite indicatorSprite = GameManager.cityTiles[i].transform.Find("Indicator Sprite").GetComponent<UISprite>();
                indicatorSprite.spriteName = spriteName;
                NGUITools.SetActive(indicatorSprite.gameObject, show);
                break;
            }
        }
    }
}
