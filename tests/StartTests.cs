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
        Assert.True(m_Game.Logged("city.cityHandler.postInitGame [") && m_Game.Logged("] -> 200"));
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiComponents/cityViewTopMenu/stoneLabel") == "5K", 10f));
        string name = GameFixture.Text("GameManager/uiComponents/cityViewTopMenu/userNameLabel");
        Assert.Contains(m_Game.Server.Players, p => p.Name == name);
        Assert.Equal("500", GameFixture.Text("GameManager/uiComponents/mainGoldButton/m_GoldAmountLabel"));
        Assert.Equal("CastleBuildingName", GameFixture.Text("GameManager/uiWindows/cityView/tiles0/buildingName"));
        Assert.Equal("1", GameFixture.Text("GameManager/uiWindows/cityView/tiles0/level"));
    }
}
