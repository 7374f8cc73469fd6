// The scene's facts for the troops and the hero: the barracks, hospital and embassy views, the hero's windows and their rows.
using UnityEngine;

public static partial class SceneSetUp
{
    static void TroopsAndHero(GameManager gm)
    {
        UIScripts s = gm.uiScripts;
        UIWindows w = gm.uiWindows;

        // The barracks (with its troops tab and train menu), the hospital (with its heal amount menu) and the embassy are
        // views of the building details window, which shows one of them at a time; the embassy's views sit in its view holder.
        BuildingDetailsTypes content = s.uiBuildingDetails.contentType;
        foreach (System.Reflection.FieldInfo f in typeof(BuildingDetailsTypes).GetFields())
            Under(((GameObject)f.GetValue(content)).transform, s.uiBuildingDetails.detailsHolder.transform);
        // The details' tip sits in a holder of its own (which the university's details hide).
        if (s.uiBuildingDetails.windowTip.transform.parent == s.uiBuildingDetails.transform)
            Under(s.uiBuildingDetails.windowTip, Child(s.uiBuildingDetails.gameObject, "windowTipHolder").transform);
        One(ref content.barracks, s.uiBarracks);
        Child(content.barracks, "troopsTab").AddComponent<UITroopsTabContent>();
        One(ref s.uiBarracks.trainTroopsMenu, s.uiTrainTroopsMenu);
        // The barracks' timer bar sits in the holder that shows it while troops train.
        Under(s.uiBarracks.timerDisplay, s.uiBarracks.timeDisplayHolder.transform);
        One(ref content.hospital, s.uiHospital);
        One(ref content.hallOfWar, s.uiHallOfWarWindow);
        One(ref content.goldMine, s.uiGoldMineWindow);
        Prefab(s.uiGoldMineWindow.playingFriendsDisplay.prefab);
        // Each tab's rally counter sits in a holder of its own, which is hidden while the tab has no rally.
        Under(s.uiHallOfWarWindow.warRallyTabNotification, Child(s.uiHallOfWarWindow.gameObject, "warRallyTabNotificationHolder").transform);
        Under(s.uiHallOfWarWindow.defenseRallyTabNotification, Child(s.uiHallOfWarWindow.gameObject, "defenseRallyTabNotificationHolder").transform);
        // The HUD's incoming-march icon, hidden until a march heads for the city, opens the watchtower.
        gm.uiComponents.incomingMarchButton.SetActive(false);
        gm.uiComponents.incomingMarchButton.AddComponent<UIIncomingMarchesButton>();
        Under(s.uiHealTroopsTypeMenu, s.uiHospital);
        s.uiHealTroopsTypeMenu.gameObject.SetActive(false);
        UIEmbassyWindow embassy = content.embassy.AddComponent<UIEmbassyWindow>();
        Under(embassy.activeReinforcementsView.transform, embassy.viewHolder.transform);
        Under(embassy.noReinforecementsView.transform, embassy.viewHolder.transform);
        Under(embassy.noAllianceView.transform, embassy.viewHolder.transform);
        Under(embassy.scrollView, embassy.activeReinforcementsView.transform);
        Under(embassy.grid, embassy.scrollView);
        UITroopButton troopButton = Prefab(s.uiBarracks.troopButtonGo).GetComponent<UITroopButton>();
        troopButton.lockedSprite.gameObject.SetActive(false);
        troopButton.lockedBackgroundSprite.gameObject.SetActive(false);
        Prefab(s.uiHospital.rowPrefab);
        Prefab(embassy.troopPrefab);

        // The profile's buttons open the hero presets, skill tree and equipment windows; its shortcut bar equips a preset;
        // their rows are prefabs.
        OpensWindow(Child(w.userProfile.gameObject, "heroPresetsButton"), w.uiHeroPresetsWindow);
        OpensWindow(Child(w.userProfile.gameObject, "heroSkillsButton"), w.uiHeroSkillTree);
        OpensWindow(Child(w.userProfile.gameObject, "heroEquipmentButton"), s.uiHeroEquipmentWindow.GetComponent<UIPanel>());
        UIPresetButton shortcut = Prefab(Child(w.userProfile.gameObject, "presetShortcuts").AddComponent<UIPresetsHolder>().presetButtonPrefab).AddComponent<UIPresetButton>();
        shortcut.activeButton.SetActive(false);
        shortcut.lockedButton.SetActive(false);
        shortcut.gameObject.AddComponent<UIButton>();
        UIHeroPresetsWindow heroPresets = w.uiHeroPresetsWindow.gameObject.AddComponent<UIHeroPresetsWindow>();
        Prefab(heroPresets.presetPrefab).AddComponent<UIHeroPresetItem>();
        Child(Prefab(heroPresets.lockedPresetPrefab), "unlockButton").AddComponent<UIButton>();
        Prefab(w.uiHeroSkillTree.gameObject.AddComponent<UIHeroSkillTree>().skillRowPrefab);
        Prefab(s.uiHeroItems.slotPrefab);
        Prefab(s.uiHeroEquipmentWindow.rowPrefab);
        Prefab(gm.uiModals.equipmentItemsReceivedModal.rowPrefab);
    }
}
