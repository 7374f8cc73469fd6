// The scene's facts for the items, boosts, coupon and store screens: tabs chosen by name, row prefabs, the buttons that open them.
using UnityEngine;

public static partial class SceneSetUp
{
    static void ItemsAndStore(GameManager gm)
    {
        UIScripts s = gm.uiScripts;
        UIWindows w = gm.uiWindows;
        UIComponents c = gm.uiComponents;

        // The items window: store and my-items tabs, five kinds each, told apart by their names; two toggles swap them.
        UIItems items = s.uiItems;
        OpensWindow(Child(c.mainUi, "itemsButton"), w.items);
        Row<UIItem>(items.itemPrefab);
        Row<UIItem>(items.itemStorePrefab);
        Row<UIItem>(items.resourcePackRowPrefab);
        StoreItems st = items.storeItems;
        MyItems my = items.myItems;
        GameObject storeTabs = Tabs<UIItemsTabContent>(new[] { st.specialItems, st.resourceItems, st.speedUpItems, st.warItems, st.treasureItems },
            new[] { st.specialItemsButton, st.resourceItemsButton, st.speedUpItemsButton, st.warItemsButton, st.treasureItemsButton }, ItemTabNames);
        GameObject myTabs = Tabs<UIItemsTabContent>(new[] { my.specialItems, my.resourceItems, my.speedUpItems, my.warItems, my.treasureItems },
            new[] { my.specialItemsButton, my.resourceItemsButton, my.speedUpItemsButton, my.warItemsButton, my.treasureItemsButton }, ItemTabNames);
        storeTabs.name = "Store - Tab Content";
        myTabs.name = "My Items - Tab Content";
        myTabs.SetActive(false);
        items.storeToggle.startsActive = true;
        items.storeToggle.optionCanBeNone = false;
        items.myItemsToggle.optionCanBeNone = false;
        EventDelegate.Set(items.storeToggle.onChange, () =>
        {
            storeTabs.SetActive(items.storeToggle.value);
            myTabs.SetActive(!items.storeToggle.value);
            items.myItemsToggle.value = !items.storeToggle.value;
        });
        EventDelegate.Set(items.myItemsToggle.onChange, () => items.storeToggle.value = !items.myItemsToggle.value);

        // The "get more" list shares the item rows; the amount slider sits in the buy/use overlay.
        Row<UIItem>(s.uiShowItems.itemPrefab);
        Row<UIItem>(s.uiShowItems.itemStorePrefab);

        // Resource items: one tab a resource, opened from the HUD's resource bar; both resource windows carry the tab refresher.
        UIResourcesItems resources = w.resourcesItems.gameObject.AddComponent<UIResourcesItems>();
        Row<UIItem>(resources.myItemPrefab);
        Row<UIItem>(resources.storeItemPrefab);
        string[] kinds = { "1. Food", "2. Iron", "3. Silver", "4. Stone", "5. Wood" };
        GameObject[] tabs = new GameObject[kinds.Length];
        UIButton[] buttons = new UIButton[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            tabs[i] = Child(w.resourcesItems.gameObject, kinds[i]);
            buttons[i] = Child(w.resourcesItems.gameObject, kinds[i].Substring(3).ToLowerInvariant() + "Button").AddComponent<UIButton>();
        }
        Tabs<UIResourceItemsTabContent>(tabs, buttons, kinds);
        OpensWindow(Child(c.cityViewTopMenu, "resourcesButton"), w.resourcesItems);
        UIResourcesItems amountRefresher = w.resourcesItemsQuantity.gameObject.AddComponent<UIResourcesItems>();
        Prefab(amountRefresher.myItemPrefab);
        Prefab(amountRefresher.storeItemPrefab);
        if (s.uiResourcesItemsAmountSpecific.GetComponent<UIPanel>() == null)
            s.uiResourcesItemsAmountSpecific.gameObject.AddComponent<UIPanel>();

        // Boosts: the HUD ticker opens the boosts window, one row a boost.
        s.boostsButton.gameObject.AddComponent<Animator>();
        OpensWindow(s.boostsButton.gameObject, w.boostsWindow);
        UIBoostMenu boosts = w.boostsWindow.gameObject.AddComponent<UIBoostMenu>();
        Row<UIBoostMenuItem>(boosts.prefab);

        // The coupon view, opened from the HUD; its reward rows are prefabs; its status sprite is a button (it fades on a tap).
        GameObject couponWindow = Child(w.items.transform.parent.gameObject, "couponWindow");
        couponWindow.SetActive(false);
        couponWindow.AddComponent<UIPanel>();
        UICoupon coupon = couponWindow.AddComponent<UICoupon>();
        Row<UIGameEventPrizeListing>(coupon.rewardPrefab);
        coupon.verifyCouponCodeStatus.gameObject.AddComponent<UIButton>();
        OpensWindow(Child(c.mainUi, "couponButton"), couponWindow.GetComponent<UIPanel>());

        // The store: row prefabs by pack type, the product details view (a panel of its own, closed), a back button.
        UIStoreProducts products = s.store.products;
        Row<UIStoreIAPProduct>(Serialized(products, "storePackNormalPrefab"));
        Row<UIStoreIAPProduct>(Serialized(products, "storePackSpecialPrefab"));
        Row<UIStoreIAPProduct>(Serialized(products, "storePackSubscription"));
        Row<UIPromoPack>(Serialized(products, "promoPackPrefab"));
        s.store.productDetails.gameObject.AddComponent<UIPanel>();
        s.store.productDetails.gameObject.SetActive(false);
        WindowButton(Child(w.store.gameObject, "backButton"), null, UIWindowButton.Action.GoBack);

        // The promo popup shows its pack only when asked; the subscription indicator is a HUD button.
        s.uiPromoDisplay.gameObject.SetActive(true);
        s.uiPromoDisplay.uiPromoPack.gameObject.SetActive(false);
        s.uiSubscriptionIndicator.gameObject.AddComponent<UIButton>();

        // The speed-up window (items and the video ad) lists item rows (prefabs, out of the view).
        UISpeedUpItems speedUps = w.speedUpItems.GetComponent<UISpeedUpItems>() ?? w.speedUpItems.gameObject.AddComponent<UISpeedUpItems>();
        Prefab(speedUps.itemPrefab);
        Prefab(speedUps.itemStorePrefab);
    }

    // A private serialized field the scene fills (a prefab slot).
    static GameObject Serialized(object owner, string field)
    {
        return (GameObject)owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
    }

    static readonly string[] ItemTabNames = { "1. Special", "2. Resources", "3. Speed Ups", "4. War", "5. Treasures" };

    // A list row prefab: a widget with the row's script (its parts are made by the absent scene).
    static T Row<T>(GameObject prefab) where T : Component
    {
        Prefab(prefab);
        if (prefab.GetComponent<UIWidget>() == null)
            prefab.AddComponent<UIWidget>();
        return prefab.AddComponent<T>();
    }

    // Tab contents named for the code; the first shows; each button shows its own tab. Gives the tabs' parent.
    static GameObject Tabs<T>(GameObject[] tabs, UIButton[] buttons, string[] names) where T : Component
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            GameObject tab = tabs[i];
            tab.name = names[i];
            tab.SetActive(i == 0);
            tab.AddComponent<T>();
            EventDelegate.Set(buttons[i].onClick, () =>
            {
                foreach (GameObject t in tabs)
                    t.SetActive(t == tab);
            });
        }
        return tabs[0].transform.parent.gameObject;
    }
}
