// The scene's own facts that the absent scene can't guess: which two holder fields name one object, what the scene sizes and places.
using UnityEngine;

public static partial class SceneSetUp
{
    // Runs on the inactive root, after GameManager's references are filled and before anything wakes.
    public static void Apply(GameManager gm)
    {
        UIScripts s = gm.uiScripts;
        UIWindows w = gm.uiWindows;
        UIComponents c = gm.uiComponents;

        // Window scripts sit on their window panels (so they start inactive with them).
        One(ref w.buildingDetails, s.uiBuildingDetails);
        One(ref w.buildingRequirements, s.uiBuildingRequirements);
        One(ref w.constructBuildingList, s.uiConstructBuilding);
        One(ref w.cityView, s.uiCityView);
        One(ref w.empireQuests, s.uiEmpireQuests);
        One(ref w.eventWindow, s.uiGameEvent);
        One(ref w.recommendedQuests, s.uiRecommendedQuests);
        One(ref w.questDetails, s.uiQuestDetails);
        One(ref w.mail, s.uiMail);
        One(ref w.items, s.uiItems);
        One(ref w.chat, s.uiChat);
        One(ref w.allianceMembersViews, s.uiMembersView);
        One(ref w.moreWindows, s.uiMoreWindows);
        One(ref w.userMenuOverlay, s.uiUserMenu);
        One(ref w.sendResources, s.uiSendResources);
        One(ref w.inbox, s.uiInbox);
        One(ref w.collectGold, s.uiCollectGold);
        One(ref w.store, s.store);
        One(ref w.eventPrizes, s.uiGameEventLeaderboardPrizes);
        One(ref w.showItems, s.uiShowItems);
        One(ref w.marchTroopSelector, s.uiSelectMarchTroops);
        One(ref w.rally, s.uiRally);
        One(ref w.inviteFriendsOverlay, s.uiFacebookInviteFriends);
        One(ref w.dailyRewardsModal, s.uiDailyRewardsModal);
        One(ref w.helpRequests, s.uiHelpRequestView);
        One(ref w.resourcesItemsQuantity, s.uiResourcesAmount);
        One(ref w.promoDisplay, s.uiPromoDisplay);
        One(ref w.selectPlayerSide, s.uiSelectPlayerSide);

        // Views inside a window: the mail window holds the inbox and compose views.
        Under(w.inbox, w.mail);
        Under(s.uiCompose, w.mail);

        // Window scripts that no window field names start closed (they show their own panel).
        s.uiConversation.gameObject.SetActive(false);
        s.uiResourcesItemsAmountSpecific.gameObject.SetActive(false);

        // HUD scripts sit on the HUD objects the components holder names.
        One(ref c.chatPreview, s.uiChatPreview);
        One(ref c.kingdomViewTopMenu, s.uiKingdomViewTopMenu);
        One(ref c.collectGoldButton, s.uiCollectGoldButton);
        Is(ref c.cityView, w.cityView.gameObject);
        Is(ref c.kingdomView, w.kingdomView.gameObject);
        Is(ref c.cityScrollView, w.cityScrollView.gameObject);
        Is(ref s.uiCityView.cityScrollView, c.cityScrollView);

        // Scene scripts no field names: the store manager, the modal stack, the HUD's top menu, gold button and power, the chat preview's panel.
        gm.gameObject.AddComponent<IAPStoreManager>();
        c.uiModalHolder.AddComponent<UIModal>();
        // The confirmation prompt's two buttons hide it at once after their own action.
        foreach (UIButton button in new[] { gm.uiModals.generalModalWithConfirmation.okButton, gm.uiModals.generalModalWithConfirmation.cancelButton })
        {
            ClosesModal(button.gameObject, gm.uiModals.generalModalWithConfirmation.gameObject);
            button.GetComponent<UIModalButton>().delayModal = 0f;
        }
        c.cityViewTopMenu.AddComponent<UICityViewTopMenu>();
        c.mainGoldButton.AddComponent<UIGoldButton>();
        c.headerPowerLabel.AddComponent<UIPowerDisplay>();
        s.uiChatPreview.gameObject.AddComponent<UIPanel>();

        // Each city tile is one button: its UICityTile, button and window button (which shows the window the game
        // gives it) sit on the tile, which has an "Indicator Sprite" child.
        foreach (GameObject tile in s.uiCityView.tiles)
        {
            UICityTile cityTile = tile.AddComponent<UICityTile>();
            Is(ref cityTile.tile, tile);
            On(ref cityTile.windowButton, tile);
            On(ref cityTile.uiButton, tile);
            cityTile.windowButton.action = UIWindowButton.Action.Show;
            None(ref cityTile.windowButton.window);
            cityTile.indicatorSprite = Child(tile, "Indicator Sprite").AddComponent<UISprite>();
        }

        // Each warning label of the construction list sits on its own menu button in the list's grid.
        OwnParents(s.uiConstructBuilding.ruralBuildings, s.uiConstructBuilding.ruralBuildings.gridHolder);
        OwnParents(s.uiConstructBuilding.urbanBuildings, s.uiConstructBuilding.urbanBuildings.gridHolder);

        // The kingdom map: the grid handler on the kingdom view with the map's scroll view; the tile modals' scripts on their panels;
        // the march menu window and the HUD button that opens it.
        KingdomGridHandler grid = w.kingdomView.gameObject.AddComponent<KingdomGridHandler>();
        Is(ref c.kindomScrollView, grid.scrollView.gameObject);
        gm.uiModals.kingdomTileDetails.gameObject.AddComponent<KingdomTileDetailsWindow>();
        gm.uiModals.terrainTileDetails.gameObject.AddComponent<ForestTileDetailsWindow>();
        gm.uiModals.wonderForestTileDetails.gameObject.AddComponent<ForestTileDetailsWindow>();
        w.marchMenu.gameObject.AddComponent<UIMarchMenu>();
        w.uiBookmarksWindow.gameObject.AddComponent<UIBookmarksWindow>();
        w.uiWonderAssignTitlesView.gameObject.AddComponent<UIWonderAssignTitlesView>();
        // A wonder tile's popup is the wonder's view: its buttons attack, scout, reinforce, or list the reinforcing troops.
        UIWonderView wonder = w.uiWonderView.gameObject.AddComponent<UIWonderView>();
        One(ref gm.uiModals.wonderBuildingTileDetails, wonder);
        Taps(Child(wonder.gameObject, "attackButton"), wonder.Attack);
        Taps(Child(wonder.gameObject, "scoutButton"), wonder.Scout);
        Taps(Child(wonder.gameObject, "reinforceButton"), wonder.Reinforce);
        Taps(Child(wonder.gameObject, "reinforcementsButton"), wonder.ShowReinforcements);
        Prefab(w.uiWonderReinforcementsView.gameObject.AddComponent<UIWonderReinforcementsView>().rowPrefab).AddComponent<UITroopReinforcementListing>();
        // March presets: the slot list (a window of its own beside the troop selector, shown by the selector's presets button) and the selector's shortcut bar.
        UIPanel marchPresets = Window(w.marchTroopSelector.transform.parent.gameObject, "marchPresets");
        WindowButton(Child(w.marchTroopSelector.gameObject, "presetsButton"), marchPresets, UIWindowButton.Action.Show);
        Prefab(marchPresets.gameObject.AddComponent<UIMarchPresetsList>().marchPresetPrefab).AddComponent<UIMarchPresetItem>();
        UIPresetButton marchShortcut = Prefab(Child(w.marchTroopSelector.gameObject, "presetShortcuts").AddComponent<UIPresetsHolder>().presetButtonPrefab).AddComponent<UIPresetButton>();
        marchShortcut.activeButton.SetActive(false);
        marchShortcut.lockedButton.SetActive(false);
        marchShortcut.gameObject.AddComponent<UIButton>();
        One(ref c.tileDisplayBonus, s.uiTileBonus);
        UIWindowButton marchMenuButton = c.marchMenuButton.AddComponent<UIWindowButton>();
        Object.DestroyImmediate(marchMenuButton.window.gameObject);
        marchMenuButton.window = w.marchMenu;
        marchMenuButton.action = UIWindowButton.Action.Show;

        SetUpCity(s, w);

        // Alliance: the join window holds its list tab, the search and the create panel (whose name and acronym labels
        // are the labels of inputs that report their changes); the profile holds the store and gifts panels.
        GameObject joinTab = w.joinAllianceTab.gameObject;
        joinTab.AddComponent<UIJoinAllianceTab>();
        joinTab.AddComponent<InfiniteListPopulator>();
        joinTab.transform.SetParent(w.joinAlliance.transform, false);
        joinTab.SetActive(true);
        UISearchAlliance searchAlliance = Child(w.joinAlliance.gameObject, "searchAlliance").AddComponent<UISearchAlliance>();
        On(ref searchAlliance.joinView, joinTab);
        UICreateAlliance createAlliance = Child(w.joinAlliance.gameObject, "createAlliance").AddComponent<UICreateAlliance>();
        UIInput allianceNameInput = createAlliance.allianceName.gameObject.AddComponent<UIInput>();
        On(ref allianceNameInput.label, createAlliance.allianceName.gameObject);
        EventDelegate.Set(allianceNameInput.onChange, createAlliance.AllianceNameChanged);
        UIInput allianceAcronymInput = createAlliance.allianceAcronym.gameObject.AddComponent<UIInput>();
        On(ref allianceAcronymInput.label, createAlliance.allianceAcronym.gameObject);
        EventDelegate.Set(allianceAcronymInput.onChange, createAlliance.AllianceAcronymChanged);
        UIAllianceProfile allianceProfile = w.allianceProfile.gameObject.AddComponent<UIAllianceProfile>();
        UIAllianceStore allianceStore = allianceProfile.storeWindow.gameObject.AddComponent<UIAllianceStore>();
        UIAllianceStoreItem allianceStoreItem = allianceStore.itemPrefab.AddComponent<UIAllianceStoreItem>();
        On(ref allianceStoreItem.allianceStore, allianceStore.gameObject);
        One(ref allianceProfile.giftsWindow, s.uiAllianceGifts);
        allianceProfile.storeWindow.gameObject.SetActive(false);
        allianceProfile.giftsWindow.gameObject.SetActive(false);
        allianceProfile.flagModal.gameObject.SetActive(false);

        // Chat: a tap on the HUD's chat preview opens the chat window. Each room's tab toggle shows that room's scroll
        // view (one room at a time), which holds the room's script and its message table; the language room's info
        // label sits in a tooltip. The window also holds the language room list and the blocked players list, each
        // opened by a button of its own.
        UIWindowButton openChat = c.chatPreview.AddComponent<UIWindowButton>();
        On(ref openChat.window, w.chat.gameObject);
        openChat.action = UIWindowButton.Action.Show;
        UIChat chat = s.uiChat;
        UIToggle[] chatTabs = { chat.kingdomChatToggle, chat.allianceChatToggle, chat.languageChatToggle };
        GameObject[] chatViews = { chat.chatEntry.kingdomChatScrollView, chat.chatEntry.allianceChatScrollView, chat.chatEntry.languageChatScrollView };
        GameObject[] chatTables = { chat.chatEntry.kingdomChatTable, chat.chatEntry.allianceChatTable, chat.chatEntry.languageChatTable };
        for (int i = 0; i < chatTabs.Length; i++)
        {
            UIToggle tab = chatTabs[i];
            GameObject view = chatViews[i];
            chatTables[i].transform.SetParent(view.transform, false);
            view.AddComponent<UIScrollView>();
            view.SetActive(false);
            EventDelegate.Add(tab.onChange, () =>
            {
                if (tab.value)
                    foreach (UIToggle other in chatTabs)
                        if (other != tab)
                            other.value = false;
                view.SetActive(tab.value);
            });
        }
        chat.languageChatInfo.transform.SetParent(Child(w.chat.gameObject, "languageChatTooltip").transform, false);
        On(ref chatViews[0].AddComponent<UIKingdomChat>().messagesTable, chatTables[0]);
        On(ref chatViews[1].AddComponent<UIAllianceChat>().messagesTable, chatTables[1]);
        On(ref chatViews[2].AddComponent<UILanguageChat>().messagesTable, chatTables[2]);
        ChatPanel(w.chat, "changeLanguageChat").AddComponent<UIChangeLanguageChat>();
        ChatPanel(w.chat, "blockedUsers").AddComponent<UIBlockedUsers>();

        // Mail: the HUD's unread badge is the mail button; the inbox and the reports list (with the report being read)
        // are views inside the mail window, shown by its two tabs (one at a time).
        c.unreadMail.AddComponent<UIUnreadMail>();
        UIToggle[] mailTabs = { s.uiMail.mailTab, s.uiMail.reportsTab };
        foreach (UIToggle tab in mailTabs)
        {
            UIToggle mailTab = tab;
            mailTab.optionCanBeNone = false;
            EventDelegate.Add(mailTab.onChange, () =>
            {
                if (mailTab.value)
                    foreach (UIToggle other in mailTabs)
                        if (other != mailTab)
                            other.value = false;
            });
        }
        w.inbox.transform.SetParent(w.mail.transform, false);
        s.uiMail.reportsGrid.transform.SetParent(s.uiMail.reportsView.transform, false);
        s.uiMail.reportDetails.transform.SetParent(s.uiMail.reportsView.transform, false);

        // Quests: the HUD button opens the hub, whose buttons open the city, daily/VIP and alliance quest windows;
        // the city quest rows are prefabs (off-screen) of a header, a collectable row and a plain row.
        OpensWindow(c.questsButton, w.recommendedQuests);
        OpensWindow(s.uiRecommendedQuests.empireQuests, w.cityQuests);
        OpensWindow(s.uiRecommendedQuests.dailyQuests, w.empireQuests);
        OpensWindow(s.uiRecommendedQuests.allianceQuests, w.allianceQuests);
        OpensWindow(s.uiRecommendedQuests.VIPQuests, null);
        One(ref c.highlightRecommendedQuest, s.uiRecommendedQuestAdviser);

        // Rewards: the daily reward's day tile is a prefab, its layouts hold the Collect, Video Ad (and Like) buttons;
        // the HUD's secret gift opens its modal; the activate-VIP modal has its own script.
        UIDailyRewardsModal daily = s.uiDailyRewardsModal;
        Prefab(daily.prefab).AddComponent<UIDailyReward>();
        foreach (UIWidget layout in new[] { daily.twoButtons, daily.threeButtons })
        {
            EventDelegate.Set(Child(layout.gameObject, "Collect Button").AddComponent<UIButton>().onClick, daily.CollectDailyReward);
            EventDelegate.Set(Child(layout.gameObject, "Video Ad Button").AddComponent<UIButton>().onClick, daily.ShowVideoAd);
        }
        EventDelegate.Set(Child(daily.threeButtons.gameObject, "Like Button").AddComponent<UIButton>().onClick, daily.LikeDailyReward);
        UIModalButton giftButton = s.uiSecretGift.gameObject.AddComponent<UIModalButton>();
        Object.DestroyImmediate(giftButton.view);
        giftButton.view = gm.uiModals.secretGiftModal.gameObject;
        giftButton.mAction = UIModalButton.ModalAction.Show;
        UIActivateVIPModal vipModal = gm.uiModals.activateVIPModal.gameObject.AddComponent<UIActivateVIPModal>();
        Prefab(vipModal.levelBulletPrefab);
        vipModal.statusButton.buttonLabelActiveKey = "VipActive";
        vipModal.statusButton.buttonLabelInactiveKey = "ActivateVip";

        // Screens no holder names (the "more" menu opens them, uiMoreMenu.OpenWindow): the leaderboards menu, a button a board, and the board;
        // refer a friend with its referrals list.
        GameObject windows = w.cityQuests.transform.parent.gameObject;
        UIPanel board = Window(windows, "leaderboard");
        Prefab(board.gameObject.AddComponent<UILeaderboardDetails>().rowPrefab);
        UIPanel boards = Window(s.uiMoreWindows.windows.connectivity.transform.parent.gameObject, "leaderboards");
        foreach (UILeaderboardButton.LeaderboardRequestFor forWho in new[] { UILeaderboardButton.LeaderboardRequestFor.Kingdom, UILeaderboardButton.LeaderboardRequestFor.Alliance })
        {
            foreach (UILeaderboardButton.LeaderboardActionType type in new[] { UILeaderboardButton.LeaderboardActionType.Power, UILeaderboardButton.LeaderboardActionType.ResourceGathered, UILeaderboardButton.LeaderboardActionType.TroopsKilled, UILeaderboardButton.LeaderboardActionType.MonstersKilled })
            {
                UILeaderboardButton button = Child(boards.gameObject, (forWho == UILeaderboardButton.LeaderboardRequestFor.Kingdom ? "players" : "alliances") + type).AddComponent<UILeaderboardButton>();
                button.leaderboardActionType = type;
                button.leaderboardRequestFor = forWho;
                Object.DestroyImmediate(button.window.gameObject);
                button.window = board;
            }
        }
        UIReferAFriend refer = Window(s.uiMoreWindows.windows.connectivity.transform.parent.gameObject, "referAFriend").gameObject.AddComponent<UIReferAFriend>();
        Prefab(refer.rewardPrefab).AddComponent<UIGameEventPrizeListing>();
        UIReferralsList referrals = Window(refer.gameObject, "referrals").gameObject.AddComponent<UIReferralsList>();
        Object.DestroyImmediate(referrals.uiReferAFriend.gameObject);
        referrals.uiReferAFriend = refer;
        Prefab(referrals.prefab).AddComponent<UIReferralListing>();
        OpensView(Child(s.uiMoreMenu.gameObject, "leaderboardsButton"), s.uiMoreMenu, boards.gameObject);
        OpensView(Child(s.uiMoreMenu.gameObject, "referAFriendButton"), s.uiMoreMenu, refer.gameObject);
        Taps(Child(refer.gameObject, "referralsButton"), () => referrals.gameObject.SetActive(true));
        // Refer a friend also opens the referral reward tiers; the more menu's events view has a button an event kind (the
        // alliance one opens the event window, or joining an alliance), and the event window opens its kind's history.
        UIReferralRewardsOverlay tiers = Window(refer.gameObject, "referralRewards").gameObject.AddComponent<UIReferralRewardsOverlay>();
        Taps(Child(refer.gameObject, "rewardTiersButton"), () => tiers.gameObject.SetActive(true));
        Prefab(tiers.prizePrefab);
        Prefab(tiers.rewardRowPrefab);
        UIEventsListing events = Window(s.uiMoreWindows.windows.connectivity.transform.parent.gameObject, "events").gameObject.AddComponent<UIEventsListing>();
        EventDelegate.Set(events.userEventButton.onClick, s.uiGameEvent.ShowUserEvent);
        EventDelegate.Set(events.kvkEventButton.onClick, s.uiGameEvent.ShowKvKEvent);
        events.allianceEventButton.gameObject.AddComponent<UIWindowButton>().action = UIWindowButton.Action.Show;
        EventDelegate.Set(events.allianceEventButton.onClick, () => s.uiGameEvent.eventType = GameEvent.EventType.AllianceEvent);
        OpensView(Child(s.uiMoreMenu.gameObject, "eventsButton"), s.uiMoreMenu, events.gameObject);
        UIPanel history = Window(s.uiGameEvent.transform.parent.gameObject, "eventHistory");
        history.gameObject.AddComponent<UIScrollView>();
        UIEventHistory rows = history.gameObject.AddComponent<UIEventHistory>();
        foreach (Component template in new Component[] { rows.eventHistoryGrid, rows.eventHistoryMemberRow, rows.eventHistoryHeader, rows.eventHistorySectionKvK, rows.eventHistoryHeaderKvK })
            Prefab(template.gameObject);
        OpensWindow(Child(s.uiGameEvent.gameObject, "historyButton"), history);
        UICityQuests cityQuests = w.cityQuests.gameObject.AddComponent<UICityQuests>();
        Is(ref cityQuests.containerQuestsDisplay, cityQuests.table.gameObject);
        Prefab(cityQuests.headerQuestsPrefab);
        Prefab(cityQuests.completedQuestPrefab).AddComponent<QuestDisplay>().rowType = QuestDisplay.TypeRow.CollectableRow;
        QuestDisplay row = Prefab(cityQuests.uncompletedQuestPrefab).AddComponent<QuestDisplay>();
        row.rowType = QuestDisplay.TypeRow.Row;
        Object.DestroyImmediate(row.collectButton);
        UIAllianceQuests allianceQuests = w.allianceQuests.gameObject.AddComponent<UIAllianceQuests>();
        UIAllianceQuestItem questItem = Prefab(allianceQuests.allianceQuestPrefab).AddComponent<UIAllianceQuestItem>();
        questItem.collectQuestButton.gameObject.SetActive(false);
        Prefab(questItem.rewardsItemPrefab);
        Prefab(s.uiEmpireQuests.rowPrefab);

        // Items, boosts, coupons, the store and offers (SceneSetUp.Items.cs).
        ItemsAndStore(gm);

        // The profile, settings, the more menu's views and the sign-in overlay (SceneSetUp.Account.cs).
        Account(gm);

        // The barracks, hospital and embassy views; the hero's windows (SceneSetUp.Military.cs).
        TroopsAndHero(gm);

        // The Train tutorial's panel and its state graph (SceneSetUp.Tutorial.cs).
        Tutorial(gm);
    }

    static void SetUpCity(UIScripts s, UIWindows w)
    {
        // City: the castle's quarter (tiles 0, 1, 4, 5 and 6 to 25) is urban, the rest rural. A construction list entry
        // (urban ones tagged) and the details' upgrade button each show the requirements of their build.
        for (int i = 0; i < s.uiCityView.tiles.Length; i++)
        {
            if (i < 2 || (i >= 4 && i < 26))
                s.uiCityView.tiles[i].tag = "Urban";
            UICityTile cityTile = s.uiCityView.tiles[i].GetComponent<UICityTile>();
            Is(ref cityTile.nameHolder, cityTile.buildingName.gameObject);
        }
        // The research trees window: each category holds an item per research of its kind, whose tap shows its requirements.
        UIResearchTrees trees = w.researchTrees.gameObject.AddComponent<UIResearchTrees>();
        foreach (ResearchTypes.Type type in System.Enum.GetValues(typeof(ResearchTypes.Type)))
        {
            string category = type.ToString().Split('_')[0];
            System.Reflection.FieldInfo holder = typeof(ResearchCategories).GetField(category);
            if (holder == null)
                continue;
            GameObject item = Child((GameObject)holder.GetValue(trees.researchCategories), type.ToString());
            item.AddComponent<UIResearchItem>().researchType = type;
            UIButton button = item.AddComponent<UIButton>();
            EventDelegate.Add(button.onClick, () => s.uiBuildingRequirements.ShowResearchRequirements(type));
            WindowButton(item, w.buildingRequirements, UIWindowButton.Action.Show);
        }
        foreach (GameObject category in new[] { trees.researchCategories.Economy, trees.researchCategories.Military, trees.researchCategories.Combat })
            Under(category.transform, trees.content.transform);
        // The building information overlay's close button goes back to the city.
        WindowButton(Child(s.buildingInformationOverlay.gameObject, "closeButton"), null, UIWindowButton.Action.ShowClean);
        // The building information overlay's table: three headings, and row prefabs (kept apart) with sized value labels.
        InformationView table = s.buildingInformationOverlay.informationView;
        table.columnHeadings = new UILabel[3];
        for (int i = 0; i < 3; i++)
            table.columnHeadings[i] = Child(table.multipleHeadingsParent, "heading" + i).AddComponent<UILabel>();
        GameObject rows = Child(s.buildingInformationOverlay.gameObject, "rowPrefabs");
        rows.SetActive(false);
        GameObject[] prefabs = { table.twoValuesRowPrefab, table.threeValuesRowPrefab, table.fourValuesRowPrefab, table.fiveValuesRowPrefab };
        for (int i = 0; i < prefabs.Length; i++)
        {
            UIDetailRow row = prefabs[i].AddComponent<UIDetailRow>();
            row.rightValues = new UILabel[i + 1];
            for (int j = 0; j <= i; j++)
                row.rightValues[j] = Child(prefabs[i], "value" + j).AddComponent<UILabel>();
            Under(prefabs[i].transform, rows.transform);
        }
        // These windows have a back button; a queue bar's speed-up and video buttons open the speed-up window.
        foreach (UIPanel window in new[] { w.buildingDetails, w.buildingRequirements, w.constructBuildingList, w.researchTrees, w.speedUpItems })
            WindowButton(Child(window.gameObject, "backButton"), null, UIWindowButton.Action.GoBack);
        UIQueueTimer bar = s.uiQueue.progressBarPrefab.GetComponent<UIQueueTimer>();
        WindowButton(bar.speedUpButton.gameObject, null, UIWindowButton.Action.Show);
        WindowButton(bar.freeVideoAdButton.gameObject, null, UIWindowButton.Action.Show);
        // The speed-up items window's script on its panel.
        UISpeedUpItems speedUps = w.speedUpItems.gameObject.AddComponent<UISpeedUpItems>();
        GameObject itemPrefabs = Child(speedUps.gameObject, "prefabs");
        itemPrefabs.SetActive(false);
        Under(speedUps.itemPrefab.transform, itemPrefabs.transform);
        Under(speedUps.itemStorePrefab.transform, itemPrefabs.transform);
        // The details window's timer bar sits in the holder that shows it while the tile is being built.
        Under(s.uiBuildingDetails.timerDisplay, s.uiBuildingDetails.timeDisplayHolder.transform);
        foreach (UILabel label in s.uiConstructBuilding.urbanBuildings.gridHolder.GetComponentsInChildren<UILabel>(true))
            label.transform.parent.gameObject.tag = "Urban";
        foreach (GameObject list in new[] { s.uiConstructBuilding.ruralBuildings.gridHolder, s.uiConstructBuilding.urbanBuildings.gridHolder })
            foreach (UILabel label in list.GetComponentsInChildren<UILabel>(true))
                ShowsRequirements(label.transform.parent.gameObject, 0, s.uiBuildingRequirements, w.buildingRequirements);
        ShowsRequirements(s.uiBuildingDetails.header.upgradeButton.gameObject, 1, s.uiBuildingRequirements, w.buildingRequirements);
        // The castle's details panel holds the resource overview, each row with its four labels.
        UICastle castle = s.uiBuildingDetails.contentType.castle.AddComponent<UICastle>();
        foreach (GameObject resource in new[] { castle.foodGridItem, castle.silverGridItem, castle.woodGridItem, castle.ironGridItem, castle.stoneGridItem })
            foreach (string name in new[] { "Overal Income", "Upkeep", "You Own", "City Capacity" })
                Child(resource, name).AddComponent<UILabel>();
    }

    // A window button on the object: shows, goes back ... (the absent scene's own window stays out).
    static UIWindowButton WindowButton(GameObject go, UIPanel window, UIWindowButton.Action action)
    {
        UIWindowButton button = go.GetComponent<UIWindowButton>() ?? go.AddComponent<UIWindowButton>();
        if (button.window != null && button.window != window)
            Object.DestroyImmediate(button.window.gameObject);
        button.window = window;
        button.action = action;
        return button;
    }

    // A button that fills the requirements window for its build (0: the tapped list entry, 1: the active tile's upgrade) and shows it.
    static void ShowsRequirements(GameObject button, int level, UIBuildingRequirements requirements, UIPanel window)
    {
        UIButton uiButton = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
        EventDelegate.Add(uiButton.onClick, () => requirements.ShowConstructionRequirements(level));
        WindowButton(button, window, UIWindowButton.Action.Show);
    }

    // Two fields name one object: the script's object takes the place (name, parent, state, children) of the field's.
    static void One<T>(ref T field, Component script) where T : Component
    {
        GameObject go = Take(field.gameObject, script.gameObject);
        field = go.GetComponent<T>();
    }

    static void One(ref GameObject field, Component script)
    {
        field = Take(field, script.gameObject);
    }

    static GameObject Take(GameObject old, GameObject go)
    {
        if (old == go)
            return go;
        go.name = old.name;
        go.transform.SetParent(old.transform.parent, false);
        go.SetActive(old.activeSelf);
        while (old.transform.childCount > 0)
            old.transform.GetChild(0).SetParent(go.transform, false);
        Object.DestroyImmediate(old);
        return go;
    }

    static void Under(Component child, Component parent)
    {
        child.transform.SetParent(parent.transform, false);
    }

    // The field names an object the scene already holds; the stand-in made for it goes.
    static void Is(ref GameObject field, GameObject existing)
    {
        if (field != null && field != existing)
            Object.DestroyImmediate(field);
        field = existing;
    }

    // The field's component sits on an object the scene already holds; the stand-in made for it goes.
    static void On<T>(ref T field, GameObject existing) where T : Component
    {
        if (field != null && field.gameObject != existing)
            Object.DestroyImmediate(field.gameObject);
        field = existing.GetComponent<T>();
    }

    static UIPanel Window(GameObject parent, string name)
    {
        GameObject go = Child(parent, name);
        go.SetActive(false);
        return go.AddComponent<UIPanel>();
    }

    static void OpensWindow(GameObject button, UIPanel window)
    {
        UIWindowButton b = button.AddComponent<UIWindowButton>();
        b.window = window;
        b.action = UIWindowButton.Action.Show;
    }

    // A prefab stays active but out of the scene: under an inactive holder, so that its copies come out active.
    static GameObject s_Prefabs;

    static GameObject Prefab(GameObject prefab)
    {
        if (s_Prefabs == null)
        {
            s_Prefabs = new GameObject("prefabs");
            s_Prefabs.SetActive(false);
        }
        prefab.transform.SetParent(s_Prefabs.transform, false);
        return prefab;
    }

    // The scene leaves the field empty; the stand-in made for it goes.
    static void None<T>(ref T field) where T : Component
    {
        if (field != null)
            Object.DestroyImmediate(field.gameObject);
        field = null;
    }

    // An inactive panel in the chat window and the button beside it that shows it.
    static GameObject ChatPanel(UIPanel window, string name)
    {
        GameObject panel = Child(window.gameObject, name);
        panel.AddComponent<UIPanel>();
        panel.SetActive(false);
        UIWindowButton button = Child(window.gameObject, name + "Button").AddComponent<UIWindowButton>();
        On(ref button.window, panel);
        button.action = UIWindowButton.Action.Show;
        button.hideLauncher = false;
        // The button shows the panel afresh: one still open inside the window is closed first.
        button.gameObject.AddComponent<UIEventListener>().onClick = go => UIWindow.Hide(panel.GetComponent<UIPanel>());
        return panel;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // Every label field of a holder gets a parent of its own, named after it, under the given object.
    static void OwnParents(object holder, GameObject place)
    {
        foreach (System.Reflection.FieldInfo f in holder.GetType().GetFields())
        {
            UILabel label = f.GetValue(holder) as UILabel;
            if (label == null)
                continue;
            GameObject entry = Child(place, f.Name.Replace("WarningLabel", ""));
            label.transform.SetParent(entry.transform, false);
        }
    }
}
