/*
 * Tests city jobs through the game client: building on empty tiles, instant builds with gold,
 * missing resources, speed-ups, details windows, demolition and research. The constructor ends any
 * running timers, snapshots the server's resources, gold, items, castle and researches, sets five
 * of item "1" and returns the UI to the city view. Dispose writes those snapshots back to the
 * server, pushes them to the client and finishes the same timers, so each test can spend freely.
 * Helpers run commands on the host and wait for a condition, and N reads server numbers whatever
 * their JSON form.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// City jobs: tiles, construction, research, timers and speed-ups (B1-B11, C1-C5, F1-F3, P6, P11, the information overlay).
[Collection("game")]
public class CityTests : IDisposable
{
    const string W = "GameManager/uiWindows/";
    const string Req = W + "buildingRequirements/", Details = W + "buildingDetails/";
    const string SpeedUps = W + "speedUpItems/", Build = Req + "header/buildButton", Instant = Req + "header/instantBuildButton";
    const string List = W + "constructBuildingList/";
    const string Modal = "GameManager/uiModals/generalModalWithConfirmation/";
    readonly GameFixture m_Game;
    /// <summary>
    /// Deep copies taken before each test; Dispose restores them.
    /// </summary>
    readonly JsonNode m_Resources, m_Gold, m_Items, m_Castle, m_Researches;

    public CityTests(GameFixture game)
    {
        m_Game = game;
        // No timer runs, no window or prompt is open; what a test spends is given back after it.
        lock (Me)
        {
            // A large speed-up on both the upgrade and the research queue ends any timer a
            // previous test left running.
            m_Game.Server.SpeedUpCityTimer(Me, "upgrade", 9999);
            m_Game.Server.SpeedUpCityTimer(Me, "research", 9999);
            // Clones keep the snapshots apart from the live nodes that the test will change.
            m_Resources = Me.State["resources"].DeepClone();
            m_Gold = Me.Data["gold"].DeepClone();
            m_Items = Me.Data["items"].DeepClone();
            m_Castle = Me.Data["buildings"][0].DeepClone();
            m_Researches = Me.State["researches"].DeepClone();
            // Five of item "1" gives the speed-up tests a known stock; the snapshot taken above
            // still holds the earlier count for Dispose.
            Me.Data["items"]["1"] = 5;
        }
        m_Game.Server.Push(Me, "onRefreshItems", JsonNode.Parse("{\"items\":{\"1\":5}}"));
        // Fails the test unless the client sees neither a build nor a research in progress within
        // 3 seconds.
        Assert.True(Until(() => !GameManager.isBuildingInProgress && !GameManager.isResearchInProgress, 3f));
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        if (!GameManager.inCityView || !Active(W + "cityView")) // the view button brings the city back from any window
            m_Game.Host.Execute("call GameManager/uiComponents/switchViewButton SwitchGameView");
        Assert.True(Until(() => GameManager.inCityView && Active(W + "cityView/tiles0"), 3f));
        m_Game.Host.Run(0.1f);
    }

    /// <summary>
    /// Server state is restored first, then pushed, since the client only learns of it through the
    /// refresh events.
    /// </summary>
    public void Dispose()
    {
        lock (Me)
        {
            m_Game.Server.SpeedUpCityTimer(Me, "upgrade", 9999);
            m_Game.Server.SpeedUpCityTimer(Me, "research", 9999);
            Me.State["researches"] = m_Researches.DeepClone();
            Me.State["resources"] = m_Resources.DeepClone();
            Me.Data["gold"] = m_Gold.DeepClone();
            Me.Data["items"] = m_Items.DeepClone();
            Me.Data["buildings"][0] = m_Castle.DeepClone();
        }
        m_Game.Server.Push(Me, "onRefreshResources", m_Resources.DeepClone());
        m_Game.Server.Push(Me, "onRefreshGold", new JsonObject { ["gold"] = m_Gold.DeepClone() });
        m_Game.Server.Push(Me, "onRefreshResearches", m_Researches.DeepClone());
        m_Game.Server.Push(Me, "onRefreshItems", new JsonObject { ["items"] = m_Items.DeepClone() });
        // Finishing an upgrade of tile 0, type 1, at the snapshot level puts the castle tile on
        // the client back to its earlier level.
        m_Game.Server.Push(Me, "onFinishUpgrade", JsonNode.Parse("{\"tile_id\":0,\"type\":1,\"level\":" + m_Castle["level"] + "}"));
        // Waits for gold and castle level to match the snapshots; the result is not asserted.
        Until(() => Game.Instance.GoldAmount == N(m_Gold["amount"]) && GameManager.buildingTiles[0].Level == N(m_Castle["level"]), 3f);
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    // A number however the server holds it.
    static int N(JsonNode n)
    {
        // Parses the node's JSON text as a double and truncates it, so 12 and 12.0 both give 12
        // and 12.7 gives 12; null gives 0, and the invariant culture keeps "." as the decimal
        // point.
        return n == null ? 0 : (int)double.Parse(n.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    bool Until(Func<bool> condition, float seconds)
    {
        return m_Game.Host.RunUntil(condition, seconds);
    }

    /// <summary>
    /// The command must return an empty string before the wait begins.
    /// </summary>
    void Do(string command, Func<bool> until, float seconds = 3f)
    {
        Assert.Equal("", m_Game.Host.Execute(command));
        Assert.True(Until(until, seconds), command);
    }

    // A tile empty on both sides: urban ones are 6 to 25, rural ones from 26.
    int EmptyTile(bool urban)
    {
        // Scans 20 tiles from the start, 6 to 25 or 26 to 45, and needs both the client tile and
        // the server entry to be null; First throws if none is free.
        return Enumerable.Range(urban ? 6 : 26, 20).First(i => GameManager.buildingTiles[i] == null && Me.Data["buildings"][i] == null);
    }

    static string Tile(int i)
    {
        return W + "cityView/tiles" + i;
    }

    /// <summary>
    /// Queue bars sit under the queue display by their own name, which forms the click path to
    /// their buttons.
    /// </summary>
    static string BarPath(UIQueueTimer bar)
    {
        return "GameManager/uiComponents/queueDisplay/" + bar.name + "/";
    }

    // The timer the first owned speed-up item of the speed-up window works on.
    static QueueTimer ItemTimer()
    {
        // Null when the speed-up window shows no owned item or the item is inactive.
        GameObject item = GameHost.Find(SpeedUps + "grid/itemPrefab(Clone)");
        return item != null && item.activeInHierarchy ? item.GetComponent<UIItem>().Timer : null;
    }

    void OpenEntry(int tile, string list, string entry)
    {
        // Clicking an empty tile opens the construction list, and choosing an entry opens the
        // requirements window with its build button.
        Do("click " + Tile(tile), () => Active(List + "" + list + "/gridHolder/" + entry));
        Do("click " + List + "" + list + "/gridHolder/" + entry, () => Active(Build));
    }

    void OpenResearch(ResearchTypes.Type type)
    {
        Do("call " + W + "researchTrees SetResearchCategory Economy", () => Active(W + "researchTrees/content/Economy/" + type));
        Do("click " + W + "researchTrees/content/Economy/" + type, () => Active(Build));
    }

    // A research at level 0 (the next level needs only the university at level 1).
    ResearchTypes.Type NextResearch()
    {
        // Checks types 1 to 4 in order; First throws once all four are past level 0.
        return Enumerable.Range(1, 4).Select(i => (ResearchTypes.Type)i).First(t => N(Me.State["researches"][((int)t).ToString()]) == 0);
    }

    [Fact]
    public void BuildingOnAnEmptyTileRunsItsTimerAndShowsTheNewBuilding()
    {
        int tile = EmptyTile(true);
        OpenEntry(tile, "urbanBuildings", "house");
        Assert.Equal("ConstructBuildingUrbanWindowTip", GameFixture.Text(List + "windowTip"));
        Assert.Equal("HouseBuildingName", GameFixture.Text(Req + "windowTitle"));
        // Requirement row "0004" lists an amount out of 100.
        Assert.Contains(" / 100", GameFixture.Text(Req + "requirements/grid/0004"));
        Do("click " + Build, () => GameFixture.Bar<UpgradeBuildingTimer>() != null);
        Assert.Equal("Upgrade HouseBuildingName Level 1", GameFixture.Bar<UpgradeBuildingTimer>().timerNameLabel.text);
        Assert.True(Active(Tile(tile) + "/scaffoldFx"));
        // Up to 7 seconds for the timer to end and the tile to show level 1, with server type 5.
        Assert.True(Until(() => Active(Tile(tile) + "/level"), 7f));
        Assert.Equal("1", GameFixture.Text(Tile(tile) + "/level"));
        Assert.Equal("HouseBuildingName", GameFixture.Text(Tile(tile) + "/buildingName"));
        Assert.Equal(5, N(Me.Data["buildings"][tile]["type"]));
    }

    [Fact]
    public void InstantBuildSpendsGoldAndPlacesTheBuildingAtOnce()
    {
        int tile = EmptyTile(false);
        OpenEntry(tile, "ruralBuildings", "farm");
        Assert.Equal("ConstructBuildingRuralWindowTip", GameFixture.Text(List + "windowTip"));
        // The farm's instant build costs 1 gold, taken from the server balance and shown through
        // FormatNumberKilo on the main gold label.
        Assert.Equal("1", GameFixture.Text(Req + "header/instantBuildCostButtonLabel"));
        Do("click " + Instant, () => Active(Tile(tile) + "/level"), 2f);
        Assert.Equal("FarmBuildingName", GameFixture.Text(Tile(tile) + "/buildingName"));
        Assert.Equal(N(m_Gold["amount"]) - 1, N(Me.Data["gold"]["amount"]));
        Assert.True(Until(() => GameFixture.Text("GameManager/uiComponents/mainGoldButton/m_GoldAmountLabel") == Utils.FormatNumberKilo(N(m_Gold["amount"]) - 1), 2f));
    }

    [Fact]
    public void WithoutGoldInstantBuildOffersTheStoreInstead()
    {
        // With gold set to 0 on both server and client, instant build opens the not-enough-gold
        // prompt and no building is stored, even half a second later.
        lock (Me)
            Me.Data["gold"]["amount"] = 0;
        m_Game.Server.Push(Me, "onRefreshGold", new JsonObject { ["gold"] = Me.Data["gold"].DeepClone() });
        Assert.True(Until(() => Game.Instance.GoldAmount == 0, 2f));
        int tile = EmptyTile(false);
        OpenEntry(tile, "ruralBuildings", "quarry");
        Do("click " + Instant, () => Active(Modal + "headerLabel"));
        Assert.Equal("NotEnoughGold", GameFixture.Text(Modal + "headerLabel"));
        m_Game.Host.Run(0.5f);
        Assert.Null(Me.Data["buildings"][tile]);
    }

    [Fact]
    public void AMissingResourceDisablesTheBuildAndItsRowOpensTheResourceItems()
    {
        // Resource 1 at 10 stays under the 100 a house needs, so the entry warns and the build
        // button is disabled.
        lock (Me)
            Me.State["resources"]["1"]["amount"] = 10;
        m_Game.Server.Push(Me, "onRefreshResources", Me.State["resources"].DeepClone());
        Assert.True(Until(() => Game.Instance.getResource(1).Amount < 100, 2f));
        Do("click " + Tile(EmptyTile(true)), () => GameFixture.Text(List + "urbanBuildings/gridHolder/house/houseWarningLabel") == "RequirementsNotMet");
        Do("click " + List + "urbanBuildings/gridHolder/house", () => Active(Build));
        Assert.True(Until(() => !GameHost.Find(Build).GetComponent<UIButton>().isEnabled, 3f));
        // The unmet requirement is the row with the "mark_x" icon; its label shows the amount in
        // the red [CC0000] colour.
        Transform row = GameHost.Find(Req + "requirements/grid").GetComponentsInChildren<UIRequirementItem>().First(r => r.statusIcon.spriteName == "mark_x").transform;
        Assert.Contains("[CC0000]1", row.GetComponent<UIRequirementItem>().label.text);
        // The row is renamed so it can be clicked by a known path; clicking opens the resource
        // items window set to resource 1.
        row.gameObject.name = "short";
        Do("click " + Req + "requirements/grid/short", () => Active(W + "resourcesItemsQuantity"));
        Assert.Equal(1, GameManager.Instance.uiWindows.resourcesItemsQuantity.GetComponent<UIResourcesItemsAmount>().selectedResource);
    }

    [Fact]
    public void UpgradingTheCastleEndsAtOnceWithTheFreeSpeedUp()
    {
        int level = GameManager.buildingTiles[0].Level;
        Do("click " + Tile(0), () => Active(Details + "header/upgradeButton"));
        // The castle's level is shown out of 3.
        Assert.Equal("Level " + level + "/3", GameFixture.Text(Details + "header/buildingLevel"));
        Do("click " + Details + "header/upgradeButton", () => Active(Build));
        Do("click " + Build, () => GameFixture.Bar<UpgradeBuildingTimer>() != null && GameFixture.Bar<UpgradeBuildingTimer>().foregroundBar.spriteName == "progress_bar_purple");
        Assert.True(GameFixture.Bar<UpgradeBuildingTimer>().freeSpeedUpButton.gameObject.activeSelf);
        Do("click " + BarPath(GameFixture.Bar<UpgradeBuildingTimer>()) + "freeSpeedUpButton", () => GameFixture.Text(Tile(0) + "/level") == (level + 1).ToString(), 2f);
        Assert.True(m_Game.Logged("city.cityHandler.useFreeSpeedUp [" + Me.Id + "] -> 200"));
    }

    [Fact]
    public void ASecondBuildOffersTheSpeedUpItemsThatEndTheFirst()
    {
        int first = EmptyTile(true);
        OpenEntry(first, "urbanBuildings", "house");
        // The first build is left running so the second meets the building-in-progress prompt.
        Do("click " + Build, () => GameManager.isBuildingInProgress);
        UIWindow.ShowClean();
        OpenEntry(EmptyTile(false), "ruralBuildings", "ironMine");
        Do("click " + Build, () => Active(Modal + "okButton"));
        Assert.Equal("BuildingInProgress", GameFixture.Text(Modal + "headerLabel"));
        // Confirming the prompt opens the speed-up items aimed at the running upgrade timer, not a
        // new one.
        Do("click " + Modal + "okButton", () => ItemTimer() == Game.Instance.UpgradeTimer && !Active(Modal + "okButton"));
        Assert.Equal("Upgrade HouseBuildingName Level 1", GameFixture.Text(SpeedUps + "timerName"));
        int owned = N(Me.Data["items"]["1"]);
        // Using one item "1" ends the house build and leaves one fewer item on the server.
        Do("click " + SpeedUps + "grid/itemPrefab(Clone)/useButton", () => Active(Tile(first) + "/level"), 2f);
        Assert.Equal(owned - 1, N(Me.Data["items"]["1"]));
        Assert.True(Until(() => !Active(W + "speedUpItems"), 2f));
    }

    [Fact]
    public void DetailsShowTheCastleOverviewAndAFarmsIncomeWithItsTable()
    {
        Do("click " + Tile(0), () => Active(Details + "detailsHolder/castle"));
        Assert.Equal("OwnItems: " + Utils.FormatNumber(Game.Instance.getResource(4).Amount), GameFixture.Text(Details + "detailsHolder/castle/foodGridItem/You Own"));
        Assert.Equal("CityStoneCapacity: " + Utils.FormatNumber((long)Game.Instance.getResource(1).Capacity), GameFixture.Text(Details + "detailsHolder/castle/stoneGridItem/City Capacity"));
        Assert.False(GameHost.Find(Details + "header/demolishButton").GetComponent<UIButton>().isEnabled);
        Do("click " + Details + "backButton", () => !Active(W + "buildingDetails"));
        Do("click " + Tile(2), () => Active(Details + "entry/grid"));
        Assert.Equal("FarmBuildingName", GameFixture.Text(Details + "windowTitle"));
        Assert.Equal("[121212]HourlyIncome", GameFixture.Text(Details + "entry/grid"));
        Do("call GameManager/uiScripts/buildingInformationOverlay ShowBuildingInformation", () => Active("GameManager/uiScripts/buildingInformationOverlay/informationView/grid"));
        UIDetailRow[] rows = GameHost.Find("GameManager/uiScripts/buildingInformationOverlay/informationView/grid").GetComponentsInChildren<UIDetailRow>();
        // The information overlay lists the farm's levels with incomes 100, 200 and 300, and the
        // second level takes 00:00:10.
        Assert.Equal(new[] { "100", "200", "300" }, rows.Select(r => r.rightValues[1].text));
        Assert.Equal("00:00:10", rows[1].rightValues[0].text);
        Do("click GameManager/uiScripts/buildingInformationOverlay/closeButton", () => !Active("GameManager/uiScripts/buildingInformationOverlay") && !Active(W + "buildingDetails"));
        // Tile 20 holds the barracks.
        Do("click " + Tile(20), () => GameFixture.Text(Details + "windowTitle") == "BarracksBuildingName");
    }

    [Fact]
    public void DemolishingAfterTheWarningEmptiesTheTile()
    {
        int tile = EmptyTile(true);
        OpenEntry(tile, "urbanBuildings", "house");
        Do("click " + Instant, () => Active(Tile(tile) + "/level"));
        UIWindow.ShowClean();
        Do("click " + Tile(tile), () => Active(W + "buildingDetails"));
        Do("call " + W + "buildingDetails DemolishButton", () => Active(Modal + "okButton"));
        Assert.Equal("AreYouSureDemolishPopUp", GameFixture.Text(Modal + "statementLabel"));
        Do("click " + Modal + "okButton", () => !GameHost.Find(Tile(tile) + "/level").activeSelf);
        Assert.False(GameHost.Find(Tile(tile) + "/buildingName").activeSelf);
        Assert.Null(Me.Data["buildings"][tile]);
        Assert.Equal(N(m_Gold["amount"]) - 2, N(Me.Data["gold"]["amount"]));
    }

    [Fact]
    public void AResearchRunsInTheQueueAndRaisesItsLevel()
    {
        ResearchTypes.Type type = NextResearch();
        int level = N(Me.State["researches"][((int)type).ToString()]);
        Do("call " + W + "researchTrees SetResearchCategory Economy", () => Active(W + "researchTrees/content/Economy"));
        Assert.Equal("Economy", GameFixture.Text(W + "researchTrees/windowTitleLabel"));
        Assert.Equal("Level " + level + "/2", GameFixture.Text(W + "researchTrees/content/Economy/" + type + "/levelLabel"));
        OpenResearch(type);
        Assert.Contains("UniversityBuildingName Level 1", GameFixture.Text(Req + "requirements/grid/0003"));
        Do("click " + Build, () => GameFixture.Bar<ResearchTimer>() != null);
        Assert.EndsWith("Level " + (level + 1), GameFixture.Bar<ResearchTimer>().timerNameLabel.text);
        Assert.True(Until(() => Game.Instance.Researches[(int)type].CurrentLevel == level + 1 && GameFixture.Bar<ResearchTimer>() == null, 7f));
    }

    [Fact]
    public void InstantResearchAndTheQueueBarsSpeedUpItems()
    {
        ResearchTypes.Type type = NextResearch();
        int level = N(Me.State["researches"][((int)type).ToString()]);
        OpenResearch(type);
        // An instant research costs 1 gold and raises the level at once.
        Do("click " + Instant, () => Game.Instance.Researches[(int)type].CurrentLevel == level + 1);
        Assert.Equal(N(m_Gold["amount"]) - 1, N(Me.Data["gold"]["amount"]));
        m_Game.Host.Run(0.5f);
        Game.Instance.LastViewedVideoAd = DateTime.UtcNow; // a video just watched: the bar offers the speed-up items, not a video
        // The second research runs normally with a blue bar; its speed-up button opens items for
        // the research timer and one item ends it.
        type = NextResearch();
        OpenResearch(type);
        Do("click " + Build, () => GameFixture.Bar<ResearchTimer>() != null && GameFixture.Bar<ResearchTimer>().foregroundBar.spriteName == "progress_bar_blue");
        Do("click " + BarPath(GameFixture.Bar<ResearchTimer>()) + "speedUpButton", () => ItemTimer() == Game.Instance.ResearchTimer);
        Do("click " + SpeedUps + "grid/itemPrefab(Clone)/useButton", () => GameFixture.Bar<ResearchTimer>() == null, 2f);
        Assert.True(m_Game.Logged("city.cityHandler.useItem [" + Me.Id + "] -> 200"));
    }

    [Fact]
    public void HelpIsAskedFromTheQueueBarOnlyInAnAlliance()
    {
        // Puts the user in alliance 2 on server and client so the research bar turns orange and
        // offers request help.
        lock (Me)
            Me.User["allianceId"] = 2;
        m_Game.Server.Push(Me, "onRefreshUser", new JsonObject { ["user"] = Me.User.DeepClone() });
        Assert.True(Until(() => Game.Instance.User.IsInAlliance, 2f));
        try
        {
            OpenResearch(NextResearch());
            Do("click " + Build, () => GameFixture.Bar<ResearchTimer>() != null && GameFixture.Bar<ResearchTimer>().foregroundBar.spriteName == "progress_bar_orange");
            Assert.True(GameFixture.Bar<ResearchTimer>().requestHelpButton.gameObject.activeSelf);
            Do("click " + BarPath(GameFixture.Bar<ResearchTimer>()) + "requestHelpButton", () => GameFixture.Bar<ResearchTimer>() == null || !GameFixture.Bar<ResearchTimer>().requestHelpButton.gameObject.activeSelf, 2f);
            // After asking for help, the research timer records 5 helps requested.
            Assert.Equal(5, Game.Instance.ResearchTimer.HelpsRequested);
        }
        finally
        {
            lock (Me)
                Me.User["allianceId"] = 0;
            m_Game.Server.Push(Me, "onRefreshUser", new JsonObject { ["user"] = Me.User.DeepClone() });
            Until(() => !Game.Instance.User.IsInAlliance, 2f);
        }
        // Called straight through the server route outside an alliance, the help request does not
        // get code 200.
        Assert.False(m_Game.Server.Routes["city.cityHandler.requestHelp"](Me, new JsonObject { ["type"] = "upgrade" })["code"].GetValue<int>() == 200);
    }
}
