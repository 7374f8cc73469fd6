/*
 * Fills an NGUI table with one row per available in-app store product each time the list is
 * enabled, and empties it again when disabled. IUpdateView shows a preloader, clears old rows,
 * waits a frame, then builds either subscription-only rows or all rows, ordered by Position.
 * CreateStoreProduct picks a prefab by pack type and stretches the row to the scroll view's width.
 * It wires the row's more-info button to the shared product-details window and its buy button to
 * the purchase flow. The store's showOnlySubscriptions flag is read here and reset after one
 * subscription-only pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using I2.Loc;

public class UIStoreProducts : MonoBehaviour {
	/// <summary>
	/// Parent of every product row; Clear destroys all of its children, so nothing else should be
	/// placed under it.
	/// </summary>
	public UITable grid;
	[SerializeField]
	private UIScrollView scrollView;
	[SerializeField]
	public GameObject moreButton;
	[SerializeField]
	public GameObject storePreLoader;
	[SerializeField]
	private GameObject storePackNormalPrefab;
	[SerializeField]
	private GameObject storePackSpecialPrefab;
	[SerializeField]
	private GameObject storePackSubscription;
	[SerializeField]
	private GameObject promoPackPrefab;
	/// <summary>
	/// Copy of the store title label taken on enable, kept because the more-info callbacks
	/// overwrite that shared label with a product title.
	/// </summary>
	public string currentWindowTitle;

	/// <summary>
	/// Coroutine that rebuilds the list, adding new rows only after an end-of-frame wait that
	/// follows the clear. The fixed one-second wait keeps the preloader visible however fast the
	/// rows were built.
	/// </summary>
	public IEnumerator IUpdateView(){
		storePreLoader.SetActive(true);
		Clear();
		yield return new WaitForEndOfFrame();
		if(GameManager.Instance.uiScripts.store.showOnlySubscriptions){
			ShowOnlySubscriptionProducts();
		}
		else{
			ShowAllProducts();
		}
		yield return new WaitForSeconds(1f);
		storePreLoader.SetActive(false);

	}

	/// <summary>
	/// StartCoroutine runs IUpdateView up to its first yield, so the preloader is on and the old
	/// rows are cleared before the title is read.
	/// </summary>
	public void OnEnable() {
		StartCoroutine (this.IUpdateView ());
		currentWindowTitle = GameManager.Instance.uiScripts.store.title.text;
	}

	private void Clear() {
		// The loop ends only because NGUITools.Destroy detaches each child at once; a deferred
		// destroy alone would not lower childCount.
		while (grid.transform.childCount > 0)
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
	}

	/// <summary>
	/// Rows never survive a hide, so the next enable always rebuilds from the current Game.Instance
	/// data.
	/// </summary>
	public void OnDisable() {
		Clear ();
	}
		
	/// <summary>
	/// Lists only available products with a positive DaysSubscription, then clears the store flag
	/// so the next opening shows every product. startChar starts at the code of 'A' and rises once
	/// per row that passes the filter, so the third such product receives 'A' + 2.
	/// </summary>
	private void ShowOnlySubscriptionProducts(){
		int startChar = 'A';
        Game.Instance.InAppPurchaseStoreItems.OrderBy(x => x.Position).ToList().ForEach((IAPStoreProduct sp) =>
        {
            Debug.Log("Product type+++++"+sp.Type);	
            if(sp.IsAvailable && sp.DaysSubscription>0 ){
                    CreateStoreProduct(sp, startChar++);
            }
        });
        // Layout and scroll reset run once, after all rows exist, so the table places every row
        // together and the view returns to its start.
        grid.Reposition();
        scrollView.ResetPosition();				
		GameManager.Instance.uiScripts.store.showOnlySubscriptions = false;
	}

	/// <summary>
	/// Same path as the subscription list but filtered on IsAvailable only, and it leaves
	/// showOnlySubscriptions unchanged.
	/// </summary>
	private void ShowAllProducts() {
        int startChar = 'A';
        Game.Instance.InAppPurchaseStoreItems.OrderBy(x => x.Position).ToList().ForEach((IAPStoreProduct sp) =>
        {
            if (sp.IsAvailable)
            {
                CreateStoreProduct(sp, startChar++);
            }
        });
        grid.Reposition();
        scrollView.ResetPosition();
	}

	/// <summary>
	/// Normal, Special and Subscription types each get their own prefab. Only a product of some
	/// other type that is an IAPStoreProductAssetBundle reaches the promo branch. Any other product
	/// leaves obj null, and the error below ends the call. Because the checks run in this order, a
	/// bundle product whose Type is one of the three gets the plain prefab.
	/// </summary>
	private void CreateStoreProduct(IAPStoreProduct sp, int a) {
		bool addButtonCallback = true;
		GameObject obj = null;

		if(sp.Type == IAPStoreProduct.PackType.Normal) {
			obj = NGUITools.AddChild(grid.gameObject, storePackNormalPrefab);
		} else if(sp.Type == IAPStoreProduct.PackType.Special) {
			obj = NGUITools.AddChild(grid.gameObject, storePackSpecialPrefab);
		}else if(sp.Type == IAPStoreProduct.PackType.Subscription) {
			obj = NGUITools.AddChild(grid.gameObject, storePackSubscription);
		} else if(sp is IAPStoreProductAssetBundle) {
			// Expired promotions, with TimeLeft zero or below, are skipped without logging
			// anything.
			if((sp as IAPStoreProductAssetBundle).TimeLeft <= 0) {
				return;
			}

			// With no loaded asset-bundle packs, the promo row is skipped without logging
			// anything.
			if(IAPStoreManager.Instance.assetBundlePacks.Count > 0) {
				string name = string.Empty;
				// Each bundle name accepts three ID spellings: the plain one, a wap_ prefixed one
				// and a payments page address. All three map to the plain spelling, so
				// wap_warpack45 gives warpack45. The 2ndsubscriptiondays30 entry uses wap_s_ as
				// its prefix instead.
				if(sp.ProductId == "wap_promopack10000" || sp.ProductId == "promopack10000" || sp.ProductId == "http://fb.game.example/payments/packs/promopack10000.html") {
					name = "promopack10000";
				} else if(sp.ProductId == "wap_promopack5000" || sp.ProductId == "promopack5000" || sp.ProductId == "http://fb.game.example/payments/packs/promopack5000.html") {
					name = "promopack5000";
				} else if(sp.ProductId == "wawwinterpack" || sp.ProductId == "wap_wawwinterpack" || sp.ProductId == "http://fb.game.example/payments/packs/wawwinterpack.html") {
					name = "wawwinterpack";
				} else if(sp.ProductId == "newplayerpack" || sp.ProductId == "wap_newplayerpack" || sp.ProductId == "http://fb.game.example/payments/packs/newplayerpack.html") {
					name = "newplayerpack";
				} else if(sp.ProductId == "leveluppack" || sp.ProductId == "wap_leveluppack" || sp.ProductId == "http://fb.game.example/payments/packs/leveluppack.html") {
					name = "leveluppack";
				} else if(sp.ProductId == "2ndsubscriptiondays30" || sp.ProductId == "wap_s_2ndsubscriptiondays30" || sp.ProductId == "http://fb.game.example/payments/packs/2ndsubscriptiondays30.html") {
					name = "2ndsubscriptiondays30";
				} else if(sp.ProductId == "herolevelup40pack10" || sp.ProductId == "wap_herolevelup40pack10" || sp.ProductId == "http://fb.game.example/payments/packs/herolevelup40pack10.html") {
					name = "herolevelup40pack10";
				} else if(sp.ProductId == "heroleveluppack95" || sp.ProductId == "wap_heroleveluppack95" || sp.ProductId == "http://fb.game.example/payments/packs/heroleveluppack95.html") {
					name = "heroleveluppack95";
				} else if(sp.ProductId == "researchpack20" || sp.ProductId == "wap_researchpack20" || sp.ProductId == "http://fb.game.example/payments/packs/researchpack20.html") {
					name = "researchpack20";
				} else if(sp.ProductId == "warpack45" || sp.ProductId == "wap_warpack45" || sp.ProductId == "http://fb.game.example/payments/packs/warpack45.html") {
					name = "warpack45";
				} else if(sp.ProductId == "warpack200" || sp.ProductId == "wap_warpack200" || sp.ProductId == "http://fb.game.example/payments/packs/warpack200.html") {
					name = "warpack200";
				} else if(sp.ProductId == "trainbuildresearchpack95" || sp.ProductId == "wap_trainbuildresearchpack95" || sp.ProductId == "http://fb.game.example/payments/packs/trainbuildresearchpack95.html") {
					name = "trainbuildresearchpack95";
				} else if(sp.ProductId == "heroitemspack200" || sp.ProductId == "wap_heroitemspack200" || sp.ProductId == "http://fb.game.example/payments/packs/heroitemspack200.html") {
					name = "heroitemspack200";
				} else if(sp.ProductId == "heroitemspack20" || sp.ProductId == "wap_heroitemspack20" || sp.ProductId == "http://fb.game.example/payments/packs/heroitemspack20.html") {
					name = "heroitemspack20";
				} else if(sp.ProductId == "buildpack10" || sp.ProductId == "wap_buildpack10" || sp.ProductId == "http://fb.game.example/payments/packs/buildpack10.html") {
					name = "buildpack10";
				} else if(sp.ProductId == "buildpack45" || sp.ProductId == "wap_buildpack45" || sp.ProductId == "http://fb.game.example/payments/packs/buildpack45.html") {
					name = "buildpack45";
				} else if(sp.ProductId == "returnpack5" || sp.ProductId == "wap_returnpack5" || sp.ProductId == "http://fb.game.example/payments/packs/returnpack5.html") {
					name = "returnpack5";
				} else if(sp.ProductId == "returnpack20" || sp.ProductId == "wap_returnpack20" || sp.ProductId == "http://fb.game.example/payments/packs/returnpack20.html") {
					name = "returnpack20";
				}

				// An unmatched ID logs this error and leaves obj null, so the generic error below
				// fires too and no row is made.
				if(string.IsNullOrEmpty(name)) {
					Debug.LogError("No asset bundle name defined " + sp.ProductBackEndId + " | " + sp.ProductId);
				} else {
					// Promo rows are configured by UIPromoPack.Set with the bundle name; the
					// anchoring below still applies to them.
					obj = NGUITools.AddChild(grid.gameObject, promoPackPrefab);
					UIPromoPack promo = obj.GetComponent<UIPromoPack>();
					promo.Set(name, sp, false);
				}
			} else {
				return;
			}
		}

		// Reached for unmatched pack types and for bundle IDs that got no name.
		if(obj == null) {
			Debug.LogError("Error: No pack type type. Returning... ");
			return;
		}

		// The prefab must carry a UIWidget. Zero absolute offsets on both anchors make the row
		// span the scroll view's full width.
		UIWidget widget = obj.GetComponent<UIWidget>();
		widget.leftAnchor.target = scrollView.transform;
		widget.leftAnchor.absolute = 0;
		widget.rightAnchor.target = scrollView.transform;
		widget.rightAnchor.absolute = 0;
		// Only rows with a UIStoreIAPProduct get details and buy handlers; other prefabs keep what
		// their own setup gave them.
		if(obj.GetComponent<UIStoreIAPProduct>() != null) {
			obj.GetComponent<UIStoreIAPProduct>().Set(sp, moreButton, addButtonCallback);
			var button = obj.GetComponent<UIStoreIAPProduct>().moreButtonScript;
			// Resolved once, when the row is created: the default store title, or the localization
			// term SpecialTitle + "Title", so SpecialTitle "Winter" looks up "WinterTitle".
			string windowTitle;
			if(string.IsNullOrEmpty(sp.SpecialTitle)) {
				windowTitle = ScriptLocalization.Store;
			} else {
				windowTitle = ScriptLocalization.Get(sp.SpecialTitle + "Title");
			}
			if(button != null) {
				// The handler loads the product into the details window before setting the title
				// and showing that panel; the closure holds this row's sp and windowTitle.
				EventDelegate.Add(button.onClick, () => {
					GameManager.Instance.uiScripts.store.productDetails.SetProduct(sp);
					GameManager.Instance.uiScripts.store.title.text = windowTitle;
					UIWindow.Show(GameManager.Instance.uiScripts.store.productDetails.transform.GetComponent<UIPanel>(), false);
				});
			}

			// The buy button goes straight to GameManager.BuyPackage, without the details window.
			EventDelegate.Add(obj.GetComponent<UIStoreIAPProduct>().buyButton.onClick, () => {
				GameManager.Instance.BuyPackage(sp);
			});
		}
	}
}
