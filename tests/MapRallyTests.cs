/*
 * Drives the running game client through its host console and the fake game server to check
 * alliance actions on the kingdom map: starting and cancelling a rally, reinforcing an ally or the
 * alliance's wonder, sending resources, giving wonder titles and saving march presets. Each test
 * reaches its target through Tap or TapAsAlly. These first wait for marches, reinforcements and
 * rallies of earlier tests to end, then open the map on the city and click a tile. Actions go
 * through Exec and March, and results are read from UI labels, client state, the server's player
 * state through Me and Troops, and the server's request log. Server state a test changes is put
 * back before it ends, and Dispose returns to the city outside any alliance, so the next test
 * starts as this one did.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Kingdom map with an alliance: rallies (E4, E14, F5, P7), reinforcements (E5, E13), sending resources (E6).
[Collection("game")]
public class MapRallyTests : System.IDisposable
{
    /// <summary>
    /// Scene paths of game objects, used as targets of the host's click, type and call commands;
    /// paths that end in a slash get a child name appended.
    /// </summary>
    const string Map = "GameManager/uiWindows/kingdomView/scrollView/";
    const string Details = "GameManager/uiModals/kingdomTileDetails";
    const string Selector = "GameManager/uiWindows/marchTroopSelector/";
    const string Menu = "GameManager/uiWindows/marchMenu/grid/";
    const string Confirm = "GameManager/uiModals/generalModalWithConfirmation/";
    /// <summary>
    /// Gives the host that runs frames and console commands, and the fake server that holds the
    /// player's state and logs its requests.
    /// </summary>
    readonly GameFixture m_Game;

    public MapRallyTests(GameFixture game)
    {
        m_Game = game;
    }

    // Back in the city and out of the alliance the test joined.
    public void Dispose()
    {
        // Dispose runs after every test, passed or failed, so modals a test left open are closed
        // here.
        UIModal.Instance.HideAll();
        Exec("call GameManager/uiComponents/switchViewButton OpenCityView");
        if (Game.Instance.User.IsInAlliance)
        {
            // Leaving is asynchronous, so the wait of up to 3 seconds lets the client see itself
            // out of the alliance before the next test; its result is not asserted.
            Exec("call GameManager LeaveAlliance");
            m_Game.Host.RunUntil(() => !Game.Instance.User.IsInAlliance, 3f);
        }
        m_Game.Host.Run(0.3f);
    }

    /// <summary>
    /// The server's record of the signed-in player, looked up by the client's user id on each
    /// access; its State holds troops and resources as JSON nodes.
    /// </summary>
    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// Runs one console command and then 0.2 seconds of game time so the UI can react; callers
    /// expect empty output from a command that went through.
    /// </summary>
    string Exec(string command)
    {
        string output = m_Game.Host.Execute(command);
        m_Game.Host.Run(0.2f);
        return output;
    }

    /// <summary>
    /// True only when the object exists and it and all its parents are active; a missing path gives
    /// false instead of throwing.
    /// </summary>
    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Reads one troop count from the server's state under a lock on the player, the same lock the
    /// tests take when they write that state.
    /// </summary>
    int Troops(string tier, string type)
    {
        lock (Me)
            return (int)Me.State["troops"][tier][type];
    }

    // In the IronWolves, no march on the way, the map open on the city and the tile at dx, dy tapped.
    void TapAsAlly(int dx, int dy, string name)
    {
        // JointAlliance is called only outside an alliance; the wait then asserts alliance 1, so a
        // user already in another alliance fails here.
        if (!Game.Instance.User.IsInAlliance)
            Exec("call GameManager JointAlliance 1");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.User.AllianceId == 1, 3f));
        Tap(dx, dy, name);
    }

    void Tap(int dx, int dy, string name)
    {
        for (int i = 0; i < 2; i++) // a march that arrives is gone for a moment before it returns
        {
            // Each pass waits up to 15 seconds for no march, reinforcement or rally, then half a
            // second more; the result is not asserted, so a map that never clears still goes on to
            // the tap.
            m_Game.Host.RunUntil(() => GameManager.Instance.PlayerMarchesInfo.Count == 0 && Game.Instance.ActiveReinforcements.Count == 0 && Game.Instance.Rallies.Count == 0, 15f);
            m_Game.Host.Run(0.5f);
        }
        UIModal.Instance.HideAll();
        Exec("call GameManager/uiComponents/switchViewButton OpenKingdomView");
        // The home indicator brings the city's tiles into view, which is why the tile name below
        // is built from User.X and User.Y.
        Exec("click GameManager/uiScripts/uiMapHomeIndicator");
        // With the city at X 10, Y 20, dx 3 and dy -2 give Tile_13_18.
        string tile = "Tile_" + (Game.Instance.User.X + dx) + "_" + (Game.Instance.User.Y + dy);
        // EndsWith allows text before the name, as in <SHK>Brand; a missing label counts as empty
        // and keeps the wait going for up to 5 seconds.
        Assert.True(m_Game.Host.RunUntil(() => (GameFixture.Text(Map + tile + "/nameLabel") ?? "").EndsWith(name), 5f));
        Exec("click " + Map + tile);
        m_Game.Host.Run(0.3f);
    }

    /// <summary>
    /// Opens the troop selector with openCommand, which must give empty output, waits for the tier
    /// 1 type 1 input, types amount into it and sends the march; it does not wait for the server.
    /// </summary>
    void March(string openCommand, int amount)
    {
        Assert.Equal("", Exec(openCommand));
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "grid/1_1"), 2f));
        Exec("type " + Selector + "grid/1_1 " + amount);
        Exec("click " + Selector + "marchButton");
    }

    /// <summary>
    /// Opens the march menu and returns the path, with a trailing slash, of the first row whose
    /// name starts with prefix, such as rally_ or reinforcement_; if no such row shows up within 3
    /// seconds, First throws.
    /// </summary>
    string Row(string prefix)
    {
        Exec("click GameManager/uiComponents/marchMenuButton");
        m_Game.Host.RunUntil(() => GameHost.Find(Menu).transform.Cast<Transform>().Any(t => t.name.StartsWith(prefix)), 3f);
        return Menu + GameHost.Find(Menu).transform.Cast<Transform>().First(t => t.name.StartsWith(prefix)).name + "/";
    }

    [Fact]
    public void RallyOpensItsWindowAndCanBeCancelled()
    {
        TapAsAlly(3, -2, "Brand");
        // The server's count before the rally, so the test can check that exactly 5 leave and
        // later all come back.
        int troops = Troops("1", "1");
        March("call " + Details + " OpenRally", 5);
        uint id = (uint)Game.Instance.User.Id;
        // The rally is keyed by the leader's user id, and the leader is listed as one of its own
        // members.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.Rallies.ContainsKey(id) && Game.Instance.Rallies[id].Members.ContainsKey(id), 3f));
        Assert.Equal(troops - 5, Troops("1", "1"));

        // A second rally from the same player is refused with a notification instead of opening
        // the selector.
        Exec("call " + Details + " OpenRally");
        Assert.Equal("OneRallyPerPlayerTitle", GameFixture.Text("UINotification/titleLabel"));

        // The queue bar of the rally's timer; its object name picks the details button under
        // queueDisplay.
        UIQueueTimer bar = GameFixture.Bar<StartRallyTimer>();
        Exec("click GameManager/uiComponents/queueDisplay/" + bar.name + "/detailsButton");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiWindows/rally"), 2f));
        Assert.Equal("<SHK>Brand", GameFixture.Text("GameManager/uiWindows/rally/target"));
        Assert.Equal("5", GameFixture.Text("GameManager/uiWindows/rally/troops"));
        Exec("click GameManager/uiWindows/rally/membersButton");
        Assert.Equal(Game.Instance.User.Name + ": 5", GameFixture.Text("GameManager/uiScripts/rallyMembersInformationOverlay/grid/" + id));

        Exec("call GameManager/uiComponents/switchViewButton OpenCityView");
        m_Game.Host.Run(0.2f);
        Exec("click GameManager/uiWindows/cityView/tiles24"); // the Hall of War
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.uiScripts.uiHallOfWarWindow.gameObject.activeInHierarchy, 2f));
        // The Hall of War's rally tab badge counts the one open rally.
        Assert.Equal("1", GameManager.Instance.uiScripts.uiHallOfWarWindow.warRallyTabNotification.text);

        UIWindow.ShowClean(null, true);
        string row = Row("rally_");
        // button1 on a rally row cancels it after the confirmation; the rally goes away and the
        // troops return to the count read before the march.
        Exec("click " + row + "button1");
        Exec("click " + Confirm + "okButton");
        Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.Rallies.ContainsKey(id) && Troops("1", "1") == troops, 3f));
        // A member push that comes after the rally is gone is dropped once its wait runs out.
        m_Game.Server.Push(Me, "onRefreshRallyMember", new System.Text.Json.Nodes.JsonObject { ["rallyId"] = id, ["member"] = new System.Text.Json.Nodes.JsonObject { ["id"] = id, ["name"] = Game.Instance.User.Name, ["troops"] = 5 } });
        // Runs longer than that wait, after which no rally may exist for the id.
        m_Game.Host.Run(3.5f);
        Assert.False(Game.Instance.Rallies.ContainsKey(id));
    }

    [Fact]
    public void ReinforceAnAllyAndRecall()
    {
        TapAsAlly(-3, 1, "Greta");
        int troops = Troops("1", "1");
        Exec("call " + Details + " SendReinforcements");
        const string Modal = "GameManager/uiModals/reinforceStatusModal/";
        // The progress label reads 0 / 500 once the modal has loaded for this ally, so the send
        // button is used only after that.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Modal + "progressBarLabel") == "0 / 500", 3f));
        March("click " + Modal + "sendReinforcementsButton", 4);
        // The reinforcement is found by the target's name and the 4 troops sent.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.ActiveReinforcements.Values.Any(r => r.PlayerName == "Greta" && r.Troops == 4), 5f));
        Exec("click " + Row("reinforcement_") + "button1");
        // The recall is checked in the server log, where the request must have answered 200,
        // before the troops are counted back.
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.cityHandler.recallReinforcements [" + Game.Instance.User.Id + "] -> 200"), 2f));
        Assert.True(m_Game.Host.RunUntil(() => Troops("1", "1") == troops, 5f));
        GameManager.Instance.uiModals.reinforceStatusModal.ShowReinforceModal(new Vector2(511, 1023)); // no castle there
        // For a tile without a castle the modal still opens with its send button, but the embassy
        // state stays hidden and the progress label is empty, so nothing shown for Greta is left
        // behind.
        Assert.True(m_Game.Host.RunUntil(() => Active(Modal + "sendReinforcementsButton"), 2f));
        m_Game.Host.Run(0.5f);
        Assert.False(Active(Modal + "embassyState"));
        Assert.Equal("", GameFixture.Text(Modal + "progressBarLabel"));
    }

    [Fact]
    public void SendResourcesToAnAlly()
    {
        TapAsAlly(-3, 1, "Greta");
        // Resource 2 of the server state is the one the WOOD input sends, as the later check
        // against wood - 300 shows.
        int wood = (int)Me.State["resources"]["2"]["amount"];
        Exec("call " + Details + " ShowSendResourcesWindow");
        const string Window = "GameManager/uiWindows/sendResources/";
        Assert.True(m_Game.Host.RunUntil(() => Active(Window + "sendButton"), 2f));
        Assert.Equal("Greta", GameFixture.Text(Window + "targetName"));
        UIInput input = GameManager.Instance.uiScripts.uiSendResources.resourceInputs[ResourcesTypes.WOOD];
        string path = input.name;
        // Builds the input's full scene path by putting each parent's name in front, up to the
        // root, because type takes a path.
        for (Transform t = input.transform.parent; t != null; t = t.parent)
            path = t.name + "/" + path;
        // A value above the stock is clamped to the wood the client holds, as the next assert
        // shows.
        Exec("type " + path + " 999999");
        Assert.Equal(Game.Instance.getResource(ResourcesTypes.WOOD).Amount.ToString(), input.value);
        Exec("type " + path + " 300");
        Exec("click " + Window + "sendButton");
        Assert.True(m_Game.Host.RunUntil(() => (int)Me.State["resources"]["2"]["amount"] == wood - 300, 3f));
        // Waits for the resource march to end, then gives the 300 wood back on the server and
        // pushes the refreshed resources so the client matches.
        m_Game.Host.RunUntil(() => GameManager.Instance.PlayerMarchesInfo.Count == 0, 10f);
        lock (Me)
            Me.State["resources"]["2"]["amount"] = (int)Me.State["resources"]["2"]["amount"] + 300;
        // A copy is pushed because a JSON node can belong to only one parent.
        m_Game.Server.Push(Me, "onRefreshResources", Me.State["resources"].DeepClone());
    }

    [Fact]
    public void KingGivesAWonderTitle()
    {
        const string Titles = "GameManager/uiWindows/uiWonderAssignTitlesView/grid/";
        Tap(2, 1, "Ulric");
        Exec("call " + Details + " AssignTitle");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Titles + "1") == "King: Wolfgang", 2f));
        Exec("click " + Titles + "2");
        // This first try to give title 2 is refused with ActionNotCompleted.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("UINotification/titleLabel") == "ActionNotCompleted", 2f));

        // The winner of the wonder is the king; the wonder is protected for a while and refuses attacks.
        int troops = Troops("1", "1");
        lock (Me)
        {
            // Sets 100 troops on the server and pushes them so the selector allows sending 100 in
            // the attack below; the original count is put back at the end.
            Me.State["troops"]["1"]["1"] = 100;
            m_Game.Server.Push(Me, "onRefreshTroops", new System.Text.Json.Nodes.JsonObject { ["troops"] = Me.State["troops"].DeepClone() });
        }
        TapAsAlly(0, 0, Game.Instance.User.Name);
        // A function instead of a value, so each call reads the wonder from the map cache again
        // and sees its status change.
        System.Func<WonderCacheResource> wonder = () => (WonderCacheResource)CellSubscriptionManager.MapCacheResources.First(r => r is WonderCacheResource);
        KingdomGridHandler.Instance.CenterGridPosition(wonder().GridPosition);
        string tile = Map + "Tile_" + wonder().GridPosition.x + "_" + wonder().GridPosition.y;
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(tile) != null, 3f));
        UIModal.Instance.HideAll();
        Exec("click " + tile);
        const string View = "GameManager/uiModals/wonderBuildingTileDetails/";
        // Contested before the attack; sending 100 troops wins it, after which it turns Protected.
        Assert.Equal("NotificationWonderContestedTitle", GameFixture.Text(View + "status"));
        March("click " + View + "attackButton", 100);
        Assert.True(m_Game.Host.RunUntil(() => wonder().Status == WonderCacheResource.WonderStatus.Protected && GameFixture.Text("UINotification/titleLabel") == "NotificationWonderProtectedTitle", 6f));
        UIModal.Instance.HideAll();
        Exec("click " + tile);
        Assert.Equal("NotificationWonderProtectedTitle", GameFixture.Text(View + "status"));
        // While protected, attacking is refused with a shield notification and the troop
        // selector's march button does not appear.
        Exec("click " + View + "attackButton");
        Assert.Equal("CantScoutUserHasShieldTitle*", GameFixture.Text("UINotification/titleLabel"));
        Assert.False(Active(Selector + "marchButton"));

        Tap(2, 1, "Ulric");
        Exec("call " + Details + " AssignTitle");
        Exec("click " + Titles + "2");
        // With the wonder won, giving title 2 to Ulric now succeeds.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Titles + "2") == "Queen: Ulric", 2f));
        Assert.Equal("NotificationWonderTitleIssuedTitle", GameFixture.Text("UINotification/titleLabel"));
        Tap(2, 1, "Ulric");
        // Ulric's tile details now show the title.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Details + "/wonderTitleLabel") == "THEQUEEN [1]", 2f));
        // Waits up to 25 seconds for the protection to run out and the wonder to be Contested
        // again.
        Assert.True(m_Game.Host.RunUntil(() => wonder().Status == WonderCacheResource.WonderStatus.Contested && GameFixture.Text("UINotification/titleLabel") == "NotificationWonderContestedTitle", 25f));
        lock (Me)
        {
            // Removes the titles from the server's user and restores the troop count, so later
            // tests see the state from before this one.
            Me.User.Remove("titles");
            Me.State["troops"]["1"]["1"] = troops;
            m_Game.Server.Push(Me, "onRefreshTroops", new System.Text.Json.Nodes.JsonObject { ["troops"] = Me.State["troops"].DeepClone() });
        }
    }

    [Fact]
    public void SaveAMarchPresetAndApplyItFromTheShortcutBar()
    {
        const string Presets = "GameManager/uiWindows/marchPresets/grid/";
        Tap(2, 1, "Ulric");
        Exec("call " + Details + " ShowAttackSelectTroops");
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "presetsButton"), 2f));
        Assert.Equal("", Exec("click " + Selector + "presetsButton"));
        Assert.True(m_Game.Host.RunUntil(() => Active(Presets), 2f));
        UIMarchPresetItem[] slots = GameHost.Find(Presets).GetComponentsInChildren<UIMarchPresetItem>(true);
        // Ten preset slots, of which only two are unlocked.
        Assert.Equal(10, slots.Length);
        Assert.Equal(2, slots.Count(x => !x.lockedIndicator.gameObject.activeSelf));
        // Slot 2 opens a confirmation instead of the selector; the modal is closed without an
        // answer.
        slots[2].OnOpenPresetClick();
        Assert.True(m_Game.Host.RunUntil(() => Active(Confirm + "okButton"), 2f));
        UIModal.Instance.HideAll();
        slots[0].OnOpenPresetClick();
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "presetName"), 2f));
        Exec("type " + Selector + "grid/1_1 7");
        Exec("click " + Selector + "saveButton");
        // This save has no name typed; the server answers 500 and the client keeps no preset 1.
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.presetsHandler.save [" + Game.Instance.User.Id + "] -> 500"), 2f));
        Assert.True(m_Game.Host.RunUntil(() => Active(Presets), 2f));
        Assert.False(Game.Instance.MarchPresets.ContainsKey(1));
        GameHost.Find(Presets).GetComponentsInChildren<UIMarchPresetItem>(true)[0].OnOpenPresetClick();
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "presetName"), 2f));
        Exec("type " + Selector + "presetName Vanguard");
        Exec("type " + Selector + "grid/1_1 7");
        Exec("click " + Selector + "saveButton");
        // With a name, the same save answers 200 and the slot shows the name.
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.presetsHandler.save [" + Game.Instance.User.Id + "] -> 200"), 2f));
        Assert.True(m_Game.Host.RunUntil(() => Active(Presets), 2f));
        Assert.Equal("Vanguard", GameHost.Find(Presets).GetComponentsInChildren<UIMarchPresetItem>(true)[0].presetName.text);

        Exec("call " + Details + " ShowAttackSelectTroops");
        // The shortcut bar holds one entry per slot, ten in all.
        Assert.True(m_Game.Host.RunUntil(() => Active(Selector + "presetShortcuts/grid") && GameHost.Find(Selector + "presetShortcuts/grid").transform.childCount == 10, 2f));
        Exec("click " + Selector + "presetShortcuts/grid/" + GameHost.Find(Selector + "presetShortcuts/grid").transform.GetChild(0).name);
        // Clicking the first shortcut fills tier 1 type 1 with the saved 7.
        Assert.Equal("7", GameHost.Find(Selector + "grid/1_1").GetComponent<UIInput>().value);
        UIWindow.ShowClean(null, true);
        // Removes preset 1 from the client and from the server data, so a later run again starts
        // with no saved preset.
        Game.Instance.MarchPresets.Remove(1);
        lock (Me)
            ((System.Text.Json.Nodes.JsonObject)Me.Data["heroPresets"]["march"]).Remove("1");
    }

    [Fact]
    public void ReinforceTheAlliancesWonderAndListItsGarrison()
    {
        TapAsAlly(0, 0, Game.Instance.User.Name);
        WonderCacheResource wonder = (WonderCacheResource)CellSubscriptionManager.MapCacheResources.First(r => r is WonderCacheResource);
        KingdomGridHandler.Instance.CenterGridPosition(wonder.GridPosition);
        string tile = Map + "Tile_" + wonder.GridPosition.x + "_" + wonder.GridPosition.y;
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(tile) != null, 3f));
        UIModal.Instance.HideAll();
        Exec("click " + tile);
        const string View = "GameManager/uiModals/wonderBuildingTileDetails/";
        Assert.True(m_Game.Host.RunUntil(() => Active(View + "reinforceButton"), 2f));
        // The wonder belongs to the player's alliance, so its details offer reinforcing.
        Assert.Equal("WonderAlliance: <IWF>IronWolves", GameFixture.Text(View + "alliance"));
        int troops = Troops("1", "1");
        Exec("click " + View + "reinforceButton");
        // Only the total after the slash is checked, since the count before it is not fixed here.
        Assert.True(m_Game.Host.RunUntil(() => (GameFixture.Text("GameManager/uiModals/reinforceStatusModal/progressBarLabel") ?? "").EndsWith(" / 5,000"), 3f));
        March("click GameManager/uiModals/reinforceStatusModal/sendReinforcementsButton", 6);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.ActiveReinforcements.Values.Any(r => r.Troops == 6), 5f));
        Exec("click " + tile);
        Exec("click " + View + "reinforcementsButton");
        // The garrison list shows the 6 sent troops in row 1_1.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiWindows/uiWonderReinforcementsView/grid/1_1/troopAmount") == "6", 3f));
        UIWindow.ShowClean(null, true);
        // Recalling the reinforcement from the march menu brings the troops back to the count read
        // before.
        Exec("click " + Row("reinforcement_") + "button1");
        Assert.True(m_Game.Host.RunUntil(() => Troops("1", "1") == troops, 6f));
    }
}
