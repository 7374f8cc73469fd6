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
        GameServer.Player player = m_Game.Server.Players.Find(p => p.Name == name);
        Assert.NotNull(player);
        Assert.True(m_Game.Logged("city.cityHandler.initGame [" + player.Id + "] -> 200"));
        Assert.True(m_Game.Logged("city.cityHandler.postInitGame [" + player.Id + "] -> 200"));
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiComponents/mainGoldButton/m_GoldAmountLabel") == Utils.FormatNumberKilo((int)player.Data["gold"]["amount"]), 10f));
        Assert.False(string.IsNullOrEmpty(GameFixture.Text("GameManager/uiComponents/cityViewTopMenu/stoneLabel")));
        Assert.Equal("CastleBuildingName", GameFixture.Text("GameManager/uiWindows/cityView/tiles0/buildingName"));
        Assert.Equal(player.Data["buildings"][0]["level"].ToString(), GameFixture.Text("GameManager/uiWindows/cityView/tiles0/level"));
    }
}
