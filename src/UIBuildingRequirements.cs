/*
 * Builds and maintains a window that lists what a building level or research level needs and what
 * it grants, and wires up its build and instant-build buttons. ShowConstructionRequirements or
 * ShowResearchRequirements sets requirementType and the target, then calls GetRequirements.
 * GetRequirements adds one NGUI row for each research, building, item and resource requirement and
 * for each reward, and recomputes areRequirementsMet and goldCost. While the object is enabled,
 * the Check coroutine rebuilds all rows every timeToRefresh seconds through UpdateInterface and
 * copies areRequirementsMet to both header buttons. Unmet rows are clickable and open the resource
 * window, item window, speed-up modal or city highlight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using System;

public class UIBuildingRequirements : MonoBehaviour {

    /// <summary>
    /// Holds the grid that requirement rows go into, the row prefabs and the connection-row
    /// widgets. Every row in this grid is destroyed and rebuilt on each refresh.
    /// </summary>
    public RequirementsItem requirements;
    /// <summary>
    /// Grid and row prefab for reward and bonus rows. These rows are rebuilt together with the
    /// requirement rows.
    /// </summary>
    public Rewards rewards;
    public BuildingRequirementsHeader header;
    public GameObject moreInformationButton;
    /// <summary>
    /// Every added row anchors its left and right edges to this object, inset 45 units on each
    /// side.
    /// </summary>
    public GameObject anchorObject;

    /// <summary>
    /// Stored by GetRequirements so that UpdateInterface can rebuild the same view and the start
    /// methods know which type and level to send.
    /// </summary>
    public int selectedType;
    public int selectedTypeLevel;

    public UILabel windowTitle;
    public UILabel windowTip;
    public UIScrollView scrollView;

    string originalTimeText;
    string realTimeText;

    /// <summary>
    /// Picks the urban or rural atlas for the header icon. ShowConstructionRequirements sets it
    /// from a tile or button tag before GetRequirements reads it.
    /// </summary>
    bool isUrbanBuilding;
    /// <summary>
    /// Computed in GetRequirements from the bonus-adjusted time. The header cost label and both
    /// instant-start methods read it, so it holds the price from the latest rebuild.
    /// </summary>
    int goldCost;
    Item firstItem;    //Report it so we can show item resume window
    Item secondItem;    //Report it so we can show item resume window 2
    /// <summary>
    /// Scratch value for the item being processed. The per-slot copies below keep the amounts that
    /// the item windows need.
    /// </summary>
    uint itemAmountRequired;
    uint firstItemAmountRequired;
    uint secondItemAmountRequired;

    /// <summary>
    /// Called by name through the click delegate set up in AddButtonForNotEnoughResources. It sets
    /// the window's resource and quantity before showing it, so the window opens on that resource
    /// and the shortfall.
    /// </summary>
    public void ShowResourcesWindowForNotEnoughResources(int resourceType, int neededQuantity)
    {
        var resourcesItemsQuantity = GameManager.Instance.uiWindows.resourcesItemsQuantity.gameObject.GetComponent<UIResourcesItemsAmount>();
        resourcesItemsQuantity.selectedResource = resourceType;
        resourcesItemsQuantity.selectedQuantity = (uint)neededQuantity;        
        UIWindow.Show(GameManager.Instance.uiWindows.resourcesItemsQuantity);
    }
    /// <summary>
    /// Makes a whole row clickable: a collider as wide as the row and 60 units tall, a button, and
    /// a drag handler so dragging the row still scrolls the list. Objects without a UIWidget are
    /// left unchanged.
    /// </summary>
    public void AddButtonForNotEnoughResources(GameObject go, int resourceType, int quantityNeeded)
    {
        UIWidget row = go.GetComponent<UIWidget>();
        if (row != null)
        {
            BoxCollider collider = row.gameObject.AddComponent<BoxCollider>();
            UIButton button = row.gameObject.AddComponent<UIButton>();
            var dragScrollView = row.gameObject.AddComponent<UIDragScrollView>();

            collider.size = new Vector3(row.width, 60, 0);

            // NGUI binds the method by name and exposes its parameters in declaration order, so
            // index 0 is resourceType and index 1 the quantity. Renaming or reordering the
            // target's parameters breaks this binding.
            EventDelegate onClick = new EventDelegate(this, "ShowResourcesWindowForNotEnoughResources");
            onClick.parameters[0].value = resourceType;
            onClick.parameters[1].value = quantityNeeded;
            // Set replaces any handlers already on the button instead of adding another one.
            EventDelegate.Set(button.onClick, onClick);

        }
    }

    /// <summary>
    /// Same clickable-row setup, bound to ShowSpeedUpBuilding with no parameters. It is used for
    /// the construction-in-progress row.
    /// </summary>
    public void AddButtonForBuildinginProgress(GameObject go)
    {
        UIWidget row = go.GetComponent<UIWidget>();
        if (row != null)
        {
            BoxCollider collider = row.gameObject.AddComponent<BoxCollider>();
            UIButton button = row.gameObject.AddComponent<UIButton>();
            var dragScrollView = row.gameObject.AddComponent<UIDragScrollView>();

            collider.size = new Vector3(row.width, 60, 0);

            EventDelegate onClick = new EventDelegate(this, "ShowSpeedUpBuilding");
            EventDelegate.Set(button.onClick, onClick);

        }
    }

    /// <summary>
    /// Closes every window and shows the city view before asking GameManager to highlight the
    /// building, so the highlight is not hidden behind this window. The arguments come from the row
    /// delegate.
    /// </summary>
    public void HighlightOn(int buildingType, int maxLevel)
    {
        UIWindow.CloseAll();
        UIWindow.Show(GameManager.Instance.uiWindows.cityView);
        GameManager.Instance.HighlighBuilding(buildingType, maxLevel);
    }

    /// <summary>
    /// Same clickable-row setup. Index 0 carries the building type and index 1 the required level,
    /// matching HighlightOn's parameter order.
    /// </summary>
    public void AddButtonBuildingHighlight(GameObject go, int buildingType, int maxLevel)
    {
        UIWidget row = go.GetComponent<UIWidget>();
        if (row != null)
        {
            BoxCollider collider = row.gameObject.AddComponent<BoxCollider>();
            UIButton button = row.gameObject.AddComponent<UIButton>();
            var dragScrollView = row.gameObject.AddComponent<UIDragScrollView>();

            collider.size = new Vector3(row.width, 60, 0);

            EventDelegate onClick = new EventDelegate(this, "HighlightOn");
            onClick.parameters[0].value = buildingType;
            onClick.parameters[1].value = maxLevel;
            EventDelegate.Set(button.onClick, onClick);

        }
    }

    /// <summary>
    /// Same clickable-row setup, bound to ShowSpeedUpResearch. It is used for the
    /// research-in-progress row.
    /// </summary>
    public void AddButtonForResearchProgress(GameObject go)
    {
        UIWidget row = go.GetComponent<UIWidget>();
        if (row != null)
        {
            BoxCollider collider = row.gameObject.AddComponent<BoxCollider>();
            UIButton button = row.gameObject.AddComponent<UIButton>();
            var dragScrollView = row.gameObject.AddComponent<UIDragScrollView>();

            collider.size = new Vector3(row.width, 60, 0);

            EventDelegate onClick = new EventDelegate(this, "ShowSpeedUpResearch");
            EventDelegate.Set(button.onClick, onClick);

        }
    }

    /// <summary>
    /// Maps a required building level to the sprite suffix for its icon: bands of five below 20,
    /// then 20 gives 5, 21 gives 6, and any higher value gives 7. Example: 12 fails the first two
    /// tests and returns 3. Zero or negative levels return 1.
    /// </summary>
    int GetBuildingIconLevel(int realLevel)
    {
        if (realLevel < 5)
            return 1;
        if (realLevel >= 5 && realLevel < 10)
            return 2;
        if (realLevel >= 10 && realLevel < 15)
            return 3;
        if (realLevel >= 15 && realLevel < 20)
            return 4;
        if (realLevel == 20)
            return 5;
        if (realLevel == 21)
            return 6;
        return 7;
    }

    /// <summary>
    /// Runs one immediate pass of Check. It is skipped while the object is inactive, because Unity
    /// cannot start a coroutine on an inactive object.
    /// </summary>
    public void ForceRefresh()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        StartCoroutine (Check(true));
    }

    /// <summary>
    /// Bound as the action of the first item row. It opens the item window with the item and amount
    /// stored for that slot.
    /// </summary>
    public void OpenGetFirstItemsWindow()
    {
        GameManager.Instance.uiScripts.uiShowItems.ShowSpecialItems(firstItemAmountRequired, firstItem);//shows info for items to complete Requirements for Building or Research
    }

    /// <summary>
    /// Same as OpenGetFirstItemsWindow, but for the item stored in the second slot.
    /// </summary>
    public void OpenGetSecondItemsWindow()
    {
        GameManager.Instance.uiScripts.uiShowItems.ShowSpecialItems(secondItemAmountRequired, secondItem);//shows info for items to complete Requirements for Building or Research
    }

    /// <summary>
    /// Adds every row for one type and level, and recomputes areRequirementsMet and goldCost. It
    /// only appends rows, so rows from an earlier call remain unless the grids were emptied first,
    /// as UpdateInterface does. Sections run in this order: header times and icon, in-progress row,
    /// research, building, item and resource requirements, container height, then rewards, bonuses
    /// and research benefit.
    /// </summary>
    public void GetRequirements(int selectedType, int selectedLevel)
    {
        string requirementText;
        string requirementIconName;
        string rewardText = string.Empty;
        // Item slots and the met flag are reset so that nothing carries over from the previous
        // build. Any unmet row further down sets the flag to false.
        firstItem = secondItem = null;
        areRequirementsMet = true;

        this.selectedType = selectedType;
        this.selectedTypeLevel = selectedLevel;

        uint amountNeeded;
        ulong amountNow;

        // Base duration from the requirement tables. The next step turns it into the time actually
        // applied, using the construction or research bonus according to requirementType.
        int time = Game.Instance.Requirements.getTimeNeeded(requirementType, selectedType, selectedLevel);
        int realTime = 0;

        if (requirementType == Requirements.RequirementType.Construction)
        {
            realTime = Game.Instance.Bonuses.GetConstructionRealTime(time);
        }
        else
        {
            realTime = Game.Instance.Bonuses.GetResearchRealTime(time);
        }

        // The instant-start gold price comes from the adjusted time, not the base time.
        goldCost = Game.Instance.InstantBuildCosts.getGoldNeeded(realTime);

        originalTimeText = ScriptLocalization.OriginalTime;
        realTimeText = ScriptLocalization.RealTime;

        // Each header label holds a title line and a formatted time line, each wrapped in NGUI
        // colour tags.
        header.originalTime.text = "[FAFBAA]" + originalTimeText + "[-]\n[CDEB8B]" + Utils.FormatTime(time);
        header.realTime.text = "[FAFBAA]" + realTimeText + "[-]\n[CDEB8B]" + Utils.FormatTime(realTime);

        int buildingIconLvl;

        if (requirementType == Requirements.RequirementType.Construction)
        {
            if (isUrbanBuilding)
            {
                header.buildingIcon.atlas = TextureHandler.Instance.urbanBuildingsAtlas.Reference;
            }
            else
            {
                header.buildingIcon.atlas = TextureHandler.Instance.ruralBuildingsAtlas.Reference;
            }

            // Uses the same level bands as GetBuildingIconLevel for the header sprite suffix. Here
            // only level 22 reaches _7, and for higher levels the sprite name is left unchanged.
            if (selectedLevel < 5)
            {
                header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_1";
            }
            else
                if (selectedLevel >= 5 && selectedLevel < 10)
                {
                    header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_2";
                }

                else
                    if (selectedLevel >= 10 && selectedLevel < 15)
                    {
                        header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_3";
                    }

                    else
                        if (selectedLevel >= 15 && selectedLevel < 20)
                        {
                            header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_4";
                        }

                        else
                            if (selectedLevel == 20)
                            {
                                header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_5";
                            }

                            else
                                if (selectedLevel == 21)
                                {
                                    header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_6";
                                }

                                else
                                    if (selectedLevel == 22)
                                    {
                                        header.buildingIcon.spriteName = BuildingsTypes.stringId[selectedType] + "_7";
                                    }

            // The more-information button is shown only for the building type ids listed here and
            // hidden for every other construction.
            if (selectedType == 16 || selectedType == 17 || selectedType == 10
                || selectedType == 4 || selectedType == 13
                || selectedType == 5 || selectedType == 12
                || selectedType == 14 || selectedType == 2)
            {
                NGUITools.SetActive(moreInformationButton, true);
            }
            else
            {
                NGUITools.SetActive(moreInformationButton, false);
            }

            // Building type 15 gets an extra connection row. Its check mark, connect button and
            // label colour follow AccountManager.IsFbAuthentificated. When the account is not
            // connected, the button opens the Facebook modal and the requirement counts as unmet.
            if (selectedType == 15)
            {
                GameObject fbRowObject = NGUITools.AddChild(requirements.grid, requirements.fbRow);
                UIRequirementItem fbRow = fbRowObject.GetComponent<UIRequirementItem>();
                if (AccountManager.IsFbAuthentificated)
                {
                    fbRow.statusIcon.enabled = true;
                    fbRow.statusIcon.spriteName = "mark_check";
                    NGUITools.SetActive(requirements.fbConnectButton, false);
                    requirements.fbLabel.text = "[121212]" + ScriptLocalization.ConnectToFacebook;
                    // Setting the flag to true here cannot hide another failure, because this row
                    // is built before every other requirement row. That order must be kept for
                    // this to hold.
                    areRequirementsMet = true;
                }
                else
                {
                    fbRow.statusIcon.enabled = false;
                    NGUITools.SetActive(requirements.fbConnectButton, true);
                    requirements.fbConnectButton.GetComponent<UIModalButton>().view = GameManager.Instance.uiModals.facebookModal.gameObject;
                    requirements.fbLabel.text = "[CC0000]" + ScriptLocalization.ConnectToFacebook;
                    areRequirementsMet = false;
                }

                fbRow.label.text = "[121212]" + ScriptLocalization.ConnectToFacebook;

                // This row comes from the prefab directly rather than through AddRequirementRow,
                // so it gets the same 45-unit anchoring by hand.
                UIWidget row = fbRowObject.GetComponent<UIWidget>();
                row.leftAnchor.target = anchorObject.transform;
                row.leftAnchor.absolute = 45;
                row.rightAnchor.target = anchorObject.transform;
                row.rightAnchor.absolute = -45;
                row.ResetAndUpdateAnchors();
            }

            // While a construction is running, a row showing the remaining time is added; clicking
            // it opens the speed-up modal. It passes statusIconOK as false, so it shows the cross
            // and pulses, but it does not clear areRequirementsMet.
            if (GameManager.isBuildingInProgress)
            {
                GameObject buildingInProgressRow = AddRequirementRow("construction_icon", "[CC0000]" + ScriptLocalization.BuildingInProgress + " " + Utils.FormatTime(Game.Instance.UpgradeTimer.TimeLeft), false, null, false, true, null);
                AddButtonForBuildinginProgress(buildingInProgressRow);

                // Rename to keep the order in the UIGrid
                UISprite icon = buildingInProgressRow.transform.Find("Icon").GetComponent<UISprite>();
                icon.type = UIBasicSprite.Type.Simple;
                icon.width = 78;
                // With name ordering, 00001 sorts before the 0002 research and item rows, the 0003
                // building rows and the 0004 resource rows, so this row stays first.
                buildingInProgressRow.name = "00001";
            }
        }
        // Research uses the research atlas for the header icon and never shows the
        // more-information button.
        if (requirementType == Requirements.RequirementType.Research)
        {
            header.buildingIcon.atlas = TextureHandler.Instance.researchAtlas.Reference;
            header.buildingIcon.spriteName = ResearchTypes.stringId[selectedType];

            NGUITools.SetActive(moreInformationButton, false);

            if (GameManager.isResearchInProgress)
            {

                GameObject researchInProgressRow = AddRequirementRow("research_icon", "[CC0000]" + ScriptLocalization.ResearchInProgress + " " + Utils.FormatTime(Game.Instance.ResearchTimer.TimeLeft), false, null, false, true, null);
                AddButtonForResearchProgress(researchInProgressRow);

                // Rename to keep the order in the UIGrid
                UISprite icon = researchInProgressRow.transform.Find("Icon").GetComponent<UISprite>();
                icon.type = UIBasicSprite.Type.Simple;
                icon.width = 78;
                researchInProgressRow.name = "00001";
            }

            // Each entry maps a research id to a required level. It is met when that research's
            // current level is at least the required one. Example: required 3 with current level 2
            // gives an unmet row and clears areRequirementsMet.
            var researchesRequired = Game.Instance.Requirements.ResearchRequirements.getResearchesNeeded(selectedType, selectedLevel);
            if (researchesRequired != null)
            {
                while (researchesRequired.MoveNext())
                {
                    int i = ConvertJson.ToInt32(researchesRequired.Current.Key);
                    requirementText = ResearchTypes.names[ConvertJson.ToInt32(researchesRequired.Current.Key)];
                    requirementIconName = "ToBeAdded";
                    bool requirementStatusOK = true;

                    if (Game.Instance.Researches[i].CurrentLevel < ConvertJson.ToByte(researchesRequired.Current.Value))
                    {
                        requirementText = "[CC0000]" + requirementText + " " + ScriptLocalization.Level + " " + (string)researchesRequired.Current.Value + "[-]";
                        requirementStatusOK = false;
                        areRequirementsMet = false;
                    }                
                    else
                    {
                        requirementStatusOK = true;
                        requirementText = "[121212]" + requirementText + " " + ScriptLocalization.Level + " " + (string)researchesRequired.Current.Value + "[-]";
                    }                

                    GameObject researchToBeCompletedRow = AddRequirementRow(requirementIconName, requirementText, requirementStatusOK, TextureHandler.Instance.gameAtlas.Reference, false, true, null);
                    researchToBeCompletedRow.name = "0002";
                }
            }
        }

        // Runs for both construction and research. Each entry is a building id and a minimum
        // level, met only when m_BuildingsMaxLevel has that id with a value at least that level.
        // Example: needs 5 while the highest owned is 4, so the row is unmet and clicking it calls
        // HighlightOn(id, 5).
        var requirementsRequired = Game.Instance.Requirements.getBuildingsNeeded(requirementType, selectedType, selectedLevel);
        if (requirementsRequired != null)
        {
            UIAtlas atlas = null;
            while (requirementsRequired.MoveNext())
            {
                int i = ConvertJson.ToInt32(requirementsRequired.Current.Key);
                requirementText = BuildingsTypes.names[ConvertJson.ToInt32(requirementsRequired.Current.Key)];
                // The atlas is chosen for each required building, not for the building shown in
                // the header.
                bool isUrban = BuildingsTypes.IsUrban(BuildingsTypes.stringId[ConvertJson.ToInt32(requirementsRequired.Current.Key)]);

                if (isUrban)
                {
                    atlas = TextureHandler.Instance.urbanBuildingsAtlas.Reference;
                }
                else
                {
                    atlas = TextureHandler.Instance.ruralBuildingsAtlas.Reference;
                }

                // The icon suffix comes from the required level, not the level the player owns.
                buildingIconLvl = GetBuildingIconLevel(ConvertJson.ToInt32(requirementsRequired.Current.Value));

                requirementIconName = BuildingsTypes.stringId[ConvertJson.ToInt32(requirementsRequired.Current.Key)].ToLower() + "_" + buildingIconLvl;
                bool statusIconOK = true;

                if (!Game.Instance.m_BuildingsMaxLevel.ContainsKey(i) || ConvertJson.ToInt32(requirementsRequired.Current.Value) > Game.Instance.m_BuildingsMaxLevel[i])
                {
                    requirementText = "[CC0000]" + requirementText + " " + ScriptLocalization.Level + " " + (string)requirementsRequired.Current.Value + "[-]";
                    statusIconOK = false;
                    areRequirementsMet = false;
                }
                else
                {
                    statusIconOK = true;
                    requirementText = "[121212]" + requirementText + " " + ScriptLocalization.Level + " " + (string)requirementsRequired.Current.Value + "[-]";
                }


                GameObject requirementRow = AddRequirementRow(requirementIconName, requirementText, statusIconOK, atlas, false, true, null);
                requirementRow.name = "0003";
                if (!statusIconOK)
                {
                    AddButtonBuildingHighlight(requirementRow, i, ConvertJson.ToInt32(requirementsRequired.Current.Value));
                }
            }
        }

        // Each item node carries an id and an amount. The count returned by GetItemsNoOwned is
        // compared with that amount.
        var ennumerator = Game.Instance.Requirements.GetItemsNeeded(requirementType, selectedType, selectedLevel);
        if ((SimpleJson.JSONNode)ennumerator != (object)null)
        {
            foreach (SimpleJson.JSONNode item in ennumerator)
            {
                string itemId = ConvertJson.ToString(DictionaryExtensions.GetValue(item, "id"));
                itemAmountRequired = ConvertJson.ToUInt32(DictionaryExtensions.GetValue(item, "amount"));
                int additionalAmount = (int)Game.Instance.Items.GetItemsNoOwned(itemId);
                Item tmp_Reference = Game.Instance.Items.GetItem(itemId);

                string name = tmp_Reference.GetTitle();

                string amountNeededFormatted = Utils.FormatNumber((long)itemAmountRequired);
                string amountNowFormatted = Utils.FormatNumber((long)additionalAmount);

                requirementIconName = tmp_Reference.GetIconSpriteName();
                bool requirementStatusOK = true;
                
                EventDelegate.Callback helpCallback = null;

                // The first item fills the first slot. Each later item goes to the second slot,
                // replacing any earlier item there, and its row's action opens that slot.
                if (firstItem == null) //Do that so we can show especific item that was sent
                {
                    firstItem = tmp_Reference;
                    firstItemAmountRequired = itemAmountRequired;
                    helpCallback = OpenGetFirstItemsWindow;
                }
                else
                {
                    secondItem = tmp_Reference;
                    secondItemAmountRequired = itemAmountRequired;
                    helpCallback = OpenGetSecondItemsWindow;
                }

                // help becomes hideActionButton, which shows the action button when true, and
                // verifyibcon becomes showStatusIcon. A short item therefore shows the get-items
                // button and no status icon, and a satisfied item shows the check and no button.
                // Example: owning 1 of 3 gives the unmet text 1 / 3 plus the button.
                bool help = false;
                bool verifyibcon = false;
                if (additionalAmount < (long)itemAmountRequired)
                {
                    verifyibcon = false;
                    help = true;
                    requirementText = "[CC0000]" + name + "  " + amountNowFormatted + " / " + amountNeededFormatted + "[-]";
                    requirementStatusOK = false;
                    areRequirementsMet = false;
                }
                else
                {
                    verifyibcon = true;
                    help = false;
                    requirementStatusOK = true;
                    requirementText = "[121212]" + name + "  " + amountNowFormatted + " / " + amountNeededFormatted + "[-]";
                }

                GameObject itemRow = AddRequirementRow(requirementIconName, requirementText, requirementStatusOK, TextureHandler.Instance.gameAtlas.Reference, help, verifyibcon, helpCallback);
                itemRow.name = "0002";
            }
        }

        // Each entry maps a resource id to the amount needed, compared with the current stored
        // amount of that resource.
        var resource = Game.Instance.Requirements.getResourcesNeeded(requirementType, selectedType, selectedLevel);
        if (resource != null)
        {
            while (resource.MoveNext())
            {
                amountNeeded = ConvertJson.ToUInt32(resource.Current.Value);
                amountNow = Game.Instance.getResource(ConvertJson.ToInt32(resource.Current.Key)).Amount;
                bool requirementStatusOK = true;
                requirementIconName = ResourcesTypes.GetMapGatherResourceType(ConvertJson.ToInt32(resource.Current.Key)).ToString().ToLower() + "_s";
                // On a shortfall only the current amount gets the unmet colour. The tag after it
                // switches back to the normal colour before the needed amount is appended.
                if(amountNow < amountNeeded)
                {
                    requirementText = "[CC0000]" + Utils.FormatNumber((long)amountNow) + "[-]" + "[121212]";
                    requirementStatusOK = false;
                    areRequirementsMet = false;
                }
                else
                {
                    requirementStatusOK = true;
                    requirementText = "[121212]" + Utils.FormatNumber((long)amountNow);
                }
                
                requirementText += " / " + Utils.FormatNumber((long)amountNeeded);

                GameObject resourcesReqRow = AddRequirementRow(requirementIconName, requirementText, requirementStatusOK, TextureHandler.Instance.gameAtlas.Reference, false);
                resourcesReqRow.name = "0004";
                if (!requirementStatusOK)
                {
                    // Passes the shortfall to the resource window. It is positive because this
                    // runs only when amountNow is below amountNeeded. Example: need 1000, have
                    // 400, so 600 is passed.
                    AddButtonForNotEnoughResources(resourcesReqRow, ConvertJson.ToInt32(resource.Current.Key), (int)(amountNeeded-amountNow));
                }
            }
        }
        // Sizes the container at 60 units per requirement row plus 100, matching the 60-unit row
        // colliders. Example: 5 rows give 400. Reward rows are added later and are not counted.
        int height = requirements.grid.transform.childCount * 60 + 100;
        UIWidget weight = requirements.grid.transform.parent.GetComponent<UIWidget>();
        weight.height = height;
        weight.leftAnchor.absolute = 0;
        weight.rightAnchor.absolute = 0;
        weight.ResetAndUpdateAnchors();

        //rewards xp
        var reward = Game.Instance.Requirements.getRewards(requirementType, selectedType, selectedLevel);
        if (reward != null)
        {
            while(reward.MoveNext())
            {
                switch (reward.Current.Key)
                {
                    // Resource rewards are a nested object keyed by resource ids 1 to 5 as
                    // strings. Each id present adds an increased-capacity row with that resource's
                    // icon, and missing ids are skipped.
                    case "resources":
                        string rewardIconName = string.Empty;
                        string rewardValue = string.Empty;
                        SimpleJson.JSONNode resourceRewardDictionary;
                        KeyValuePair<string, SimpleJson.JSONNode> kvp = reward.Current;
                        resourceRewardDictionary = kvp.Value;
                        {
                            object amount;
                            for (int i = 1; i < 6; i++)
                            {
                                if (resourceRewardDictionary.TryGetValue(i + string.Empty, out amount))
                                {
                                    rewardIconName = ResourcesTypes.stringId[ConvertJson.ToInt32(i)].ToLower() + "_s";
                                    rewardValue = Utils.FormatNumber((long)ConvertJson.ToInt32(amount));
                                    AddRewardRow(rewardIconName, ScriptLocalization.IncreasedCapacity + ": " + rewardValue);
                                }
                            }
                        }
                        break;
                    case "power":
                        rewardValue = ScriptLocalization.Power + ": " + ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow("power_s", rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "xp":
                        rewardValue = ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow("xp_s", ScriptLocalization.XPResource + ": " + rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "collectionLimit":
                        // Only this key puts a plus sign before the number, and it builds its
                        // label from the key text.
                        rewardValue = Utils.FormatCamelCaseStrings(reward.Current.Key, true) + ": +" + ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow("gold_s", rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "allianceHelp":
                        // This key and the three after it print the raw JSON value without number
                        // formatting. The two tax keys append a percent sign.
                        rewardValue = ScriptLocalization.HelpAllTitleWindow + ": " + ConvertJson.ToString(reward.Current.Value.Value);
                        AddRewardRow("alliance help all", rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "extraMarchCapacity":
                        rewardValue = ScriptLocalization.ExtraMarchCapacity + ": " + ConvertJson.ToString(reward.Current.Value.Value);
                        AddRewardRow(string.Empty, rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "taxReduction":
                        rewardValue = ScriptLocalization.TaxReduction + ": " + ConvertJson.ToString(reward.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "kingTaxReduction":
                        rewardValue = ScriptLocalization.KingTax + ": " + ConvertJson.ToString(reward.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "resourceHelpCapacity":
                        rewardValue = ScriptLocalization.ResourceHelpCapacity + ": " + ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow(string.Empty, rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "reinforceCapacity":
                        rewardValue = ScriptLocalization.ReinforceCapacity + ": " + ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow("reinforce_icon", rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    case "rallyCapacity":
                        rewardValue = ScriptLocalization.RallyCapacity + ": " + ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow("rally_icon", rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                    default:
                        rewardValue = Utils.FormatCamelCaseStrings(reward.Current.Key, true) + ": " + ConvertJson.ToString(Utils.FormatNumber((long)ConvertJson.ToInt32(reward.Current.Value)));
                        AddRewardRow("advisor_circle", rewardValue, TextureHandler.Instance.gameAtlas.Reference);
                        break;
                }
            }
        }

        // Bonuses with a value of zero are skipped. Every bonus that is shown appends a percent
        // sign to its raw value and has no icon.
        var bonus = Game.Instance.Requirements.getBonuses(requirementType, selectedType, selectedLevel);
        if (bonus != null)
        {
            while(bonus.MoveNext())
            {
                if (Convert.ToInt64(bonus.Current.Value.Value) == 0)
                    continue;
                switch (bonus.Current.Key)
                {
                    case "trainingSpeed":
                        rewardText = ScriptLocalization.ResearchTrainingSpeed + ": " + ConvertJson.ToString(bonus.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardText);
                        break;
                    case "researchSpeed":
                        rewardText = ScriptLocalization.ResearchSpeedBonus + ": " + ConvertJson.ToString(bonus.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardText);
                        break;
                    case "troopDefense":
                        rewardText = ScriptLocalization.ResearchTroopDefense + ": " + ConvertJson.ToString(bonus.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardText);
                        break;
                    case "troopAttackDebuff":
                        rewardText = ScriptLocalization.WatchTowerMoreInforRightColumnHeader + ": " + ConvertJson.ToString(bonus.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardText);
                        break;
                    case "tradeMarchSpeed":
                        rewardText = ScriptLocalization.TradeHouseRightColumnHeader + ": " + ConvertJson.ToString(bonus.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardText);
                        break;
                    default:
                        rewardText = Utils.FormatCamelCaseStrings(bonus.Current.Key, true) + ": " + ConvertJson.ToString(bonus.Current.Value.Value + "%");
                        AddRewardRow(string.Empty, rewardText);
                        break;
                }
            }
        }

        // A non-zero benefit for selectedType adds one row whose label depends on the type id,
        // with unlisted ids using a plain Benefits label. This lookup runs for constructions too,
        // using the building type as the id.
        var researchbenefit = Game.Instance.Requirements.ResearchRequirements.getBenefits(selectedType, selectedLevel);
        if(researchbenefit != 0)
        {
            switch (selectedType)
            {
                case 34://advanced vault
                    rewardText = ScriptLocalization.ResearchAdvancedVaultBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                case 38://march slot
                    rewardText = ScriptLocalization.ResearchMarchSlotBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                case 39://Equipment Slot
                    rewardText = ScriptLocalization.ResearchEquipmentSlotBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                case 40://Equip Skill Preset
                    rewardText = ScriptLocalization.ResearchEquipmentSkillPresetBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                case 41://March Preset
                    rewardText = ScriptLocalization.ResearchMarchPresetBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                case 45://Increasing Wonder capacity
                    rewardText = ScriptLocalization.ResearchWonderRallyCapacityBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                case 46:
                    rewardText = ScriptLocalization.ResearchAttackRallyCapacityBonus + ": " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
                default:
                    rewardText = "Benefits: " + Utils.FormatNumber((ulong)researchbenefit);
                    AddRewardRow(string.Empty, rewardText);
                    break;
            }
        }
    }

    /// <summary>
    /// Creates one requirement row with an icon, a label, a check or cross, and an optional action
    /// button. The atlas defaults to the game atlas. Unmet rows also get a scale pulse on their
    /// icon.
    /// </summary>
    GameObject AddRequirementRow(string iconName, string labelText, bool statusIconOK, UIAtlas atlas = null, bool hideActionButton = false, bool showStatusIcon = true, EventDelegate.Callback buttonAction = null)
    {
        if (atlas == null)
        {
            atlas = TextureHandler.Instance.gameAtlas.Reference;
        }

        GameObject row = NGUITools.AddChild(requirements.grid, requirements.row);
        UIRequirementItem script = row.GetComponent<UIRequirementItem>();

        // The status sprite is still set below even when the icon is hidden.
        script.statusIcon.enabled = showStatusIcon;

        if (statusIconOK)
        {
            script.statusIcon.spriteName = "mark_check";
        }
        else
        {
            script.statusIcon.spriteName = "mark_x";
        }

        script.icon.atlas = atlas;
        script.icon.spriteName = iconName;
        // Callers already colour labelText. This outer tag only sets the colour for any text
        // outside their tags.
        script.label.text = "[121212]" + labelText;
        // A callback replaces the button's handlers; without one they are cleared, so no handler
        // is left over from another use.
        if (buttonAction != null)
        {
            EventDelegate.Set(script.actionButton.onClick, buttonAction);
        }
        else
        {
            script.actionButton.onClick.Clear();
        }
        // The action button is active only when hideActionButton is true.
        NGUITools.SetActive(script.actionButton.gameObject, hideActionButton);

        UIWidget widget = row.GetComponent<UIWidget>();
        widget.leftAnchor.target = anchorObject.transform;
        widget.leftAnchor.absolute = 45;
        widget.rightAnchor.target = anchorObject.transform;
        widget.rightAnchor.absolute = -45;

        // The icon grows to 1.4 times its scale and shrinks back, each half taking timeToRefresh /
        // 2 seconds. With the default of 2, that is 1 second up and 1 second down. Rows are
        // rebuilt every timeToRefresh seconds, so the pulse repeats on each refresh.
        if (!statusIconOK)
        {
            GameObject wobble = row.transform.Find("Icon").gameObject;
            Holoville.HOTween.Sequence wobbleSequence = new Holoville.HOTween.Sequence();
            wobbleSequence.Append(Holoville.HOTween.HOTween.To(wobble.transform, timeToRefresh / 2f, new Holoville.HOTween.TweenParms().Prop("localScale", 1.4f * wobble.transform.localScale).Ease(Holoville.HOTween.EaseType.Linear)));
            wobbleSequence.Append(Holoville.HOTween.HOTween.To(wobble.transform, timeToRefresh / 2f, new Holoville.HOTween.TweenParms().Prop("localScale", wobble.transform.localScale).Ease(Holoville.HOTween.EaseType.Linear)));
            wobbleSequence.Play();
        }

        widget.ResetAndUpdateAnchors();

        return row;
    }

    /// <summary>
    /// Seconds between periodic rebuilds in Check, and also the full length of an unmet icon's
    /// pulse.
    /// </summary>
    float timeToRefresh = 2;

    /// <summary>
    /// Reset to true at the start of each GetRequirements and set to false by any unmet row. Check
    /// copies it to both header buttons.
    /// </summary>
    bool areRequirementsMet = true;

    /// <summary>
    /// Same row setup as AddRequirementRow but in the rewards grid, with no status icon, no pulse
    /// and no action callback.
    /// </summary>
    GameObject AddRewardRow(string iconName, string labelText, UIAtlas atlas = null, bool hideActionButton = false)
    {
        if (atlas == null)
        {
            atlas = TextureHandler.Instance.gameAtlas.Reference;
        }

        GameObject row = NGUITools.AddChild(rewards.grid, rewards.row);
        UIRequirementItem script = row.GetComponent<UIRequirementItem>();

        script.icon.atlas = atlas;
        script.statusIcon.enabled = false;
        script.icon.spriteName = iconName;
        script.label.text = "[121212]" + labelText;
        NGUITools.SetActive(script.actionButton.gameObject, hideActionButton);

        UIWidget widget = row.GetComponent<UIWidget>();
        widget.leftAnchor.target = anchorObject.transform;
        widget.leftAnchor.absolute = 45;
        widget.rightAnchor.target = anchorObject.transform;
        widget.rightAnchor.absolute = -45;

        widget.ResetAndUpdateAnchors();
        return row;
    }

    /// <summary>
    /// With onStart true, it runs one pass at once and stops. With onStart false, it waits
    /// timeToRefresh seconds before each pass and never ends by itself. A pass rebuilds all rows
    /// through UpdateInterface and lays out both grids.
    /// </summary>
    IEnumerator Check (bool onStart = false)
    {
        while (true)
        {
            if (!onStart)
            {
                yield return new WaitForSeconds (timeToRefresh);
            }

            // The buttons are set before and after the rebuild: first from the previous result,
            // then from the fresh one. Both branches do the same thing.
            if (requirementType == Requirements.RequirementType.Construction)
            {
                header.buildButton.isEnabled = areRequirementsMet;
                header.instantBuildButton.isEnabled = areRequirementsMet;
            }
            else if (requirementType == Requirements.RequirementType.Research)
            {
                header.buildButton.isEnabled = areRequirementsMet;
                header.instantBuildButton.isEnabled = areRequirementsMet;
            }

            // The rebuild waits until the end of the current frame.
            yield return new WaitForEndOfFrame();
            UpdateInterface();
            // Repositions both grids after the rebuild so the new rows are laid out in name order.
            requirements.grid.GetComponent<UIGrid>().Reposition();
            rewards.grid.GetComponent<UIGrid>().Reposition();
            if (requirementType == Requirements.RequirementType.Construction)
            {
                header.buildButton.isEnabled = areRequirementsMet;
                header.instantBuildButton.isEnabled = areRequirementsMet;
            }
            else if (requirementType == Requirements.RequirementType.Research)
            {
                header.buildButton.isEnabled = areRequirementsMet;
                header.instantBuildButton.isEnabled = areRequirementsMet;
            }
            if (onStart)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Resets the scroll position, starts one immediate pass plus the endless periodic loop, and
    /// then adds start handlers that match requirementType as set by the last Show call.
    /// </summary>
    void OnEnable()
    {
        scrollView.ResetPosition();
        rewards.grid.GetComponent<UIGrid>().Reposition();
        requirements.grid.GetComponent<UIGrid>().Reposition();
        StartCoroutine(Check (true));
        StartCoroutine(Check (false));

        if (requirementType == Requirements.RequirementType.Research)
        {
            EventDelegate.Add(header.buildButton.GetComponent<UIButton>().onClick, this.StartResearch);
            EventDelegate.Add(header.instantBuildButton.GetComponent<UIButton>().onClick, this.StartInstantResearch);
        }
        else
        {
            EventDelegate.Add(header.buildButton.GetComponent<UIButton>().onClick, this.StartBuild);
            EventDelegate.Add(header.instantBuildButton.GetComponent<UIButton>().onClick, this.StartInstantBuild);
        }
    }

    /// <summary>
    /// Destroys every row in both grids, then rebuilds them for the stored type and level.
    /// </summary>
    void UpdateInterface()
    {
        // The loop ends only because childCount falls after each call, so each destroyed child
        // must leave the grid at once.
        while (requirements.grid.transform.childCount > 0)
        {
            NGUITools.Destroy(requirements.grid.transform.GetChild(0).gameObject);
        }
        while (rewards.grid.transform.childCount > 0)
        {
            NGUITools.Destroy(rewards.grid.transform.GetChild(0).gameObject);
        }

        GetRequirements(selectedType, selectedTypeLevel);
    }

    /// <summary>
    /// Removes both button handlers and, unless the game is shutting down, destroys all rows. The
    /// next OnEnable adds handlers again.
    /// </summary>
    void OnDisable()
    {
		header.buildButton.GetComponent<UIButton>().onClick.Clear();
		header.instantBuildButton.GetComponent<UIButton>().onClick.Clear();

		if (!GameManager.isShuttingDown)
        {
            while (requirements.grid.transform.childCount > 0)
            {
                NGUITools.Destroy(requirements.grid.transform.GetChild(0).gameObject);
            }
            while (rewards.grid.transform.childCount > 0)
            {
                NGUITools.Destroy(rewards.grid.transform.GetChild(0).gameObject);
            }
			
			StopCoroutine (Check (false));
        }
    }

    /// <summary>
    /// Set by the two Show methods. GetRequirements, Check and OnEnable branch on it.
    /// </summary>
    Requirements.RequirementType requirementType;

    /// <summary>
    /// A buildingLevel above zero means upgrading the building on the active tile to its next
    /// level. Otherwise a new building is being placed, starting at level 1. Button handlers are
    /// cleared first so that OnEnable's additions do not pile up.
    /// </summary>
    public void ShowConstructionRequirements(int buildingLevel)
    {
        requirementType = Requirements.RequirementType.Construction;
        header.buildButton.GetComponent<UIButton>().onClick.Clear();
        header.instantBuildButton.GetComponent<UIButton>().onClick.Clear();

        string bt_upgrade;
        string bt_instantUpgrade;

        if (buildingLevel > 0)
        {
            int changedTileId = GameManager.activeTileId;
            isUrbanBuilding = GameManager.cityTiles[changedTileId].CompareTag("Urban");
            selectedType = GameManager.buildingTiles[changedTileId].Type;
            GetRequirements(selectedType, GameManager.buildingTiles[changedTileId].Level + 1);

            bt_upgrade = ScriptLocalization.Upgrade;
            bt_instantUpgrade = ScriptLocalization.InstantUpgrade;

        }
        else
        {
            // UIButton.current is the button being clicked, so this path needs to run inside a
            // construction menu entry's click. If that button is not in the menu dictionary,
            // GetRequirements is not called and selectedType keeps its earlier value.
            GameObject button = UIButton.current.gameObject;
            ConstructBuildingMenuEntry entry;
            if (UIConstructBuilding.constructBuildingMenuEntries.TryGetValue(button, out entry))
            {
                selectedType = entry.BuildingType;
                isUrbanBuilding = button.CompareTag("Urban");
                GetRequirements(selectedType, 1);
            }

            bt_upgrade = ScriptLocalization.Build;
            bt_instantUpgrade = ScriptLocalization.InstantBuild;
        }

        // These labels are set after GetRequirements, so goldCost already holds the new price.
        header.instantBuildButtonLabel.text = bt_instantUpgrade;
        header.instantBuildCostButtonLabel.text = Utils.FormatNumber((ulong)goldCost);
        header.buildButtonLabel.text = bt_upgrade;

        windowTitle.text = BuildingsTypes.names[selectedType];
        windowTip.text = BuildingsTypes.descriptions[selectedType];
    }

    /// <summary>
    /// Shows the next level of a research. Example: current level 2 shows the requirements for
    /// level 3. It logs an open-window metric, clears the header handlers and sets the title before
    /// building the rows.
    /// </summary>
    public void ShowResearchRequirements(ResearchTypes.Type researchType)
    {
        header.buildButton.GetComponent<UIButton>().onClick.Clear();
        header.instantBuildButton.GetComponent<UIButton>().onClick.Clear();
        MetricsManagerHandler.Log_ActionCityView (new string[]{ "Research", "Open Research Item Window", researchType.ToString() });

        requirementType = Requirements.RequirementType.Research;
        int selectedLevel = Game.Instance.Researches[(int)researchType].CurrentLevel + 1;
        this.selectedType = (int)researchType;

        windowTitle.text = ResearchTypes.names[(int)researchType];
        windowTip.text = ResearchTypes.details[(int)researchType];

        GetRequirements(this.selectedType, selectedLevel);

        header.instantBuildButtonLabel.text = ScriptLocalization.InstantResearch;
        header.instantBuildCostButtonLabel.text = Utils.FormatNumber((ulong)goldCost);
        header.buildButtonLabel.text = ScriptLocalization.Research;
    }

	/// <summary>
	/// Bound to the build button for research. While a research is running it offers the speed-up
	/// modal instead of starting a new one.
	/// </summary>
	void StartResearch()
	{
		if (GameManager.isResearchInProgress)
		{
			ShowSpeedUpResearch ();
		} 
		else 
		{
			GameManager.Instance.StartResearch(this.selectedType, this.selectedTypeLevel);
		}
	}

    /// <summary>
    /// Shows a confirmation modal. Confirming opens the speed-up items window for the research
    /// timer, or just closes the modal when there is no timer.
    /// </summary>
    public void ShowSpeedUpResearch()
    {
        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
            delegate
            {
                if (Game.Instance.ResearchTimer != null)
                {
                    UISpeedUpItems.timerPressed = Game.Instance.ResearchTimer;
                    UIWindow.ShowClean(GameManager.Instance.uiWindows.speedUpItems);
                }
                else
                {
                    GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                }
            },
            GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal,
            ScriptLocalization.ResearchInProgress,
            ScriptLocalization.ResearchInProgressSpeedUpCurrentResearch
        );
        GameManager.Instance.uiModals.generalModalWithConfirmation.CustomizeForSpeedUp();

        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0f);
    }

    /// <summary>
    /// Starts the research at once only after GameManager confirms the player has goldCost gold,
    /// using the price from the latest rebuild.
    /// </summary>
    void StartInstantResearch()
    {
        if (GameManager.Instance.CheckIfEnoughGoldAvailable(goldCost))
        {
            GameManager.Instance.StartInstantResearch(this.selectedType, this.selectedTypeLevel, goldCost);
        }
    }

    /// <summary>
    /// Bound to the build button for construction. It passes only the building type, and a running
    /// construction opens the speed-up modal instead.
    /// </summary>
    void StartBuild()
    {
        if (GameManager.isBuildingInProgress)
        {
            ShowSpeedUpBuilding();
        }
        else
        {
            GameManager.Instance.CreateBuilding(selectedType);
        }
    }

    /// <summary>
    /// Same modal as ShowSpeedUpResearch, but for the construction timer.
    /// </summary>
    public void ShowSpeedUpBuilding()
    {
        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(

            delegate
            {
                if (Game.Instance.UpgradeTimer != null)
                {
                    UISpeedUpItems.timerPressed = Game.Instance.UpgradeTimer;
                    UIWindow.ShowClean(GameManager.Instance.uiWindows.speedUpItems);
                }
                else
                {
                    GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                }
            },
            GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal,
            ScriptLocalization.BuildingInProgress,
            ScriptLocalization.BuildInProgressSpeedUpCurrentBuild
        );
        GameManager.Instance.uiModals.generalModalWithConfirmation.CustomizeForSpeedUp();

        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0f);
    }

    /// <summary>
    /// Builds at once only after GameManager confirms the player has goldCost gold.
    /// </summary>
    void StartInstantBuild()
    {
        if (GameManager.Instance.CheckIfEnoughGoldAvailable(goldCost))
        {
            GameManager.Instance.InstantBuild(selectedType);
        }
    }
}
