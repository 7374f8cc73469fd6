/*
 * Checks the kingdom map through the running client and the fake server: the tiles drawn around
 * the city, tile details, attacks, scouting, gathering, monsters, bookmarks, teleporting, the
 * march menu's recall, find and speed-up buttons, landmarks, and the conditions for rallies and
 * wonder attacks. Each test starts with OpenMap, which waits for marches and gatherings of earlier
 * tests to end, opens the kingdom view on the city and waits until the castle at offset 2, 1 is
 * named Ulric, showing that the map data has arrived. Tiles are named by their offset from the
 * city through Tile. Actions go through Exec and March, and results are read from UI labels,
 * client state, the server's player state and its request log. Dispose closes modals and returns
 * to the city.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Kingdom map: the map view, E1-E18, gathering, monsters, the march menu.
[Collection("game")]
public class MapTests : System.IDisposable
{
    /// <summary>
    /// Scene paths used as targets of click, type and call commands; those ending in a slash get a
    /// child name appended.
    /// </summary>
    const string Map = "GameManager/uiWindows/kingdomView/scrollView/";
    const string Selector = "GameManager/uiWindows/marchTroopSelector/";
    const string Menu = "GameManager/uiWindows/marchMenu/grid/";
    const string Confirm = "GameManager/uiModals/generalModalWithConfirmation/";
    /// <summary>
    /// Gives the host that runs frames and commands, and the fake server with the player's state
    /// and request log.
    /// </summary>
    readonly GameFixture m_Game;

    public MapTests(GameFixture game)
    {
        m_Game = game;
    }

    // Each test ends back in the city, as the other tests start.
    public void Dispose()
    {
        // Dispose runs after every test, passed or failed, so whatever a test left open is closed
        // here.
        UIModal.Instance.HideAll();
        Exec("call GameManager/uiComponents/switchViewButton OpenCityView");
        m_Game.Host.Run(0.3f);
    }

    /// <summary>
    /// The server's record of the signed-in player, looked up by the client's user id on each
    /// access.
    /// </summary>
    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// Runs one console command and then 0.2 seconds of game time; callers expect empty output from
    /// a command that went through.
    /// </summary>
    string Exec(string command)
    {
        string output = m_Game.Host.Execute(command);
        m_Game.Host.Run(0.2f);
        return output;
    }

    /// <summary>
    /// True only when the object exists and is active with all its parents; a missing path gives
    /// false.
    /// </summary>
    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Reads the city's position on each call, so it follows a teleport; with the city at 10, 20,
    /// offset -2, 2 gives Tile_8_22.
    /// </summary>
    static string Tile(int dx, int dy)
    {
        return "Tile_" + (Game.Instance.User.X + dx) + "_" + (Game.Instance.User.Y + dy);
    }

    // No march of an earlier test on the way, the kingdom view open and the tiles around the city filled from the server.
    void OpenMap()
    {
        // Two passes, each waiting up to 15 seconds for no march and no gathering and then half a
        // second more, so a march that is briefly absent while it turns back is not taken as
        // finished; the waits are not asserted.
        for (int i = 0; i < 2; i++)
        {
            m_Game.Host.RunUntil(() => GameManager.Instance.PlayerMarchesInfo.Count == 0 && GameManager.Instance.PlayerGatheringsInfo.Count == 0, 15f);
            m_Game.Host.Run(0.5f);
        }
        UIModal.Instance.HideAll();
        Exec("call GameManager/uiComponents/switchViewButton OpenKingdomView");
        Exec("click GameManager/uiScripts/uiMapHomeIndicator");
        // Many tests tap Ulric's castle, so its label marks that the tiles around the city came
        // from the server.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(2, 1) + "/nameLabel") == "Ulric", 5f));
    }

    void Tap(int dx, int dy)
    {
        // The click must give empty output; 0.3 seconds then lets the tile's details open.
        Assert.Equal("", Exec("click " + Map + Tile(dx, dy)));
        m_Game.Host.Run(0.3f);
    }

    // The troop selector from the tapped tile, the troops typed in, the march sent.
    void March(string openCommand, string troops, int amount)
    {
        // troops names the selector input as tier_type, such as 1_1 or 1_2.
        Assert.Equal("", Exec(openCommand));
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "grid/" + troops), 2f));
        Exec("type " + Selector + "grid/" + troops + " " + amount);
        Exec("click " + Selector + "marchButton");
    }

    string FirstRow()
    {
        GameObject grid = GameHost.Find(Menu);
        // Read anew on each call, because rows come and go as marches leave and return; null while
        // the grid is empty.
        return grid.transform.childCount == 0 ? null : grid.transform.GetChild(0).name;
    }

    // The newest report of the mail's reports list, tapped.
    string NewestReport()
    {
        const string Reports = "GameManager/uiWindows/mail/reportsView/";
        Transform grid = GameHost.Find(Reports + "reportsGrid").transform;
        if (grid.childCount == 0)
            return null;
        // The last child is taken as the newest; the click runs without Exec's wait, so the
        // details are read at once.
        m_Game.Host.Execute("click " + Reports + "reportsGrid/" + grid.GetChild(grid.childCount - 1).name);
        // Callers poll this inside RunUntil, so details read before they update are simply read
        // again.
        return GameFixture.Text(Reports + "reportDetails");
    }

    void OpenReports()
    {
        Exec("click GameManager/uiComponents/unreadMail");
        Exec("click GameManager/uiWindows/mail/reportsTab");
    }

    /// <summary>
    /// Waits for the march menu button, opens the menu and asserts the first row starts with row,
    /// such as march_ or gathering_.
    /// </summary>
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
        // The map subscription request must have answered 200 in the server log.
        Assert.True(m_Game.Logged("map.mapHandler.subscribe [" + Game.Instance.User.Id + "] -> 200"));
    }

    [Fact]
    public void InspectCastleTile()
    {
        OpenMap();
        Tap(2, 1);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/kingdomTileDetails/enemy"), 2f));
        // The label text is compared with its markup included.
        Assert.Equal("[b]Owner: [/b][121212]Ulric[-]", GameFixture.Text("GameManager/uiModals/kingdomTileDetails/ownerLabel"));
        // Ulric's castle is not the player's own, so the buttons for one's own city stay hidden.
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
        // The row shows Marching, then Returning once the attack lands, which also adds a report;
        // the march then ends within 5 seconds.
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
        // The castle at offset 1, 3 has a shield, so the attack is refused and the selector's
        // march button does not appear.
        Assert.Equal("CantAttackUserHasShieldTitle", GameFixture.Text("UINotification/titleLabel"));
        Assert.False(Active(Selector + "marchButton"));
    }

    [Fact]
    public void GatherOnResourceTileAndRecall()
    {
        OpenMap();
        Tap(-2, 2);
        // Resource 4 on the server, which the finished gathering has to raise.
        int food = (int)Me.State["resources"]["4"]["amount"];
        March("call GameManager ShowSelectMarchTroopsWindowUIButton", "1_2", 5);
        // While troops gather, the tile's label changes from the resource name to Gathering Level
        // 2.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(-2, 2) + "/nameLabel") == "Gathering Level 2", 6f));
        OpenMarchMenu("gathering_");
        Assert.StartsWith("Gathering FoodResource", GameFixture.Text(Menu + FirstRow() + "/marchType"));
        // button1 on a gathering row recalls it; the goHome request must answer 200 and all
        // marches and gatherings end.
        Exec("click " + Menu + FirstRow() + "/button1");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.cityHandler.goHome [" + Game.Instance.User.Id + "] -> 200"), 2f));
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
        // button1 on a march row recalls with an item after confirmation; the item's count then
        // drops by one, or the item is gone if that was the last one.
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
        // Calling with empty inputs, then with a y of only "-", is refused with
        // EnterValidCoordinates each time.
        Exec("call " + Modal.TrimEnd('/') + " GoToCoordinates");
        Assert.Equal("EnterValidCoordinates", GameFixture.Text(Modal + "errorOutput"));
        Exec("type " + Modal + "xInput 40");
        Exec("type " + Modal + "yInput -");
        Exec("call " + Modal.TrimEnd('/') + " GoToCoordinates");
        Assert.Equal("EnterValidCoordinates", GameFixture.Text(Modal + "errorOutput"));
        Exec("type " + Modal + "yInput 300");
        Exec("call " + Modal.TrimEnd('/') + " GoToCoordinates");
        // Valid coordinates centre the map there, so that tile appears and the coordinates label
        // shows it.
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(Map + "Tile_40_300") != null, 2f));
        Assert.Equal("S: 1   X: 40   Y: 300", GameFixture.Text("GameManager/uiComponents/kingdomViewTopMenu/coordinatesNotification/outputLabel"));
    }

    [Fact]
    public void AttackMonsterKillsIt()
    {
        OpenMap();
        // The monster's label is awaited for up to 6 seconds before its tile is tapped.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(1, -3) + "/nameLabel") == "WorldMapTileMonster Level 1", 6f));
        Tap(1, -3);
        March("call GameManager ShowSelectMarchTroopsWindowUIButton", "1_1", 10);
        // An empty label marks the monster gone from the tile.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + Tile(1, -3) + "/nameLabel") == "", 5f));
        Assert.Equal(1, Game.Instance.Monsters.LastKilledMonsterLevel);
        OpenReports();
        // The newest report is compared word for word, including troops lost and xp.
        Assert.True(m_Game.Host.RunUntil(() => NewestReport() == "Victory against a level 1 monster: 1 troops lost, 20 xp", 3f));
    }

    [Fact]
    public void ScoutCastle()
    {
        OpenMap();
        Tap(2, 1);
        Exec("call GameManager/uiModals/kingdomTileDetails StartScout");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/scoutModal"), 2f));
        // The scout modal names the tapped castle by the city's coordinates plus the offset 2, 1.
        Assert.Equal("S:1 X:" + (Game.Instance.User.X + 2) + " Y:" + (Game.Instance.User.Y + 1), GameFixture.Text("GameManager/uiModals/scoutModal/coordinatesLabel"));
        int unread = Game.Instance.UnreadReports;
        Exec("call GameManager StartScout True");
        // A new unread report marks that the scout finished.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.UnreadReports > unread, 5f));
        OpenReports();
        Assert.True(m_Game.Host.RunUntil(() => NewestReport() == Game.Instance.User.Name + " scouted Ulric: about 15 troops", 3f));
    }

    [Fact]
    public void BookmarkSaveRenameDelete()
    {
        OpenMap();
        const string Modal = "GameManager/uiModals/bookmarksModal/";
        const string Window = "GameManager/uiWindows/uiBookmarksWindow/";
        Tap(2, 1);
        Exec("call GameManager/uiModals/kingdomTileDetails OpenBookmarkModal");
        Assert.True(m_Game.Host.RunUntil(() => Active(Modal + "saveButton"), 2f));
        // Save stays disabled until a name is typed.
        Assert.False(GameHost.Find(Modal + "saveButton").GetComponent<UIButton>().isEnabled);
        Exec("type " + Modal + "bookmarkName Ulric keep");
        Exec("click " + Modal + "saveButton");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.Bookmarks.Exists(b => b.Name == "Ulric keep"), 2f));
        int slot = Game.Instance.Bookmarks.Find(b => b.Name == "Ulric keep").Slot;
        Exec("click GameManager/uiComponents/kingdomViewTopMenu/bookmarksButton");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Window + "grid/" + slot) == "Ulric keep", 2f));
        // Clicking the bookmark's row reopens the modal, where the name is changed and saved to
        // the same slot.
        Exec("click " + Window + "grid/" + slot);
        Exec("type " + Modal + "bookmarkName Ulric hall");
        Exec("click " + Modal + "saveButton");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Window + "grid/" + slot) == "Ulric hall", 2f));
        Exec("click " + Window + "grid/" + slot);
        Exec("click " + Modal + "deleteButton");
        // Deleting removes the row from the window and the bookmark from the client's list.
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(Window + "grid/" + slot) == null, 2f));
        Assert.False(Game.Instance.Bookmarks.Exists(b => b.Slot == slot));
    }

    [Fact]
    public void TeleportToEmptyTile()
    {
        OpenMap();
        int x = Game.Instance.User.X;
        // The empty tile at offset 0, -3; its coordinates are taken before the teleport moves the
        // city.
        int y = Game.Instance.User.Y - 3;
        // The server refuses the first try (its teleport item is gone): the player is told.
        JsonNode owned;
        lock (Me)
        {
            // A copy of the items, so they can be put back after the refused first try.
            owned = Me.Data["items"].DeepClone();
            Me.Data["items"]["21"] = 0;
        }
        // Two tries: the first is refused and restores the items on the server; the second
        // succeeds.
        for (int tries = 0; tries < 2; tries++)
        {
            Tap(0, -3);
            Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/terrainTileDetails/teleportButton"), 2f));
            Exec("call GameManager/uiModals/terrainTileDetails StartTeleport");
            Assert.True(m_Game.Host.RunUntil(() => Active(Confirm + "okButton"), 2f));
            Exec("click " + Confirm + "okButton");
            if (tries == 0)
            {
                Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("UINotification/titleLabel") == I2.Loc.ScriptLocalization.ActionNotCompleted, 3f));
                lock (Me)
                    Me.Data["items"] = owned;
            }
        }
        // After the teleport the client's position, the tile's name and the home indicator all
        // show the new place.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.User.X == x && Game.Instance.User.Y == y, 3f));
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Map + "Tile_" + x + "_" + y + "/nameLabel") == Game.Instance.User.Name, 2f));
        Assert.Equal("S:1 X:" + x + " Y:" + y, GameFixture.Text("GameManager/uiScripts/uiMapHomeIndicator/coordinatesLabel"));
    }

    [Fact]
    public void FindMarchOnMap()
    {
        OpenMap();
        Tap(2, 1);
        March("call GameManager/uiModals/kingdomTileDetails ShowAttackSelectTroops", "1_1", 3);
        // Centring far away takes the city's tiles out of the grid, as the null check of the home
        // tile shows.
        KingdomGridHandler.Instance.CenterGridPosition(new Vector2(40, 300));
        string home = Map + Tile(1, 0);
        Assert.Null(GameHost.Find(home));
        OpenMarchMenu("march_");
        // The row must be wired to a scroll view so it can be dragged.
        Assert.NotNull(GameHost.Find(Menu + FirstRow()).GetComponent<UIDragScrollView>().scrollView);
        // button2 brings the map back to the march, which puts the tile next to the city into view
        // again.
        Exec("click " + Menu + FirstRow() + "/button2");
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(home) != null && Active(home), 2f));
    }

    [Fact]
    public void SpeedUpMarchWithItem()
    {
        OpenMap();
        Tap(2, 1);
        March("call GameManager/uiModals/kingdomTileDetails ShowAttackSelectTroops", "1_1", 3);
        OpenMarchMenu("march_");
        // button3 on a march row opens the speed-up items for the marching timer.
        Exec("click " + Menu + FirstRow() + "/button3");
        const string Item = "GameManager/uiWindows/speedUpItems/grid/itemPrefab(Clone)/";
        Assert.True(m_Game.Host.RunUntil(() => Active(Item + "useButton"), 2f));
        Assert.Equal("Marching", GameFixture.Text("GameManager/uiWindows/speedUpItems/timerName"));
        int amount = int.Parse(GameFixture.Text(Item + "amount"));
        Exec("call " + Item.TrimEnd('/') + " UseItem");
        // Using one item lowers the total count of item 22 by one and leaves a march timer with 2
        // seconds or less.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.Items.GetMyItems("22").Sum(x => x.Amount) == amount - 1, 2f));
        Assert.True(Game.Instance.MarchTimers.Exists(t => t.TimeLeft <= 2));
    }

    [Fact]
    public void LandmarkTileShowsNameAndBonus()
    {
        OpenMap();
        // The landmark is found by its name's prefix; its coordinates give the tile to centre and
        // click.
        Landmark landmark = Game.KingdomLandmarks.First(l => l.Name.StartsWith("Old Oak"));
        string tile = Map + "Tile_" + landmark.Coordinates.x + "_" + landmark.Coordinates.y;
        KingdomGridHandler.Instance.CenterGridPosition(landmark.Coordinates);
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(tile + "/nameLabel") == landmark.Name, 2f));
        Exec("click " + tile);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/landmarkTileModal"), 2f));
        Assert.Equal(landmark.Name, GameFixture.Text("GameManager/uiModals/landmarkTileModal/modalTitle"));
        Assert.Equal("Bonus: +10% HeroSkillFoodProduction", GameFixture.Text("GameManager/uiModals/landmarkTileModal/modalBonus"));
    }

    [Fact]
    public void HomeTileLandmarkBonusInTheCity()
    {
        OpenMap();
        Exec("call GameManager/uiComponents/switchViewButton OpenCityView");
        // The home tile's bonus is shown in the city view with the same text as the landmark's
        // bonus.
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiComponents/tileDisplayBonus/displayElements"), 2f));
        Assert.Equal("Bonus: +10% HeroSkillFoodProduction", GameFixture.Text("GameManager/uiComponents/tileDisplayBonus/bonus"));
    }

    [Fact]
    public void RallyAndWonderAttackNeedTheirConditions()
    {
        OpenMap();
        Tap(2, 1);
        Exec("call GameManager/uiModals/kingdomTileDetails OpenRally");
        // The expected refusal depends on whether the Hall of War exists and whether the player is
        // in an alliance, so the test holds in either state.
        Assert.Equal(Game.Instance.hasHallOfWarBuilding ? (Game.Instance.User.IsInAlliance ? "RallyTargetNoAllianceTitle" : "RallyJoinAlliancePopUpTitle") : "RallyPointNoBuildingTitle", GameFixture.Text("UINotification/titleLabel"));
        WonderCacheResource wonder = (WonderCacheResource)CellSubscriptionManager.MapCacheResources.First(r => r is WonderCacheResource);
        KingdomGridHandler.Instance.CenterGridPosition(wonder.GridPosition);
        Exec("click " + Map + "Tile_" + wonder.GridPosition.x + "_" + wonder.GridPosition.y);
        Exec("call GameManager/uiModals/kingdomTileDetails ShowAttackSelectTroops");
        // Outside an alliance a wonder attack is refused with a notice; inside one, the troop
        // selector opens.
        if (Game.Instance.User.AllianceId == 0)
            Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiModals/generalModal/messageLabel") == "WonderNoticeNoAllianceAttack", 2f));
        else
            Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "marchButton"), 2f));
    }
}
