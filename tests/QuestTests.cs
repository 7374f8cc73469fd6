/*
 * Tests for city, daily, VIP, alliance and Google Play quests, the quest adviser and the rating
 * prompt. They drive the client through host "click" and "call" commands, direct GameManager calls
 * and server pushes. Results are checked against the test server's player data and its request
 * log. Several tests collect the same quest twice and expect the second collect to be logged with
 * "-> 500" and to show no Rewards notification. SetVip turns VIP on or off on both server and
 * client by moving the expiry an hour ahead of or behind now. Dispose closes windows after each
 * test, while tests that change server data put it back themselves.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

[Collection("game")]
public class QuestTests : IDisposable
{
    /// <summary>
    /// Root of every window path used below.
    /// </summary>
    const string W = "GameManager/uiWindows/";
    readonly GameFixture m_Game;

    public QuestTests(GameFixture game)
    {
        m_Game = game;
    }

    // Each test leaves the city view as it found it: windows and modals closed.
    public void Dispose()
    {
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        m_Game.Host.Run(0.1f);
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// Parses the node's JSON text as a long, so it only works on nodes written as a bare integer
    /// such as 200; a quoted string would make long.Parse throw.
    /// </summary>
    static long N(JsonNode n)
    {
        return long.Parse(n.ToJsonString());
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Returns a deep copy of the quest with this id from the given server list, so callers can
    /// read it outside the lock. It gives null once the quest is gone, which tests use to see that
    /// it was collected.
    /// </summary>
    JsonNode ServerQuest(string list, int id)
    {
        lock (Me)
            return (Me.Data[list] as JsonArray).FirstOrDefault(q => (int)N(q["id"]) == id)?.DeepClone();
    }

    /// <summary>
    /// Opens the quest hub and returns one of its labels; the 0.1 s run lets the countdown text
    /// update first.
    /// </summary>
    string HubTimer(string label)
    {
        m_Game.Host.Execute("click GameManager/uiComponents/questsButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "recommendedQuests"), 2f));
        m_Game.Host.Run(0.1f);
        return GameFixture.Text(W + "recommendedQuests/" + label);
    }

    /// <summary>
    /// True only while the notification is showing and its title is the localized Rewards text.
    /// </summary>
    static bool RewardsShown()
    {
        return UINotification.Instance.IsShown && GameFixture.Text("UINotification/titleLabel") == I2.Loc.ScriptLocalization.Rewards;
    }

    /// <summary>
    /// The 0.2 s run lets the window opened by the button settle before the test reads it.
    /// </summary>
    void OpenHubButton(string button)
    {
        m_Game.Host.Execute("click GameManager/uiComponents/questsButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "recommendedQuests"), 2f));
        m_Game.Host.Execute("click " + W + "recommendedQuests/" + button);
        m_Game.Host.Run(0.2f);
    }

    [Fact]
    public void QuestHubShowsTicksAndRefreshCountdown()
    {
        m_Game.Host.Execute("click GameManager/uiComponents/questsButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "recommendedQuests"), 2f));
        m_Game.Host.Run(0.1f);
        // In the HH:mm:ss form of the other timers, a "05:" prefix means the refresh is between
        // five and six hours away.
        Assert.StartsWith("DailyQuestRefreshQuestsTimer 05:", GameFixture.Text(W + "recommendedQuests/dailyQuestsTimeLeftLabel"));
        // The tick and the arrow are shown the other way round from each other, depending on
        // whether any daily quest is completed.
        bool dailyDone = GameManager.Instance.dailyQuests.Exists(q => q.QuestStatus == DailyQuest.Status.Completed);
        Assert.Equal(dailyDone, Active(W + "recommendedQuests/checkIconDailyQuests"));
        Assert.Equal(!dailyDone, Active(W + "recommendedQuests/arrowDailyQuests"));
    }

    [Fact]
    public void CityQuestDetailsShowItsRewards()
    {
        OpenHubButton("empireQuests");
        // Picks the row for city quest 2 by its id rather than by its place in the table.
        QuestDisplay row = GameHost.Find(W + "cityQuests/table").GetComponentsInChildren<QuestDisplay>().First(d => d.quest != null && d.quest.GetID() == 2);
        Assert.Equal("QuestShortDescription2", row.title.text);
        row.SendMessage("OnClick");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "questDetails"), 2f));
        // The rewards are shown one per line.
        Assert.Equal("Experience: 20\nWood: 200", GameFixture.Text(W + "questDetails/rewards"));
        Assert.True(Active(W + "questDetails/collectButton"));
    }

    [Fact]
    public void CollectingACityQuestRemovesItsRowAndGivesTheRewards()
    {
        OpenHubButton("empireQuests");
        long food;
        // Snapshot of server food (resource "4"); collecting quest 1 is expected to add 300.
        lock (Me)
            food = N(Me.State["resources"]["4"]["amount"]);
        QuestDisplay row = GameHost.Find(W + "cityQuests/table").GetComponentsInChildren<QuestDisplay>().First(d => d.quest != null && d.quest.GetID() == 1);
        // The notification is hidden first so that the Rewards check below only sees the one from
        // this collect.
        UINotification.Instance.Hide();
        row.collectButton.SendMessage("OnClick");
        Assert.True(m_Game.Host.RunUntil(() => !GameManager.Instance.cityQuests.Exists(q => q.GetID() == 1), 3f));
        Assert.True(m_Game.Logged("city.cityHandler.collectQuest [" + Me.Id + "] -> 200"));
        lock (Me)
        {
            Assert.Equal(food + 300, N(Me.State["resources"]["4"]["amount"]));
            Assert.DoesNotContain(Me.State["quests"]["questsLists"]["completed"].AsArray(), q => (int)N(q["id"]) == 1);
        }
        // A second collect of the same quest is refused: no rewards are shown.
        Assert.True(m_Game.Host.RunUntil(RewardsShown, 2f));
        UINotification.Instance.Hide();
        // The second collect is sent through GameManager with the same quest object, because its
        // row is already gone.
        GameManager.Instance.CollectCityQuest(row.quest, row);
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.cityHandler.collectQuest [" + Me.Id + "] -> 500"), 3f));
        m_Game.Host.Run(0.2f);
        Assert.False(RewardsShown());
        OpenHubButton("empireQuests");
        Assert.DoesNotContain(GameHost.Find(W + "cityQuests/table").GetComponentsInChildren<QuestDisplay>(), d => d.quest != null && d.quest.GetID() == 1);
    }

    [Fact]
    public void DailyQuestRunsOneAtATimeThenIsCollected()
    {
        OpenHubButton("dailyQuests");
        // ShowTab(false) picks the daily quest tab; the VIP test uses ShowTab(true) for the VIP
        // tab.
        GameHost.Find(W + "empireQuests").GetComponent<UIEmpireQuests>().ShowTab(false);
        m_Game.Host.Execute("click " + W + "empireQuests/grid/daily 1");
        Assert.True(m_Game.Host.RunUntil(() => GameManager.isDailyQuestInProgress, 2f));
        // Status 1 on the server marks quest 1 as started; quest 2 stays at 0 after its start is
        // refused.
        Assert.Equal(1, (int)N(ServerQuest("dailyQuests", 1)["status"]));
        // Starting a quest closes the windows (the queue shows its timer); a second one is refused while it runs.
        OpenHubButton("dailyQuests");
        Assert.True(Active(W + "empireQuests"));
        Assert.Equal("Quest 1\nStarted", GameFixture.Text(W + "empireQuests/grid/daily 1"));
        m_Game.Host.Execute("click " + W + "empireQuests/grid/daily 2");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("startDailyQuest [" + Me.Id + "] -> 500"), 2f));
        Assert.Equal(0, (int)N(ServerQuest("dailyQuests", 2)["status"]));
        // Quest 1 reports Completed within 5 s.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(W + "empireQuests/grid/daily 1") == "Quest 1\nCompleted", 5f));
        m_Game.Host.Execute("click " + W + "empireQuests/collectAllButton");
        // Collect all removes both the daily 1 and daily 3 rows, and quest 1 also disappears from
        // the server list.
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(W + "empireQuests/grid/daily 1") == null && GameHost.Find(W + "empireQuests/grid/daily 3") == null, 3f));
        Assert.Null(ServerQuest("dailyQuests", 1));
        // Quest 2 was refused earlier, so it is still available.
        Assert.Equal("Quest 2\nAvailable", GameFixture.Text(W + "empireQuests/grid/daily 2"));
    }

    [Fact]
    public void VipQuestNeedsActiveVip()
    {
        SetVip(false);
        OpenHubButton("dailyQuests");
        GameHost.Find(W + "empireQuests").GetComponent<UIEmpireQuests>().ShowTab(true);
        // With VIP expired, the server refuses the start and the row still shows the quest as
        // available with its 3 s duration.
        m_Game.Host.Execute("click " + W + "empireQuests/grid/vip 21");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("startVipQuest [" + Me.Id + "] -> 500"), 2f));
        Assert.Equal("VipQuest 00:00:03\nAvailable", GameFixture.Text(W + "empireQuests/grid/vip 21"));
        SetVip(true);
        m_Game.Host.Execute("click " + W + "empireQuests/grid/vip 21");
        // After VIP is turned on, the same click starts the quest, and the test waits up to 6 s
        // for it to complete.
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.vipQuests.Exists(q => q.Id == 21 && q.QuestStatus == AllianceQuest.Status.Completed), 6f));
        AllianceQuest vip = GameManager.Instance.vipQuests.Find(q => q.Id == 21);
        UINotification.Instance.Hide();
        // The callback removes the quest from the client list only when the server accepts the
        // collect.
        GameManager.Instance.CollectVipQuest(vip, (ok, q) => { if (ok) GameManager.Instance.vipQuests.Remove(q); });
        Assert.True(m_Game.Host.RunUntil(() => ServerQuest("vipQuests", 21) == null, 3f));
        // Collected twice: the second is refused and shows no rewards.
        Assert.True(m_Game.Host.RunUntil(RewardsShown, 2f));
        UINotification.Instance.Hide();
        GameManager.Instance.CollectVipQuest(vip, (ok, q) => { });
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("collectVipQuest [" + Me.Id + "] -> 500"), 3f));
        m_Game.Host.Run(0.2f);
        Assert.False(RewardsShown());
        // Puts VIP back to inactive for the tests that follow.
        SetVip(false);
    }

    [Fact]
    public void AllianceQuestNeedsAnAllianceThenRunsAndIsCollected()
    {
        UIWindow.Show(GameManager.Instance.uiWindows.allianceQuests);
        m_Game.Host.Run(0.1f);
        AllianceQuest quest = GameManager.Instance.allianceQuests.Find(q => q.QuestStatus == AllianceQuest.Status.Available);
        int reward = quest.GetRewardValue(AllianceQuest.Reward.AlliancePoints);
        // The item is looked up again on every call and gives null once no row holds this quest,
        // which the collect step waits for.
        Func<UIAllianceQuestItem> item = () => GameHost.Find(W + "allianceQuests").GetComponentsInChildren<UIAllianceQuestItem>().FirstOrDefault(i => i.AllianceQuest != null && i.AllianceQuest.Id == quest.Id);
        Assert.Equal("AllianceQuest", item().questTypeLabel.text);
        item().Toggle();
        Assert.Contains(item().rewardsGrid.GetComponentsInChildren<UILabel>(), l => l.text == "AlliancePoints: " + reward + " ");
        int allianceId;
        // The server's alliance id is saved and set to 0 so the first start is refused.
        lock (Me)
        {
            allianceId = (int)N(Me.User["allianceId"]);
            Me.User["allianceId"] = 0;
        }
        item().StartAllianceQuest();
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("startAllianceQuest [" + Me.Id + "] -> 500"), 2f));
        Assert.True(item().startQuestButton.gameObject.activeSelf);
        // When the saved id was 0, 1 is used instead so the second start can succeed.
        lock (Me)
            Me.User["allianceId"] = allianceId == 0 ? 1 : allianceId;
        item().StartAllianceQuest();
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.allianceQuests.Exists(q => q.Id == quest.Id && q.QuestStatus == AllianceQuest.Status.Completed), 6f));
        // Alliance points are read after completion, so the expected total is exactly this value
        // plus the quest's reward.
        long points;
        lock (Me)
            points = N(Me.Data["alliancePoints"]["total"]);
        // The window is shown again so the item shows its collect button.
        UIWindow.Show(GameManager.Instance.uiWindows.allianceQuests);
        m_Game.Host.Run(0.1f);
        Assert.True(item().collectQuestButton.gameObject.activeSelf);
        item().CollectAllianceQuest();
        Assert.True(m_Game.Host.RunUntil(() => item() == null, 3f));
        lock (Me)
            Assert.Equal(points + reward, N(Me.Data["alliancePoints"]["total"]));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.AlliancePoints == points + reward, 2f));
        // Restores the alliance id saved before the test, even when that was 0.
        lock (Me)
            Me.User["allianceId"] = allianceId;
    }

    [Fact]
    public void GooglePlayQuestIsStartedThenClaimedOnce()
    {
        GameManager.Instance.StartGoogleQuest("gq1", "ev1", DateTime.UtcNow, DateTime.UtcNow.AddDays(1), 3);
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("googleQuestsHandler.start [" + Me.Id + "] -> 200"), 2f));
        long gold = Game.Instance.GoldAmount;
        GameManager.Instance.ClaimGoogleQuestReward("gq1");
        // The first claim adds 10 gold, and the second claim of the same quest is refused.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold + 10, 3f));
        GameManager.Instance.ClaimGoogleQuestReward("gq1");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("googleQuestsHandler.collect [" + Me.Id + "] -> 500"), 2f));
    }

    void SetVip(bool active)
    {
        // The expiry is an hour after or before now, in UTC ISO form. The server data gets a clone
        // because a System.Text.Json node can have only one parent, and the parsed node is also
        // sent in the push.
        JsonNode vip = JsonNode.Parse("{\"level\":1,\"points\":1000,\"expireAt\":\"" + DateTime.UtcNow.AddHours(active ? 1 : -1).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\"}");
        lock (Me)
            Me.Data["vip"] = vip.DeepClone();
        m_Game.Server.Push(Me, "onRefreshVip", vip);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.VipState.IsActive == active, 2f));
    }

    [Fact]
    public void CollectAllAllianceQuestsNeedsActiveVip()
    {
        SetVip(false);
        UIWindow.Show(GameManager.Instance.uiWindows.allianceQuests);
        m_Game.Host.Run(0.1f);
        // The "call" command runs OnCollectAllPressed on the window without clicking a button.
        m_Game.Host.Execute("call " + W + "allianceQuests OnCollectAllPressed");
        // Without VIP, the VIP activation modal opens instead of collecting.
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/activateVIPModal"), 2f));
        UIModal.Instance.HideAll();
        SetVip(true);
        UIWindow.Show(GameManager.Instance.uiWindows.allianceQuests);
        m_Game.Host.Execute("call " + W + "allianceQuests OnCollectAllPressed");
        // With VIP, every quest is collected: the client list empties, the no-quests container
        // shows and the server array is empty too.
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.allianceQuests.Count == 0 && Active(W + "allianceQuests/noQuestsLeftContainer"), 3f));
        lock (Me)
            Assert.Empty(Me.Data["allianceQuests"].AsArray());
        SetVip(false);
        // The refresh time has come: the server deals new quests and the next refresh is 6 hours on.
        GameManager.dateForAllianceQuestsRefresh = DateTime.UtcNow.AddSeconds(-1);
        m_Game.Server.RefreshQuests(Me, "alliance");
        // The server deals two new alliance quests.
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.allianceQuests.Count == 2, 2f));
        Assert.StartsWith("DailyQuestRefreshQuestsTimer 05:", HubTimer("allianceQuestsTimeLeftLabel"));
    }

    [Fact]
    public void RefreshItemDealsNewAllianceQuests()
    {
        UIWindow.Show(GameManager.Instance.uiWindows.allianceQuests);
        m_Game.Host.Run(0.1f);
        uint gold = Game.Instance.GoldAmount;
        // The refresh button opens the item list, and the test waits until it offers a refresh
        // quests item.
        m_Game.Host.Execute("call " + W + "allianceQuests OnRefreshQuestPressed");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "showItems") && GameHost.Find(W + "showItems").GetComponentsInChildren<UIItem>().Any(i => i.Item is ItemRefreshQuests), 2f));
        UIItem item = GameHost.Find(W + "showItems").GetComponentsInChildren<UIItem>().First(i => i.Item is ItemRefreshQuests);
        item.purchaseButton.SendMessage("OnClick");
        // The new quests all have ids above 1000, and buying the item costs 20 gold.
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.allianceQuests.Count == 2 && GameManager.Instance.allianceQuests.TrueForAll(q => q.Id > 1000), 3f));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold - 20, 2f));
        UIWindow.Show(GameManager.Instance.uiWindows.allianceQuests);
        m_Game.Host.Run(0.1f);
        Assert.Equal(2, GameHost.Find(W + "allianceQuests").GetComponentsInChildren<UIAllianceQuestItem>().Count(i => i.AllianceQuest.Id > 1000));
        // The item does not move the refresh time.
        UIWindow.ShowClean();
        Assert.StartsWith("DailyQuestRefreshQuestsTimer 05:", HubTimer("allianceQuestsTimeLeftLabel"));
    }

    [Fact]
    public void AdviserShowsTheRecommendedQuestAndItsDetails()
    {
        GameObject adviser = GameHost.Find("GameManager/uiComponents/highlightRecommendedQuest");
        // HighlightQuest makes the adviser show quest 3. Its details then open without a collect
        // button, and the helper and its open quests button point to the same quest.
        adviser.GetComponent<UIRecommendedQuest>().HighlightQuest();
        Assert.Equal("QuestShortDescription3", GameFixture.Text("GameManager/uiComponents/highlightRecommendedQuest/description"));
        m_Game.Host.Execute("click GameManager/uiComponents/highlightRecommendedQuest");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "questDetails"), 2f));
        Assert.Equal("QuestShortDescription3", GameFixture.Text(W + "questDetails/title"));
        Assert.False(Active(W + "questDetails/collectButton"));
        UIQuestHelper helper = GameManager.Instance.uiScripts.uiQuestHelper;
        helper.gameObject.SetActive(false);
        helper.gameObject.SetActive(true);
        Assert.Equal("QuestShortDescription3", helper.description.text);
        helper.openQuestsButton.SendMessage("OnClick");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "cityQuests"), 2f));
    }

    [Fact]
    public void CompletingARateQuestAsksForARatingOnce()
    {
        // Counts rating requests in the server log under its lock.
        Func<int> rated = () => { lock (m_Game.ServerLog) return m_Game.ServerLog.Count(l => l.StartsWith("city.trackingHandler.rateMyApp")); };
        // The flag is set, so completing quest 48 clears it, shows CompletedQuest and sends one
        // rating request. Quest 103 afterwards adds no request.
        GameManager.shouldShowRateMyApp = true;
        int before = rated();
        m_Game.Server.Push(Me, "onQuestCompleted", new JsonObject { ["quest_id"] = 48 });
        Assert.True(m_Game.Host.RunUntil(() => !GameManager.shouldShowRateMyApp && rated() == before + 1, 2f));
        Assert.Equal("CompletedQuest", GameFixture.Text("UINotification/titleLabel"));
        m_Game.Server.Push(Me, "onQuestCompleted", new JsonObject { ["quest_id"] = 103 });
        m_Game.Host.Run(0.5f);
        Assert.Equal(before + 1, rated());
    }
}
