using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Kingdom map: the map view, E1-E18, gathering, monsters, the march menu.
[Collection("game")]
public class MapTests
{
    const string Map = "GameManager/uiWindows/kingdomView/scrollView/";
    const string Selector = "GameManager/uiWindows/marchTroopSelector/";
    const string Menu = "GameManager/uiWindows/marchMenu/grid/";
    const string Confirm = "GameManager/uiModals/generalModalWithConfirmation/";
    readonly GameFixture m_Game;

    public MapTests(GameFixture game)
    {
        m_Game = game;
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    string Exec(string command)
    {
        string output = m_Game.Host.Execute(command);
        m_Game.Host.Run(0.2f);
        return output;
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    static string Tile(int dx, int dy)
    {
        return "Tile_" + (Game.Instance.User.X + dx) + "_" + (Game.Instance.User.Y + dy);
    }

    // No march of an earlier test on the way, the kingdom view open and the tiles around the city filled from the server.
    void OpenMap()
    {
        for (int i = 0; i < 2; i++)
        {
            m_Game.Host.RunUntil(() => GameManager.Instance.PlayerMarchesInfo.Count == 0 && GameManager.Instance.PlayerGatheringsInfo.Count == 0, 15f);
            m_Game.Host.Run(0.5f);
        }
        UIModal.Instance.HideAll();
        Exec("call GameManager/uiComponents/switchViewButton OpenKingdomView");
        Exec("click GameManager/uiScripts/uiMapHomeIndicator");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(2, 1) + "/nameLabel") == "Ulric", 5f));
    }

    void Tap(int dx, int dy)
    {
        Assert.Equal("", Exec("click " + Map + Tile(dx, dy)));
        m_Game.Host.Run(0.3f);
    }

    // The troop selector from the tapped tile, the troops typed in, the march sent.
    void March(string openCommand, string troops, int amount)
    {
        Assert.Equal("", Exec(openCommand));
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "grid/" + troops), 2f));
        Exec("type " + Selector + "grid/" + troops + " " + amount);
        Exec("click " + Selector + "marchButton");
    }

    string FirstRow()
    {
        GameObject grid = GameHost.Find(Menu);
        return grid.transform.childCount == 0 ? null : grid.transform.GetChild(0).name;
    }

    void OpenMarchMenu(string row)
    {
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiComponents/marchMenuButton"), 3f));
        Exec("click GameManager/uiComponents/marchMenuButton");
        Assert.True(m_Game.Host.RunUntil(() => FirstRow() != null && FirstRow().StartsWith(row), 3f));
    }

    [Fact]
    public void MapShowsTheKingdomAroundTheCity()
    {
        OpenMap();
        Assert.Equal(Game.Instance.User.Name, GameFixture.Text(Map + Tile(0, 0) + "/nameLabel"));
        Assert.Equal("<OAK>Wren", GameFixture.Text(Map + Tile(1, 3) + "/nameLabel"));
        Assert.Equal("Resources Level 2", GameFixture.Text(Map + Tile(-2, 2) + "/nameLabel"));
        Assert.True(m_Game.Logged("map.mapHandler.subscribe [" + Game.Instance.User.Id + "] -> 200"));
    }

    [Fact]
    public void InspectCastleTile()
    {
        OpenMap();
        Tap(2, 1);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/kingdomTileDetails/enemy"), 2f));
        Assert.Equal("[b]Owner: [/b][121212]Ulric[-]", GameFixture.Text("GameManager/uiModals/kingdomTileDetails/ownerLabel"));
        Assert.Contains("X:" + (Game.Instance.User.X + 2) + " Y:" + (Game.Instance.User.Y + 1), GameFixture.Text("GameManager/uiModals/kingdomTileDetails/coordinatesLabel"));
        Assert.False(Active("GameManager/uiModals/kingdomTileDetails/buttonsForOwnCity"));
    }

    [Fact]
    public void AttackCastleMarchesThereAndBack()
    {
        OpenMap();
        Tap(2, 1);
        int unread = Game.Instance.UnreadReports;
        March("call GameManager/uiModals/kingdomTileDetails ShowAttackSelectTroops", "1_1", 20);
        OpenMarchMenu("march_");
        Assert.Equal("Marching", GameFixture.Text(Menu + FirstRow() + "/marchType"));
        Assert.True(m_Game.Host.RunUntil(() => FirstRow() != null && GameFixture.Text(Menu + FirstRow() + "/marchType") == "Returning", 5f));
        Assert.True(Game.Instance.UnreadReports > unread);
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.PlayerMarchesInfo.Count == 0, 5f));
    }

    [Fact]
    public void ShieldedCastleCannotBeAttacked()
    {
        OpenMap();
        Tap(1, 3);
        Exec("call GameManager/uiModals/kingdomTileDetails ShowAttackSelectTroops");
        Assert.Equal("CantAttackUserHasShieldTitle", GameFixture.Text("UINotification/titleLabel"));
        Assert.False(Active(Selector + "marchButton"));
    }

    [Fact]
    public void GatherOnResourceTileAndRecall()
    {
        OpenMap();
        Tap(-2, 2);
        int food = (int)Me.State["resources"]["4"]["amount"];
        March("call GameManager ShowSelectMarchTroopsWindowUIButton", "1_2", 5);
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(-2, 2) + "/nameLabel") == "Gathering Level 2", 6f));
        OpenMarchMenu("gathering_");
        Assert.StartsWith("Gathering FoodResource", GameFixture.Text(Menu + FirstRow() + "/marchType"));
        Exec("click " + Menu + FirstRow() + "/button1");
        Assert.True(m_Game.Logged("city.cityHandler.goHome [" + Game.Instance.User.Id + "] -> 200"));
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.PlayerMarchesInfo.Count == 0 && GameManager.Instance.PlayerGatheringsInfo.Count == 0, 6f));
        Assert.True((int)Me.State["resources"]["4"]["amount"] > food);
    }

    [Fact]
    public void RecallAttackMarchWithItem()
    {
        OpenMap();
        Tap(2, 1);
        int items = Game.Instance.Items.GetMarchRecallItem().Amount;
        March("call GameManager/uiModals/kingdomTileDetails ShowAttackSelectTroops", "1_1", 3);
        OpenMarchMenu("march_");
        Exec("click " + Menu + FirstRow() + "/button1");
        Assert.True(m_Game.Host.RunUntil(() => Active(Confirm + "okButton"), 2f));
        Exec("click " + Confirm + "okButton");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.cityHandler.useItem [" + Game.Instance.User.Id + "] -> 200"), 2f));
        Assert.True(m_Game.Host.RunUntil(() => FirstRow() != null && GameFixture.Text(Menu + FirstRow() + "/marchType") == "Returning", 3f));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.Items.GetMarchRecallItem() == null || Game.Instance.Items.GetMarchRecallItem().Amount == items - 1, 2f));
    }

    [Fact]
    public void GoToCoordinates()
    {
        OpenMap();
        const string Modal = "GameManager/uiComponents/kingdomViewTopMenu/goToCoordinatesModal/";
        Exec("click GameManager/uiComponents/kingdomViewTopMenu/goToCoordinatesButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(Modal + "xInput"), 2f));
        Exec("call " + Modal.TrimEnd('/') + " GoToCoordinates");
        Assert.Equal("EnterValidCoordinates", GameFixture.Text(Modal + "errorOutput"));
        Exec("type " + Modal + "xInput 40");
        Exec("type " + Modal + "yInput 300");
        Exec("call " + Modal.TrimEnd('/') + " GoToCoordinates");
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(Map + "Tile_40_300") != null, 2f));
        Assert.Equal("S: 1   X: 40   Y: 300", GameFixture.Text("GameManager/uiComponents/kingdomViewTopMenu/coordinatesNotification/outputLabel"));
    }

    [Fact]
    public void AttackMonsterKillsIt()
    {
        OpenMap();
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(1, -3) + "/nameLabel") == "WorldMapTileMonster Level 1", 6f));
        Tap(1, -3);
        March("call GameManager ShowSelectMarchTroopsWindowUIButton", "1_1", 10);
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(1, -3) + "/nameLabel") == "", 5f));
        Assert.Equal(1, Game.Instance.Monsters.LastKilledMonsterLevel);
    }
}
