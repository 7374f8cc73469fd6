/*
 * xUnit tests drive the running client through the shared GameFixture. Run sends text commands
 * (click, type, call, wait) to the host, and Until polls a condition with a time limit. Assertions
 * read both the client's UI objects and the fake server's player records and log. Several checks
 * count matching server log lines before an action and then wait for that count to grow, so a step
 * is judged only by a new exchange. Being in one xUnit collection, these tests run one at a time
 * against the same game and server.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// Shell, accounts, profile and settings: each test starts and ends logged in, in the city view.
[Collection("game")]
public class AccountTests
{
    /// <summary>
    /// Path prefixes are joined with child names into the slash-separated paths that GameHost.Find
    /// and the click, type and call commands take.
    /// </summary>
    const string Hud = "GameManager/uiComponents/";
    const string W = "GameManager/uiWindows/";
    const string Profile = W + "userProfile/";
    const string Modals = "GameManager/uiComponents/uiModalHolder/";
    const string More = W + "moreWindows/";
    const string Overlay = W + "signInOverlay/";
    const string Fb = "GameManager/uiModals/facebookModal";
    const string Prompt = "GameManager/uiModals/generalModalWithConfirmation";
    readonly GameFixture m_Game;

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one. Fake
    /// Facebook and Google Play users are cleared so no test inherits a linked sign-in, modals are
    /// hidden, and the city view is opened, with a short wait for it to settle.
    /// </summary>
    public AccountTests(GameFixture game)
    {
        m_Game = game;
        Facebook.Unity.FB.SetTestUser(null, null, null, null);
        GooglePlayGames.PlayGamesPlatform.TestUserId = null;
        UIModal.Instance.HideAll();
        GameManager.Instance.uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenCityView();
        Run("wait 0.3");
    }

    string Run(string command)
    {
        return m_Game.Host.Execute(command);
    }

    /// <summary>
    /// Gives back the bool from RunUntil instead of failing, which is why callers wrap it in
    /// Assert.True. The default limit is 5 seconds.
    /// </summary>
    bool Until(Func<bool> condition, float seconds = 5f)
    {
        return m_Game.Host.RunUntil(condition, seconds);
    }

    /// <summary>
    /// False both when no object has this path and when it or any ancestor is inactive.
    /// </summary>
    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Reads the current client user id on each access, so after a relogin into another account it
    /// finds that account. First throws if the server holds no such player.
    /// </summary>
    Player Me
    {
        get { return m_Game.Server.Players.First(p => p.Id == Game.Instance.User.Id); }
    }

    /// <summary>
    /// Matches text anywhere in a line, so a short pattern counts every line carrying it. The scan
    /// holds the log's lock.
    /// </summary>
    int Count(string text)
    {
        lock (m_Game.ServerLog)
            return m_Game.ServerLog.Count(line => line.Contains(text));
    }

    /// <summary>
    /// A baseline of server game starts, taken before a step that should cause a new login and
    /// compared in Relogged.
    /// </summary>
    int Inits()
    {
        return Count("city.cityHandler.postInitGame");
    }

    /// <summary>
    /// Needs the count to pass before within 20 s, and then the client to finish initialising
    /// within 5 s more. For example, with before = 2 a third matching line is required. The
    /// trailing wait runs even when a check fails.
    /// </summary>
    bool Answered(string text, int before)
    {
        bool ok = Until(() => Count(text) > before, 20f) && Until(() => !GameManager.isInitialising, 5f);
        Run("wait 0.3");
        return ok;
    }

    // Waits for one more game start than before, then for the condition.
    bool Relogged(int before, Func<bool> also = null)
    {
        // All conditions are polled together, so a new start is not enough while initialising is
        // still under way or also is still false.
        bool ok = Until(() => Inits() > before && GameManager.isGameInit && !GameManager.isInitialising && (also == null || also()), 20f);
        Run("wait 0.3");
        return ok;
    }

    void OpenOverlay()
    {
        OpenMore("connectivity");
        Run("click " + More + "connectivity/emailAccountButton");
        Run("wait 0.2");
    }

    // Runs a step while the server refuses the route with another code than 500.
    void Refused(string route, Action step)
    {
        // The original handler is saved first and put back in finally, so a failing assertion
        // inside step cannot leave the route refusing for later tests on the shared server. The
        // replacement ignores the player and the message.
        Func<Player, System.Text.Json.Nodes.JsonObject, System.Text.Json.Nodes.JsonObject> handler = m_Game.Server.Routes[route];
        m_Game.Server.Routes[route] = (p, msg) => new System.Text.Json.Nodes.JsonObject { ["code"] = 400 };
        try
        {
            step();
        }
        finally
        {
            m_Game.Server.Routes[route] = handler;
        }
    }

    void OpenMore(string view)
    {
        // The button is the view name plus Button; for example, "options" clicks
        // uiMoreMenu/optionsButton.
        Run("click GameManager/uiScripts/uiMoreMenu/" + view + "Button");
        Run("wait 0.2");
    }

    [Fact]
    public void SwitchingViewsSwapsTheMenusAndTheButton()
    {
        Run("call " + Hud + "switchViewButton SwitchGameView");
        if (!Until(() => Active(Hud + "kingdomViewTopMenu"), 2f))
            Run("call " + Hud + "switchViewButton SwitchGameView"); // a first tap over another window only goes back to the city
        // In the kingdom view the button is labelled with the view it leads back to.
        Assert.True(Until(() => Active(Hud + "kingdomViewTopMenu") && GameFixture.Text(Hud + "switchViewButton") == "City"));
        Assert.False(Active(Hud + "cityViewTopMenu"));
        Run("call " + Hud + "switchViewButton SwitchGameView");
        Assert.True(Until(() => Active(Hud + "cityViewTopMenu") && GameFixture.Text(Hud + "switchViewButton") == "Kingdom"));
    }

    [Fact]
    public void WindowsOpenOnTopAndGoBack()
    {
        Run("click " + Hud + "userAvatar");
        Assert.True(Until(() => Active(Profile)));
        Assert.Equal(Game.Instance.User.Name, GameFixture.Text(Profile + "profileNameLabel"));
        Run("click " + Profile + "changeAvatarButton");
        Assert.True(Until(() => Active(W + "selectUserAvatar") && !Active(Profile)));
        // GoBack reopens the window shown before the avatar picker, which is the profile.
        // ShowClean then closes it.
        UIWindow.GoBack();
        Assert.True(Active(Profile));
        UIWindow.ShowClean();
        Assert.False(Active(Profile));
    }

    [Fact]
    public void RenamingShowsTheNameEverywhereAndAShortNameIsRefused()
    {
        // Ticks modulo 100000 adds one to five digits, giving a name of 4 to 8 characters that
        // varies between runs.
        string name = "Ren" + DateTime.Now.Ticks % 100000;
        Run("click " + Profile + "changeNameButton");
        Assert.True(Until(() => Active(Modals + "changeNameModal")));
        Run("type " + Modals + "changeNameModal/nameInput " + name);
        // The counter shows typed length over 12; for example, "Ren4821" gives "7/12".
        Assert.Equal(name.Length + "/12", GameFixture.Text(Modals + "changeNameModal/charsLeftLabel"));
        Run("call " + Modals + "changeNameModal SubmitName");
        Assert.True(Until(() => GameFixture.Text(Hud + "cityViewTopMenu/userNameLabel") == name));
        Assert.Equal(name, GameFixture.Text(Profile + "profileNameLabel"));
        Assert.Equal(name, Me.Name);
        Assert.True(Until(() => !Active(Modals + "changeNameModal"), 4f));
        Run("click " + Profile + "changeNameButton");
        Assert.True(Until(() => Active(Modals + "changeNameModal")));
        // A two-character name must be refused and leave the server's name unchanged.
        Run("type " + Modals + "changeNameModal/nameInput ab");
        Run("call " + Modals + "changeNameModal SubmitName");
        Assert.True(Until(() => GameFixture.Text(Modals + "changeNameModal/statusLabel") == "This name can't be used."));
        Assert.Equal(name, Me.Name);
        UIModal.Instance.HideAll();
    }

    [Fact]
    public void TheOlderRenameFormMarksTheAnswer()
    {
        Run("click " + Hud + "userAvatar");
        Run("wait 0.2");
        Run("type " + Profile + "changeUserName/inputFieldLabel x");
        Run("call " + Profile + "changeUserName SubmitName");
        Assert.True(Until(() => GameHost.Find(Profile + "changeUserName/showNameIsAcceptedSprite").GetComponent<UISprite>().spriteName == "mark_x"));
        // One typed character leaves 11 of 12.
        Assert.Equal("Characters left: 11", GameFixture.Text(Profile + "changeUserName/charsLeftLabel"));
    }

    [Fact]
    public void PickingAFlagSetsTheCountry()
    {
        Run("click " + Profile + "changeFlagButton");
        Assert.True(Until(() => Active(Modals + "changeFlagModal/grid/France")));
        Run("click " + Modals + "changeFlagModal/grid/France");
        // The flag must reach both the server record and the client user.
        Assert.True(Until(() => (string)Me.User["countryCode"] == "FR" && Game.Instance.User.CountryCode == "FR"));
        Assert.True(Until(() => !Active(Modals + "changeFlagModal")));
    }

    [Fact]
    public void ChangingSideAndAvatarChangesTheHudAvatar()
    {
        Run("click " + Hud + "userAvatar");
        Run("wait 0.2");
        Run("click " + Profile + "changeSideButton");
        Assert.True(Until(() => Active(W + "selectPlayerSide")));
        Run("click " + W + "selectPlayerSide/southButton");
        // Picking south must store side 2 on the server and close the picker.
        Assert.True(Until(() => (int)Me.User["side"] == 2 && !Active(W + "selectPlayerSide")));
        Run("click " + Profile + "changeAvatarButton");
        Run("wait 0.2");
        Run("call " + W + "selectUserAvatar SelectAvatar 3");
        Run("click " + W + "selectUserAvatar/confirmButton");
        Assert.True(Until(() => (int)Me.User["avatarId"] == 3));
        // The expected HUD sprite combines side 2 and avatar 3.
        Assert.True(Until(() => GameHost.Find(Hud + "userAvatar").GetComponent<UISprite>().spriteName == "2_avatar_3"));
        UIWindow.ShowClean();
    }

    [Fact]
    public void MusicAndLanguageOptionsApply()
    {
        UIToggle snow = GameManager.Instance.uiScripts.uiOptions.miscOptions.snowFXToggle.toggle;
        // Each state is set directly and then the options view is reopened after visiting support,
        // so the toggle must read the flag every time it is shown.
        foreach (bool on in new[] { false, true })
        {
            GameManager.IsSnowFXOn = on;
            OpenMore("options");
            Assert.Equal(on, snow.value);
            OpenMore("support");
        }
        OpenMore("options");
        string music = More + "options/soundOptions/musicToggle";
        Run("click " + music);
        Assert.False(SoundManager.Instance.IsGameMusicOn);
        // With music off, the on-state sprite takes the toggle's disabled colour.
        Assert.Equal(GameHost.Find(music).GetComponent<UIToggleButtons>().disabledColor, GameHost.Find(music + "/onState").GetComponent<UISprite>().color);
        Run("click " + music);
        Assert.True(SoundManager.Instance.IsGameMusicOn);
        Run("click " + More + "options/languageSpanish");
        // The Spanish strings apply at once; reopening the view then checks the current-language
        // label.
        Assert.Equal("Tu nombre ha cambiado.", I2.Loc.ScriptLocalization.ChangeNameSuccessMessage);
        OpenMore("support");
        OpenMore("options");
        Assert.Equal("Español", GameFixture.Text(More + "options/languageOptions/currentLanguage"));
        // English is restored so later tests can read English texts.
        Run("click " + More + "options/languageEnglish");
        UIWindow.ShowClean();
    }

    [Fact]
    public void PushSettingsAreSavedWhenTheViewCloses()
    {
        OpenMore("pushSettings");
        Assert.True(Until(() => Active(More + "pushSettings/table/headerPrefab(Clone)/grid/8")));
        Run("click " + More + "pushSettings/table/headerPrefab(Clone)/grid/8");
        // Leaving the view is what saves the change, so the server's device state must then hold
        // setting 8 as off.
        OpenMore("support");
        Assert.True(Until(() => Me.State["device"] != null && (string)Me.State["device"]["pushNotificationSettings"]["8"] == "off"));
        Func<string> faq = () => string.Join("|", GameHost.Find(More + "support/faqGrid").GetComponentsInChildren<UILabel>(true).Select(l => l.text));
        // The result is ignored here; the next assertion reports the failure if the list never
        // fills.
        Until(() => faq().StartsWith("How do I build?|"));
        Assert.StartsWith("How do I build?|Tap an empty tile", faq());
        UIWindow.ShowClean();
    }

    [Fact]
    public void SigningOutAsksToSignInAndTheEmailAccountComesBack()
    {
        int id = Game.Instance.User.Id;
        // Built from the user id, so each run's account has its own email.
        string email = "lord" + id + "@example.com";
        OpenOverlay();
        Assert.True(Active(Overlay + "signIn"));
        Run("type " + Overlay + "signIn/email " + email);
        Run("type " + Overlay + "signIn/password pw" + id);
        int inits = Inits();
        Run("click " + Overlay + "signIn/createAccountButton");
        Assert.True(Relogged(inits, () => Me.Email == email));
        OpenOverlay();
        // Counted before logging out, so Answered waits for a fresh matching line.
        int signIns = Count("-> 1004");
        Run("click " + Overlay + "logOutButton");
        Assert.True(Answered("-> 1004", signIns) && Active(Overlay + "signIn"));
        // A cancelled Facebook login asks to sign in again at once.
        signIns = Count("-> 1004");
        Run("click " + Overlay + "facebookButton");
        Assert.True(Until(() => Count("-> 1004") > signIns) && Answered("-> 1004", signIns) && Active(Overlay + "signIn"));
        Run("click " + Overlay + "signIn/forgotPasswordButton");
        Assert.True(Until(() => m_Game.Logged("password reset mail to " + email)));
        // A wrong password must produce a new "-> 1003" line and the error text.
        Run("type " + Overlay + "signIn/password wrong");
        int refusals = Count("-> 1003");
        Run("click " + Overlay + "signIn/signInButton");
        Assert.True(Answered("-> 1003", refusals));
        Assert.Equal("InvalidLoginCredentials", GameFixture.Text(Overlay + "signIn/errorLabel"));
        // Asking to create an account again while signed out must show this error.
        Run("click " + Overlay + "signIn/createAccountButton");
        Assert.True(Until(() => GameFixture.Text(Overlay + "signIn/errorLabel") == "not logged in"));
        // The right password must bring back the same account.
        Run("type " + Overlay + "signIn/password pw" + id);
        inits = Inits();
        Run("click " + Overlay + "signIn/signInButton");
        Assert.True(Relogged(inits, () => Game.Instance.User.Id == id && !Active(Overlay + "signIn")));
    }

    [Fact]
    public void FacebookLinksAndAnotherGameCanSwitchToIt()
    {
        int id = Game.Instance.User.Id;
        string fb = "fb" + id;
        Facebook.Unity.FB.SetTestUser(fb, "Arthur", null, null);
        OpenMore("connectivity");
        Run("click " + More + "connectivity/facebookOptions/loggedOutState/connectButton");
        Assert.True(Until(() => Active(Fb + "/container/introView")));
        // A link refused with another code than 500 fails.
        Refused("city.facebookHandler.connect", () =>
        {
            Run("call " + Fb + " IntroButtonOnClick");
            Assert.True(Until(() => Active(Fb + "/container/failedConnectView")));
        });
        // After the refused link, the client must not count as Facebook-authenticated.
        Assert.False(AccountManager.IsFbAuthentificated);
        Run("call " + Fb + " IntroButtonOnClick");
        Assert.True(Until(() => Active(Fb + "/container/succesfulConnectView") && Me.FacebookId == fb));
        Run("click " + Fb + "/closeButton");
        OpenMore("connectivity");
        Assert.Equal("You are logged in as Arthur", GameFixture.Text(More + "connectivity/facebookOptions/loggedInUserName"));
        Facebook.Unity.FB.LogOut();
        OpenOverlay();
        int inits = Inits();
        Run("click " + Overlay + "newAccountButton");
        // A new account gets another id, so the Facebook id is now linked to a different account
        // than the one in use.
        Assert.True(Relogged(inits, () => Game.Instance.User.Id != id));
        Facebook.Unity.FB.LogInWithReadPermissions(null, null); // already signed in to Facebook when connecting
        OpenMore("connectivity");
        Run("click " + More + "connectivity/facebookOptions/loggedOutState/connectButton");
        Assert.True(Until(() => Active(Fb + "/container/introView")));
        Run("call " + Fb + " IntroButtonOnClick");
        // Since the Facebook id belongs to the first account, the modal offers to switch to it and
        // shows that account's name.
        Assert.True(Until(() => Active(Fb + "/container/selectAccountView")));
        Assert.Equal(m_Game.Server.FindPlayer(id).Name, GameFixture.Text(Fb + "/fbSelectAccountView/facebookName"));
        Run("call " + Fb + " SelectFacebookAccountOnClick");
        Refused("city.facebookHandler.selectAccount", () =>
        {
            Run("call " + Fb + " ConfirmOnClick");
            Assert.True(Until(() => Active(Fb + "/container/failedConnectView")));
        });
        // After the refused switch, the flow is restarted from the intro view.
        Run("call " + Fb + " IntroButtonOnClick");
        Assert.True(Until(() => Active(Fb + "/container/selectAccountView")));
        Run("call " + Fb + " SelectFacebookAccountOnClick");
        inits = Inits();
        Run("call " + Fb + " ConfirmOnClick");
        // Confirming must log back into the account that owns the Facebook link.
        Assert.True(Relogged(inits, () => Game.Instance.User.Id == id));
        UIModal.Instance.HideAll();
    }

    [Fact]
    public void GooglePlaySignInLinksAndLogsIn()
    {
        int id = Game.Instance.User.Id;
        GooglePlayGames.PlayGamesPlatform.TestUserId = "gp" + id;
        OpenMore("connectivity");
        Run("click " + More + "connectivity/googlePlayOptions/loggedOutState/connectButton");
        Assert.True(Until(() => Active("GameManager/uiModals/GooglePlayModal/container/introView")));
        Refused("city.googlePlayHandler.connect", () =>
        {
            Run("click GameManager/uiModals/GooglePlayModal/container/introView/signInButton");
            Assert.True(Until(() => GameFixture.Text("UINotification/titleLabel") == I2.Loc.ScriptLocalization.FailedConnectedGooglePlay));
        });
        // The refused link must leave no Google Play id on the server and no sign-in on the
        // client.
        Assert.True(Me.GooglePlayId == null && !AccountManager.IsGPAuthentificated);
        OpenMore("connectivity");
        Run("click " + More + "connectivity/googlePlayOptions/loggedOutState/connectButton");
        Assert.True(Until(() => Active("GameManager/uiModals/GooglePlayModal/container/introView")));
        Run("click GameManager/uiModals/GooglePlayModal/container/introView/signInButton");
        Assert.True(Until(() => Me.GooglePlayId == "gp" + id && AccountManager.IsGPAuthentificated));
        Run("click GameManager/uiModals/GooglePlayModal/closeButton");
        OpenOverlay();
        int signIns = Count("-> 1004");
        Run("click " + Overlay + "logOutButton");
        // After logging out, the overlay must offer the Google button for signing back in.
        Assert.True(Answered("-> 1004", signIns) && Active(Overlay + "googleButton"));
        int inits = Inits();
        Run("click " + Overlay + "googleButton");
        Assert.True(Relogged(inits, () => Game.Instance.User.Id == id));
    }

    [Fact]
    public void MaintenanceAndUpdateAnswersOfTheGate()
    {
        m_Game.Server.GateCode = 2001;
        GameManager.Instance.InitGame();
        // Per this test, gate code 2001 leads to the maintenance window.
        Assert.True(Until(() => Active(W + "maintenance") && !GameManager.isInitialising, 10f));
        m_Game.Server.GateCode = 2003;
        GameManager.Instance.InitGame();
        // Gate code 2003 leads to the update prompt instead.
        Assert.True(Until(() => Active(Prompt) && !GameManager.isInitialising, 10f));
        Assert.Equal("UpdateAvailableTitle", GameFixture.Text(Prompt + "/headerLabel"));
        // The code is reset before the last start so that it and later tests reach the game
        // normally.
        m_Game.Server.GateCode = 0;
        UIModal.Instance.HideAll();
        int inits = Inits();
        GameManager.Instance.InitGame();
        Assert.True(Relogged(inits, () => !Active(W + "maintenance")));
    }

    [Fact]
    public void AKickedPlayerTriesAgain()
    {
        // A daily reward is waiting: its modal shows over the city after the new login.
        Player me = m_Game.Server.FindPlayer(Game.Instance.User.Id);
        // The player's data is edited under the same lock object that the record is locked with.
        lock (me)
            me.Data["dailyBonus"]["available"] = true;
        PlayerPrefs.SetInt("playerSideSelectionDisplayed", 1);
        m_Game.Server.Kick(Game.Instance.User.Id.ToString());
        Assert.True(Until(() => Active("GameManager/uiModals/uiKickedFromServer")));
        int inits = Inits();
        Run("call GameManager/uiModals/uiKickedFromServer TryAgain");
        // The modal must close at once, before the new login completes.
        Assert.False(Active("GameManager/uiModals/uiKickedFromServer"));
        // A relogin counts only once the server again holds a session for the user.
        Assert.True(Relogged(inits, () => m_Game.Server.Players.Any(p => p.Id == Game.Instance.User.Id && p.Session != null)));
        Assert.True(Active(W + "dailyRewardsModal") && Active(W + "cityView"));
        UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
    }

    [Fact]
    public void TooLittleGoldAsksToBuyAndTheGoldButtonOpensTheStore()
    {
        // Asking for one more than the current gold must fail and raise the prompt.
        Assert.False(GameManager.Instance.CheckIfEnoughGoldAvailable((int)Game.Instance.GoldAmount + 1));
        Assert.True(Until(() => Active(Prompt)));
        Assert.Equal("NotEnoughGold", GameFixture.Text(Prompt + "/headerLabel"));
        Run("click " + Prompt + "/cancelButton");
        Assert.True(Until(() => !Active(Prompt)));
        Run("click " + Hud + "mainGoldButton");
        // The store must open and the server must log the store tracking call.
        Assert.True(Until(() => Active(W + "store") && m_Game.Logged("city.trackingHandler.store")));
        UIWindow.ShowClean();
    }

    [Fact]
    public void AStuckLoaderUnblocksItself()
    {
        GameManager.Instance.BlockUI();
        Assert.True(Active(Hud + "fullScreenPreloader"));
        // No unblock call is made, so the preloader must hide itself within 17 s.
        Assert.True(Until(() => !Active(Hud + "fullScreenPreloader"), 17f));
    }

    [Fact]
    public void PowerAndCoordinatesAreShown()
    {
        System.Text.Json.Nodes.JsonObject power = new System.Text.Json.Nodes.JsonObject();
        power["power"] = 12345;
        m_Game.Server.Push(Me, "onRefreshPower", power);
        // 12345 must be shown with a thousands separator.
        Assert.True(Until(() => GameFixture.Text(Hud + "headerPowerLabel") == "12,345"));
        GameManager.Instance.uiScripts.uiKingdomViewTopMenu.coordinatesNotification.ShowCoordinatesNotification("1", "10", "20");
        // The three arguments fill the S, X and Y fields in that order.
        Assert.Equal("S: 1   X: 10   Y: 20", GameFixture.Text(Hud + "kingdomViewTopMenu/coordinatesNotification"));
    }
}
