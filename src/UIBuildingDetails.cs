/*
 * Drives the building details window for one city tile. OnEnable calls ShowDetails, which fills
 * the header and picks the icon tier and content panel by building type. For production buildings
 * it also adds stat rows from the entries dictionary. OnEnable then sets up the speed-up, help and
 * demolish buttons, and while the window is enabled each queue timer tick reruns
 * CheckBuildingState. OnDisable destroys the stat rows and clears entries, which ShowDetails
 * relies on, because adding a label already in entries throws.
 */
using System.Collections.Generic;
using I2.Loc;

using UnityEngine;

/// <summary>
/// Inspector references for the window's header controls.
/// </summary>
[System.Serializable]
public class BuildingDetailsHeader
{
    public UIButton upgradeButton;
    public UIButton demolishButton;
    public UIButton requestHelpButton;
    public UIButton freeSpeedUpButton;
    public UIButton useSpeedUpButton;
    public UILabel buildingLevel;
    public UISprite buildingIcon;
    public UILabel upgradeButtonLabel;
}

/// <summary>
/// The row prefab, the grid it is added to, and label references for a stat entry.
/// </summary>
[System.Serializable]
public class BuildingDetailsEntry
{
    public GameObject row;
    public GameObject grid;
    public UILabel name;
    public UILabel value;
}

/// <summary>
/// One content panel per building type; ShowDetails turns on the panel that matches the building.
/// </summary>
[System.Serializable]
public class BuildingDetailsTypes
{
    public GameObject _default;
    public GameObject barracks;
    public GameObject university;
    public GameObject hospital;
    public GameObject vault;
    public GameObject castle;
    public GameObject watchtower;
    public GameObject marketplace;
    public GameObject goldMine;
    public GameObject embassy;
    public GameObject hallOfWar;
}

public class UIBuildingDetails : MonoBehaviour {
    public BuildingDetailsHeader header;
    public BuildingDetailsEntry entry;
    public BuildingDetailsTypes contentType;
    public GameObject defaultMoreInfoButton;
    
    public GameObject detailsHolder;
    public GameObject anchorObject;
    public GameObject contentHolder;

    public UILabel windowTitle;
    public UILabel windowTip;
    public GameObject timeDisplayHolder;
    public UIQueueTimer timerDisplay;
    
    /// <summary>
    /// Copied from the shown building by ShowDetails and read by its icon tier and panel choices.
    /// </summary>
    [ReadOnlyAttribute]
    public int selectedBuildingType;
    [ReadOnlyAttribute]
    public int selectedBuildingLevel;
    [ReadOnlyAttribute]
    public int initLevelBuilding; // table's current level

    /// <summary>
    /// Tile shown by the last ShowDetails call. It is compared with
    /// GameManager.currentlyBuildingTileId to decide whether the timer and speed-up controls apply.
    /// </summary>
    private int currentTileId;
    /// <summary>
    /// Stat values keyed by localized label. This must be empty when ShowDetails runs, since Add
    /// throws on a repeated label; OnDisable clears it.
    /// </summary>
    private Dictionary<string, long> entries = new Dictionary<string, long>();

    /// <summary>
    /// With no tileId this shows GameManager.activeTileId. Whether the city tile is tagged Urban
    /// decides which atlas the icon uses.
    /// </summary>
    public void ShowDetails(int? tileId = null) {
        header.upgradeButtonLabel.text = ScriptLocalization.Upgrade;
        if (tileId == null)
        {
            currentTileId = GameManager.activeTileId;
        }
        else
        {
            currentTileId = (int) tileId;
        }
        Building building = GameManager.buildingTiles [currentTileId];
        bool isInUrbanArea = GameManager.cityTiles [currentTileId].CompareTag ("Urban");

        // At the maximum level the upgrade button is disabled, since one more level would exceed
        // constructionMaxLevel.
        if (building.Level + 1 > Game.constructionMaxLevel)
            header.upgradeButton.isEnabled = false;
        else
            header.upgradeButton.isEnabled = true;

        selectedBuildingType = building.Type;
        selectedBuildingLevel = building.Level;
        
        header.buildingLevel.text = ScriptLocalization.Level + " " + building.Level + "/" + Game.constructionMaxLevel;
        windowTitle.text = building.Name;

        // The tip box is hidden for the university, but the tip text is still set below.
        if (building.Type == BuildingsTypes.UNIVERSITY)
            NGUITools.SetActive(windowTip.transform.parent.gameObject, false);
        else
            NGUITools.SetActive(windowTip.transform.parent.gameObject, true);

        windowTip.text = building.HelpTip;
        if (LocalizationManager.IsRight2Left)
            windowTip.text = LocalizationManager.ApplyRTLfix(windowTip.text, 40, false);

        if (isInUrbanArea) {
            header.buildingIcon.atlas = TextureHandler.Instance.urbanBuildingsAtlas.Reference;
        } else {
            header.buildingIcon.atlas = TextureHandler.Instance.ruralBuildingsAtlas.Reference;
        }

        EventDelegate.Add(header.useSpeedUpButton.onClick, timerDisplay.SetTimerForSpeedupWindow);
        EventDelegate.Add(header.requestHelpButton.onClick, RequestHelp);

        // The timer is only changed here for the tile under construction. On other tiles,
        // CheckBuildingState hides it when OnEnable calls it.
        if(currentTileId == GameManager.currentlyBuildingTileId) {
            if(Game.Instance.UpgradeTimer != null && Game.Instance.UpgradeTimer.TimeLeft > 0) {
                NGUITools.SetActive(timeDisplayHolder.gameObject, true);
                timerDisplay.DisplayTimer(Game.Instance.UpgradeTimer);
            } else {
                NGUITools.SetActive(timeDisplayHolder.gameObject, false);
            }
            
        }

        // Icon tier by level: below 5 is _1, 5 to 9 is _2, 10 to 14 is _3, 15 to 19 is _4, exactly
        // 20 is _5, and 21 and up is _6. For example, level 12 gives the _3 sprite.
        if(selectedBuildingLevel < 5) {
            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedBuildingType]+"_1";
        } else if(selectedBuildingLevel >= 5 && selectedBuildingLevel < 10) {
            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedBuildingType]+"_2";
        } else if(selectedBuildingLevel >= 10 && selectedBuildingLevel < 15) {
            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedBuildingType]+"_3";
        } else if(selectedBuildingLevel >= 15 && selectedBuildingLevel < 20) {
            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedBuildingType]+"_4";
        } else if(selectedBuildingLevel == 20) {
            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedBuildingType]+"_5";
        } else if(selectedBuildingLevel >= 21) {
            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedBuildingType]+"_6";
        }

        // Hides all of detailsHolder's children and the more-info button before the switch turns
        // on the panel for this type.
        NGUITools.SetActiveChildren(detailsHolder, false);
        
        NGUITools.SetActive(defaultMoreInfoButton, false);
        
        switch(selectedBuildingType) {
            case BuildingsTypes.STOREHOUSE:
                NGUITools.SetActive(contentType.vault, true);
                break;
            case BuildingsTypes.BARRACKS:
                NGUITools.SetActive(contentType.barracks, true);
                break;
            case BuildingsTypes.UNIVERSITY:
                NGUITools.SetActive(contentType.university, true);
                break;
            case BuildingsTypes.HOSPITAL:
                NGUITools.SetActive(contentType.hospital, true);
                break;
            case BuildingsTypes.CASTLE:
                NGUITools.SetActive(contentType.castle, true);
                break;
            case BuildingsTypes.WATCHTOWER:
                NGUITools.SetActive(contentType.watchtower, true);
                break;
            case BuildingsTypes.MARKETPLACE:
                NGUITools.SetActive(contentType.marketplace, true);
                break;
            case BuildingsTypes.GOLD_MINE:
                NGUITools.SetActive(contentType.goldMine, true);
                break;
            case BuildingsTypes.EMBASSY:
                NGUITools.SetActive(contentType.embassy, true);
                break;
            case BuildingsTypes.HALL_OF_WAR:
                NGUITools.SetActive(contentType.hallOfWar, true);
                break;
            default:
                NGUITools.SetActive(contentType._default, true);
                // Walls share the default panel and more-info button but get no stat rows.
                if(selectedBuildingType == BuildingsTypes.HOUSE || selectedBuildingType == BuildingsTypes.WALLS || selectedBuildingType == BuildingsTypes.FARM || selectedBuildingType == BuildingsTypes.LUMBER_CAMP || selectedBuildingType == BuildingsTypes.IRON_MINE || selectedBuildingType == BuildingsTypes.QUARRY) {
                    NGUITools.SetActive(defaultMoreInfoButton, true);
                }
                if(selectedBuildingType == BuildingsTypes.HOUSE || selectedBuildingType == BuildingsTypes.FARM || selectedBuildingType == BuildingsTypes.LUMBER_CAMP || selectedBuildingType == BuildingsTypes.IRON_MINE || selectedBuildingType == BuildingsTypes.QUARRY) {
                    
                    // Stat rows for production buildings: this building's hourly income, and the
                    // city capacity of its resource under a label chosen by resource name. They
                    // also include the overall hourly income and, for farms only, the upkeep.
                    string resourceName = Game.Instance.getResource(building.ResourceType).Name;
                    string incomeLabel = string.Empty;
                    entries.Add(ScriptLocalization.HourlyIncome, Game.Instance.Requirements.ConstructionRequirements.getBuildingIncome(building.Type, building.Level));
                    
                    if(resourceName == "Food") {
                        incomeLabel = ScriptLocalization.CityFoodCapacity;
                    }
                    if(resourceName == "Iron") {
                        incomeLabel = ScriptLocalization.CityOreCapacity;
                    }
                    if(resourceName == "Stone") {
                        incomeLabel = ScriptLocalization.CityStoneCapacity;
                    }
                    if(resourceName == "Silver") {
                        incomeLabel = ScriptLocalization.CitySilverCapacity;
                    }
                    if(resourceName == "Wood") {
                        incomeLabel = ScriptLocalization.CityWoodCapacity;
                    }
                    entries.Add(incomeLabel, Game.Instance.getResource(building.ResourceType).Capacity);
                    entries.Add(ScriptLocalization.OverallHourlyIncome, Game.Instance.getResource(building.ResourceType).OverallHourlyIncome);
                    if(selectedBuildingType == BuildingsTypes.FARM) {
                        // Upkeep is negated so ShowBuildingStats shows it in red; an upkeep of 120
                        // appears as -120.
                        entries.Add(ScriptLocalization.TotalHourlyUpkeep, -Game.Instance.getResource(building.ResourceType).Upkeep);
                    }

                    
                    foreach(var entry in entries) {
                        ShowBuildingStats(entry.Key, entry.Value);
                    }
                }
                break;
        }
    }
    
    /// <summary>
    /// Adds one row under entry.grid and fills its Name and Value children using NGUI colour tags.
    /// Values above 0 get one colour, while 0 or below get red. The row stretches between
    /// anchorObject's edges, inset 15 units on each side.
    /// </summary>
    private void ShowBuildingStats(string label, long value) {
        var detailRow = NGUITools.AddChild (entry.grid, entry.row);
        var w = detailRow.GetComponent<UIWidget> ();
        
        detailRow.transform.Find ("Name").GetComponent<UILabel> ().text = "[121212]" + label;
        detailRow.transform.Find ("Value").GetComponent<UILabel> ().text = (value > 0 ? "[303CA3]" : "[" + Utils.ColorToHex(Color.red) + "]" ) + Utils.FormatNumber(value);

        w.leftAnchor.target = anchorObject.transform;
        w.leftAnchor.absolute = 15;
        w.rightAnchor.target = anchorObject.transform;
        w.rightAnchor.absolute = -15;
        w.ResetAndUpdateAnchors ();
    }

    /// <summary>
    /// For the tile under construction, shows one of three header buttons. With 300 seconds or less
    /// left it shows the free speed-up. Otherwise it shows request help when the user is in an
    /// alliance and has not asked yet, or else use speed-up. For any other tile, all three buttons
    /// and the timer are hidden.
    /// </summary>
    private void CheckBuildingState(QueueTimer upgradeTimer) {
        if(currentTileId == GameManager.currentlyBuildingTileId) {

            if(upgradeTimer.TimeLeft <= 300) {
                NGUITools.SetActive(header.useSpeedUpButton.gameObject, false);
                NGUITools.SetActive(header.requestHelpButton.gameObject, false);
                NGUITools.SetActive(header.freeSpeedUpButton.gameObject, true);
            } else if(!upgradeTimer.isHelpRequested() && Game.Instance.User.IsInAlliance) {
                NGUITools.SetActive(header.requestHelpButton.gameObject, true);
                NGUITools.SetActive(header.freeSpeedUpButton.gameObject, false);
                NGUITools.SetActive(header.useSpeedUpButton.gameObject, false);
            } else {
                NGUITools.SetActive(header.useSpeedUpButton.gameObject, true);
                NGUITools.SetActive(header.requestHelpButton.gameObject, false);
                NGUITools.SetActive(header.freeSpeedUpButton.gameObject, false);
            }
        } else {
            NGUITools.SetActive(header.useSpeedUpButton.gameObject, false);
            NGUITools.SetActive(header.requestHelpButton.gameObject, false);
            NGUITools.SetActive(header.freeSpeedUpButton.gameObject, false);
            NGUITools.SetActive(timeDisplayHolder.gameObject, false);
        }
    }

    /// <summary>
    /// Requests alliance help for the current upgrade timer, and does nothing when there is no
    /// timer.
    /// </summary>
    private void RequestHelp() {
        if(Game.Instance.UpgradeTimer != null)
            GameManager.Instance.RequestHelp(Game.Instance.UpgradeTimer);
    }
    

	/// <summary>
	/// ShowDetails must run first, because the grid reposition lays out the rows it added and
	/// CheckBuildingState reads the currentTileId it set.
	/// </summary>
	void OnEnable() {
        ShowDetails();
        timerDisplay.QueueTick += OnQueueTick;
        entry.grid.GetComponent<UIGrid> ().Reposition ();

        CheckBuildingState(Game.Instance.UpgradeTimer);

        // Demolish is enabled only when the building type may be demolished and this tile is not
        // the one under construction. If there is no building, it stays disabled.
        Building building = Game.Instance.GetBuilding (GameManager.activeTileId);
        if (building != null) {
            int buildingType = building.Type;
            var checkRequirements = Game.Instance.Requirements.ConstructionRequirements.CanDemolish (buildingType);

            if (checkRequirements && currentTileId != GameManager.currentlyBuildingTileId) {
                header.demolishButton.isEnabled = true;
            } else {
                header.demolishButton.isEnabled = false;
            }
        } else {
            header.demolishButton.isEnabled = false;
        }
	}

    /// <summary>
    /// Always unsubscribes, but rows and entries are cleared only when GameManager.isShuttingDown
    /// is false.
    /// </summary>
    void OnDisable() {
        timerDisplay.QueueTick -= OnQueueTick;

        if(!GameManager.isShuttingDown) {
            while(entry.grid.transform.childCount > 0) {
                NGUITools.Destroy(entry.grid.transform.GetChild(0).gameObject);
            }

            entries.Clear();
        }
    }

    /// <summary>
    /// Returns early unless CheckIfEnoughGoldAvailable(1) passes. Confirming runs GameManager's
    /// InstantDemolish, while cancelling closes the modal and logs a metric.
    /// </summary>
    public void DemolishButton() {
        if(!GameManager.Instance.CheckIfEnoughGoldAvailable(1))
            return;

        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(GameManager.Instance.InstantDemolish, delegate() {
            GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
            MetricsManagerHandler.Log_ActionCityView(new string[] {"Demolish", "Instant Demolish Cancel button"});
        }, ScriptLocalization.Demolish, ScriptLocalization.Get("AreYouSureDemolishPopUp", true, 40), false);
        UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0f);
    }

    /// <summary>
    /// Runs on each timer tick while enabled, so the button choice follows the time left.
    /// </summary>
    private void OnQueueTick(QueueTimer upgradeTimer) {
        CheckBuildingState(upgradeTimer);
    }
}
