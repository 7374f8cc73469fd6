/*
 * Tests for troop training, healing, reinforcements and the watchtower that drive the client UI
 * and check the results against the test server. Clicks go through the fixture's host by hierarchy
 * path, and Run or RunUntil moves game time forward. Results are read back from the test server's
 * JSON state for the player and from its request log, where a refused request ends in "-> 500".
 * Open resets the UI and waits out running timers before each scenario. Tests that change gold or
 * alliance membership put them back in a finally block, because the fixture and its server state
 * are shared with other tests.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Troops, hospital and embassy: D1-D5, troop stats, healing.
[Collection("game")]
public class MilitaryTests
{
    /// <summary>
    /// Root of the building details panels; each building's panel path is this prefix plus its own
    /// child name.
    /// </summary>
    const string Details = "GameManager/uiWindows/buildingDetails/detailsHolder/";
    const string Barracks = Details + "barracks/";
    const string Hospital = Details + "hospital/";
    const string Embassy = Details + "embassy/";
    const string Confirm = "GameManager/uiModals/generalModalWithConfirmation/";
    /// <summary>
    /// Fixture shared with the other tests, so server state changed here is still there for the
    /// tests that run after.
    /// </summary>
    readonly GameFixture m_Game;

    public MilitaryTests(GameFixture game)
    {
        m_Game = game;
    }

    /// <summary>
    /// The test server's record for the logged-in client user, looked up again on each access.
    /// </summary>
    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// Reads State[key][tier][type] as an int and gives 0 when any level is missing, e.g.
    /// ServerCount("troops", "1", "3") reads State["troops"]["1"]["3"]. It locks on the player
    /// object, which is the same lock the tests take when they write its data.
    /// </summary>
    int ServerCount(string key, string tier, string type)
    {
        lock (Me)
        {
            JsonNode n = Me.State[key] == null || Me.State[key][tier] == null ? null : Me.State[key][tier][type];
            return n == null ? 0 : (int)n;
        }
    }

    /// <summary>
    /// Tests take this count before an action and wait for it to grow, so log lines left by earlier
    /// tests don't count.
    /// </summary>
    int LogCount(string text)
    {
        lock (m_Game.ServerLog)
            return m_Game.ServerLog.Count(line => line.Contains(text));
    }

    /// <summary>
    /// Any reply other than an empty string fails the test, and the 0.1 s run then gives the UI
    /// time to react to the click.
    /// </summary>
    void Click(string path)
    {
        Assert.Equal("", m_Game.Host.Execute("click " + path));
        m_Game.Host.Run(0.1f);
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    // Back to the city, then a tap on the building's tile (barracks 20, hospital 21, embassy 22).
    void Open(int tile, string view)
    {
        // Waits up to 5 s for a training or healing timer left by an earlier test; the result
        // isn't asserted, so a timer that is still running doesn't fail here.
        m_Game.Host.RunUntil(() => !GameManager.isTrainingTroopsInProgress && !GameManager.isHealingTroopsInProgress, 5f);
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        m_Game.Host.Run(0.1f);
        Click("GameManager/uiWindows/cityView/tiles" + tile);
        // The view path is a child inside the building's panel, so it is only active once that
        // panel is showing.
        Assert.True(m_Game.Host.RunUntil(() => Active(view), 2f));
    }

    /// <summary>
    /// Builds the JSON {"tier":{"type":amount}}; Wound("1", "3", 4) sends {"1":{"3":4}}. It then
    /// waits until the client's injured count for that troop is at least the amount.
    /// </summary>
    void Wound(string tier, string type, int amount)
    {
        m_Game.Server.Injure(Me, (JsonObject)JsonNode.Parse("{\"" + tier + "\":{\"" + type + "\":" + amount + "}}"));
        Assert.True(m_Game.Host.RunUntil(() => UITrainTroopsMenu.OwnedAmount(Game.Instance.UserInjuredTroops, tier, type) >= amount, 3f));
    }

    [Fact]
    public void BarracksListsEachTroopWithItsAmountAndTheTotal()
    {
        Open(20, Barracks + "grid");
        int infantry = ServerCount("troops", "1", "1");
        Assert.Equal(Utils.FormatNumber(infantry), GameFixture.Text(Barracks + "grid/Troop Tier: 1 Type: 1/troopAmount"));
        Assert.Equal("RangedTroopsTier1", GameFixture.Text(Barracks + "grid/Troop Tier: 1 Type: 2/troopName"));
        // The grid holds eight troop entries, locked ones included, as tier 2 type 1 shows in the
        // research test.
        Assert.Equal(8, GameHost.Find(Barracks + "grid").transform.childCount);
        Assert.StartsWith("BarracksTotalTroops: ", GameFixture.Text(Barracks + "totalTroopsLabel"));
        // No training is running, so the barracks timer stays hidden.
        Assert.False(Active(Barracks + "timeDisplayHolder/timerDisplay"));
    }

    [Fact]
    public void TrainingAddsTheTroopsWhenItsTimerEnds()
    {
        Open(20, Barracks + "grid");
        int before = ServerCount("troops", "1", "3");
        Click(Barracks + "grid/Troop Tier: 1 Type: 3");
        Assert.True(Active(Barracks + "trainTroopsMenu"));
        Click(Barracks + "trainTroopsMenu/plusButton");
        Click(Barracks + "trainTroopsMenu/plusButton");
        // The amount starts at 1, so two plus clicks give 3. Three troops cost 240 food and 3
        // seconds, which is 80 food and one second each.
        Assert.Equal("3", GameFixture.Text(Barracks + "trainTroopsMenu/amountLabel"));
        Assert.Equal("240", GameFixture.Text(Barracks + "trainTroopsMenu/display/foodResourceAmount"));
        Assert.Equal("00:00:03", GameFixture.Text(Barracks + "trainTroopsMenu/display/trainDuration"));
        // Resource "4" is the stock the 240 food is taken from, as the check after training shows.
        int food = ServerCount("resources", "4", "amount");
        GameEventComponent points = ((UserGameEvent)Game.Instance.GameEvents.First(g => g is UserGameEvent)).Details;
        GameEventComponent kvk = ((KvKGameEvent)Game.Instance.GameEvents.First(g => g is KvKGameEvent)).SoloDetails;
        // Snapshots for the expected gains: 5 user event points per troop (15 for three) and 1 KvK
        // solo point per troop.
        long userPoints = points.Points, kvkPoints = kvk.Points;
        Click(Barracks + "trainTroopsMenu/trainButton");
        // The food is only checked once the progress bar exists, which means the server has
        // accepted the training.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Bar<TrainTroopsTimer>() != null, 2f));
        Assert.Equal(food - 240, ServerCount("resources", "4", "amount"));
        // Up to 6 s is allowed for a training that takes 3 s.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.TrainTimer == null, 6f));
        Assert.Equal(before + 3, ServerCount("troops", "1", "3"));
        Assert.Equal("TrainCompleted", GameFixture.Text("UINotification/titleLabel"));
        Assert.True(m_Game.Host.RunUntil(() => points.Points == userPoints + 3 * 5 && kvk.Points == kvkPoints + 3, 2f)); // the events' points for training
        // The barracks is opened again so that the grid shows the new amount.
        Open(20, Barracks + "grid");
        Assert.Equal(Utils.FormatNumber(before + 3), GameFixture.Text(Barracks + "grid/Troop Tier: 1 Type: 3/troopAmount"));
    }

    [Fact]
    public void TheTrainButtonIsOffWhileATrainingRuns()
    {
        Open(20, Barracks + "grid");
        // Starts one troop directly through GameManager, without the menu; the third argument is
        // the amount, as the capacity test shows.
        GameManager.Instance.StartTrain(1, 1, 1);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.TrainTimer != null, 2f));
        m_Game.Host.Run(0.1f);
        // The tile is clicked by hand because Open would wait for this training to end.
        Click("GameManager/uiWindows/cityView/tiles20");
        Assert.True(Active(Barracks + "timeDisplayHolder/timerDisplay"));
        Click(Barracks + "grid/Troop Tier: 1 Type: 1");
        Assert.False(GameHost.Find(Barracks + "trainTroopsMenu/trainButton").GetComponent<UIButton>().isEnabled);
        // Waits for the training to finish so the next test can start a new one; the result isn't
        // asserted.
        m_Game.Host.RunUntil(() => Game.Instance.TrainTimer == null, 6f);
    }

    [Fact]
    public void TheServerRefusesMoreThanTheTrainCapacity()
    {
        // Baseline of refused startTrain requests for this player.
        int refused = LogCount("startTrain [" + Me.Id + "] -> 500");
        int before = ServerCount("troops", "1", "1");
        // One troop above the capacity is enough for the server to refuse.
        GameManager.Instance.StartTrain(1, 1, Game.Instance.TrainCapacity + 1);
        Assert.True(m_Game.Host.RunUntil(() => LogCount("startTrain [" + Me.Id + "] -> 500") > refused, 3f));
        Assert.Null(Game.Instance.TrainTimer);
        Assert.Equal(before, ServerCount("troops", "1", "1"));
    }

    [Fact]
    public void ALockedTroopLeadsToTheMilitaryResearch()
    {
        Open(20, Barracks + "grid");
        Assert.True(Active(Barracks + "grid/Troop Tier: 2 Type: 1/lockedSprite"));
        Click(Barracks + "grid/Troop Tier: 2 Type: 1");
        Assert.False(Active(Barracks + "trainTroopsMenu"));
        Assert.True(Active(Confirm));
        Assert.Equal("TroopsNeedResearch", GameFixture.Text(Confirm + "statementLabel"));
        Click(Confirm + "okButton");
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.uiWindows.researchTrees.gameObject.activeInHierarchy, 2f));
        // The confirm dialog leads to the military research tree, where the Pikemen research is
        // still at level 0 of 1.
        Assert.Equal("Level 0/1", GameFixture.Text("GameManager/uiWindows/researchTrees/content/Military/Military_Pikemen/levelLabel"));
    }

    [Fact]
    public void TroopStatsShowWhatATroopIsStrongAndWeakAgainst()
    {
        Open(20, Barracks + "grid");
        Click(Barracks + "grid/Troop Tier: 1 Type: 2");
        Click(Barracks + "trainTroopsMenu/infoButton");
        Assert.True(Active("GameManager/uiModals/troopStats"));
        Assert.Equal("RangedTroopsTier1", GameFixture.Text("GameManager/uiModals/troopStats/troopName"));
        Assert.Equal("InfantryTroops, SiegeTroops", GameFixture.Text("GameManager/uiModals/troopStats/strongAgainst"));
        Assert.Equal("CavalryTroops", GameFixture.Text("GameManager/uiModals/troopStats/weakAgainst"));
    }

    [Fact]
    public void HealingOverTimeBringsTheChosenAmountBack()
    {
        Wound("1", "3", 4);
        // The hospital tile's indicator sprite turns on once there are injured troops.
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find("GameManager/uiWindows/cityView/tiles21/Indicator Sprite").activeSelf, 2f));
        int before = ServerCount("troops", "1", "3");
        Open(21, Hospital + "grid/1_3");
        Assert.Equal("CavalryTroopsTier1", GameFixture.Text(Hospital + "grid/1_3/troopName"));
        Click(Hospital + "grid/1_3");
        // The menu opens with all 4 wounded troops chosen, so one minus click gives 3/4.
        Click(Hospital + "uiHealTroopsTypeMenu/minusButton");
        Assert.Equal("3/4", GameFixture.Text(Hospital + "uiHealTroopsTypeMenu/amountLabel"));
        Click(Hospital + "uiHealTroopsTypeMenu/okButton");
        Assert.Equal("3", GameFixture.Text(Hospital + "grid/1_3/troopSelectedAmount"));
        // 4 wounded minus 3 chosen leaves 1.
        Assert.Equal("1", GameFixture.Text(Hospital + "grid/1_3/troopRemainingAmount"));
        Click(Hospital + "healButton");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Bar<HealTroopsTimer>() != null, 2f));
        // The server takes the 3 chosen troops out of injured as soon as healing starts, so 1 is
        // left there.
        Assert.Equal(1, ServerCount("troopsInjured", "1", "3"));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.HealTimer == null, 6f));
        Assert.Equal(before + 3, ServerCount("troops", "1", "3"));
        Assert.Equal("HealCompleted", GameFixture.Text("UINotification/messageLabel"));
    }

    [Fact]
    public void InstantHealingCostsGold()
    {
        Wound("1", "4", 5);
        Open(21, Hospital + "grid/1_4");
        // The cost is taken from the label, so the test checks that the gold charged equals the
        // price shown.
        int gold = (int)Game.Instance.GoldAmount;
        int cost = int.Parse(GameFixture.Text(Hospital + "instantHealCostLabel"));
        int before = ServerCount("troops", "1", "4");
        Click(Hospital + "instantHealButton");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold - cost, 3f));
        // All 5 wounded troops come back, and none stay injured.
        Assert.Equal(before + 5, ServerCount("troops", "1", "4"));
        Assert.Equal(0, ServerCount("troopsInjured", "1", "4"));
    }

    [Fact]
    public void InstantHealingWithTooLittleGoldOffersTheStore()
    {
        Wound("1", "1", 2);
        // The server's gold is set to 1 under the player lock, then pushed so the client sees it.
        // The finally block restores the old amount on both sides.
        JsonObject gold = (JsonObject)Me.Data["gold"];
        int had = (int)gold["amount"];
        lock (Me)
            gold["amount"] = 1;
        m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":1}}"));
        try
        {
            Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == 1, 3f));
            Open(21, Hospital + "grid/1_1");
            // If no new startHeal line appears after 0.3 s, the client never sent the request.
            int heals = LogCount("startHeal [");
            Click(Hospital + "instantHealButton");
            Assert.True(Active(Confirm));
            Assert.Equal("NotEnoughGold", GameFixture.Text(Confirm + "headerLabel"));
            m_Game.Host.Run(0.3f);
            Assert.Equal(heals, LogCount("startHeal ["));
        }
        finally
        {
            lock (Me)
                gold["amount"] = had;
            m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":" + had + "}}"));
            m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == had, 3f);
        }
    }

    // The player joins an ally's alliance and gets the ally's reinforcements (its march arriving); leaves afterwards.
    void InAllianceWithReinforcements(System.Action test)
    {
        // Joins alliance 1, the ally's alliance.
        GameManager.Instance.JointAlliance(1);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.User.IsInAlliance, 3f));
        try
        {
            // Sends 100 tier 1 type 1 troops and 50 tier 1 type 2 troops, which make the 150
            // awaited next.
            Assert.True(m_Game.Server.Reinforce(2001, Me, (JsonObject)JsonNode.Parse("{\"1\":{\"1\":100,\"2\":50}}")));
            Assert.True(m_Game.Host.RunUntil(() => Game.Instance.EmbassyDetails.TotalReinforcementsReceived == 150, 3f));
            Open(22, Embassy + "viewHolder/activeReinforcementsView");
            test();
        }
        finally
        {
            // Closes modals and leaves the alliance so the tests that follow start outside one.
            UIModal.Instance.HideAll();
            GameManager.Instance.LeaveAlliance();
            m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance, 3f);
        }
    }

    [Fact]
    public void TheEmbassyListsTheReinforcementsReceived()
    {
        InAllianceWithReinforcements(() =>
        {
            // The 150 received troops are shown against a capacity of 1000.
            Assert.Equal("ReinforceCapacity: 150 / " + Utils.FormatNumber(1000), GameFixture.Text(Embassy + "troopCapacity"));
            Assert.False(Active(Embassy + "viewHolder/noReinforecementsView"));
            Transform grid = GameHost.Find(Embassy + "viewHolder/activeReinforcementsView/scrollView/grid").transform;
            // There is one grid entry per troop type, and the entries are found by their amounts,
            // 100 and 50.
            Assert.Equal(2, grid.childCount);
            Assert.Equal("InfantryTroopsTier1", GameFixture.Text(Embassy + "viewHolder/activeReinforcementsView/scrollView/grid/100/troopName"));
            Assert.Equal("50", GameFixture.Text(Embassy + "viewHolder/activeReinforcementsView/scrollView/grid/50/troopAmount"));
        });
    }

    [Fact]
    public void SendingReinforcementsHomeEmptiesTheEmbassy()
    {
        InAllianceWithReinforcements(() =>
        {
            Click(Embassy + "sendReinforcementsHome");
            Assert.Equal("SendReinforcementsHomePopUpMessage", GameFixture.Text(Confirm + "statementLabel"));
            Click(Confirm + "okButton");
            Assert.True(m_Game.Host.RunUntil(() => Active(Embassy + "viewHolder/noReinforecementsView"), 3f));
            Assert.Equal("ReinforceCapacity: 0 / " + Utils.FormatNumber(1000), GameFixture.Text(Embassy + "troopCapacity"));
            // Sending the troops home also clears the received total in the server data.
            Assert.Equal(0, (int)Me.Data["embassy"]["totalReinforcements"]["received"]);
        });
    }

    [Fact]
    public void WithoutAnAllianceTheEmbassyHasNoReinforcements()
    {
        // Leaves first if an earlier test left the player in an alliance.
        if (Game.Instance.User.IsInAlliance)
        {
            GameManager.Instance.LeaveAlliance();
            Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance, 3f));
        }
        Open(22, Embassy + "viewHolder/noAllianceView");
        Assert.False(Active(Embassy + "sendReinforcementsHome"));
        Assert.False(Active(Embassy + "viewHolder/activeReinforcementsView"));
    }

    [Fact]
    public void AMarchHeadingForTheCityShowsTheWatchtowerIconThatOpensIt()
    {
        // A type 13 building at level 1 is written to tile 19 and pushed as a finished upgrade;
        // after that the client reports a watchtower.
        const int tile = 19;
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        lock (Me)
            Me.Data["buildings"][tile] = new JsonObject { ["type"] = 13, ["level"] = 1 };
        m_Game.Server.Push(Me, "onFinishUpgrade", new JsonObject { ["tile_id"] = tile, ["type"] = 13, ["level"] = 1 });
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.hasWatchtowerBuilding, 2f));
        const string Icon = "GameManager/uiComponents/incomingMarchButton";
        // A march of type 1 shows the attack icon, and a later march of type 12 changes it to the
        // offensive rally icon.
        m_Game.Server.Push(Me, "onRefreshIncomingMarch", new JsonObject { ["id"] = 777, ["type"] = 1 });
        Assert.True(m_Game.Host.RunUntil(() => Active(Icon), 2f));
        Assert.Equal("watchtower_attack_icon", GameHost.Find(Icon).GetComponent<UIIncomingMarchesButton>().icon.spriteName);
        m_Game.Server.Push(Me, "onRefreshIncomingMarch", new JsonObject { ["id"] = 778, ["type"] = 12 });
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(Icon).GetComponent<UIIncomingMarchesButton>().icon.spriteName == "watchtower_offensive_rally_icon", 2f));
        Click(Icon);
        Assert.True(m_Game.Host.RunUntil(() => Active(Details + "watchtower"), 2f));
        // Once both marches are finished, the icon hides.
        m_Game.Server.Push(Me, "onFinishIncomingMarch", new JsonObject { ["id"] = 777 });
        m_Game.Server.Push(Me, "onFinishIncomingMarch", new JsonObject { ["id"] = 778 });
        Assert.True(m_Game.Host.RunUntil(() => !Active(Icon), 2f));
        // Closes the watchtower window opened by the icon.
        UIWindow.ShowClean();
    }
}
