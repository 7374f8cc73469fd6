using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

[Collection("game")]
public class ItemTests : System.IDisposable
{
    /// <summary>
    /// Scene path prefixes; Store and Mine are the two tab contents of the items window, Slider is
    /// the amount overlay.
    /// </summary>
    const string W = "GameManager/uiWindows/";
    const string Store = W + "items/Store - Tab Content/";
    const string Mine = W + "items/My Items - Tab Content/";
    const string Slider = "GameManager/uiScripts/uiBuyUserItemOverlay/moreItemsSlider/";
    readonly GameFixture m_Game;

    /// <summary>
    /// Server gold at construction, restored by Dispose.
    /// </summary>
    readonly int m_Gold;

    public ItemTests(GameFixture game)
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
        // The client only sees the restored gold through this push; the wait gives it 2 s to
        // apply.
        m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":" + m_Gold + "}}"));
        m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == m_Gold, 2f);
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    /// <summary>
    /// Paths starting with "resources" are read from the player's State, the rest from Data; any
    /// missing key yields 0, and the value is parsed as a double with the invariant culture and
    /// truncated, so "resources/4/amount" holding 1500.7 returns 1500.
    /// </summary>
    int Server(string path)
    {
        lock (Me)
        {
            JsonNode n = path.StartsWith("resources") ? Me.State : Me.Data;
            foreach (string key in path.Split('/'))
                n = n?[key];
            return n == null ? 0 : (int)double.Parse(n.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Null when no row in the grid has that title.
    /// </summary>
    static UIItem Row(string grid, string title)
    {
        return GameHost.Find(grid).GetComponentsInChildren<UIItem>().FirstOrDefault(r => r.title.text == title);
    }

    /// <summary>
    /// Sends OnClick straight to the component instead of going through the host's click command.
    /// </summary>
    void Tap(Component c)
    {
        c.SendMessage("OnClick");
        m_Game.Host.Run(0.1f);
    }

    /// <summary>
    /// Opens the window, picks the store or my-items toggle, then the tab button named tab +
    /// "Button"; the host's replies are not checked here.
    /// </summary>
    void OpenItemsTab(bool mine, string tab)
    {
        m_Game.Host.Execute("click GameManager/uiComponents/mainUi/itemsButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "items"), 2f));
        m_Game.Host.Execute("click " + W + "items/" + (mine ? "myItemsToggle" : "storeToggle"));
        m_Game.Host.Execute("click " + (mine ? Mine : Store) + tab + "Button");
        m_Game.Host.Run(0.2f);
    }

    // Slider overlay: more taps on plus, then the action button; waits for the server's reply.
    void Slide(int plus, string route)
    {
        // Counting log lines before the action means only a request made by this click can satisfy
        // the wait; the later 0.3 s lets the reply reach the client.
        Assert.True(m_Game.Host.RunUntil(() => Active(Slider), 2f));
        for (int i = 0; i < plus; i++)
            m_Game.Host.Execute("click " + Slider + "plusButton");
        int before = m_Game.ServerLog.Count;
        m_Game.Host.Execute("click " + Slider + "actionButton");
        Assert.True(m_Game.Host.RunUntil(() => m_Game.ServerLog.Skip(before).Any(l => l.Contains(route + " [")), 3f));
        m_Game.Host.Run(0.3f);
    }

    [Fact]
    public void ItemsWindowListsStoreAndMyItemsByTab()
    {
        OpenItemsTab(false, "resourceItems");
        // Only the chosen tab's section is shown.
        Assert.True(Active(Store + "2. Resources") && !Active(Store + "1. Special"));
        Assert.Equal("20", Row(Store + "2. Resources/grid", "1,000 FoodResource").itemCost.text);
        Assert.NotNull(Row(Store + "2. Resources/grid", "1,000 WoodResource"));
        OpenItemsTab(true, "resourceItems");
        Assert.False(Active(Store));
        // The owned count shown must match the server's items/2, and an unowned item has no row.
        Assert.Equal(Server("items/2").ToString(), Row(Mine + "2. Resources/grid", "1,000 FoodResource").amount.text);
        Assert.Null(Row(Mine + "2. Resources/grid", "1,000 WoodResource"));
    }

    [Fact]
    public void UsingTwoOwnedFoodItemsAddsTheirFood()
    {
        OpenItemsTab(true, "resourceItems");
        int owned = Server("items/2"), food = Server("resources/4/amount");
        Tap(Row(Mine + "2. Resources/grid", "1,000 FoodResource").useButton);
        // The slider starts at one of the owned amount; one plus makes two, worth 2,000 food:
        // owning 5 leaves 3.
        Assert.Equal("1/" + owned, GameFixture.Text(Slider + "amountLabel"));
        Slide(1, "city.cityHandler.useItem");
        Assert.Equal(owned - 2, Server("items/2"));
        Assert.Equal(food + 2000, Server("resources/4/amount"));
        Assert.Equal((owned - 2).ToString(), Row(Mine + "2. Resources/grid", "1,000 FoodResource").amount.text);
    }

    [Fact]
    public void BuyingItemsWithGoldAddsThemToMyItems()
    {
        OpenItemsTab(false, "resourceItems");
        int owned = Server("items/2"), gold = Server("gold/amount");
        Tap(Row(Store + "2. Resources/grid", "1,000 FoodResource").purchaseButton);
        // The slider maximum is gold / 20: 450 gold reads "1/22"; two items then cost 40.
        Assert.Equal("1/" + gold / 20, GameFixture.Text(Slider + "amountLabel"));
        Slide(1, "city.storeItemsHandler.purchaseItem");
        Assert.Equal(owned + 2, Server("items/2"));
        Assert.Equal(gold - 40, Server("gold/amount"));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold - 40, 2f));
    }

    [Fact]
    public void BuyingWithTooLittleGoldAsksToBuyGold()
    {
        OpenItemsTab(false, "resourceItems");
        // Gold below the 20 price is set on the server and pushed to the client; Dispose restores
        // it.
        lock (Me)
            Me.Data["gold"]["amount"] = 10;
        m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":10}}"));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == 10, 2f));
        Tap(Row(Store + "2. Resources/grid", "1,000 FoodResource").purchaseButton);
        // Too little gold opens the confirmation prompt instead of the slider, and no gold is
        // taken.
        Assert.True(Active("GameManager/uiModals/generalModalWithConfirmation"));
        Assert.False(Active(Slider));
        Assert.Equal(10, Server("gold/amount"));
        UIModal.Instance.HideAll();
    }

    [Fact]
    public void ResourceItemsWindowShowsOneResourceAndBuysAndUsesAtOnce()
    {
        UIWindow.Show(GameManager.Instance.uiWindows.resourcesItems);
        m_Game.Host.Execute("click " + W + "resourcesItems/woodButton");
        m_Game.Host.Run(0.2f);
        // The wood filter shows only wood rows.
        Assert.All(GameHost.Find(W + "resourcesItems/5. Wood/grid").GetComponentsInChildren<UIItem>(), r => Assert.EndsWith("WoodResource", r.title.text));
        m_Game.Host.Execute("click " + W + "resourcesItems/foodButton");
        m_Game.Host.Run(0.2f);
        int owned = Server("items/2"), gold = Server("gold/amount"), food = Server("resources/4/amount");
        UIItem row = GameHost.Find(W + "resourcesItems/1. Food/grid").GetComponentsInChildren<UIItem>().First(r => r.Item.ItemKind == Item.Kind.StoreItem && r.Item.GoldCost == 20);
        Tap(row.purchaseButton);
        // The store row buys and uses in one request: food rises by 1,000, gold falls by 20 and
        // owned items/2 stays the same.
        Slide(0, "city.cityHandler.useItem");
        Assert.Equal(food + 1000, Server("resources/4/amount"));
        Assert.Equal(gold - 20, Server("gold/amount"));
        Assert.Equal(owned, Server("items/2"));
    }

    [Fact]
    public void BoostItemStartsTheBoostAndTheHudTickerShowsIt()
    {
        m_Game.Host.Execute("click GameManager/uiScripts/boostsButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "boostsWindow/grid/prefab(Clone)"), 2f));
        UIBoostMenuItem boost = GameHost.Find(W + "boostsWindow/grid").GetComponentsInChildren<UIBoostMenuItem>().First(b => b.boostTitle.text == "constructionSpeedBoosterTitle");
        Tap(boost.getItemsButton);
        Assert.Equal("constructionSpeedBooster", GameFixture.Text(W + "showItems/title"));
        m_Game.Host.Run(0.1f);
        // Buying the boost item starts the boost; the server records it and the HUD ticker starts.
        Tap(Row(W + "showItems/grid", "constructionSpeedBoosterItemTitle").purchaseButton);
        Assert.True(m_Game.Host.RunUntil(() => Me.Data["boosts"]?["constructionSpeed"] != null, 3f));
        Assert.True(m_Game.Host.RunUntil(() => (GameFixture.Text("GameManager/uiScripts/boostsButton/timerLabel") ?? "").StartsWith("00:01:"), 2f));
        Assert.True(Active("GameManager/uiScripts/boostsButton/activeBoostsContainer"));
        // An active construction boost makes 600 s of building take less.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.Bonuses.GetConstructionRealTime(600) < 600, 2f));
    }

    [Fact]
    public void CouponGivesItsRewardsOnceAndAWrongCodeFails()
    {
        const string C = W + "couponWindow/";
        m_Game.Host.Execute("click GameManager/uiComponents/mainUi/couponButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(C), 2f));
        m_Game.Host.Run(0.1f);
        int gold = Server("gold/amount"), owned = Server("items/1");
        m_Game.Host.Execute("type " + C + "couponInput welcome");
        // The coupon input uppercases what is typed.
        Assert.Equal("WELCOME", GameHost.Find(C + "couponInput").GetComponent<UIInput>().value);
        m_Game.Host.Execute("click " + C + "verifyButton");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(C + "verifyCouponCodeStatusLabel") == "CouponRewardsReceived", 3f));
        // The code gives 100 gold and 2 of item 1; sending it again fails and leaves gold as it
        // was.
        Assert.Equal(new[] { "100 Gold", "SpeedUpTitleMin" }, GameHost.Find(C + "rewardGrid").GetComponentsInChildren<UIGameEventPrizeListing>().Select(r => r.itemName.text));
        Assert.Equal(gold + 100, Server("gold/amount"));
        Assert.Equal(owned + 2, Server("items/1"));
        m_Game.Host.Execute("type " + C + "couponInput WELCOME");
        m_Game.Host.Execute("click " + C + "verifyButton");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(C + "verifyCouponCodeStatusLabel") == "CouponError", 3f));
        Assert.Equal(gold + 100, Server("gold/amount"));
    }

    [Fact]
    public void ResourceShortfallIsCoveredByBuyingResourceItems()
    {
        // A shortfall of 2500 wood rounds up to three 1,000 items, 60 gold at 20 each.
        m_Game.Host.Execute("call " + W + "buildingRequirements ShowResourcesWindowForNotEnoughResources 2 2500");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "resourcesItemsQuantity"), 2f));
        Assert.Equal("Buy 3x 1,000 WoodResource", GameFixture.Text(W + "resourcesItemsQuantity/planLabel"));
        Assert.Equal("60", GameFixture.Text(W + "resourcesItemsQuantity/costLabel"));
        int gold = Server("gold/amount"), wood = Server("resources/2/amount");
        // Too little gold: the not-enough-gold prompt, nothing asked of the server.
        m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":59}}"));
        // Only the client's gold changes to 59, one below the cost; the server value is untouched.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == 59, 2f));
        m_Game.Host.Execute("click " + W + "resourcesItemsQuantity/confirmButton");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModalWithConfirmation"), 2f));
        Assert.True(Active(W + "resourcesItemsQuantity"));
        UIModal.Instance.HideAll();
        // The client gets the server's real gold back before the purchase that succeeds.
        m_Game.Server.Push(Me, "onRefreshGold", JsonNode.Parse("{\"gold\":{\"amount\":" + gold + "}}"));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.GoldAmount == gold, 2f));
        m_Game.Host.Execute("click " + W + "resourcesItemsQuantity/confirmButton");
        Assert.True(m_Game.Host.RunUntil(() => Server("resources/2/amount") == wood + 3000, 3f));
        Assert.Equal(gold - 60, Server("gold/amount"));
        Assert.True(m_Game.Host.RunUntil(() => UINotification.Instance.IsShown && UINotification.Instance.messageLabel.text == "ItemsResourcesAddedNotification", 2f));
    }

    [Fact]
    public void BookmarkSlotsAreBoughtUpToTheMaximum()
    {
        const string S = "GameManager/uiScripts/uiResourcesItemsAmountSpecific";
        uint capacity = Game.Instance.BookmarksCapacity;
        // One purchase adds 5 bookmark slots and brings the server capacity to 10; a second
        // purchase is refused and the capacity stays at 10.
        m_Game.Host.Execute("call " + S + " ShowItemsAmountBookmarks");
        Assert.Equal("Buy 1x BookmarkSlotsItemTitle", GameFixture.Text(S + "/planLabel"));
        m_Game.Host.Execute("click " + S + "/confirmButton");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.BookmarksCapacity == capacity + 5, 3f));
        Assert.Equal(10, Server("bookmarkCapacity"));
        m_Game.Host.Execute("call " + S + " ShowItemsAmountBookmarks");
        m_Game.Host.Execute("click " + S + "/confirmButton");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModal"), 3f));
        Assert.Equal("ActionNotCompleted", GameFixture.Text("GameManager/uiModals/generalModal/titleLabel"));
        Assert.Equal(10, Server("bookmarkCapacity"));
        UIModal.Instance.HideAll();
    }
}
