/*
 * Drives the running game client through GameHost commands (click, call, type) against an
 * in-process GameServer to check daily rewards, the secret gift, VIP activation, leaderboards,
 * referrals and gold sent by Facebook friends. Each test reads or edits the server-side player
 * record found by the client's user id, locking that record around its Data, then uses RunUntil to
 * wait for the client UI or the server state to catch up. Tests share one GameFixture through the
 * "game" xUnit collection, so they run one after another on the same client and server. Dispose
 * closes windows and modals after each test, and Friend logs extra players in over connections of
 * their own.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using SimpleJson;
using UnityEngine;
using Xunit;

[Collection("game")]
public class RewardTests : IDisposable
{
    /// <summary>
    /// Scene-path prefixes passed to GameHost.Find and Execute; Daily addresses the children of the
    /// daily rewards modal.
    /// </summary>
    const string W = "GameManager/uiWindows/";
    const string Daily = W + "dailyRewardsModal/";
    readonly GameFixture m_Game;

    public RewardTests(GameFixture game)
    {
        m_Game = game;
    }

    // Each test leaves the city view as it found it: windows and modals closed.
    public void Dispose()
    {
        // Modals are hidden before ShowClean resets the windows, and the short Run lets the host
        // process both before the next test starts.
        UIModal.Instance.HideAll();
        UIWindow.ShowClean();
        m_Game.Host.Run(0.1f);
    }

    /// <summary>
    /// The server's record for the signed-in client, looked up again on every access; tests lock on
    /// it before they read or write its Data.
    /// </summary>
    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// Returns false rather than throwing when the path finds nothing; an object that exists but
    /// sits under an inactive parent also counts as inactive.
    /// </summary>
    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Gives 0 when the player has no entry for the item; otherwise parses the entry's JSON text,
    /// so a non-integer value would make long.Parse throw.
    /// </summary>
    long Owned(string item)
    {
        lock (Me)
            return Me.Data["items"][item] == null ? 0 : long.Parse(Me.Data["items"][item].ToJsonString());
    }

    // A new day: the server offers the daily reward again and the client knows it (as after a new initGame).
    void OpenDailyReward(bool available = true)
    {
        // The server's flag decides whether a claim succeeds, while the client flag below is
        // always set to true, so passing false shows the modal for a bonus that the server will
        // refuse.
        lock (Me)
            Me.Data["dailyBonus"]["available"] = available;
        Game.Instance.isDailyBonusAvailable = true;
        // Hides the modal first, so ShowDailyRewardModal opens it from a closed state; the wait
        // below fails the test if the day 1 tile is not shown within 2 seconds.
        UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
        GameManager.Instance.ShowDailyRewardModal();
        Assert.True(m_Game.Host.RunUntil(() => Active(Daily + "grid/Day: 1"), 2f));
    }

    [Fact]
    public void DailyRewardIsClaimedFromTheDayTileAndTheModalCloses()
    {
        OpenDailyReward();
        // The count is read after the modal opens, so the +1 check below is relative to whatever
        // earlier tests left on the server.
        long food = Owned("2");
        Assert.Equal("Day 1", GameFixture.Text(Daily + "grid/Day: 1/dayLabel"));
        // Only day 1 is claimable; the next day's tile shows its lock.
        Assert.True(Active(Daily + "grid/Day: 2/rewardLock"));
        m_Game.Host.Execute("click " + Daily + "grid/Day: 1");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 1, 2f));
        Assert.True(m_Game.Host.RunUntil(() => Active(Daily + "grid/Day: 1/rewardCollected"), 2f));
        // A single claim marks the tile as collected without the doubled text that the video ad
        // path shows.
        Assert.False(Active(Daily + "grid/Day: 1/rewardCollectedDoubleText"));
        // The modal closes by itself after the claim; it gets up to 4 seconds.
        Assert.True(m_Game.Host.RunUntil(() => !Active(W + "dailyRewardsModal"), 4f));
    }

    [Fact]
    public void DailyRewardIsCollectedOnClose()
    {
        OpenDailyReward();
        long food = Owned("2");
        // "call" invokes the named method on the modal's component; closing through this method
        // also claims the reward.
        m_Game.Host.Execute("call " + W + "dailyRewardsModal CloseAndCollectDailyReward");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 1 && !Game.Instance.isDailyBonusAvailable, 2f));
        // The server log line with status 200 confirms the collectDailyBonus route ran for this
        // player.
        Assert.True(m_Game.Logged("collectDailyBonus [" + Me.Id + "] -> 200"));
    }

    [Fact]
    public void VideoAdDoublesTheDailyReward()
    {
        OpenDailyReward();
        long food = Owned("2");
        // Watching the ad claims twice the normal amount: the count must rise by 2, and the tile
        // must show the doubled text.
        m_Game.Host.Execute("click " + Daily + "twoButtons/Video Ad Button");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 2, 3f));
        Assert.True(m_Game.Host.RunUntil(() => Active(Daily + "grid/Day: 1/rewardCollectedDoubleText"), 2f));
    }

    [Fact]
    public void LikingThePageDoublesTheDailyRewardWhenTheModalReopens()
    {
        OpenDailyReward();
        long food = Owned("2");
        // Liking only stores a PlayerPrefs key; the doubled claim happens when the modal opens
        // again, and the key is removed afterwards.
        m_Game.Host.Execute("call " + W + "dailyRewardsModal LikeDailyReward");
        Assert.True(PlayerPrefs.HasKey("dailyRewardLike"));
        OpenDailyReward();
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 2, 3f));
        Assert.True(m_Game.Host.RunUntil(() => !PlayerPrefs.HasKey("dailyRewardLike"), 2f));
    }

    [Fact]
    public void DailyRewardAlreadyCollectedOnTheServerShowsTryAgain()
    {
        // The server refuses the claim while the client still offers it, so clicking the tile must
        // open the general modal with the PleaseTryAgainLater text.
        OpenDailyReward(false);
        m_Game.Host.Execute("click " + Daily + "grid/Day: 1");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModal"), 2f));
        Assert.Contains("PleaseTryAgainLater", GameHost.Find("GameManager/uiModals/generalModal").GetComponentsInChildren<UILabel>().Select(l => l.text));
        UIModal.Instance.HideAll();
        UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
    }

    [Fact]
    public void SecretGiftIsClaimedWhenReadyThenCountsDownAgain()
    {
        // The gift's countdown must reach zero within 6 seconds of the test starting, or the test
        // fails here.
        UISecretGift gift = GameManager.Instance.uiScripts.uiSecretGift;
        Assert.True(m_Game.Host.RunUntil(() => gift.TimeLeft <= 0, 6f));
        Assert.Equal("00:00:00", GameFixture.Text("GameManager/uiScripts/uiSecretGift/timeDisplay"));
        long food = Owned("2");
        m_Game.Host.Execute("click GameManager/uiScripts/uiSecretGift");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/secretGiftModal"), 2f));
        // The modal names the same item that the gift script holds as its reward.
        Assert.Equal(gift.RewardItem.GetTitle(), GameFixture.Text("GameManager/uiModals/secretGiftModal/itemName"));
        m_Game.Host.Execute("click GameManager/uiModals/secretGiftModal/collectButton");
        // A claim adds one of item "2" and restarts the countdown, so TimeLeft becomes positive
        // again.
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 1 && gift.TimeLeft > 0, 2f));
        UIModal.Instance.HideAll();
        // Reopening while the countdown runs shows the modal with its collect button disabled.
        m_Game.Host.Execute("click GameManager/uiScripts/uiSecretGift");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/secretGiftModal"), 2f));
        Assert.False(GameManager.Instance.uiModals.secretGiftModal.collectButton.isEnabled);
        UIModal.Instance.HideAll();
    }

    [Fact]
    public void VipIsActivatedWithAVipTimeItem()
    {
        // A VIP record whose expireAt has already passed, so pushing it leaves VIP inactive while
        // level 1 is still shown.
        JsonNode vip = JsonNode.Parse("{\"level\":1,\"points\":1000,\"expireAt\":\"2020-01-01T00:00:00.000Z\"}");
        lock (Me)
            Me.Data["vip"] = vip.DeepClone();
        m_Game.Server.Push(Me, "onRefreshVip", vip);
        Assert.True(m_Game.Host.RunUntil(() => !Active("GameManager/uiScripts/uiVipIndicator/activeIndicator"), 2f));
        Assert.Equal("VIP 1", GameFixture.Text("GameManager/uiScripts/uiVipIndicator/level"));
        m_Game.Host.Execute("click GameManager/uiScripts/uiVipIndicator");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/activateVIPModal/levelsGrid/level 1/currentParent"), 2f));
        m_Game.Host.Execute("click GameManager/uiModals/activateVIPModal/activateButton");
        // The activate button opens the showItems window, which must list an ItemVipItem to buy.
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "showItems") && GameHost.Find(W + "showItems").GetComponentsInChildren<UIItem>().Any(i => i.Item is ItemVipItem), 2f));
        UIItem store = GameHost.Find(W + "showItems").GetComponentsInChildren<UIItem>().First(i => i.Item is ItemVipItem);
        uint gold = Game.Instance.GoldAmount;
        // The purchase button opens the buy overlay, and its action button completes the purchase.
        store.purchaseButton.SendMessage("OnClick");
        m_Game.Host.Execute("click GameManager/uiScripts/uiBuyUserItemOverlay/moreItemsSlider/actionButton");
        // Buying item "50" costs 50 gold; the wait checks the server's count, the client's gold
        // and the client's inventory together.
        Assert.True(m_Game.Host.RunUntil(() => Owned("50") > 0 && Game.Instance.GoldAmount == gold - 50 && Game.Instance.Items.GetMyItems("50").Count > 0, 2f));
        GameManager.Instance.UseItem(Game.Instance.Items.GetMyItems("50").First(), 1);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiScripts/uiVipIndicator/activeIndicator"), 2f));
        Assert.True(Game.Instance.VipState.IsActive);
        // Pushing the expired record again turns VIP off, which the last wait checks.
        lock (Me)
            Me.Data["vip"] = vip.DeepClone();
        m_Game.Server.Push(Me, "onRefreshVip", vip);
        Assert.True(m_Game.Host.RunUntil(() => !Game.Instance.VipState.IsActive, 2f));
    }

    /// <summary>
    /// Prefix for the windows opened from the more menu.
    /// </summary>
    const string More = W + "moreWindows/windows/";

    // Another player logs in on a connection of its own, sends one request, and leaves.
    GameServer.Player Friend(string device, string route = null, string key = null, string value = null)
    {
        // Connects on loopback to the server's connector port, separate from the game client's own
        // connection.
        Pomelo.DotNetClient.PomeloClient client = new Pomelo.DotNetClient.PomeloClient("127.0.0.1", m_Game.Server.ConnectorPort);
        ManualResetEventSlim done = new ManualResetEventSlim();
        // The entry request with newUid logs in the player for this device; when a route is given,
        // one request with a single key and value follows, and done is set only after the last
        // reply.
        client.Connect(_ =>
        {
            JSONClass entry = new JSONClass();
            entry.Add("newUid", device);
            client.request("connector.entryHandler.entry", entry, r =>
            {
                if (route == null)
                {
                    done.Set();
                    return;
                }
                JSONClass msg = new JSONClass();
                msg.Add(key, value);
                client.request(route, msg, r2 => done.Set());
            });
        });
        // Fails the test if the requests take longer than 5 seconds; the player is then looked up
        // on the server by its device id after the disconnect.
        Assert.True(done.Wait(5000));
        client.disconnect();
        return m_Game.Server.Players.Find(p => p.DeviceId == device);
    }

    [Fact]
    public void LeaderboardListsPlayersByPowerWithMeMarked()
    {
        // A fresh Guid gives each run a new player; its power of 1,000,000 puts it first on the
        // board.
        GameServer.Player strong = Friend("strong-" + Guid.NewGuid());
        lock (strong)
            strong.User["power"] = 1000000;
        m_Game.Host.Execute("click GameManager/uiScripts/uiMoreMenu/leaderboardsButton");
        // The short Run lets the more window open before its leaderboards tab is clicked.
        m_Game.Host.Run(0.1f);
        m_Game.Host.Execute("click " + More + "leaderboards/playersPower");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(W + "leaderboard/grid/1") != null, 3f));
        Assert.Equal("Power - Kingdom", GameFixture.Text(W + "leaderboard/title"));
        // Rows read "rank. name power", with thousands separators in the power.
        Assert.Equal("1. " + strong.Name + " 1,000,000", GameFixture.Text(W + "leaderboard/grid/1"));
        // The client's own row ends with " *".
        Assert.Contains(GameHost.Find(W + "leaderboard/grid").GetComponentsInChildren<UILabel>(), l => l.text.Contains(Game.Instance.User.Name) && l.text.EndsWith(" *"));
        // The alliances' board: every alliance by its name, its seeded members' power counted.
        UIWindow.ShowClean();
        m_Game.Host.Execute("click GameManager/uiScripts/uiMoreMenu/leaderboardsButton");
        m_Game.Host.Run(0.1f);
        m_Game.Host.Execute("click " + More + "leaderboards/alliancesPower");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(W + "leaderboard/title") == "Power - Alliance" && GameFixture.Text(W + "leaderboard/grid/1") != null, 3f));
        // Only the start of the row is checked, since the rest of the total comes from the seeded
        // members' power.
        Assert.StartsWith("1. <IWF>IronWolves 95,", GameFixture.Text(W + "leaderboard/grid/1"));
    }

    [Fact]
    public void FriendsReferralCodeIsVerifiedOnceAndShowsMyReferrer()
    {
        // Removing the referrer lets this test verify a code again after earlier runs.
        lock (Me)
            Me.Data.Remove("referrer");
        GameServer.Player friend = Friend("referrer-" + Guid.NewGuid());
        m_Game.Host.Execute("click GameManager/uiScripts/uiMoreMenu/referAFriendButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(More + "referAFriend"), 2f));
        m_Game.Host.Run(0.1f);
        // A player's own code is "R" followed by its id.
        Assert.Equal("R" + Me.Id, GameFixture.Text(More + "referAFriend/referralCode"));
        m_Game.Host.Execute("type " + More + "referAFriend/friendReferralCode R" + Me.Id);
        // Typing your own code leaves the verify button disabled.
        Assert.False(GameManager.Instance.uiScripts.uiMoreWindows.GetComponentInChildren<UIReferAFriend>().verifyCode.isEnabled);
        m_Game.Host.Execute("type " + More + "referAFriend/friendReferralCode x999");
        m_Game.Host.Execute("click " + More + "referAFriend/verifyCode");
        // An unknown code gets the ReferralIDError status.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(More + "referAFriend/friendReferralCodeStatusLabel") == "ReferralIDError", 2f));
        uint gold = Game.Instance.GoldAmount;
        // The lowercase "r" prefix is expected to verify as well; success adds 50 gold and stores
        // the friend as the referrer.
        m_Game.Host.Execute("type " + More + "referAFriend/friendReferralCode r" + friend.Id);
        m_Game.Host.Execute("click " + More + "referAFriend/verifyCode");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(More + "referAFriend/friendReferralCodeStatusLabel") == "ReferralIDVerified", 2f));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold + 50, 2f));
        lock (Me)
            Assert.Equal(friend.Name, (string)Me.Data["referrer"]["name"]);
    }

    [Fact]
    public void MyCodeIsCopiedAndMyReferralsAreListed()
    {
        m_Game.Host.Execute("click GameManager/uiScripts/uiMoreMenu/referAFriendButton");
        m_Game.Host.Run(0.1f);
        m_Game.Host.Execute("click " + More + "referAFriend/copyCode");
        // Copying puts the player's own code on the clipboard.
        Assert.Equal("R" + Me.Id, UniPasteBoard.GetClipBoardString());
        // The new player sends setReferrer with my code, which makes it one of my referrals.
        GameServer.Player friend = Friend("referred-" + Guid.NewGuid(), "city.facebookHandler.setReferrer", "referralCode", "R" + Me.Id);
        m_Game.Host.Execute("click " + More + "referAFriend/referralsButton");
        // Each referral row is named by the player's id; a new player shows castle level 1, and
        // the no-referrals label is hidden.
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find(More + "referAFriend/referrals/grid/" + friend.Id) != null, 3f));
        Assert.Equal("Castle Level: 1", GameFixture.Text(More + "referAFriend/referrals/grid/" + friend.Id + "/castleLevel"));
        Assert.False(Active(More + "referAFriend/referrals/noReferrals"));
        GameHost.Find(More + "referAFriend/referrals").SetActive(false);
    }

    [Fact]
    public void GoldSentByAFacebookFriendIsCollectedOncePerDay()
    {
        // The Facebook id is made from the player id, and the SDK test user lists the friend; the
        // old id is kept in fbId and restored at the end.
        string me = "fb-" + Me.Id;
        GameServer.Player friend = Friend("fb-friend-" + Guid.NewGuid());
        friend.FacebookId = "fb-friend-" + friend.Id;
        Facebook.Unity.FB.SetTestUser(me, "Me", new System.Collections.Generic.Dictionary<string, string> { { friend.FacebookId, friend.Name } }, new System.Collections.Generic.Dictionary<string, string>());
        string fbId = Me.FacebookId;
        lock (Me)
            Me.FacebookId = me;
        // Calls the sendGold route handler directly as the friend, without a connection, under the
        // friend's lock.
        Func<JsonObject> send = () =>
        {
            lock (friend)
                return m_Game.Server.Routes["city.facebookHandler.sendGold"](friend, new JsonObject { ["fbUsers"] = new JsonArray(me), ["fbName"] = friend.Name });
        };
        // The first gift that day succeeds with code 200, and a second one gets 500.
        Assert.Equal(200, (int)send()["code"]);
        Assert.Equal(500, (int)send()["code"]);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiComponents/collectGoldButton"), 2f));
        // The button's timer starts at "23:59:", a full day's wait; on failure the message dumps
        // the button through GameHost.Show.
        Assert.True(m_Game.Host.RunUntil(() => (GameFixture.Text("GameManager/uiComponents/collectGoldButton/timer") ?? "").StartsWith("23:59:"), 2f), GameHost.Show(GameHost.Find("GameManager/uiComponents/collectGoldButton")));
        // Without Facebook authentication, the button opens the Facebook modal instead of the
        // collect window.
        AccountManager.IsFbAuthentificated = false;
        m_Game.Host.Execute("click GameManager/uiComponents/collectGoldButton");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/facebookModal"), 2f));
        UIModal.Instance.HideAll();
        AccountManager.IsFbAuthentificated = true;
        m_Game.Host.Execute("click GameManager/uiComponents/collectGoldButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "collectGold"), 2f));
        // The half-second run lets the collect window fill its list before the second gift
        // arrives.
        m_Game.Host.Run(0.5f);
        // A second friend's gift arrives while the window is open: it is collected too, though not listed.
        GameServer.Player other = Friend("fb-friend-" + Guid.NewGuid());
        other.FacebookId = "fb-friend-" + other.Id;
        // The client's received list must grow by exactly one when the second gift arrives.
        int received = GameManager.Instance.fbGoldReceived.Count;
        lock (other)
            Assert.Equal(200, (int)m_Game.Server.Routes["city.facebookHandler.sendGold"](other, new JsonObject { ["fbUsers"] = new JsonArray(me), ["fbName"] = other.Name })["code"]);
        Assert.True(m_Game.Host.RunUntil(() => GameManager.Instance.fbGoldReceived.Count == received + 1, 2f));
        uint gold = Game.Instance.GoldAmount;
        int collected = Game.Instance.FBGoldCollectedCount;
        // Collecting both gifts adds 20 gold and raises the day's collected count by two, out of a
        // limit of 10.
        m_Game.Host.Execute("call " + W + "collectGold CollectGoldReceived");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(W + "collectGold/collectLimit") == "~ GoldGiftCollected: " + (collected + 2) + " / 10 ~", 2f));
        Assert.Equal(gold + 20, Game.Instance.GoldAmount);
        // Once nothing is left to collect, the section title switches to GiftYourFriends.
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(W + "collectGold/sectionTitle") == I2.Loc.ScriptLocalization.GiftYourFriends, 2f));
        // Undoes the Facebook login, the test user and the name, then puts back the player's
        // earlier Facebook id.
        AccountManager.IsFbAuthentificated = false;
        UIWindow.Hide(GameManager.Instance.uiWindows.collectGold);
        Facebook.Unity.FB.LogOut();
        Facebook.Unity.FB.SetTestUser(null, null, null, null);
        Game.Instance.FBUserName = string.Empty;
        lock (Me)
            Me.FacebookId = fbId;
    }
}
