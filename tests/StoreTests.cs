/*
 * Exercises the in-game store: pack listing, pack details, unpaid and paid purchases, retrying
 * saved unvalidated purchases, promo packs, subscriptions, and video ads that speed up research.
 * The constructor records the server's gold for the player and Dispose writes it back and pushes
 * onRefreshGold, so the client matches again. BuyPaid turns purchase success on only around its
 * click. Outcomes are read from server log routes counted by Logged and from the server record,
 * read under its lock through Gold.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

[Collection("game")]
public class StoreTests : System.IDisposable
{
    const string W = "GameManager/uiWindows/";
    const string Grid = W + "store/products/grid";
    readonly GameFixture m_Game;

    /// <summary>
    /// xUnit builds a new instance for each test, so this is the gold at the start of the current
    /// test.
    /// </summary>
    readonly int m_Gold;

    public StoreTests(GameFixture game)
    {
        m_Game = game;
        lock (Me)
            m_Gold = (int)Me.Data["gold"]["amount"];
    }

    // The gold goes back to what it was, so that other tests see the usual amount.
    public void Dispose()
    {
        lock (Me)
            Me.Data["gold"]["amount"] = m_Gold;
        m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":" + m_Gold + "}}"));
        // The result is not asserted; cleanup waits at most 2 s for the client to show the
        // restored amount.
        m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == m_Gold, 2f);
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    int Gold
    {
        get { lock (Me) return (int)Me.Data["gold"]["amount"]; }
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    // The HUD's gold button opens the store; its rows come after a one-second preloader.
    UIStoreIAPProduct OpenStore(string pack)
    {
        // Resetting the windows and hiding the store means the gold button opens the store afresh
        // even if an earlier test left it open.
        UIWindow.ShowClean();
        UIWindow.Hide(GameManager.Instance.uiWindows.store);
        m_Game.Host.Execute("click GameManager/uiComponents/mainGoldButton");
        UIStoreIAPProduct row = null;
        // The assignment inside the predicate keeps the row found on the last poll; the wait also
        // needs the preloader to be hidden.
        Assert.True(m_Game.Host.RunUntil(() => (row = Row(pack)) != null && !Active(W + "store/products/storePreLoader"), 3f));
        return row;
    }

    static UIStoreIAPProduct Row(string pack)
    {
        GameObject grid = GameHost.Find(Grid);
        // Returns null while the grid does not exist yet, which OpenStore treats as "keep
        // waiting".
        return grid == null ? null : grid.GetComponentsInChildren<UIStoreIAPProduct>().FirstOrDefault(r => r.packName.text == pack);
    }

    int Logged(string route)
    {
        lock (m_Game.ServerLog)
            return m_Game.ServerLog.Count(l => l.StartsWith(route + " ["));
    }

    // A purchase with the billing stand-in set to paid (test only); its validation reply is awaited.
    void BuyPaid(UIButton buy, string result)
    {
        // Counting first makes the wait below look for a new validation, not an old one.
        int before = Logged("city.paymentsHandler.validateTransaction");
        Prime31.IAP.TestPurchasesSucceed = true;
        try
        {
            buy.SendMessage("OnClick");
            Assert.True(m_Game.Host.RunUntil(() => Logged("city.paymentsHandler.validateTransaction") > before, 3f));
            Assert.True(m_Game.Host.RunUntil(() => !IAPStoreManager.Instance.IsTransactionInProgress, 2f));
        }
        finally
        {
            Prime31.IAP.TestPurchasesSucceed = false;
        }
        // The newest validation log line must end with the expected reply code, e.g. "200".
        Assert.EndsWith(result, m_Game.ServerLog.Last(l => l.StartsWith("city.paymentsHandler.validateTransaction")));
    }

    [Fact]
    public void StoreListsThePacksOnOffer()
    {
        OpenStore("1,000 Gold");
        string[] packs = GameHost.Find(Grid).GetComponentsInChildren<UIStoreIAPProduct>().Select(r => r.packName.text).ToArray();
        // Only the first three rows are checked, in order.
        Assert.Equal(new[] { "1,000 Gold", "5,000 Gold", "WarPackTitle" }, packs.Take(3));
        // Each offering line is a count followed by an item name.
        Assert.Equal("1 2,000 Gold\n2 constructionSpeedBoosterItemTitle", Row("WarPackTitle").offering.text);
        Assert.Equal("0.99", Row("1,000 Gold").price.text);
        Assert.True(m_Game.Logged("city.trackingHandler.store ["));
    }

    [Fact]
    public void PackDetailsShowTheChosenPackWithItsTimer()
    {
        UIStoreIAPProduct row = OpenStore("WarPackTitle");
        row.moreButtonScript.SendMessage("OnClick");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "store/productDetails"), 2f));
        Assert.Equal("WarPackTitle", GameFixture.Text(W + "store/title"));
        Assert.Equal("WarPackTitle", GameFixture.Text(W + "store/productDetails/packName"));
        // The pack timer must show under an hour left; ?? "" guards against a null text.
        Assert.True(m_Game.Host.RunUntil(() => (GameFixture.Text(W + "store/productDetails/timeLeft") ?? "").StartsWith("00:59:"), 2f));
        // The back button closes the details, then the store.
        m_Game.Host.Execute("click " + W + "store/backButton");
        Assert.True(m_Game.Host.RunUntil(() => !Active(W + "store/productDetails") && Active(W + "store"), 2f));
        m_Game.Host.Execute("click " + W + "store/backButton");
        Assert.True(m_Game.Host.RunUntil(() => !Active(W + "store"), 2f));
    }

    [Fact]
    public void UnpaidPurchaseEndsAsAStoreFaultAndGivesNothing()
    {
        UIStoreIAPProduct row = OpenStore("1,000 Gold");
        int gold = Gold, validations = Logged("city.paymentsHandler.validateTransaction");
        row.buyButton.SendMessage("OnClick");
        // Without the success flag the purchase fails and the notification shows this key.
        Assert.True(m_Game.Host.RunUntil(() => UINotification.Instance.messageLabel.text == "PurchaseNotCompletedAppStoreFault", 2f));
        Assert.False(IAPStoreManager.Instance.IsTransactionInProgress);
        Assert.Equal(gold, Gold);
        // A failed purchase never reaches the server's validation route.
        Assert.Equal(validations, Logged("city.paymentsHandler.validateTransaction"));
    }

    [Fact]
    public void PaidPurchaseIsValidatedByTheServerAndItsGoldArrives()
    {
        UIStoreIAPProduct row = OpenStore("5,000 Gold");
        int gold = Gold;
        BuyPaid(row.buyButton, "200");
        // This pack adds 5500 gold to the server record.
        Assert.Equal(gold + 5500, Gold);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold + 5500, 2f));
        Assert.Equal("PurchaseCompletedMessage", UINotification.Instance.messageLabel.text);
        // No bought item is left pending after validation.
        Assert.Empty(Prime31.IAP.androidPurchasedItems);
    }

    [Fact]
    public void SavedUnvalidatedPurchaseIsCreditedOnRetryAndOnlyOnce()
    {
        // Uses the slot after those already saved; the next lines save the same record into two
        // slots.
        int slot = PlayerPrefs.GetInt("nNumberOfUnvalidatedTransactions") + 1;
        // A new orderId each run keeps earlier runs from affecting the result.
        string record = "{\"orderId\":\"GPA.retry-" + System.Guid.NewGuid().ToString("N") + "\",\"productId\":\"gold1000\",\"purchaseState\":0,\"purchaseToken\":\"t\"}";
        for (int i = slot; i <= slot + 1; i++)
        {
            PlayerPrefs.SetString("OriginalJson_UnvalidatedTransaction" + i, record);
            PlayerPrefs.SetString("Signature_UnvalidatedTransaction" + i, "");
            PlayerPrefs.SetString("ProductBackendId_UnvalidatedTransaction" + i, "1");
        }
        // The saved count must cover both new slots, or the retry would not read them.
        PlayerPrefs.SetInt("nNumberOfUnvalidatedTransactions", slot + 1);
        int gold = Gold, before = Logged("city.paymentsHandler.validateTransaction");
        IAPStoreManager.Instance.ValidateUnvalidatedTransactions();
        // Each saved slot is sent for validation, giving two new calls.
        Assert.True(m_Game.Host.RunUntil(() => Logged("city.paymentsHandler.validateTransaction") == before + 2, 3f));
        // Gives the client time to handle both replies.
        m_Game.Host.Run(0.2f);
        // Two validations of one order credit the 1000 gold only once.
        Assert.Equal(gold + 1000, Gold);
        // Exactly one of the two slots has its backend id cleared.
        Assert.Equal(1, new[] { slot, slot + 1 }.Count(i => PlayerPrefs.GetString("ProductBackendId_UnvalidatedTransaction" + i) == ""));
    }

    [Fact]
    public void PromoPackPopsUpAndHides()
    {
        IAPStoreManager.Instance.LoadAssetBundles();
        string pack = W + "promoDisplay/promopack5000";
        // Loading the bundles must show this promo pack within 4 s.
        Assert.True(m_Game.Host.RunUntil(() => Active(pack), 4f));
        Assert.Equal("PromoPackTitle", GameFixture.Text(pack + "/title"));
        Assert.Equal("1 5,000 Gold\n5 1,000 FoodResource", GameFixture.Text(pack + "/offering"));
        m_Game.Host.Execute("call " + W + "promoDisplay Hide");
        Assert.True(m_Game.Host.RunUntil(() => !Active(pack), 1f));
    }

    [Fact]
    public void BoughtSubscriptionIsCollectedFromTheHudThenTheButtonOffersSubscriptions()
    {
        const string Indicator = "GameManager/uiScripts/uiSubscriptionIndicator";
        const string Chest = "GameManager/uiModals/subscriptionPackModal";
        UIStoreIAPProduct row = OpenStore("350 Gold");
        // Buying this pack starts a subscription, shown by the HUD indicator.
        BuyPaid(row.buyButton, "200");
        Assert.True(m_Game.Host.RunUntil(() => Active(Indicator), 2f));
        m_Game.Host.Execute("click " + Indicator);
        Assert.True(m_Game.Host.RunUntil(() => Active(Chest + "/collectButton"), 2f));
        int gold = Gold;
        m_Game.Host.Execute("click " + Chest + "/collectButton");
        Assert.True(m_Game.Host.RunUntil(() => !Active(Chest), 3f));
        // Collecting the chest adds 50 gold on the server.
        Assert.Equal(gold + 50, Gold);
        Assert.True((bool)Me.Data["subscriptions"].AsArray().Last()["collected"]);
        UIWindow.ShowClean();
        UIWindow.Hide(GameManager.Instance.uiWindows.store);
        // After the store closes and 1.2 s pass, the indicator is still shown.
        m_Game.Host.Run(1.2f);
        Assert.True(Active(Indicator));
        m_Game.Host.Execute("click " + Indicator);
        Assert.True(m_Game.Host.RunUntil(() => Row("3,000 Gold") != null, 3f));
        // Now the indicator opens a store that lists only subscription rows, judged by their clone
        // names.
        Assert.All(GameHost.Find(Grid).GetComponentsInChildren<UIStoreIAPProduct>(), r => Assert.Equal("storePackSubscription(Clone)", r.name));
    }

    [Fact]
    public void VideoAdSpeedsUpATimerOnceAnInterval()
    {
        // No earlier video and no running research (other tests may have left either).
        lock (Me)
            Me.Data.Remove("ads");
        // A last-viewed time of DateTime.MinValue makes the client count the ad interval as long
        // passed.
        Game.Instance.LastViewedVideoAd = DateTime.MinValue;
        // A 9999 speed-up ends any research still running.
        m_Game.Server.SpeedUpCityTimer(Me, "research", 9999);
        Assert.True(m_Game.Host.RunUntil(() => !GameManager.isResearchInProgress, 3f));
        // Picks the first research type from 1 to 4 still at level 0; First throws if every one
        // has been raised.
        int type = Enumerable.Range(1, 4).First(t => (int)Me.State["researches"][t.ToString()] == 0);
        GameManager.Instance.StartResearch(type, 1);
        UIQueueTimer bar = null;
        Assert.True(m_Game.Host.RunUntil(() => (bar = GameFixture.Bar<ResearchTimer>()) != null, 2f));
        Assert.True(m_Game.Host.RunUntil(() => bar.freeVideoAdButton.gameObject.activeSelf && bar.videoAd.gameObject.activeSelf, 2f));
        bar.freeVideoAdButton.SendMessage("OnClick");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "speedUpItems/videoAdButton"), 2f));
        m_Game.Host.Execute("click " + W + "speedUpItems/videoAdButton");
        // Watching the video finishes this research, raising its level to 1.
        Assert.True(m_Game.Host.RunUntil(() => (int)Me.State["researches"][type.ToString()] == 1, 2f));
        Assert.True(m_Game.Logged("city.cityHandler.rewardVideoAdd [" + Me.Id + "] -> 200"));
        // Right after a video the interval starts, so no further ad may be shown.
        Assert.True(m_Game.Host.RunUntil(() => !VideoAdHandler.CanShowVideoAd(), 2f));
        // Inside the interval the next research's bar and speed-up window offer no video.
        int second = Enumerable.Range(1, 4).First(t => (int)Me.State["researches"][t.ToString()] == 0);
        GameManager.Instance.StartResearch(second, 1);
        Assert.True(m_Game.Host.RunUntil(() => (bar = GameFixture.Bar<ResearchTimer>()) != null && bar.speedUpButton.gameObject.activeSelf, 2f));
        bar.speedUpButton.SendMessage("OnClick");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "speedUpItems/timerName"), 2f));
        m_Game.Host.Run(0.1f);
        Assert.False(Active(W + "speedUpItems/videoAdButton") || bar.freeVideoAdButton.gameObject.activeSelf);
        lock (Me)
        {
            m_Game.Server.SpeedUpCityTimer(Me, "research", 9999);
            // Ends the second research and resets its level, then pushes the researches so the
            // client sees them.
            Me.State["researches"][second.ToString()] = 0;
        }
        m_Game.Server.Push(Me, "onRefreshResearches", Me.State["researches"].DeepClone());
        // Only log lines written after this point are searched below.
        int before = m_Game.ServerLog.Count;
        // Claiming a video reward directly inside the interval must be refused by the server with
        // 500.
        GameManager.Instance.VideoAdSuccessView("research");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.ServerLog.Skip(before).Any(l => l.Contains("rewardVideoAdd [" + Me.Id + "] -> 500")), 2f));
    }
}
