/*
 * Plays the Train onboarding end to end: it clears the saved completion key, activates the
 * tutorial object through the host, and steps through the barracks troop grid and train button,
 * checking which step objects are active. Completion shows as the preference key being written,
 * the tutorial tracking route in the server log, a recommended quest text and the promo pack. The
 * last lines undo these for later tests.
 */
using UnityEngine;
using Xunit;

// The Train tutorial (N17): its PlayMaker graph, from the panel switched on to the saved preference.
[Collection("game")]
public class TutorialTests
{
    const string Barracks = "GameManager/uiWindows/buildingDetails/detailsHolder/barracks/";
    const string Train = "GameManager/uiScripts/uiOnboardingHolder/Train";
    readonly GameFixture m_Game;

    public TutorialTests(GameFixture game)
    {
        m_Game = game;
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    [Fact]
    public void TrainTutorialOpensTheBarracksFollowsTheTrainingAndIsSaved()
    {
        // Waits for any earlier troop training to finish; the result is not asserted.
        m_Game.Host.RunUntil(() => !GameManager.isTrainingTroopsInProgress, 5f);
        UIWindow.ShowClean();
        // Without the completion key the tutorial runs again.
        PlayerPrefs.DeleteKey("onboardingTrainCompleted");
        m_Game.Host.Run(0.1f);
        // The host's reply to this activate command is expected to be empty.
        Assert.Equal("", m_Game.Host.Execute("activate " + Train));
        Assert.True(m_Game.Host.RunUntil(() => Active(Barracks + "grid/Troop Tier: 1 Type: 2"), 2f));
        // Another troop does not move the tutorial on; the first one does.
        m_Game.Host.Execute("click " + Barracks + "grid/Troop Tier: 1 Type: 2");
        // A fixed 0.2 s, since nothing should change after clicking the wrong troop.
        m_Game.Host.Run(0.2f);
        Assert.True(Active(Train + "/troopStep"));
        m_Game.Host.Execute("click " + Barracks + "grid/Troop Tier: 1 Type: 1");
        Assert.True(m_Game.Host.RunUntil(() => !Active(Train + "/troopStep"), 1f));
        m_Game.Host.Execute("click " + Barracks + "trainTroopsMenu/trainButton");
        // Training can take up to 8 s before the completion key is saved.
        Assert.True(m_Game.Host.RunUntil(() => PlayerPrefs.HasKey("onboardingTrainCompleted"), 8f));
        Assert.False(Active(Train + "/trainingStep"));
        Assert.True(UIOnboarding.IsOnboardCompleted());
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.trackingHandler.tutorial"), 2f));
        Assert.False(string.IsNullOrEmpty(GameFixture.Text("GameManager/uiComponents/highlightRecommendedQuest/description")));
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiWindows/promoDisplay/promopack5000"), 4f));
        // Leaves the game as it found it: no tutorial, no pack loaded, the promo hidden.
        m_Game.Host.Execute("call GameManager/uiWindows/promoDisplay Hide");
        // Clears the loaded packs and switches the tutorial off so other tests do not see them.
        IAPStoreManager.Instance.assetBundlePacks.Clear();
        GameHost.Find(Train).SetActive(false);
        PlayerPrefs.DeleteKey("onboardingTrainCompleted");
    }
}
