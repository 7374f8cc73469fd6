/*
 * Covers more reward screens: gold gifted to and received from Facebook friends, inviting friends,
 * referral reward tiers and referrer details, and the event windows. Tests share the "game"
 * collection's GameFixture, so they drive the same client and server, using small helpers that
 * wrap RunUntil and Execute and read the server's player and log under locks. SignInWithAFriend
 * gives both the client's Facebook SDK test user and the server player a Facebook identity and
 * keeps the old id in m_FbId. Dispose logs out of Facebook, puts that id back and closes windows,
 * and several tests also restore the client lists or server Data they changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;
using I2.Loc;
using Facebook.Unity;
using Xunit;

[Collection("game")]
public class RewardsMoreTests : IDisposable
{
    const string W = "GameManager/uiWindows/";
    readonly GameFixture m_Game;
    /// <summary>
    /// The player's FacebookId from before SignInWithAFriend changed it; it stays null when a test
    /// never signs in, and Dispose restores it only when it is set.
    /// </summary>
    string m_FbId;

    public RewardsMoreTests(GameFixture game)
    {
        m_Game = game;
    }

    public void Dispose()
    {
        // Facebook state is cleared after every test, including tests that never signed in.
        FB.LogOut();
        FB.SetTestUser(null, null, null, null);
        AccountManager.IsFbAuthentificated = false;
        Game.Instance.FBUserName = string.Empty;
        if (m_FbId != null)
            lock (Me)
                Me.FacebookId = m_FbId;
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        m_Game.Host.Run(0.1f);
    }

    bool Until(Func<bool> condition, float seconds)
    {
        return m_Game.Host.RunUntil(condition, seconds);
    }

    void Do(string command)
    {
        m_Game.Host.Execute(command);
    }

    static UIWindows Wins
    {
        get { return GameManager.Instance.uiWindows; }
    }

    static UIScripts Ui
    {
        get { return GameManager.Instance.uiScripts; }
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

    // Signs me in to the Facebook stand-in with one friend who plays the game.
    GameServer.Player SignInWithAFriend()
    {
        // Reuses any existing "fb-pal-" player other than me and logs in a new one only when none
        // exists, so repeated tests don't keep adding players.
        GameServer.Player friend = m_Game.Server.Players.FirstOrDefault(p => p.FacebookId != null && p.FacebookId.StartsWith("fb-pal-") && p != Me);
        if (friend == null)
        {
            Pomelo.DotNetClient.PomeloClient client = new Pomelo.DotNetClient.PomeloClient("127.0.0.1", m_Game.Server.ConnectorPort);
            ManualResetEventSlim done = new ManualResetEventSlim();
            string device = "fb-pal-" + Guid.NewGuid();
            SimpleJson.JSONClass entry = new SimpleJson.JSONClass();
            entry.Add("newUid", device);
            // Only the entry request is sent, which is enough to create the player; its Facebook
            // id is set after it is found by device id.
            client.Connect(_ => client.request("connector.entryHandler.entry", entry, r => done.Set()));
            Assert.True(done.Wait(5000));
            client.disconnect();
            friend = m_Game.Server.Players.Find(p => p.DeviceId == device);
            friend.FacebookId = "fb-pal-" + friend.Id;
        }
        // Clearing the friend's received gifts makes Received start from zero.
        lock (friend)
            friend.Data.Remove("fbGoldReceived");
        lock (Me)
        {
            // Saves the old id for Dispose, gives me a per-player Facebook id, and clears goldSent
            // so gifting is allowed again today.
            m_FbId = Me.FacebookId;
            Me.FacebookId = "fb-me-" + Me.Id;
            Me.Data.Remove("goldSent");
        }
        // The SDK test user has the one playing friend and no friends to invite.
        FB.SetTestUser(Me.FacebookId, "Me", new Dictionary<string, string> { { friend.FacebookId, friend.Name } }, new Dictionary<string, string>());
        AccountManager.IsFbAuthentificated = true;
        return friend;
    }

    /// <summary>
    /// A missing or non-array fbGoldReceived counts as zero gifts.
    /// </summary>
    int Received(GameServer.Player friend)
    {
        lock (friend)
            return (friend.Data["fbGoldReceived"] as JsonArray ?? new JsonArray()).Count;
    }

    static string Toast
    {
        get { return GameFixture.Text("UINotification/messageLabel"); }
    }

    /// <summary>
    /// Counts successful getGoldSent calls for me in the server log; comparing the count before and
    /// after shows whether a window made a new request.
    /// </summary>
    int GoldSentAsked()
    {
        lock (m_Game.ServerLog)
            return m_Game.ServerLog.Count(l => l.StartsWith("city.facebookHandler.getGoldSent [" + Me.Id + "] -> 200"));
    }

    [Fact]
    public void GoldIsGiftedToAllFriendsThenInvitingIsOffered()
    {
        GameServer.Player friend = SignInWithAFriend();
        FB.LogInWithReadPermissions(null, null);
        m_Game.Host.Run(0.1f);
        // Taken before the window opens, so the wait below sees the request made by opening the
        // collect window.
        int asked = GoldSentAsked();
        UIWindow.ShowClean(Wins.collectGold);
        Assert.True(Until(() => GoldSentAsked() > asked, 2f));
        m_Game.Host.Run(0.1f);
        Do("call " + W + "collectGold GiftAll");
        // Gifting to all friends must record entries in my goldSent on the server and show the
        // sent toast.
        Assert.True(Until(() => { lock (Me) return (Me.Data["goldSent"] as JsonArray)?.Count > 0; }, 2f));
        Assert.True(Until(() => Toast == ScriptLocalization.GoldGiftSentNotificationsMessage, 2f));
        // After everyone has been gifted, the invite button takes the place of the gift-all
        // button.
        Assert.True(Active(W + "collectGold/inviteFriendsButton"));
        Assert.False(Active(W + "collectGold/giftAllButton"));
    }

    [Fact]
    public void GoldIsGiftedToOneFriendOnceADayAndTheRowCountsDown()
    {
        GameServer.Player friend = SignInWithAFriend();
        UIGoldMineWindow mine = Ui.uiGoldMineWindow;
        const int tile = 45; // a gold mine, whose details are the friends' gold window
        // Writes the building on the server and pushes onFinishUpgrade so the client creates the
        // tile without an upgrade.
        lock (Me)
            Me.Data["buildings"][tile] = new JsonObject { ["type"] = 15, ["level"] = 1 };
        m_Game.Server.Push(Me, "onFinishUpgrade", new JsonObject { ["tile_id"] = tile, ["type"] = 15, ["level"] = 1 });
        Assert.True(Until(() => GameManager.buildingTiles[tile] != null, 2f));
        // The city view must be open for the tile to be clicked.
        GameManager.Instance.uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenCityView();
        m_Game.Host.Run(0.3f);
        Do("click " + W + "cityView/tiles" + tile);
        Assert.True(Until(() => mine.gameObject.activeInHierarchy, 2f));
        UIFBFriendListing row = null;
        // The row is assigned inside the wait, so it holds the first friend listing once one
        // appears.
        Assert.True(Until(() => (row = mine.GetComponentsInChildren<UIFBFriendListing>().FirstOrDefault()) != null, 3f));
        // Each row's object is named by an underscore plus the friend's name.
        Assert.Equal("_" + friend.Name, row.name);
        row.helpButton.SendMessage("OnClick");
        Assert.True(Until(() => Received(friend) == 1, 2f));
        Assert.True(Until(() => GameFixture.Text("UINotification/titleLabel") == ScriptLocalization.GoldGiftSentNotificationTitle, 2f));
        // After a gift, the row counts down a full day.
        Assert.StartsWith("23:59:", row.timeLeft.text);
        // A second gift on the same day is refused with the gold mine error, and the friend still
        // holds one gift.
        mine.GiftAll();
        Assert.True(Until(() => Toast == ScriptLocalization.GoldMineErrorMessage, 2f));
        Assert.Equal(1, Received(friend));
    }

    [Fact]
    public void EachFriendsGiftIsListedWithItsSenderAndExpiry()
    {
        GameServer.Player friend = SignInWithAFriend();
        // Cleared so the client's list holds only this test's gift.
        GameManager.Instance.fbGoldReceived.Clear();
        lock (friend)
            Assert.Equal(200, (int)m_Game.Server.Routes["city.facebookHandler.sendGold"](friend, new JsonObject { ["fbUsers"] = new JsonArray(Me.FacebookId), ["fbName"] = friend.Name })["code"]);
        Assert.True(Until(() => GameManager.Instance.fbGoldReceived.Count == 1, 2f));
        FB.LogInWithReadPermissions(null, null);
        UIWindow.ShowClean(Wins.collectGold);
        UIReceivedGoldListing row = null;
        // Waits until the row's title has text, not just until the row exists.
        Assert.True(Until(() => (row = Ui.uiCollectGold.receivedGoldListings.FirstOrDefault()) != null && row.title.text != "", 3f));
        // The localized text has {FRIEND_NAME} replaced by the sender's name, and the expiry shows
        // a day-long countdown after a colour tag.
        Assert.Equal(ScriptLocalization.FriendSentGold.Replace("{FRIEND_NAME}", friend.Name), row.title.text);
        Assert.StartsWith(ScriptLocalization.ExpiresIn + ": [FAFBAA]23:59:", row.expireStatus.text);
        // Removes this test's gift from both lists and from the server record.
        GameManager.Instance.fbGoldReceived.Clear();
        Ui.uiCollectGold.receivedGoldListings.Clear();
        lock (Me)
            Me.Data.Remove("fbGoldReceived");
    }

    [Fact]
    public void FacebookFriendsAreSearchedAndInvitedOnce()
    {
        SignInWithAFriend();
        // Replaces the test user with no playing friends and two invitable ones, so the overlay
        // lists exactly two rows.
        FB.SetTestUser(Me.FacebookId, "Me", null, new Dictionary<string, string> { { "inv-1", "Ann Lee" }, { "inv-2", "Bob Ray" } });
        UIFacebookInviteFriends invite = Ui.uiFacebookInviteFriends;
        const string O = W + "inviteFriendsOverlay/";
        UIWindow.ShowClean(Wins.collectGold);
        Do("call " + W + "collectGold OpenFriendsNotPlaying");
        Assert.True(Until(() => invite.grid.transform.childCount == 2, 2f));
        m_Game.Host.Run(0.1f);
        // Toggling selects every friend, giving "Invite 2 / 2 friends".
        Do("call " + O + " ToggleSelectedFriends");
        Assert.Equal("Invite 2 / 2 friends", invite.friendsInvited.text);
        // The search hides rows whose names don't match; the invite still goes to both selected
        // friends.
        Do("type " + O + "searchFriendInput ann");
        Assert.True(Active(O + "grid/Ann Lee"));
        Assert.False(Active(O + "grid/Bob Ray"));
        Do("click " + O + "inviteButton");
        // Both tokens must reach the client list, and the server must log the invite request.
        Assert.True(Until(() => Game.Instance.FacebookInvitedTokens.Count == 2 && m_Game.Logged("logInviteRequest [" + Me.Id + "] -> 200"), 2f));
        Assert.True(Until(() => !Active(W + "inviteFriendsOverlay"), 1f));
        lock (Me)
            Assert.Equal("[\"inv-1\",\"inv-2\"]", Me.Data["facebookInviteTokens"].ToJsonString());
        // Reopening lists nobody, since both friends are already invited, and the preloader must
        // be hidden.
        UIWindow.ShowClean(Wins.inviteFriendsOverlay);
        Assert.True(Until(() => invite.grid.transform.childCount == 0 && !invite.preloader.activeSelf, 2f));
        Game.Instance.FacebookInvitedTokens.Clear();
        lock (Me)
            Me.Data.Remove("facebookInviteTokens");
    }

    [Fact]
    public void EveryReferralRewardTierIsListed()
    {
        const string R = W + "moreWindows/windows/referAFriend/";
        Do("click GameManager/uiScripts/uiMoreMenu/referAFriendButton");
        Do("click " + R + "rewardTiersButton");
        UIReferralRewardsOverlay overlay = GameHost.Find(R + "referralRewards").GetComponent<UIReferralRewardsOverlay>();
        // The table has one row per entry in the client's ReferralRewards.
        Assert.True(Until(() => overlay.gameObject.activeInHierarchy && overlay.table.transform.childCount == Game.Instance.ReferralRewards.Count, 2f));
        // Row "5" shows "200 Gold" as its first prize.
        Assert.Equal("200 Gold", overlay.table.transform.Find("5").GetComponentsInChildren<UIGameEventLeaderboardsPrizeDisplay>()[0].prizeName.text);
        overlay.gameObject.SetActive(false);
    }

    [Fact]
    public void MyReferrerAndTheCastleLevelFiveRewardsAreShown()
    {
        const string R = W + "moreWindows/windows/referAFriend/";
        lock (Me)
        {
            // The server record and the client's ReferrerDetails get the same data, converted
            // through JSON text between the two JSON libraries.
            Me.Data["referrer"] = new JsonObject { ["id"] = 2001, ["name"] = "Wolfgang", ["allianceAcronym"] = "IWF", ["castle"] = new JsonObject { ["level"] = 4 } };
            Game.Instance.ReferrerDetails = SimpleJson.JSON.Parse(Me.Data["referrer"].ToJsonString());
        }
        Do("click GameManager/uiScripts/uiMoreMenu/referAFriendButton");
        Assert.True(Until(() => Active(R + "withReferrerState"), 2f));
        UIReferAFriend refer = Ui.uiMoreWindows.GetComponentInChildren<UIReferAFriend>();
        // The alliance acronym appears in angle brackets before the name.
        Assert.Equal("<IWF>Wolfgang", refer.referrerState.playerName.text);
        Assert.Equal("Castle Level: 4", refer.referrerState.castleLevel.text);
        // The castle level five rewards show "200 Gold" and two items in the reward grid.
        Assert.True(Until(() => refer.goldRewardValue == "200 Gold", 1f));
        Assert.Equal(2, refer.rewardGrid.transform.childCount);
        Game.Instance.ReferrerDetails = null;
        lock (Me)
            Me.Data.Remove("referrer");
    }

    [Fact]
    public void PastEventsAreListedWithTheirWinners()
    {
        Do("click GameManager/uiScripts/uiMoreMenu/eventsButton");
        // The "2d" prefix checked next depends on the events seeded in the fixture.
        Assert.True(Until(() => (GameFixture.Text(W + "moreWindows/windows/events/userEventTimeLeftLabel") ?? "").StartsWith(ScriptLocalization.EndsIn + " "), 2f));
        Assert.StartsWith(ScriptLocalization.EndsIn + " 2d ", GameFixture.Text(W + "moreWindows/windows/events/kvkEventTimeLeftLabel"));
        Do("click " + W + "moreWindows/windows/events/userEventButton");
        Assert.True(Until(() => Active(W + "eventWindow/historyButton"), 2f));
        Do("click " + W + "eventWindow/historyButton");
        UIEventHistory history = GameHost.Find(W + "eventHistory").GetComponent<UIEventHistory>();
        Assert.True(Until(() => history.gameObject.activeInHierarchy && !history.preloader.activeSelf, 2f));
        Assert.True(history.holderTable.transform.childCount > 1);
        // The top player by power, with a missing power counted as 0, must appear among the
        // history's labels.
        string top = m_Game.Server.Players.OrderByDescending(x => double.Parse(x.User["power"]?.ToJsonString() ?? "0")).First().Name;
        Assert.Contains(history.holderTable.GetComponentsInChildren<UILabel>(), l => l.text.Contains(top));
    }

    [Fact]
    public void TheLiveEventShowsItsCountdownPointsAndPrizes()
    {
        // A UTC timestamp format ending in a literal Z.
        const string D = "yyyy-MM-ddTHH:mm:ss.fffZ";
        // The event started an hour ago and ends in a day, so its time left starts with 23:59, and
        // 1234 points show as "1,234".
        SimpleJson.JSONNode json = SimpleJson.JSON.Parse("{\"type\":\"train\",\"difficulty\":\"1\",\"startAt\":\"" + DateTime.UtcNow.AddHours(-1).ToString(D) + "\",\"finishAt\":\"" + DateTime.UtcNow.AddDays(1).ToString(D) + "\",\"points\":1234,\"howToEarnPoints\":{\"train\":5},\"prizesTop100\":{\"1\":[{\"id\":\"2\",\"amount\":3}]},\"prizes\":[]}");
        UserGameEvent live = new UserGameEvent(json);
        // Keeps the fixture's events so they can be put back after the live event replaces them.
        List<GameEvent> given = Game.Instance.GameEvents.ToList();
        Game.Instance.GameEvents.Clear();
        Game.Instance.GameEvents.Add(live);
        UIGameEventWindow window = Ui.uiGameEvent;
        window.ShowUserEvent();
        m_Game.Host.Run(0.1f);
        Assert.Equal(live.Title, window.title.text);
        Assert.Equal("1,234", window.points.text);
        Assert.StartsWith(ScriptLocalization.EndsIn + " 23:59:", window.timeLeft.text);
        Assert.Equal("train: 5", window.howToEarnPoints.text);
        // The prizes window titles itself from the event and lists a row for first place.
        window.prizesButton.SendMessage("OnClick");
        m_Game.Host.Run(0.1f);
        UIGameEventLeaderboardPrizes prizes = Ui.uiGameEventLeaderboardPrizes;
        Assert.Equal(live.Title, prizes.title.text);
        Assert.NotNull(prizes.table.transform.Find("1"));
        Game.Instance.GameEvents.Clear();
        Game.Instance.GameEvents.AddRange(given);
    }
}
