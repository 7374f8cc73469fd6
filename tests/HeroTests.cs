using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Hero presets (M1-M8), equipment, skills, chests, level-up card (P9) and the lord's level in the HUD.
[Collection("game")]
public class HeroTests
{
    /// <summary>
    /// Scene path prefixes; helpers append child names to them, and a trailing slash is part of
    /// each prefix.
    /// </summary>
    const string Presets = "GameManager/uiWindows/uiHeroPresetsWindow/presetsTable/";
    const string Equipment = "GameManager/uiScripts/uiHeroEquipmentWindow/";
    const string Tree = "GameManager/uiWindows/uiHeroSkillTree/";
    const string Confirm = "GameManager/uiModals/generalModalWithConfirmation/";
    /// <summary>
    /// Shared by every class in the "game" collection, so whatever one test leaves in the game or
    /// on the server is what the next one starts from.
    /// </summary>
    readonly GameFixture m_Game;

    public HeroTests(GameFixture game)
    {
        m_Game = game;
    }

    /// <summary>
    /// Looked up on every read rather than cached, matching the server record to the client's
    /// logged-in user id.
    /// </summary>
    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// The host's reply must be an empty string or the test fails at once; the 0.1 s run afterwards
    /// lets the click's handlers and UI refresh before the next step.
    /// </summary>
    void Click(string path)
    {
        Assert.Equal("", m_Game.Host.Execute("click " + path));
        m_Game.Host.Run(0.1f);
    }

    /// <summary>
    /// Same contract as Click, but invokes the named method on the object at the path.
    /// </summary>
    void Call(string path, string method)
    {
        Assert.Equal("", m_Game.Host.Execute("call " + path + " " + method));
        m_Game.Host.Run(0.1f);
    }

    /// <summary>
    /// False both when nothing is found at the path and when the object or one of its parents is
    /// inactive.
    /// </summary>
    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    // The HUD avatar opens the profile, whose button opens the hero window.
    void Open(string button, string window)
    {
        // Modals and windows are closed first so the HUD avatar can be reached whatever an earlier
        // test left open; callers pass a child path as the window so the wait also covers that
        // content being built.
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        m_Game.Host.Run(0.1f);
        Click("GameManager/uiComponents/userAvatar");
        Click("GameManager/uiWindows/userProfile/" + button);
        Assert.True(m_Game.Host.RunUntil(() => Active(window), 2f));
    }

    // A preset saved on the server in the slot, as the player had saved it before.
    void SavedPreset(int slot, string name)
    {
        // The same equipment map, items 1 and 3, goes to the server and into the local presets, so
        // the client shows the preset without a later sync; the wait below gives the server 3 s to
        // store the slot.
        GameManager.Instance.SaveHeroPreset("hero", name, slot, (SimpleJson.JSONClass)SimpleJson.JSON.Parse("{\"2\":\"1\"}"), (SimpleJson.JSONClass)SimpleJson.JSON.Parse("{\"1\":\"1\",\"3\":\"3\"}"));
        Game.Instance.HeroPresets.AddEquipmentPreset(new PresetDefinition().Init(slot, name, new System.Collections.Generic.Dictionary<int, int> { { 1, 1 }, { 3, 3 } }));
        Assert.True(m_Game.Host.RunUntil(() => Me.Data["heroPresets"]["equipment"][slot.ToString()] != null, 3f));
    }

    [Fact]
    public void PresetsShowTheUnlockedSlotsAndOneLockedSlot()
    {
        Open("heroPresetsButton", Presets + "preset_1");
        // The table holds one row per unlocked slot plus one locked prefab: with 2 unlocked slots
        // it has 3 children.
        int unlocked = Game.Instance.Requirements.ResearchRequirements.GetUnlockedHeroPresets();
        Transform table = GameHost.Find(Presets).transform;
        Assert.Equal(unlocked + 1, table.childCount);
        Assert.Equal("1", GameFixture.Text(Presets + "preset_1/slotLabel"));
        Assert.True(Active(Presets + "lockedPresetPrefab(Clone)/unlockButton"));
    }

    [Fact]
    public void SavingAPresetStoresItOnTheServer()
    {
        Open("heroPresetsButton", Presets + "preset_2");
        // One click on cell 1 puts the Helmet in; two clicks on cell 2 leave it empty, so the save
        // below is incomplete and must ask for confirmation first.
        Click(Presets + "preset_2/equipmentGrid/1");
        Assert.Equal("1: Helmet", GameFixture.Text(Presets + "preset_2/equipmentGrid/1"));
        Click(Presets + "preset_2/equipmentGrid/2");
        Click(Presets + "preset_2/equipmentGrid/2");
        Assert.Equal("2: -", GameFixture.Text(Presets + "preset_2/equipmentGrid/2"));
        Call(Presets + "preset_2", "OnSaveClick");
        Assert.Equal("EquipmentOrSkillsMissingNotification", GameFixture.Text(Confirm + "statementLabel"));
        Click(Confirm + "okButton");
        // The server stores the grid under the slot's "preset" map, keyed by grid position.
        Assert.True(m_Game.Host.RunUntil(() => Me.Data["heroPresets"]["equipment"]["2"] != null, 3f));
        Assert.Equal("1", Me.Data["heroPresets"]["equipment"]["2"]["preset"]["1"].ToString());
        Assert.Equal("SaveHeroPresetSuccess", GameFixture.Text("UINotification/messageLabel"));
        // Empties slot 2 again for later tests that expect it unused; the outcome is not asserted.
        GameManager.Instance.ResetHeroPreset(Game.Instance.Items.GetResetHeroPresetItem(), 2);
        m_Game.Host.RunUntil(() => Me.Data["heroPresets"]["equipment"]["2"] == null, 3f);
    }

    [Fact]
    public void EquippingAPresetPutsOnItsItems()
    {
        SavedPreset(1, "Warlord");
        Open("heroPresetsButton", Presets + "preset_1/equipButton");
        // Read before equipping so the use of one equip item can be checked afterwards.
        int items = Game.Instance.Items.GetEquipHeroPresetItem().Amount;
        Call(Presets + "preset_1", "OnEquipClick");
        Assert.Equal("EquipHeroPresetConfirmationDescription", GameFixture.Text(Confirm + "statementLabel"));
        Click(Confirm + "okButton");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Count(x => x.IsEquipped) == 2, 3f));
        Assert.True(Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.First(x => x.EquipmentId == 3).IsEquipped);
        // Accepts either the item disappearing, when the last one was used, or its amount dropping
        // by one.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.Items.GetEquipHeroPresetItem() == null || Game.Instance.Items.GetEquipHeroPresetItem().Amount == items - 1, 3f));
        // Removes the preset index kept in PlayerPrefs so it does not carry into later tests.
        PlayerPrefs.DeleteKey(UIPresetButton.PLAYER_PREFS_PRESET_INDEX);
    }

    [Fact]
    public void ResettingAPresetEmptiesItsSlot()
    {
        SavedPreset(1, "Warlord");
        Open("heroPresetsButton", Presets + "preset_1/resetButton");
        // An unsaved edit that the reset must also discard.
        Click(Presets + "preset_1/equipmentGrid/2"); // edited, not saved
        Assert.Equal("2: Armor", GameFixture.Text(Presets + "preset_1/equipmentGrid/2"));
        Call(Presets + "preset_1", "OnResetClick");
        Assert.Equal("ResetHeroPresetConfirmationDescription", GameFixture.Text(Confirm + "statementLabel"));
        Click(Confirm + "okButton");
        // The server drops the slot, the local list loses it, and after reopening both cells are
        // empty, so the unsaved Armor edit is gone too.
        Assert.True(m_Game.Host.RunUntil(() => Me.Data["heroPresets"]["equipment"]["1"] == null, 3f));
        Assert.DoesNotContain(Game.Instance.HeroPresets.AvailableEquipmentPresets, x => x.SlotId == 1);
        Open("heroPresetsButton", Presets + "preset_1");
        Assert.Equal("1: -", GameFixture.Text(Presets + "preset_1/equipmentGrid/1"));
        Assert.Equal("2: -", GameFixture.Text(Presets + "preset_1/equipmentGrid/2"));
    }

    [Fact]
    public void TheServerRefusesToEquipAnEmptyPreset()
    {
        // Slot 2 is removed straight from the server data under the player lock, so the equip
        // request below targets a slot with nothing saved.
        lock (Me)
        {
            ((JsonObject)Me.Data["heroPresets"]["equipment"]).Remove("2");
            ((JsonObject)Me.Data["heroPresets"]["skills"]).Remove("2");
        }
        int items = Game.Instance.Items.GetEquipHeroPresetItem().Amount;
        GameManager.Instance.EquipHeroPreset(Game.Instance.Items.GetEquipHeroPresetItem(), 2);
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("UINotification/messageLabel") == "NotificationHeroPresetEquipFail", 3f));
        // A refused equip consumes no equip item.
        Assert.Equal(items, Game.Instance.Items.GetEquipHeroPresetItem().Amount);
    }

    [Fact]
    public void RenamingAPresetChangesItsLabel()
    {
        Open("heroPresetsButton", Presets + "preset_2");
        Call(Presets + "preset_2", "OnChangeNameClick");
        // Typing alone does not refresh the counter, so OnValueChanged is called by hand; the six
        // letters of "Raider" against the limit of 15 give "6/15".
        Assert.Equal("", m_Game.Host.Execute("type GameManager/uiModals/modalChangePresetName/nameInput Raider"));
        Call("GameManager/uiModals/modalChangePresetName", "OnValueChanged");
        Assert.Equal("6/15", GameFixture.Text("GameManager/uiModals/modalChangePresetName/charsLeftLabel"));
        Call("GameManager/uiModals/modalChangePresetName", "SubmitPresetName");
        Assert.Equal("Raider", GameFixture.Text(Presets + "preset_2/nameLabel"));
        Assert.True(m_Game.Host.RunUntil(() => !Active("GameManager/uiModals/modalChangePresetName"), 2f));
        // Clears the local name so slot 2 shows its default name in later tests.
        Game.Instance.HeroPresets.LocalEquipmentPresetsNames.Clear();
    }

    [Fact]
    public void APresetsSkillsAreKeptForItsSave()
    {
        Open("heroPresetsButton", Presets + "preset_2");
        Call(Presets + "preset_2", "OnSkillsButtonClick");
        Assert.True(Active(Tree + "grid"));
        // The label is the skill budget; one click on skill 2 takes one point: a budget of 5 reads
        // 4.
        int budget = int.Parse(GameFixture.Text(Tree + "availablePoints"));
        Click(Tree + "grid/2");
        Assert.Equal((budget - 1).ToString(), GameFixture.Text(Tree + "availablePoints"));
        Click(Tree + "confirmButton");
        // Confirming stores level 1 for skill 2 in preset 2 and the remaining budget for that
        // slot, only on the client.
        Assert.Equal(1, Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[2].Single(x => x.Key == 2).Value);
        Assert.Equal(budget - 1, Game.Instance.HeroPresets.SkillsPresetDefinition.RemainingSkillPoints[2]);
        // Dropped so later tests start with no local skill presets.
        Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.Clear();
    }

    [Fact]
    public void APresetsLordBoostsListItsItemsAndSkills()
    {
        SavedPreset(1, "Warlord");
        Open("heroPresetsButton", Presets + "preset_1");
        Call(Presets + "preset_1", "OnLordBoostsClick");
        Assert.Equal("Warlord", GameFixture.Text("GameManager/uiScripts/buildingInformationOverlay/title"));
        // The overlay lists the preset's items before anything else.
        Assert.StartsWith("Helmet\nWeapon", GameFixture.Text("GameManager/uiScripts/buildingInformationOverlay/information"));
    }

    [Fact]
    public void TheLockedSlotLeadsToTheUniversity()
    {
        // Waiting on the unlock button also ensures the locked row has been built.
        Open("heroPresetsButton", Presets + "lockedPresetPrefab(Clone)/unlockButton");
        Click(Presets + "lockedPresetPrefab(Clone)/unlockButton");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiWindows/buildingDetails/detailsHolder/university"), 2f));
        Assert.Equal("UniversityBuildingName", GameFixture.Text("GameManager/uiWindows/buildingDetails/windowTitle"));
    }

    /// <summary>
    /// False when no entry has that id, as well as when it is unequipped.
    /// </summary>
    bool ServerEquipped(int id)
    {
        lock (Me)
            return ((JsonArray)Me.Data["equipment"]).Any(x => (int)x["id"] == id && (bool)x["equipped"]);
    }

    [Fact]
    public void TheEquipmentWindowEquipsAndUnequipsAnItem()
    {
        Open("heroEquipmentButton", Equipment + "grid/2");
        Click(Equipment + "grid/2");
        Assert.Equal("Armor", GameFixture.Text(Equipment + "selectedLabel"));
        // The start state comes from the server so the test works either way; it toggles once and
        // back, leaving the item as found, and " *" in the grid marks an equipped item.
        bool equipped = ServerEquipped(2);
        Click(Equipment + (equipped ? "unequipButton" : "equipButton"));
        Assert.True(m_Game.Host.RunUntil(() => ServerEquipped(2) != equipped, 3f));
        Assert.Equal(equipped ? "Armor" : "Armor *", GameFixture.Text(Equipment + "grid/2"));
        Click(Equipment + (equipped ? "equipButton" : "unequipButton"));
        Assert.True(m_Game.Host.RunUntil(() => ServerEquipped(2) == equipped, 3f));
        Assert.Equal(equipped ? "Armor *" : "Armor", GameFixture.Text(Equipment + "grid/2"));
    }

    [Fact]
    public void UpgradingAnItemRaisesItsLevelWhenTheTimerEnds()
    {
        // Lets a timer from an earlier test end so a new upgrade can start; the result is not
        // asserted.
        m_Game.Host.RunUntil(() => Game.Instance.UpgradeEquipmentTimer == null, 5f);
        // The first item below the server's maximum level, so an upgrade is allowed.
        EquipmentItemState item = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.First(x => x.Level < GameServer.Server.EquipmentMaxLevel);
        int level = item.Level;
        Open("heroEquipmentButton", Equipment + "grid/" + item.EquipmentId);
        Click(Equipment + "grid/" + item.EquipmentId);
        Click(Equipment + "upgradeButton");
        Assert.True(Active("GameManager/uiScripts/uiUpgradeEquipmentOverlay"));
        Click("GameManager/uiScripts/uiUpgradeEquipmentOverlay/upgradeButton");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.UpgradeEquipmentTimer != null, 3f));
        // Reopened while the timer runs, the overlay must keep its upgrade button disabled.
        GameManager.Instance.uiScripts.uiUpgradeEquipmentOverlay.Show(item);
        Assert.False(GameManager.Instance.uiScripts.uiUpgradeEquipmentOverlay.upgradeButton.isEnabled);
        Click("GameManager/uiScripts/uiUpgradeEquipmentOverlay/closeButton");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.UpgradeEquipmentTimer == null, 5f));
        Assert.Equal(level + 1, item.Level);
        Assert.Equal("EquipmentUpgradedNotificationTitle", GameFixture.Text("UINotification/titleLabel"));
    }

    [Fact]
    public void AnEquipmentChestGivesItems()
    {
        int owned = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Sum(x => x.OwnedItems);
        Item chest = Game.Instance.Items.GetItem("42");
        // When the player has none of item "42", one is granted on the server and the client count
        // refreshed, so the chest can be used.
        if (chest.Amount == 0)
        {
            lock (Me)
                Me.Data["items"]["42"] = 1;
            Game.Instance.Items.RefreshOwnedItem("42", 1);
            chest = Game.Instance.Items.GetItem("42");
        }
        GameManager.Instance.UseItem(chest, 1);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/equipmentItemsReceivedModal/grid"), 3f));
        // The chest gives two entries of one item each, and the owned total grows by exactly 2.
        Assert.Equal(2, GameHost.Find("GameManager/uiModals/equipmentItemsReceivedModal/grid").transform.childCount);
        Assert.StartsWith("1x ", GameFixture.Text("GameManager/uiModals/equipmentItemsReceivedModal/grid"));
        Assert.Equal(owned + 2, Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Sum(x => x.OwnedItems));
        Click("GameManager/uiModals/equipmentItemsReceivedModal/okButton");
    }

    [Fact]
    public void TheSkillTreeSpendsAPointOnTheServer()
    {
        Open("heroSkillsButton", Tree + "grid/5");
        int points = Game.Instance.HeroHandler.Hero.AvailableSkillPoints;
        // Needs a point to spend; an earlier test or level-up must have left one.
        Assert.True(points > 0);
        int level = Game.Instance.HeroHandler.Hero.GetSkillCurrentLevel(5);
        Click(Tree + "grid/5");
        Assert.Equal((points - 1).ToString(), GameFixture.Text(Tree + "availablePoints"));
        Click(Tree + "confirmButton");
        // The server must hold level + 1 for skill 5; the short run after it lets the client apply
        // the reply before both are compared.
        Assert.True(m_Game.Host.RunUntil(() => Me.Data["hero"]["skills"]["5"] != null && (int)Me.Data["hero"]["skills"]["5"] == level + 1, 3f));
        m_Game.Host.Run(0.2f);
        Assert.Equal(level + 1, Game.Instance.HeroHandler.Hero.GetSkillCurrentLevel(5));
        Assert.Equal((points - 1).ToString(), GameFixture.Text(Tree + "availablePoints"));
    }

    [Fact]
    public void SpendingMorePointsThanTheHeroHasIsRefused()
    {
        // Kept outside the try so the finally block can restore it even when an assertion fails.
        int serverPoints;
        lock (Me)
            serverPoints = (int)Me.Data["hero"]["skillPoints"];
        try
        {
            // The tree takes a point, the server has none left: the point goes back to the pool.
            Open("heroSkillsButton", Tree + "grid/5");
            Hero hero = Game.Instance.HeroHandler.Hero;
            int points = hero.AvailableSkillPoints;
            int level = hero.GetSkillCurrentLevel(5);
            Assert.True(points > 0);
            // The server now has no points while the client still believes it has some.
            lock (Me)
                Me.Data["hero"]["skillPoints"] = 0;
            Click(Tree + "grid/5");
            Click(Tree + "confirmButton");
            Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModal"), 3f));
            // On refusal the point returns to the client's pool and the skill level is unchanged.
            Assert.Equal(points, hero.AvailableSkillPoints);
            Assert.Equal(level, hero.GetSkillCurrentLevel(5));
            UIModal.Instance.HideAll();
            m_Game.Host.Run(0.1f);
            // A direct request for 99 points on skill 5 is refused with its own error title.
            GameManager.Instance.AddHeroSkillPoints((SimpleJson.JSONClass)SimpleJson.JSON.Parse("{\"5\":99}"));
            Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModal"), 3f));
            Assert.Equal("Failed add points", GameFixture.Text("GameManager/uiModals/generalModal/titleLabel"));
        }
        finally
        {
            UIModal.Instance.HideAll();
            lock (Me)
            {
                Me.Data["hero"]["skillPoints"] = serverPoints;
                // Pushes the restored hero to the client; DeepClone is needed because a
                // System.Text.Json node can have only one parent.
                m_Game.Server.Push(Me, "onRefreshHero", Me.Data["hero"].DeepClone());
            }
            m_Game.Host.Run(0.3f);
        }
    }

    [Fact]
    public void LevellingUpShowsTheCardAndTheLordsLevel()
    {
        UIModal.Instance.HideAll();
        Hero hero = Game.Instance.HeroHandler.Hero;
        int level = hero.Level;
        // The XP needed for the next level; half of it raises the XP without a card, a further
        // full cap passes the threshold: with a cap of 100, 50 then 100 more.
        int cap = Game.Instance.HeroHandler.GetLevelExperienceCap(level + 1);
        Assert.True(cap > 0);
        m_Game.Server.AddHeroXp(Me, cap / 2);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.HeroHandler.Hero.CurrentLevelXP == hero.CurrentLevelXP + cap / 2, 3f));
        Assert.False(Active("GameManager/uiModals/heroLevelUpModal"));
        m_Game.Server.AddHeroXp(Me, cap);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/heroLevelUpModal"), 3f));
        // The HUD label and the card both show the new level, and the card shows one skill point
        // and 10 power gained.
        Assert.Equal((level + 1).ToString(), GameFixture.Text("GameManager/uiComponents/heroLevelLabel"));
        Assert.Equal("Level " + (level + 1), GameFixture.Text("GameManager/uiModals/heroLevelUpModal/heroLevel"));
        Assert.Equal(I2.Loc.ScriptLocalization.LordOfPlayerName + " " + Game.Instance.User.Name, GameFixture.Text("GameManager/uiModals/heroLevelUpModal/lordOfCityLabel"));
        Assert.Equal("+1", GameFixture.Text("GameManager/uiModals/heroLevelUpModal/skillPointsGainLabel"));
        Assert.Equal("+10", GameFixture.Text("GameManager/uiModals/heroLevelUpModal/powerGainLabel"));
        UIModal.Instance.HideAll();
    }
}
