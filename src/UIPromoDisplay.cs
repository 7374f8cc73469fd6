/*
 * Shows a promo-pack window. ShowPromoPack activates and fills the pack, turns on the overlay
 * collider, then fades the window in over 0.4 s at the end of the frame. Hide turns the collider
 * off, fades out over 0.1 s and deactivates the pack.
 */
using UnityEngine;
using System.Collections;

public class UIPromoDisplay : MonoBehaviour 
{
	public UIPromoPack uiPromoPack;
	public BoxCollider overlayCollider;
	
	void Awake()
	{

	}
	
	private IEnumerator EnableWindow()
	{
		overlayCollider.enabled = true;
		yield return new WaitForEndOfFrame();
		TweenAlpha.Begin(gameObject, 0.4f, 1, 0);
	}
	
	private IEnumerator HideWindow()
	{
		overlayCollider.enabled = false;
		TweenAlpha.Begin(gameObject, 0.1f, 0, 0);
		// Waits as long as the fade so the pack is deactivated only once it has faded out.
		yield return new WaitForSeconds(0.1f);
		uiPromoPack.gameObject.SetActive(false);
	}
	
	public void Hide()
	{
		StartCoroutine(HideWindow());
	}
	
	public void ShowPromoPack(string promoPackName, IAPStoreProductAssetBundle sp)
	{
		uiPromoPack.gameObject.SetActive(true);
		uiPromoPack.Set(promoPackName, sp, true);
		StartCoroutine(EnableWindow());
	}
}
