/*
 * Drives the game client through alliance features and checks both what the UI shows and what the
 * fixture's server records. Each test starts and ends in Reset, which puts the signed-in user out
 * of any alliance with zero alliance points and closes every window. Helpers send "call", "click"
 * and "type" commands to the host and then run it until a condition holds, so every step waits for
 * the UI instead of sleeping. Tests that need a second member open a plain Pomelo socket client,
 * sign a fresh user in and send requests as that player. The UI is reached by GameObject paths
 * built from the constants.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Pomelo.DotNetClient;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit never runs two test classes of the same collection in parallel, so these tests do not race
/// other game tests for the one client and server.
/// </summary>
[Collection("game")]
public class AllianceTests : IDisposable
{
    const string W = "GameManager/uiWindows/";
    const string Join = W + "joinAlliance/";
    const string Profile = W + "allianceProfile/";
    const string Manage = "GameManager/uiModals/manageAllianceMemberModal";
    /// <summary>
    /// The shared client host and server; every helper goes through it.
    /// </summary>
    readonly GameFixture m_Game;

    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so the reset here and
    /// in Dispose brackets every test.
    /// </summary>
    public AllianceTests(GameFixture game)
    {
        m_Game = game;
        Dispose();
    }

    public void Dispose()
    {
        Reset(m_Game);
    }

    // Out of any alliance, with no alliance points and nothing open.
    internal static void Reset(GameFixture game)
    {
        // Looks up the server-side record of the player the client is signed in as.
        GameServer.Player me = game.Server.FindPlayer(Game.Instance.User.Id);
        // Edits to the player's JSON happen under the lock on that player, so they do not
        // interleave with other code that locks the same object.
        lock (me)
        {
            // Rank and alliance id are both zeroed so the user is neither a member nor holds a
            // rank.
            me.User["allianceId"] = 0;
            me.User["allianceRank"] = 0;
            me.Data["alliancePoints"] = JsonNode.Parse("{\"total\":0,\"pointsFromHelping\":0}");
        }
        // Changing server data alone does not reach the client; the push makes the client refresh
        // its user from the edited record.
        game.Server.Push(me, "onRefreshUser", JsonNode.Parse("{\"user\":" + me.User.ToJsonString() + "}"));
        // A clone is pushed so the node sent out is not the one kept in Data.
        game.Server.Push(me, "onRefreshAlliancePoints", me.Data["alliancePoints"].DeepClone());
        // Waits up to 3 seconds for the client to report no alliance and zero points before the UI
        // is cleaned.
        Assert.True(game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance && Game.Instance.AlliancePoints == 0, 3f));
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        // Blanks the general modal so later reads of its message label cannot match a message left
        // over from an earlier test.
        GameManager.Instance.uiModals.generalModal.SetValues("", "", "");
        // Lets the host run a short moment so the hidden windows settle.
        game.Host.Run(0.1f);
    }

    /// <summary>
    /// Looked up anew on each use, so it follows whatever user id the client holds at that moment.
    /// </summary>
    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// False both when no object has the path and when it or any parent is inactive.
    /// </summary>
    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Assumes the path exists; the result of Find is used without a null check.
    /// </summary>
    static T On<T>(string path) where T : Component
    {
        return GameHost.Find(path).GetComponent<T>();
    }

    /// <summary>
    /// The command text doubles as the assertion message, so a timeout names the step that stalled.
    /// </summary>
    void Do(string command, Func<bool> until, float seconds = 3f)
    {
        m_Game.Host.Execute(command);
        Assert.True(m_Game.Host.RunUntil(until, seconds), command);
    }

    /// <summary>
    /// Membership is read before the command runs: a member expects the alliance profile with its
    /// members button enabled, anyone else expects the join window.
    /// </summary>
    void OpenAllianceWindow()
    {
        bool member = Game.Instance.User.IsInAlliance;
        Do("call GameManager LaunchJoinAllianceOrAllianceWindow", () => member ? Active(Profile) && On<UIButton>(Profile + "membersButton").isEnabled : Active(Join));
    }

    /// <summary>
    /// Each alliance in the join list is a UIJoinAllianceItem under the grid.
    /// </summary>
    static UIJoinAllianceItem[] JoinRows()
    {
        return GameHost.Find(Join + "joinAllianceTab/grid").GetComponentsInChildren<UIJoinAllianceItem>();
    }

    /// <summary>
    /// Waits for a row whose label starts with the bracketed acronym and returns that row's
    /// GameObject name, which callers splice into click paths; for "GLD" it matches a label such as
    /// "&lt;GLD&gt;GoldenLions".
    /// </summary>
    string JoinRow(string acronym)
    {
        Assert.True(m_Game.Host.RunUntil(() => JoinRows().Any(i => i.allianceNameLabel.text.StartsWith("<" + acronym + ">")), 3f));
        return JoinRows().First(i => i.allianceNameLabel.text.StartsWith("<" + acronym + ">")).name;
    }

    void JoinThroughTheList(string acronym)
    {
        OpenAllianceWindow();
        // The join is done once the client reports the user is in an alliance.
        Do("click " + Join + "joinAllianceTab/grid/" + JoinRow(acronym) + "/joinButton", () => Game.Instance.User.IsInAlliance);
    }

    /// <summary>
    /// Without a name it makes "Test" plus six letters; the acronym is always three letters, a
    /// length the form accepts where two or four are refused.
    /// </summary>
    string CreateAlliance(string name = null)
    {
        name = name ?? "Test" + Letters(6);
        string acronym = Letters(3);
        OpenAllianceWindow();
        m_Game.Host.Execute("type " + Join + "createAlliance/allianceName " + name);
        m_Game.Host.Execute("type " + Join + "createAlliance/allianceAcronym " + acronym);
        // The pause gives the form time to check both fields before their feedback sprites are
        // read.
        m_Game.Host.Run(0.6f);
        UICreateAlliance create = On<UICreateAlliance>(Join + "createAlliance");
        // Submitting only goes through once both fields show the "mark_check" sprite.
        Assert.True(m_Game.Host.RunUntil(() => create.allianceNameFeedbackSprite.spriteName == "mark_check" && create.allianceAcronymFeedbackSprite.spriteName == "mark_check", 3f));
        // Creation counts as done when the user's rank becomes 5, the rank the tests treat as
        // leader.
        Do("call " + Join + "createAlliance Submit", () => Game.Instance.User.AllianceRank == 5);
        return acronym;
    }

    /// <summary>
    /// Takes the first n bytes of a new GUID and maps each to a capital letter by b % 26, so byte
    /// 27 gives 'B'; letters can repeat and results are random rather than guaranteed unique.
    /// </summary>
    static string Letters(int n)
    {
        return new string(Guid.NewGuid().ToByteArray().Take(n).Select(b => (char)('A' + b % 26)).ToArray());
    }

    // A second player, on a plain socket client.
    internal static PomeloClient SecondPlayer(GameFixture game, out GameServer.Player player)
    {
        PomeloClient client = new PomeloClient("127.0.0.1", game.Server.ConnectorPort);
        ManualResetEventSlim shaken = new ManualResetEventSlim();
        // Connect reports the handshake through the callback; the test fails if it does not come
        // within 5 seconds.
        client.Connect(d => shaken.Set());
        Assert.True(shaken.Wait(5000));
        // Signs in with a fresh 32-digit hex uid, so each call creates a new user, then finds the
        // server record by the id in the reply's user object.
        player = game.Server.FindPlayer(ConvertJson.ToInt32(Ask(client, "connector.entryHandler.entry", "newUid", Guid.NewGuid().ToString("N"))["user"]["id"]));
        return client;
    }

    GameServer.Player SecondPlayerJoins(string acronym)
    {
        GameServer.Player other;
        // The second player joins by acronym straight through the server route; a reply code other
        // than 200 fails the test.
        Assert.Equal(200, ConvertJson.ToInt32(Ask(SecondPlayer(m_Game, out other), "city.allianceHandler.join", "allianceAcronym", acronym)["code"]));
        return other;
    }

    // A request with the given keys and values.
    internal static JSONNode Ask(PomeloClient client, string route, params string[] keysAndValues)
    {
        JSONClass msg = new JSONClass();
        for (int i = 0; i < keysAndValues.Length; i += 2)
            msg.Add(keysAndValues[i], keysAndValues[i + 1]);
        JSONNode reply = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        // The reply is stored before the event is set, so it is visible once Wait returns.
        client.request(route, msg, d => { reply = d; done.Set(); });
        // Fails the test if no reply comes within 5 seconds.
        Assert.True(done.Wait(5000));
        return reply;
    }

    /// <summary>
    /// Member rows in the members view are named by user id, which lets a row be clicked by id once
    /// the list has built it.
    /// </summary>
    void OpenMember(int id)
    {
        OpenAllianceWindow();
        Do("click " + Profile + "membersButton", () => GameHost.Find(W + "allianceMembersViews/grid/" + id) != null);
        // Clicking a member row opens the manage-member modal.
        Do("click " + W + "allianceMembersViews/grid/" + id, () => Active(Manage));
    }

    [Fact]
    public void BrowsingListsTheAlliancesWithTheirDetails()
    {
        // Reads the seeded alliance "IWF" as listed for a newcomer: leader label, country flag
        // sprite and gift level.
        OpenAllianceWindow();
        UIJoinAllianceItem row = On<UIJoinAllianceItem>(Join + "joinAllianceTab/grid/" + JoinRow("IWF"));
        // By the time the row exists the list's preloader must be hidden.
        Assert.False(Active(Join + "joinAllianceTab/preloader"));
        Assert.Equal(ScriptLocalization.AllianceLeader + ": Wolfgang", row.allianceLeaderLabel.text);
        Assert.Equal("DE", row.countryFlag.spriteName);
        Assert.EndsWith(ScriptLocalization.AllianceGiftLevel + ": 2", row.allianceDetails.text);
    }

    [Fact]
    public void SearchIsOfferedFromThreeLettersAndShowsTheMatchesOrNoResults()
    {
        OpenAllianceWindow();
        m_Game.Host.Execute("type " + Join + "searchAlliance/inputBox go");
        Assert.False(On<UIButton>(Join + "searchAlliance/searchButton").isEnabled);
        m_Game.Host.Execute("type " + Join + "searchAlliance/inputBox gold");
        Do("click " + Join + "searchAlliance/searchButton", () => JoinRows().Length == 1);
        Assert.Equal("<GLD>GoldenLions", GameHost.Find(Join + "joinAllianceTab/grid").GetComponentInChildren<UIJoinAllianceItem>().allianceNameLabel.text);
        m_Game.Host.Execute("type " + Join + "searchAlliance/inputBox zzzz");
        Do("click " + Join + "searchAlliance/searchButton", () => Active(Join + "joinAllianceTab/noResultsLabel"));
    }

    [Fact]
    public void JoiningClosesTheWindowAndMakesTheUserAMember()
    {
        JoinThroughTheList("GLD");
        Assert.True(m_Game.Host.RunUntil(() => !Active(Join), 2f));
        Assert.Equal(2, Game.Instance.User.AllianceId);
        Assert.Equal(1, (int)Me.User["allianceRank"]);
        Assert.Equal("GLD", (string)Me.User["allianceAcronym"]);
    }

    [Fact]
    public void CreatingMarksTakenNamesAndMakesTheUserLeader()
    {
        OpenAllianceWindow();
        UICreateAlliance create = On<UICreateAlliance>(Join + "createAlliance");
        Assert.True(create.overlayBlocker.activeSelf);
        m_Game.Host.Execute("type " + Join + "createAlliance/allianceName IronWolves");
        Assert.True(m_Game.Host.RunUntil(() => create.allianceNameFeedback.enabled && create.allianceNameFeedback.text.EndsWith(ScriptLocalization.AllianceNameTaken), 3f));
        Assert.Equal("mark_x", create.allianceNameFeedbackSprite.spriteName);
        // The ten letters of "IronWolves" leave ten characters of the field's allowance.
        Assert.Equal("10 " + ScriptLocalization.CharsLeft, create.allianceNameCharsLeft.text);
        m_Game.Host.Execute("call " + Join + "createAlliance Submit");
        Assert.Equal(ScriptLocalization.AllianceNameTaken, GameFixture.Text("GameManager/uiModals/generalModal/messageLabel"));
        string name = "Test" + Letters(6);
        m_Game.Host.Execute("type " + Join + "createAlliance/allianceName " + name);
        Assert.True(m_Game.Host.RunUntil(() => create.allianceNameFeedbackSprite.spriteName == "mark_check", 3f));
        // A four-letter and a two-letter acronym are each refused with the fill-fields message,
        // while the fresh name is kept.
        foreach (string acronym in new[] { "ABCD", "AB" })
        {
            m_Game.Host.Execute("type " + Join + "createAlliance/allianceAcronym " + acronym);
            m_Game.Host.Execute("call " + Join + "createAlliance Submit");
            m_Game.Host.Run(0.6f);
            Assert.Equal(ScriptLocalization.PleaseFillFieldsAcordingly, GameFixture.Text("GameManager/uiModals/generalModal/messageLabel"));
        }
        // The same fresh name then succeeds through the normal path, and the profile title ends
        // with it.
        CreateAlliance(name);
        Assert.Equal("mark_check", create.allianceNameFeedbackSprite.spriteName);
        Assert.Equal(ScriptLocalization.AllianceCreationSuccesful, GameFixture.Text("GameManager/uiModals/generalModal/messageLabel"));
        OpenAllianceWindow();
        Assert.EndsWith(">" + name, GameFixture.Text(Profile + "allianceName"));
    }

    [Fact]
    public void AMemberCanMessageButNotVisitOrManage()
    {
        JoinThroughTheList("IWF");
        OpenMember(2003);
        UIManageAllianceMemberModal modal = On<UIManageAllianceMemberModal>(Manage);
        Assert.Equal("Lupo", modal.userName.text);
        Assert.False(modal.goToButton.isEnabled || modal.promoteOrDemoteButton.isEnabled || modal.kickButton.isEnabled);
        Do("call " + Manage + " MessageUser", () => Active(W + "mail/uiCompose"));
        Assert.Equal("Lupo", GameFixture.Text(W + "mail/uiCompose/recipient"));
    }

    [Fact]
    public void TheLeaderGoesToAMembersCity()
    {
        GameServer.Player other = SecondPlayerJoins(CreateAlliance());
        OpenMember(other.Id);
        Assert.True(On<UIManageAllianceMemberModal>(Manage).goToButton.isEnabled);
        m_Game.Host.Execute("call " + Manage + " GoToUser");
        Assert.True(m_Game.Host.RunUntil(() => !GameManager.inCityView && KingdomGridHandler.Instance != null, 3f));
        m_Game.Host.Run(0.2f);
        Vector2 grid = Game.Instance.Kingdoms.GetGridPositionFromRealKingdom((int)other.User["x"], (int)other.User["y"], 1);
        // The expected scroll x is the member's grid column times 256, negated.
        Assert.Equal(-grid.x * 256f, KingdomGridHandler.Instance.scrollView.transform.localPosition.x);
        // Switches back to the city view so later tests start there.
        m_Game.Host.Execute("click GameManager/uiComponents/switchViewButton");
        m_Game.Host.RunUntil(() => GameManager.inCityView, 3f);
    }

    [Fact]
    public void TheLeaderPromotesAMemberWithinHisOwnRank()
    {
        GameServer.Player other = SecondPlayerJoins(CreateAlliance());
        OpenMember(other.Id);
        Do("call " + Manage + " PromoteOrDemoteUser", () => Active("GameManager/uiModals/changeAllianceUserRankModal"));
        UIAllianceChangeUserRankModal modal = On<UIAllianceChangeUserRankModal>("GameManager/uiModals/changeAllianceUserRankModal");
        Assert.False(modal.demoteButton.isEnabled);
        Do("click GameManager/uiModals/changeAllianceUserRankModal/promoteButton", () => modal.rank.text == "2");
        Assert.Equal(2, (int)other.User["allianceRank"]);
        Assert.True(modal.rankRows[1].check.activeSelf && !modal.rankRows[0].check.activeSelf);
    }

    [Fact]
    public void TheLeaderKicksAMember()
    {
        GameServer.Player other = SecondPlayerJoins(CreateAlliance());
        OpenMember(other.Id);
        m_Game.Host.Execute("call " + Manage + " KickUser");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModalWithConfirmation"), 2f));
        Do("click GameManager/uiModals/generalModalWithConfirmation/cancelButton", () => !Active("GameManager/uiModals/generalModalWithConfirmation"));
        Assert.True(Active(Manage) && GameManager.Instance.uiModals.modalOverlay.gameObject.activeSelf);
        m_Game.Host.Execute("call " + Manage + " KickUser");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModalWithConfirmation"), 2f));
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameFixture.Text("GameManager/uiModals/generalModal/messageLabel") == ScriptLocalization.KickSuccess);
        Assert.Null(GameHost.Find(W + "allianceMembersViews/grid/" + other.Id));
        Assert.Equal(0, (int)other.User["allianceId"]);
    }

    [Fact]
    public void TheLeaderHandsOverLeadershipAndCanThenLeave()
    {
        GameServer.Player other = SecondPlayerJoins(CreateAlliance());
        // Joins the alliance chat channel first, so the test can later see it left on leaving.
        GameManager.Instance.JoinChannel("alliance_" + Game.Instance.User.AllianceId);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.IsAllianceChatJoined, 2f));
        Do("click " + Profile + "leaveButton", () => Active("GameManager/uiModals/generalModalWithConfirmation"));
        // A leader's leave attempt fails and the chat stays joined.
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameFixture.Text("UINotification/messageLabel") == ScriptLocalization.LeaveAllianceFailed);
        Assert.True(Game.Instance.IsAllianceChatJoined);
        OpenMember(other.Id);
        m_Game.Host.Execute("call " + Manage + " TransferLeadershipToUser");
        // After handing leadership to the second player, the user drops to rank 4 and the other
        // becomes rank 5, and only then can the user leave, which also leaves the chat.
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameFixture.Text("GameManager/uiModals/generalModal/titleLabel") == ScriptLocalization.LeadershipTransferSuccesful);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.User.AllianceRank == 4, 2f));
        Assert.Equal(5, (int)other.User["allianceRank"]);
        m_Game.Host.Execute("call GameManager LeaveAlliance");
        Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance && GameFixture.Text("UINotification/messageLabel") == ScriptLocalization.LeaveAllianceSuccess, 3f));
        Assert.False(Game.Instance.IsAllianceChatJoined);
    }

    [Fact]
    public void HelpingEarnsAlliancePointsThatBuyFromTheStore()
    {
        JoinThroughTheList("IWF");
        OpenAllianceWindow();
        Do("click " + Profile + "helpButton", () => GameHost.Find(W + "helpRequests/grid/2003_building") != null);
        Assert.Equal("Lupo: building 1/5", GameFixture.Text(W + "helpRequests/grid/2003_building"));
        Do("click " + W + "helpRequests/helpAllButton", () => Game.Instance.AlliancePoints == 100);
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(W + "helpRequests/grid/2002_research") == null, 1f));
        OpenAllianceWindow();
        Do("click " + Profile + "storeButton", () => GameHost.Find(Profile + "storeWindow/grid/1") != null);
        m_Game.Host.Run(0.1f);
        // With 100 points the first store item is affordable, so its cost is not drawn in red.
        Assert.NotEqual(Color.red, On<UIAllianceStoreItem>(Profile + "storeWindow/grid/1").cost.color);
        int items = (int)Me.Data["items"]["1"];
        Do("click " + Profile + "storeWindow/grid/1", () => Active("GameManager/uiScripts/uiBuyUserItemOverlay"));
        // Buying it spends all 100 points, adds one of item "1" on the server, and turns its cost
        // red now that nothing is left.
        Do("click GameManager/uiScripts/uiBuyUserItemOverlay/moreItemsSlider/actionButton", () => Game.Instance.AlliancePoints == 0);
        Assert.Equal(items + 1, (int)Me.Data["items"]["1"]);
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(Profile + "storeWindow/grid/1") != null && On<UIAllianceStoreItem>(Profile + "storeWindow/grid/1").cost.color == Color.red, 2f));
        Assert.Equal(ScriptLocalization.ConfirmationGetItemTitle, GameFixture.Text("UINotification/titleLabel"));
    }

    [Fact]
    public void ANewMemberCollectsTheAllianceGift()
    {
        int open = Game.Instance.PlayerAllianceGifts.Count;
        JoinThroughTheList("IWF");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiScripts/uiAllianceGiftsNotify/count") == (open + 1).ToString(), 2f));
        OpenAllianceWindow();
        UIAllianceGifts gifts = GameHost.Find(Profile + "giftsWindow").GetComponent<UIAllianceGifts>();
        Do("click " + Profile + "giftsButton", () => gifts.grid.transform.childCount == open + 1);
        Transform row = gifts.grid.transform.GetChild(open);
        Assert.StartsWith("Silver Chest - IronWolves", row.GetComponent<UILabel>().text);
        int items = (int)Me.Data["items"]["1"];
        // Collecting the gift removes its row and adds one of item "1".
        Do("click " + Profile + "giftsWindow/grid/" + row.name, () => gifts.grid.transform.childCount == open);
        Assert.Equal(items + 1, (int)Me.Data["items"]["1"]);
    }

    [Fact]
    public void OnlyHighRanksSetTheAllianceFlag()
    {
        JoinThroughTheList("SHK");
        OpenAllianceWindow();
        Assert.False(On<UIButton>(Profile + "flagButton").isEnabled);
        m_Game.Host.Execute("call GameManager LeaveAlliance");
        Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance, 3f));
        CreateAlliance();
        OpenAllianceWindow();
        Do("click " + Profile + "flagButton", () => GameHost.Find(Profile + "flagModal/grid/France") != null);
        Do("click " + Profile + "flagModal/grid/France", () => On<UIAllianceProfile>(Profile).flag.spriteName == "FR");
    }
}
