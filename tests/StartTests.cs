/*
 * Checks start-up: the in-process game has logged in a new player and shows its city, and a host
 * launched twice with the same preference folder comes back as the same player. The second test
 * runs Host.dll as a separate dotnet process, feeds it a command script on standard input and
 * reads the shown name from its output. The fixture's server log must then hold exactly one
 * new-player line for that name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[Collection("game")]
public class StartTests
{
    readonly GameFixture m_Game;

    public StartTests(GameFixture game)
    {
        m_Game = game;
    }

    [Fact]
    public void NewPlayerLogsInAndSeesTheCity()
    {
        string name = GameFixture.Text("GameManager/uiComponents/cityViewTopMenu/userNameLabel");
        // The server player is matched by the name the HUD shows.
        GameServer.Player player = m_Game.Server.Players.Find(p => p.Name == name);
        Assert.NotNull(player);
        // Both the initGame and postInitGame requests must have been answered with 200 for this
        // player.
        Assert.True(m_Game.Logged("city.cityHandler.initGame [" + player.Id + "] -> 200"));
        Assert.True(m_Game.Logged("city.cityHandler.postInitGame [" + player.Id + "] -> 200"));
        // The gold label must equal the server amount formatted by FormatNumberKilo; up to 10 s is
        // allowed.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiComponents/mainGoldButton/m_GoldAmountLabel") == Utils.FormatNumberKilo((int)player.Data["gold"]["amount"]), 10f));
        Assert.False(string.IsNullOrEmpty(GameFixture.Text("GameManager/uiComponents/cityViewTopMenu/stoneLabel")));
        Assert.Equal("CastleBuildingName", GameFixture.Text("GameManager/uiWindows/cityView/tiles0/buildingName"));
        // The first tile's level text must match the level of the server's first building.
        Assert.Equal(player.Data["buildings"][0]["level"].ToString(), GameFixture.Text("GameManager/uiWindows/cityView/tiles0/level"));
    }

    [Fact]
    public void TheSameDeviceFindsItsPlayerAgain()
    {
        // A fresh folder named with a GUID in "N" format (32 hex digits, no hyphens) means the
        // first launch finds no saved preferences.
        string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(prefs);
        string name = UserNameShownByHost(prefs);
        Assert.StartsWith("Lord", name);
        // The second launch with the same folder must show the same name.
        Assert.Equal(name, UserNameShownByHost(prefs));
        lock (m_Game.ServerLog)
            Assert.Single(m_Game.ServerLog, line => line.StartsWith("new player") && line.EndsWith("(" + name + ")"));
    }

    // Starts the host as a player would, in a process of its own, and reads the name its city HUD shows.
    static string UserNameShownByHost(string prefs)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        // The host keeps its player preferences in the given folder, so both launches share them.
        start.Environment["PLAYERPREFS_DIR"] = prefs;
        using (Process host = Process.Start(start))
        {
            // Waits 4 seconds, prints the HUD, and quits; closing the input marks the end of the
            // script.
            host.StandardInput.Write("wait 4\nshow GameManager/uiComponents/cityViewTopMenu\nquit\n");
            host.StandardInput.Close();
            // Reading all output before WaitForExit keeps the host from blocking on a full output
            // pipe.
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            // Captures the quoted text after userNameLabel; with no match, Groups[1].Value is an
            // empty string.
            return Regex.Match(output, "userNameLabel \"([^\"]*)\"").Groups[1].Value;
        }
    }
}
