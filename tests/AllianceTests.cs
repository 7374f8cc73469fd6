using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Pomelo.DotNetClient;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

[Collection("game")]
public class AllianceTests
{
    const string W = "GameManager/uiWindows/";
    const string Join = W + "joinAlliance/";
    const string Profile = W + "allianceProfile/";
    const string Manage = "GameManager/uiModals/manageAllianceMemberModal";
    readonly GameFixture m_Game;

    public AllianceTests(GameFixture game)
    {
        m_Game = game;
        // Each test starts out of any alliance, with no alliance points.
        lock (Me)
        {
            Me.User["allianceId"] = 0;
            Me.User["allianceRank"] = 0;
            Me.Data["alliancePoints"] = JsonNode.Parse("{\"total\":0,\"pointsFromHelping\":0}");
        }
        m_Game.Server.Push(Me, "onRefreshUser", JsonNode.Parse("{\"user\":" + Me.User.ToJsonString() + "}"));
        m_Game.Server.Push(Me, "onRefreshAlliancePoints", Me.Data["alliancePoints"].DeepClone());
        Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance && Game.Instance.AlliancePoints == 0, 3f));
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        GameManager.Instance.uiModals.generalModal.SetValues("", "", "");
        m_Game.Host.Run(0.1f);
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    static T On<T>(string path) where T : Component
    {
        return GameHost.Find(path).GetComponent<T>();
    }

    void Do(string command, Func<bool> until, float seconds = 3f)
    {
        m_Game.Host.Execute(command);
        Assert.True(m_Game.Host.RunUntil(until, seconds), command);
    }

    void OpenAllianceWindow()
    {
        bool member = Game.Instance.User.IsInAlliance;
        Do("call GameManager LaunchJoinAllianceOrAllianceWindow", () => member ? Active(Profile) && On<UIButton>(Profile + "membersButton").isEnabled : Active(Join));
    }

    string JoinRow(string acronym)
    {
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(Join + "joinAllianceTab/grid").GetComponentsInChildren<UIJoinAllianceItem>().Any(i => i.allianceNameLabel.text.StartsWith("<" + acronym + ">")), 3f));
        return GameHost.Find(Join + "joinAllianceTab/grid").GetComponentsInChildren<UIJoinAllianceItem>().First(i => i.allianceNameLabel.text.StartsWith("<" + acronym + ">")).name;
    }

    void JoinThroughTheList(string acronym)
    {
        OpenAllianceWindow();
        Do("click " + Join + "joinAllianceTab/grid/" + JoinRow(acronym) + "/joinButton", () => Game.Instance.User.IsInAlliance);
    }

    void CreateAlliance(string name, string acronym)
    {
        OpenAllianceWindow();
        m_Game.Host.Execute("type " + Join + "createAlliance/allianceName " + name);
        m_Game.Host.Execute("type " + Join + "createAlliance/allianceAcronym " + acronym);
        m_Game.Host.Run(0.8f);
        Do("call " + Join + "createAlliance Submit", () => Game.Instance.User.AllianceRank == 5);
    }

    static string Letters(int n)
    {
        return new string(Guid.NewGuid().ToString("N").Where(char.IsDigit).Select(c => (char)('A' + c - '0')).Take(n).ToArray()).PadRight(n, 'Q');
    }

    // A second player, on a plain socket client, who joins the alliance with the acronym.
    GameServer.Player SecondPlayerJoins(string acronym)
    {
        PomeloClient client = new PomeloClient("127.0.0.1", m_Game.Server.ConnectorPort);
        ManualResetEventSlim shaken = new ManualResetEventSlim();
        client.Connect(d => shaken.Set());
        Assert.True(shaken.Wait(5000));
        JSONClass login = new JSONClass();
        login.Add("newUid", Guid.NewGuid().ToString("N"));
        int id = ConvertJson.ToInt32(Ask(client, "connector.entryHandler.entry", login)["user"]["id"]);
        JSONClass join = new JSONClass();
        join.Add("allianceAcronym", acronym);
        Assert.Equal(200, ConvertJson.ToInt32(Ask(client, "city.allianceHandler.join", join)["code"]));
        return m_Game.Server.FindPlayer(id);
    }

    static JSONNode Ask(PomeloClient client, string route, JSONClass msg)
    {
        JSONNode reply = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        client.request(route, msg, d => { reply = d; done.Set(); });
        Assert.True(done.Wait(5000));
        return reply;
    }

    void OpenMember(int id)
    {
        OpenAllianceWindow();
        Do("click " + Profile + "membersButton", () => GameHost.Find(W + "allianceMembersViews/grid/" + id) != null);
        Do("click " + W + "allianceMembersViews/grid/" + id, () => Active(Manage));
    }

    [Fact]
    public void BrowsingListsTheAlliancesWithTheirDetails()
    {
        OpenAllianceWindow();
        UIJoinAllianceItem row = On<UIJoinAllianceItem>(Join + "joinAllianceTab/grid/" + JoinRow("IWF"));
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
        Do("click " + Join + "searchAlliance/searchButton", () => GameHost.Find(Join + "joinAllianceTab/grid").GetComponentsInChildren<UIJoinAllianceItem>().Length == 1);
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
        Assert.Equal("10 " + ScriptLocalization.CharsLeft, create.allianceNameCharsLeft.text);
        m_Game.Host.Execute("call " + Join + "createAlliance Submit");
        Assert.Equal(ScriptLocalization.AllianceNameTaken, GameFixture.Text("GameManager/uiModals/generalModal/messageLabel"));
        string name = "Test" + Letters(6);
        CreateAlliance(name, Letters(3));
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
        CreateAlliance("Test" + Letters(6), Letters(3));
        GameServer.Player other = SecondPlayerJoins(AcronymOfMine());
        OpenMember(other.Id);
        Assert.True(On<UIManageAllianceMemberModal>(Manage).goToButton.isEnabled);
        m_Game.Host.Execute("call " + Manage + " GoToUser");
        Assert.True(m_Game.Host.RunUntil(() => !GameManager.inCityView && KingdomGridHandler.Instance != null, 3f));
        m_Game.Host.Run(0.2f);
        Vector2 grid = Game.Instance.Kingdoms.GetGridPositionFromRealKingdom((int)other.User["x"], (int)other.User["y"], 1);
        Assert.Equal(-grid.x * 256f, KingdomGridHandler.Instance.scrollView.transform.localPosition.x);
        m_Game.Host.Execute("click GameManager/uiComponents/switchViewButton");
        m_Game.Host.RunUntil(() => GameManager.inCityView, 3f);
    }

    string AcronymOfMine()
    {
        OpenAllianceWindow();
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Profile + "allianceName").StartsWith("<"), 3f));
        string text = GameFixture.Text(Profile + "allianceName");
        return text.Substring(1, text.IndexOf('>') - 1);
    }

    [Fact]
    public void TheLeaderPromotesAMemberWithinHisOwnRank()
    {
        CreateAlliance("Test" + Letters(6), Letters(3));
        GameServer.Player other = SecondPlayerJoins(AcronymOfMine());
        OpenMember(other.Id);
        Do("call " + Manage + " PromoteOrDemoteUser", () => Active("GameManager/uiModals/changeAllianceUserRankModal"));
        UIAllianceChangeUserRankModal modal = On<UIAllianceChangeUserRankModal>("GameManager/uiModals/changeAllianceUserRankModal");
        Assert.False(modal.demoteButton.isEnabled);
        Do("click GameManager/uiModals/changeAllianceUserRankModal/promoteButton", () => modal.rank.text == "2");
        Assert.Equal(2, (int)other.User["allianceRank"]);
    }

    [Fact]
    public void TheLeaderKicksAMember()
    {
        CreateAlliance("Test" + Letters(6), Letters(3));
        GameServer.Player other = SecondPlayerJoins(AcronymOfMine());
        OpenMember(other.Id);
        m_Game.Host.Execute("call " + Manage + " KickUser");
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameFixture.Text("GameManager/uiModals/generalModal/messageLabel") == ScriptLocalization.KickSuccess);
        Assert.Null(GameHost.Find(W + "allianceMembersViews/grid/" + other.Id));
        Assert.Equal(0, (int)other.User["allianceId"]);
    }

    [Fact]
    public void TheLeaderHandsOverLeadershipAndCanThenLeave()
    {
        CreateAlliance("Test" + Letters(6), Letters(3));
        GameServer.Player other = SecondPlayerJoins(AcronymOfMine());
        Do("click " + Profile + "leaveButton", () => Active("GameManager/uiModals/generalModalWithConfirmation"));
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameFixture.Text("UINotification/messageLabel") == ScriptLocalization.LeaveAllianceFailed);
        OpenMember(other.Id);
        m_Game.Host.Execute("call " + Manage + " TransferLeadershipToUser");
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameFixture.Text("GameManager/uiModals/generalModal/titleLabel") == ScriptLocalization.LeadershipTransferSuccesful);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.User.AllianceRank == 4, 2f));
        Assert.Equal(5, (int)other.User["allianceRank"]);
        m_Game.Host.Execute("call GameManager LeaveAlliance");
        Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance, 3f));
        Assert.Equal(ScriptLocalization.LeaveAllianceSuccess, GameFixture.Text("UINotification/messageLabel"));
    }

    [Fact]
    public void HelpingEarnsAlliancePointsThatBuyFromTheStore()
    {
        JoinThroughTheList("IWF");
        OpenAllianceWindow();
        Do("click " + Profile + "helpButton", () => GameHost.Find(W + "helpRequests/grid/2003_building") != null);
        Assert.Equal("Lupo: building 1/5", GameFixture.Text(W + "helpRequests/grid/2003_building"));
        Do("click " + W + "helpRequests/helpAllButton", () => Game.Instance.AlliancePoints == 100);
        Assert.Equal(0, GameHost.Find(W + "helpRequests/grid").transform.childCount);
        OpenAllianceWindow();
        Do("click " + Profile + "storeButton", () => GameHost.Find(Profile + "storeWindow/grid/1") != null);
        m_Game.Host.Run(0.1f);
        Assert.NotEqual(Color.red, On<UIAllianceStoreItem>(Profile + "storeWindow/grid/1").cost.color);
        int items = (int)Me.Data["items"]["1"];
        Do("click " + Profile + "storeWindow/grid/1", () => Active("GameManager/uiScripts/uiBuyUserItemOverlay"));
        Do("click GameManager/uiScripts/uiBuyUserItemOverlay/moreItemsSlider/actionButton", () => Game.Instance.AlliancePoints == 0);
        Assert.Equal(items + 1, (int)Me.Data["items"]["1"]);
        Assert.True(m_Game.Host.RunUntil(() => On<UIAllianceStoreItem>(Profile + "storeWindow/grid/1").cost.color == Color.red, 2f));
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
        CreateAlliance("Test" + Letters(6), Letters(3));
        OpenAllianceWindow();
        Do("click " + Profile + "flagButton", () => GameHost.Find(Profile + "flagModal/grid/France") != null);
        Do("click " + Profile + "flagModal/grid/France", () => On<UIAllianceProfile>(Profile).flag.spriteName == "FR");
        Assert.True(m_Game.Logged("city.allianceHandler.setCountryCode [" + Me.Id + "] -> 200"));
    }
}
