/*
 * Opens a slider overlay set up for buying or using an item and keeps the caller's callback. When
 * the slider reports an amount, the overlay hides itself and passes a nonzero amount on to that
 * callback.
 */
using UnityEngine;

public class UIBuyUseItemOverlay : MonoBehaviour {
	public UIMoreItemsSlider moreItemsSlider;
	
	private System.Action<uint> onButtonAction;
	
	public void ShowItemSliderOverlay(Item item, uint maxItems, bool noneAvailable, System.Action<uint> ButtonAction, bool isBuy = true, bool fromAlliance = false)
	{
		onButtonAction = ButtonAction;
		
		if (isBuy) {
			moreItemsSlider.SetAsBuy (OnSliderGetClick, fromAlliance, item, maxItems);
		}
		else {
			moreItemsSlider.SetAsUse (OnSliderGetClick, item, maxItems);
		}
		
		ToggleOverlay ();
	}
	
	/// <summary>
	/// Hiding comes before the zero check, so a zero amount closes the overlay without calling the
	/// stored callback.
	/// </summary>
	private void OnSliderGetClick (uint amount){
		ToggleOverlay ();
		if (amount == 0)
		{
			return;
		}
		
		onButtonAction.Invoke (amount);
	}
	
	/// <summary>
	/// This flips the active state rather than setting it, so showing the overlay assumes it is
	/// currently hidden.
	/// </summary>
	public void ToggleOverlay()
	{
		NGUITools.SetActive (gameObject, !gameObject.activeSelf);
	}
}
