/*
 * Runs the store from one MonoBehaviour singleton: prices, promo pack bundles, purchases and their
 * server validation. SetUpDeployStore has to run first, because every call goes through the static
 * bridgeIAP it creates. GetGameProducts fills Game.Instance.GameProducts, and ILoadProducts waits
 * for that list before it copies prices onto the store items, retries saved validations and loads
 * promo bundles. A purchase goes through PurchaseConsumableProduct, then IPurchaseValidation, then
 * PurchaseCompleted or PurchaseFailed, which share the pending callback and product fields and
 * clear them at the end. Validation data to be retried is kept in numbered PlayerPrefs slots.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections;
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;
using I2.Loc;
using SimpleJson;
using IAPProduct = Prime31.IAPProduct;

/// <summary>
/// Groups Stores values: IsGooglePlay is true for GoogleKoreea and GoogleIOS, IsKoreea is true for
/// GoogleKoreea and NAVER, and OneStore belongs to neither group.
/// </summary>
static class StoresExtensions
{
    public static bool IsGooglePlay(this IAPStoreManager.Stores store)
    {
        switch (store)
        {
            case IAPStoreManager.Stores.GoogleKoreea:
            case IAPStoreManager.Stores.GoogleIOS:
                return true;

            default: return false;
        }
    }

    public static bool IsKoreea(this IAPStoreManager.Stores store)
    {
        switch (store)
        {
            case IAPStoreManager.Stores.GoogleKoreea:
            case IAPStoreManager.Stores.NAVER:
                return true;

            default: return false;
        }
    }

}

public class IAPStoreManager : MonoBehaviour
{
    public enum Stores
    {
        GoogleIOS = 0,
        OneStore = 1,
        NAVER = 2,
        GoogleKoreea = 3,
    }

    public static IAPStoreManager Instance;

    #region FIELDS

    /// <summary>
    /// Pending purchase callback, called once with success, whether the failure came from the store
    /// itself, the product and the transaction; it is null when no purchase is pending.
    /// </summary>
    private Action<bool, bool, IAPStoreProduct, InAppTransaction> m_PurchaseCallback;
    /// <summary>
    /// Static, and null until SetUpDeployStore assigns it.
    /// </summary>
    private static BridgeIAP bridgeIAP;

    /// <summary>
    /// Product of the purchase in flight; PurchaseCompleted and PurchaseFailed read its
    /// IsUniqueOffer and Type and then clear it.
    /// </summary>
    private IAPStoreProduct m_ProductAwaitingPurchase;
    /// <summary>
    /// Blocks a second purchase while one is running; it is set in PurchaseConsumableProduct and
    /// cleared only by PurchaseCompleted or PurchaseFailed.
    /// </summary>
    private bool m_IsTransactionInProgress;
    private bool m_ProductsLoadedFromStore;

    /// <summary>
    /// PlayerPrefs key for the count of saved slots; the three prefixes below get the slot number
    /// appended, for example Signature_UnvalidatedTransaction2 for slot 2.
    /// </summary>
    private static string nrOfTransactionsString = "nNumberOfUnvalidatedTransactions";
    private static string baseOriginalJsonString = "OriginalJson_UnvalidatedTransaction";
    private static string baseSignatureString = "Signature_UnvalidatedTransaction";
    private static string baseProductBackendId = "ProductBackendId_UnvalidatedTransaction";
        

    #endregion

    #region INSPECTOR

    public List<IAPStoreProduct> assetBundlePacks = new List<IAPStoreProduct>();
	/// <summary>
	/// Taken from the first product Google returns, and stays empty until GetGameProducts gets a
	/// non-empty list.
	/// </summary>
	public string currencyCode = string.Empty;

    #endregion

    #region PROPERTIES

    public bool ProductsLoadedFromStore
    {
        get
        {
            return m_ProductsLoadedFromStore;
        }
    }

    public bool IsTransactionInProgress
    {
        get
        {
            return m_IsTransactionInProgress;
        }
    }

    #endregion

    #region BUILT IN METHODS

    /// <summary>
    /// Registers the singleton and counts launches in PlayerPrefs; ILoadAssetBundles uses whether
    /// that count is odd or even to decide if a promo popup is due.
    /// </summary>
    public void Awake()
    {
        Instance = this; 

        bool showAssetBundlePackKeyExists = PlayerPrefs.HasKey("showAssetBundlePack");
        // On the first run, both the launch counter and the rotating pack index start at 0.
        if (!showAssetBundlePackKeyExists)
        {
            PlayerPrefs.SetInt("showAssetBundlePack", 0);
            PlayerPrefs.Save();
        }
        if (!showAssetBundlePackKeyExists)
        {
            PlayerPrefs.SetInt("activePackId", 0);
            PlayerPrefs.Save();
        }

        // The counter grows by one on every Awake: a first run goes from 0 to 1 (odd, so no popup
        // unless PromosDisplayMode is 2), and the next run reads 2 (even, so a popup is due).
        int prefsValue = PlayerPrefs.GetInt("showAssetBundlePack");
        PlayerPrefs.SetInt("showAssetBundlePack", ++prefsValue);
        PlayerPrefs.Save();
    }

    #endregion

    #region PUBLIC METHODS

    /// <summary>
    /// Creates the bridge; until this runs, Init and every product or purchase call meets a null
    /// bridgeIAP.
    /// </summary>
    public static void SetUpDeployStore()
    {
        bridgeIAP = new ComboBridge();
    }

    //Initial handshake needed before choosing a product or purchasing a product.

    public static void Init()
    {
        // Also called before every purchase, so the billing library is initialised again each time
        // with the current key.
        bridgeIAP.Init(Instance.gameObject);
    }

    public void LoadAssetBundles()
    {
        try
        {
            // StartCoroutine runs the coroutine here only up to its first yield, the initial wait,
            // so exceptions raised after that point are not caught by this block.
            StartCoroutine(ILoadAssetBundles());
        }
        catch
        {
            Debug.LogError("problem --- loading asset bundle");
        }
    }
    
#endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Waits two seconds and then for BundleManager, then loads every asset-bundle store item one
    /// by one, a second apart. At most one of them is shown as a popup: the item at the saved
    /// activePackId, and only on a show turn. The saved index then moves on to the next pack.
    /// </summary>
    public IEnumerator ILoadAssetBundles()
    {
        yield return new WaitForSeconds(2.0f);

        int showAssetBundlePackFirstOrSecond = PlayerPrefs.GetInt("showAssetBundlePack");
        int activePack = PlayerPrefs.GetInt("activePackId");
        bool isShowTime; // every second one

        // With PromosDisplayMode 2, every run is a show turn; otherwise only even values of the
        // launch counter are.
        if (Game.Instance.PromosDisplayMode == 2) //1 - show home promo pack always (only if sellon), 2- show ad only after victory
            isShowTime = true;
        else
        {
            isShowTime = (showAssetBundlePackFirstOrSecond % 2 == 0) ? true : false;
        }


        while (!BundleManager.Instance.isReady)
        {
            yield return null;
        }

        assetBundlePacks = new List<IAPStoreProduct>();

        List<IAPStoreProduct> bundles = Game.Instance.InAppPurchaseStoreItems.FindAll(x => x is IAPStoreProductAssetBundle);

        for (int i = 0; i < bundles.Count; i++)
        {
            yield return new WaitForSeconds(1.0f);
            yield return StartCoroutine(ILoadAssetBundle(bundles[i] as IAPStoreProductAssetBundle, i == activePack && isShowTime));
        }

        int nextPack;

        // Rotates the popup index: with 3 bundles and activePackId 2, nextPack is 3 % 3 = 0; with
        // no bundles it resets to 0.
        if (bundles.Count > 0)
            nextPack = (++activePack) % bundles.Count;
        else
            nextPack = 0;

        // The index moves only on a show turn, so no pack is skipped on runs where no popup
        // appears.
        if (isShowTime)
        {
            PlayerPrefs.SetInt("activePackId", nextPack);
            PlayerPrefs.Save();
        }

        yield return new WaitForEndOfFrame();
    }


    /* Hides the daily rewards prompt window */
    IEnumerator HideDailyRewardsWindow()
    {
        yield return new WaitForEndOfFrame();
        NGUITools.SetActive(GameManager.Instance.uiWindows.dailyRewardsModal.cachedGameObject, false);
    }

    /// <summary>
    /// Maps the product id to a bundle name, loads that bundle and waits until BundleManager
    /// reports it loaded. It then shows the bundle as a promo popup if asked, and records the
    /// product in assetBundlePacks.
    /// </summary>
    public IEnumerator ILoadAssetBundle(IAPStoreProductAssetBundle sp, bool willDisplayAsPopup)
    {
        string promoAssetBundleName = string.Empty;
        // Each pack is recognised under three id forms, the plain id, a wap_ prefixed id and a web
        // page form, and all three map to the plain id as the bundle name; the subscription pack
        // uses the wap_s_ prefix instead.
        if (sp.ProductId == "wap_promopack10000" || sp.ProductId == "promopack10000" || sp.ProductId == "http://fb.packs.example/payments/packs/promopack10000.html")
        {
            promoAssetBundleName = "promopack10000";
        }
        else if (sp.ProductId == "wap_promopack5000" || sp.ProductId == "promopack5000" || sp.ProductId == "http://fb.packs.example/payments/packs/promopack5000.html")
        {
            promoAssetBundleName = "promopack5000";
        }
        else if (sp.ProductId == "wawwinterpack" || sp.ProductId == "wap_wawwinterpack" || sp.ProductId == "http://fb.packs.example/payments/packs/wawwinterpack.html")
        {
            promoAssetBundleName = "wawwinterpack";
        }
        else if (sp.ProductId == "newplayerpack" || sp.ProductId == "wap_newplayerpack" || sp.ProductId == "http://fb.packs.example/payments/packs/newplayerpack.html")
        {
            promoAssetBundleName = "newplayerpack";
        }
        else if (sp.ProductId == "leveluppack" || sp.ProductId == "wap_leveluppack" || sp.ProductId == "http://fb.packs.example/payments/packs/leveluppack.html")
        {
            promoAssetBundleName = "leveluppack";
        }
        else if (sp.ProductId == "2ndsubscriptiondays30" || sp.ProductId == "wap_s_2ndsubscriptiondays30" || sp.ProductId == "http://fb.packs.example/payments/packs/2ndsubscriptiondays30.html")
        {
            promoAssetBundleName = "2ndsubscriptiondays30";
        }
        else if (sp.ProductId == "herolevelup40pack10" || sp.ProductId == "wap_herolevelup40pack10" || sp.ProductId == "http://fb.packs.example/payments/packs/herolevelup40pack10.html")
        {
            promoAssetBundleName = "herolevelup40pack10";
        }
        else if (sp.ProductId == "heroleveluppack95" || sp.ProductId == "wap_heroleveluppack95" || sp.ProductId == "http://fb.packs.example/payments/packs/heroleveluppack95.html")
        {
            promoAssetBundleName = "heroleveluppack95";
        }
        else if (sp.ProductId == "researchpack20" || sp.ProductId == "wap_researchpack20" || sp.ProductId == "http://fb.packs.example/payments/packs/researchpack20.html")
        {
            promoAssetBundleName = "researchpack20";
        }
        else if (sp.ProductId == "warpack45" || sp.ProductId == "wap_warpack45" || sp.ProductId == "http://fb.packs.example/payments/packs/warpack45.html")
        {
            promoAssetBundleName = "warpack45";
        }
        else if (sp.ProductId == "warpack200" || sp.ProductId == "wap_warpack200" || sp.ProductId == "http://fb.packs.example/payments/packs/warpack200.html")
        {
            promoAssetBundleName = "warpack200";
        }
        else if (sp.ProductId == "trainbuildresearchpack95" || sp.ProductId == "wap_trainbuildresearchpack95" || sp.ProductId == "http://fb.packs.example/payments/packs/trainbuildresearchpack95.html")
        {
            promoAssetBundleName = "trainbuildresearchpack95";
        }
        else if (sp.ProductId == "heroitemspack200" || sp.ProductId == "wap_heroitemspack200" || sp.ProductId == "http://fb.packs.example/payments/packs/heroitemspack200.html")
        {
            promoAssetBundleName = "heroitemspack200";
        }
        else if (sp.ProductId == "heroitemspack20" || sp.ProductId == "wap_heroitemspack20" || sp.ProductId == "http://fb.packs.example/payments/packs/heroitemspack20.html")
        {
            promoAssetBundleName = "heroitemspack20";
        }
        else if (sp.ProductId == "buildpack10" || sp.ProductId == "wap_buildpack10" || sp.ProductId == "http://fb.packs.example/payments/packs/buildpack10.html")
        {
            promoAssetBundleName = "buildpack10";
        }
        else if (sp.ProductId == "buildpack45" || sp.ProductId == "wap_buildpack45" || sp.ProductId == "http://fb.packs.example/payments/packs/buildpack45.html")
        {
            promoAssetBundleName = "buildpack45";
        }
        else if (sp.ProductId == "returnpack5" || sp.ProductId == "wap_returnpack5" || sp.ProductId == "http://fb.packs.example/payments/packs/returnpack5.html")
        {
            promoAssetBundleName = "returnpack5";
        }
        else if (sp.ProductId == "returnpack20" || sp.ProductId == "wap_returnpack20" || sp.ProductId == "http://fb.packs.example/payments/packs/returnpack20.html")
        {
            promoAssetBundleName = "returnpack20";
        }


        // An id that matches none of the forms is logged and ends the coroutine here, so that
        // product is never loaded or added to assetBundlePacks.
        if (string.IsNullOrEmpty(promoAssetBundleName))
        {
            Debug.LogError("No asset bundle name defined " + sp.ProductBackEndId + " | "+ sp.ProductId);
            yield break;
        }

        BundleManager.Instance.LoadBundle(promoAssetBundleName);

        // Polled once per frame; if the bundle never loads, this coroutine and the
        // ILoadAssetBundles loop awaiting it both stay here.
        while (!BundleManager.Instance.IsBundleLoaded(promoAssetBundleName))
        {
            yield return null;
        }

        if (willDisplayAsPopup)
        {
            GameManager.Instance.uiScripts.uiPromoDisplay.ShowPromoPack(promoAssetBundleName, sp);
        }

        assetBundlePacks.Add(sp);
    }

    /// <summary>
    /// Asks the store for the GameStorePacks ids and stores the returned list in
    /// Game.Instance.GameProducts, which is the list ILoadProducts waits on.
    /// </summary>
    public void GetGameProducts()
    {
        string[] storeProductIds = Game.Instance.GameStorePacks.ToArray();

        Debug.Log("iap>Product list sent: " + storeProductIds.Length);


        bridgeIAP.RequestProductData(storeProductIds, delegate(List<IAPProduct> productList)
        {
            // A null list leaves GameProducts unchanged, so an ILoadProducts that is waiting on an
            // empty list keeps waiting.
            if (productList != null)
            {
                Debug.Log("iap>Product list received: " + productList.Count);

                if (UnityEngine.Debug.isDebugBuild)
                    Prime31.Utils.logObject(productList);
                if (productList.Count > 0)
                {
					Debug.Log("iap> currency code ----- " + productList[0].currencyCode);
					this.currencyCode = productList[0].currencyCode;
                    MobileAppTrackerHandler.TrackCurrencyCode(productList[0].currencyCode);
                }

                Game.Instance.GameProducts = productList;

            }
        });
    }

    public void LoadProducts(Action callback, bool shouldValidateTransaction = true)
    {
        StartCoroutine(ILoadProducts(callback, shouldValidateTransaction));
    }

    /// <summary>
    /// Waits for store prices, then retries saved validations, copies the prices onto the matching
    /// store items, validates pending purchases and loads promo bundles. ProductsLoadedFromStore is
    /// set before the callback runs.
    /// </summary>
    public IEnumerator ILoadProducts(Action callback, bool shouldValidateTransaction = true)
    {
        // Waits one frame at a time until GetGameProducts has filled the list; an empty list from
        // the store keeps it waiting.
        while (Game.Instance.GameProducts.Count == 0)
        {
            yield return null;
        }
        if (shouldValidateTransaction)
        {
            // Saved slots are retried first; each retry runs as its own coroutine and is not
            // awaited.
            ValidateUnvalidatedTransactions();
        }

        m_ProductsLoadedFromStore = false;

        string[] storeProductIds = new string[Game.Instance.InAppPurchaseStoreItems.Count];
        int i = 0;

        string productIdList = string.Empty;
        foreach (IAPStoreProduct product in Game.Instance.InAppPurchaseStoreItems)
        {
            storeProductIds[i++] = product.ProductId;
            productIdList += product.ProductId + " ";
        }
        Debug.Log("iap> .......... List of backend ids sent: " + productIdList);

        bool to_set_currency = false;

        Debug.Log("Number of game products: " + Game.Instance.GameProducts.Count);
        // Store items are matched to priced products by exact id. An item with no priced product
        // keeps the Price it already had, and one product id may update several items.
        foreach (IAPProduct priceProduct in Game.Instance.GameProducts)
        {
            foreach (IAPStoreProduct boProduct in Game.Instance.InAppPurchaseStoreItems)
            {

                if (boProduct.ProductId == priceProduct.productId)
                {

                    if (to_set_currency)
                    {
                        boProduct.Price = priceProduct.price;
                        boProduct.Price = boProduct.Price + " " + priceProduct.currencyCode;
                    }
                    else
                    {
                        if (LocalizationManager.IsRight2Left)
                        {
                            // Right-to-left languages get the number and the rest split apart. For
                            // a price of $4.99, the digits and dots give 4.99 and the remaining $
                            // is passed through ApplyRTLfix; the result is the fixed remainder, a
                            // space, then 4.99.
                            string currency = Regex.Replace(priceProduct.price, "[^0-9.]", string.Empty).Trim();
                            string value = LocalizationManager.ApplyRTLfix(Regex.Replace(priceProduct.price, "[0-9.]", string.Empty).Trim());

                            boProduct.Price = value + " " + currency;
                        }
                        else
                        {
                            boProduct.Price = priceProduct.price;
                        }
                    }
                }
            }
        }

        if (shouldValidateTransaction)
        {
            // Each purchase the Play store reports as owned but not consumed is sent through
            // PurchaseValidation.
            bridgeIAP.SendProductsForValidation(PurchaseValidation);
        }

        // Promo bundles load only after onboarding is done.
        if (UIOnboarding.IsOnboardCompleted())
        {
            LoadAssetBundles();
        }

        // Set before the callback, so the callback already sees ProductsLoadedFromStore as true;
        // the store list is refreshed last.
        m_ProductsLoadedFromStore = true;

        if (callback != null)
        {
            callback();
        }

        // after everything is loaded, refresh the store view list
        StartCoroutine(GameManager.Instance.uiScripts.store.products.IUpdateView());
    }

    #endregion

    #region PURCHASE METHODS

    /// <summary>
    /// Starts one store purchase at a time and stores the callback and product for
    /// PurchaseCompleted or PurchaseFailed. A store failure goes straight to PurchaseFailed, while
    /// a store success goes to server validation first.
    /// </summary>
    public void PurchaseConsumableProduct(IAPStoreProduct storeProduct, Action<bool, bool, IAPStoreProduct, InAppTransaction> callback)
    {
        if (!m_IsTransactionInProgress)
        {
            Debug.Log("iap>--Init Purchase of Consumable Product");
            Init();

            m_IsTransactionInProgress = true;
            m_PurchaseCallback = callback;
            m_ProductAwaitingPurchase = storeProduct;

            bridgeIAP.PurchaseConsumableProduct(storeProduct.ProductId, delegate(bool didSucceed, string error, InAppTransaction transaction)
            {
                Debug.Log("iap>--purchasing product " + storeProduct.ProductId + " result: " + didSucceed);

                if (!didSucceed)
                {
                    Debug.Log("iap>--purchase error: " + (error == null ? "Canceled." : error.ToString()));
                    PurchaseFailed(transaction, true);
                }
                else
                {
                    Debug.Log("iap>--purchase succesfull, starting validation: " + storeProduct.ProductId);
                    PurchaseValidation(transaction);
                }
            });
        }
        else
        {

            Debug.Log("iap> !!! FAIIILL ---- Purchase already in progress.. ");

            // A second request while one is running is refused, and for a unique offer or
            // subscription the requested product is marked available again.
            if (storeProduct.IsUniqueOffer || storeProduct.Type == IAPStoreProduct.PackType.Subscription)
            {
                storeProduct.IsAvailable = true;
            }
        }
    }

    public void PurchaseValidation(InAppTransaction transaction)
    {
        StartCoroutine(IPurchaseValidation(transaction));
    }

    /// <summary>
    /// Sends the purchase's originalJson and signature to the server and consumes the purchase only
    /// on a 200 response. It then ends the round through PurchaseCompleted or PurchaseFailed, so
    /// any other code leaves the purchase unconsumed.
    /// </summary>
    private IEnumerator IPurchaseValidation(InAppTransaction transaction)
    {
        yield return null;

        bool validated = false;

        Debug.Log("iap>validation>-----------------Starting Purchase validation-----------------");

        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.ValidateAndroidTransaction(transaction.Transaction.originalJson, transaction.Transaction.signature, response));

        Debug.Log("iap>validation>  Checking buy validation..");

        if (response.Code == Response.STATUS_OK)
        {
            validated = true;
            Debug.Log("iap> !!!!!!!!!!!!! Purchase validated");

			bridgeIAP.ConsumePurchase(transaction);
        }

        Debug.Log("----------------------------------------------------------------");

        if (validated)
        {
            PurchaseCompleted(transaction);         

        }
        else
        {
            PurchaseFailed(transaction);  
        }
    }

    /// <summary>
    /// Retries one saved slot. On a 200 response the slot's strings are blanked and the purchase is
    /// consumed; any other response leaves the slot to be retried by a later
    /// ValidateUnvalidatedTransactions.
    /// </summary>
    private IEnumerator IValidateUnvalidatedTransactions(string originalJson, string signature, string productBackendId, string base64EncodedReceipt, int playerPrefsId)
    {
        yield return null;

        Debug.Log("iap>validation>-----------------Starting Purchase validation-----------------");

        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.ValidateAndroidTransaction(originalJson, signature, response));

        Debug.Log("iap>validation>Checking buy validation..");

        if (response.Code == Response.STATUS_OK)
        {
            Debug.Log("iap> !!!!!!!!!!!!! Purchase validated");

            // Blanked rather than removed, and the count is not lowered, so later passes skip this
            // slot because its backend id is empty.
            PlayerPrefs.SetString(baseOriginalJsonString + playerPrefsId, string.Empty);
            PlayerPrefs.SetString(baseSignatureString + playerPrefsId, string.Empty);
            PlayerPrefs.SetString(baseProductBackendId + playerPrefsId, string.Empty);
            PlayerPrefs.Save();

            // The saved backend id is turned back into the store product id needed for
            // consumption; if no item matches, the slot is still cleared but nothing is consumed.
            foreach (IAPStoreProduct product in Game.Instance.InAppPurchaseStoreItems)
            {
                if (product.ProductBackEndId == productBackendId)
                {
                    
			        bridgeIAP.ConsumePurchase(new InAppTransaction().PartialSetUp(product.ProductId, originalJson, signature));
                    break;
                }
            }
        }

        Debug.Log("----------------------------------------------------------------");

    }

    /// <summary>
    /// Reports success to the pending callback, ends the billing session and marks a unique offer
    /// or subscription unavailable. It then frees the manager for the next purchase and leaves the
    /// product details window if it is open.
    /// </summary>
    private void PurchaseCompleted(InAppTransaction transaction)
    {
        if (m_PurchaseCallback != null)
        {
            m_PurchaseCallback(true, false, m_ProductAwaitingPurchase, transaction);
        }

        bridgeIAP.PuchaseFinishedEvent();

        if (m_ProductAwaitingPurchase.IsUniqueOffer || m_ProductAwaitingPurchase.Type == IAPStoreProduct.PackType.Subscription)
        {
            m_ProductAwaitingPurchase.IsAvailable = false;
        }
        // Another round of reset zeroing of flags
        m_IsTransactionInProgress = false;
        m_PurchaseCallback = null;
        m_ProductAwaitingPurchase = null;

        // Exit the store productDetails
        if (GameManager.Instance.uiScripts.store.productDetails.gameObject.activeSelf)
            UIWindow.GoBack();
    }

    /// <summary>
    /// Does the same clean-up as PurchaseCompleted, but reports failure and makes a unique offer or
    /// subscription available again.
    /// </summary>
    private void PurchaseFailed(InAppTransaction transaction, bool failWhenPurchasingInAppStore = false)
    {
        if (m_PurchaseCallback != null)
        {
            m_PurchaseCallback(false, failWhenPurchasingInAppStore, m_ProductAwaitingPurchase, transaction);
        }

        bridgeIAP.PuchaseFinishedEvent();

        if (m_ProductAwaitingPurchase.IsUniqueOffer || m_ProductAwaitingPurchase.Type == IAPStoreProduct.PackType.Subscription)
        {
            m_ProductAwaitingPurchase.IsAvailable = true;
        }

        m_IsTransactionInProgress = false;
        m_PurchaseCallback = null;
        m_ProductAwaitingPurchase = null;
    }

    #endregion

    /// <summary>
    /// if validation fails because of connection error, save these transactions and validate them in the future whenever you have a connection 
    /// </summary>
    public void AddTransactionToBeLaterValidated(InAppTransaction transaction, string productBackendId)
    {
        // Appends a slot: the count goes up first, so slots are numbered from 1; with two already
        // saved, the new data lands in slot 3 under each prefix.
        int nrOfSavedTransactions = 0;
        if (!PlayerPrefs.HasKey(IAPStoreManager.nrOfTransactionsString))
        {
            PlayerPrefs.SetInt(nrOfTransactionsString, 0);
        }
        else
        {
            nrOfSavedTransactions = PlayerPrefs.GetInt(nrOfTransactionsString);
        }
        nrOfSavedTransactions++;
        PlayerPrefs.SetInt(nrOfTransactionsString, nrOfSavedTransactions);

        PlayerPrefs.SetString(baseOriginalJsonString + nrOfSavedTransactions, transaction.Transaction.originalJson);
        PlayerPrefs.SetString(baseSignatureString + nrOfSavedTransactions, transaction.Transaction.signature);
        PlayerPrefs.SetString(baseProductBackendId + nrOfSavedTransactions, productBackendId);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts a retry coroutine for every slot from 1 to the saved count whose backend id is not
    /// empty; nothing happens when no count has been saved.
    /// </summary>
    public void ValidateUnvalidatedTransactions()
    {
        if (PlayerPrefs.HasKey(IAPStoreManager.nrOfTransactionsString))
        {
            int nrOfSavedTransactions = PlayerPrefs.GetInt(nrOfTransactionsString);
            for (int i = 1; i <= nrOfSavedTransactions; i++)
            {
                string originalJson = string.Empty;
                string signature = string.Empty;
                string base64EncodedReceipt = string.Empty;
                string productBackendId = PlayerPrefs.GetString(baseProductBackendId + i);
                originalJson = PlayerPrefs.GetString(baseOriginalJsonString + i);
                signature = PlayerPrefs.GetString(baseSignatureString + i);

                if (!string.IsNullOrEmpty(productBackendId))
                    StartCoroutine(IValidateUnvalidatedTransactions(originalJson, signature, productBackendId, base64EncodedReceipt, i));
            }
        }
    }
}
