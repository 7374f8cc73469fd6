// The scene's own facts that the absent scene can't guess: which two holder fields name one object, what the scene sizes and places.
using UnityEngine;

public static class SceneSetUp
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
        c.cityViewTopMenu.AddComponent<UICityViewTopMenu>();
        c.mainGoldButton.AddComponent<UIGoldButton>();
        c.headerPowerLabel.AddComponent<UIPowerDisplay>();
        s.uiChatPreview.gameObject.AddComponent<UIPanel>();

        // Each city tile is one button: its UICityTile, button and window button (which shows its window) sit on the
        // tile, which has an "Indicator Sprite" child.
        foreach (GameObject tile in s.uiCityView.tiles)
        {
            UICityTile cityTile = tile.AddComponent<UICityTile>();
            Is(ref cityTile.tile, tile);
            On(ref cityTile.windowButton, tile);
            On(ref cityTile.uiButton, tile);
            cityTile.windowButton.action = UIWindowButton.Action.Show;
            cityTile.indicatorSprite = Child(tile, "Indicator Sprite").AddComponent<UISprite>();
        }

        // Each warning label of the construction list sits on its own menu button in the list's grid.
        OwnParents(s.uiConstructBuilding.ruralBuildings, s.uiConstructBuilding.ruralBuildings.gridHolder);
        OwnParents(s.uiConstructBuilding.urbanBuildings, s.uiConstructBuilding.urbanBuildings.gridHolder);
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
