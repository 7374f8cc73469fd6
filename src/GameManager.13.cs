using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using System;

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

    public static bool isBuildingInProgress = false;
    public static int isBuildingType = (int) BuildingTypes.Type.Empty;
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
    public static bool isHealingTroopsInProgress = false;

    public static bool userHasBeenKicked = false;

    public static Queue<Action> taskQueue = new Queue<Action>();

    public static int activeTileId = -1;
    public static bool inCityView = true;

    public static int currentlyBuildingTileId = -1;

    public static bool isEquipmentUpgradeInProgress = false;

     private enum RallyType
    {
        None,
        Offensive,
        Defensive
    }

	private static void bdl(bool success) {

	}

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

	private IEnumerator StartUpgradeEquipment(int equipmentType)
	{
		Response response = new Response();
		BlockUI();
		yield return StartCoroutine(m_RequestManager.UpgradeEquipment(response, equipmentType));
		if (response.Code == 200) {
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
		if (response.Code == 200) {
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
		if (response.Code == 200) {
		}
		UnBlockUI();
	}

	private void SetUpgradeEquipmentTimer(UpgradeHeroEquipmentTimer upgradeTimer)
	{
		m_GameInstance.UpgradeEquipmentTimer = upgradeTimer;
		uiScripts.uiQueue.DisplayTimer(m_GameInstance.UpgradeEquipmentTimer);
    }

	public void DefineGameEventDelegatesResearch()
	{
		m_RequestManager.On("onRefreshResearches", delegate(SimpleJson.JSONNode data) {
			SimpleJson.JSONNode researches = data as SimpleJson.JSONNode;
			foreach (ResearchTypes.Type res in System.Enum.GetValues(typeof(ResearchTypes.Type))) {
				object resObject;
				if (researches.TryGetValue(((int)res)+"", out resObject)) {
					m_GameInstance.Researches[(int)res].CurrentLevel = (byte)(resObject).ToInt32();
				}
			}
		});
	}

	public void StartResearch(int researchType, int level) {
		StartCoroutine(IStartResearch(researchType, level));
		MetricsManagerHandler.Log_ActionCityView("Research", "Start Research", ResearchTypes.stringId[researchType], level.ToString());
	}

	private IEnumerator IStartResearch(int researchType, int level) {

		BlockUI();
		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.Research(researchType, level, response));

		if (response.Code == 200) {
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

		int originalTime = m_GameInstance.Requirements.ResearchRequirements.getTimeNeeded(researchType, level);
		int realTime = m_GameInstance.Bonuses.GetResearchRealTime( originalTime );

		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.InstantResearch(researchType, level, realTime, goldCost, response));
		if (response.Code == 200) {
			UIWindow.ShowClean();
			UINotification.Instance.Show(I2.Loc.ScriptLocalization.ResearchCompleted, ResearchTypes.names[researchType] + " " + I2.Loc.ScriptLocalization.Level + " " + level, "research_icon");
			uiScripts.uiQueue.SetResearchAvailable();
        }
        UnBlockUI();
	}
    private void SetResearchIndicatorForAvailableResearch()
    {

        for (int i = 0, iMax = GameManager.cityTiles.Length; i < iMax; i++)
        {
                Building building = Game.Instance.GetBuilding(i);
                if (building != null && building.Type == BuildingTypes.Type.ScienceCenter)
                {
                    UISprite buildSprite = GameManager.cityTiles[i].transform.Find("Indicator Sprite").GetComponent<UISprite>();
                    buildSprite.spriteName = "research_available_notification";
					NGUITools.SetActive(buildSprite.gameObject, !isResearchInProgress);
                    break;
                }
        }

    }
}
