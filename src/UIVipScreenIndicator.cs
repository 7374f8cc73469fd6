/*
 * Shows the VIP level and whether VIP is active, leaving both blank without a VIP state; a click
 * opens the VIP activation window.
 */
using UnityEngine;

public class UIVipScreenIndicator : MonoBehaviour
{
	public UILabel level;
	public GameObject activeIndicator;

	private void OnClick()
	{
		GameManager.Instance.LaunchActivateVIPWindow();
	}

	public void UpdateInformation()
	{
		VIPState state = Game.Instance.VipState;
		level.text = state != null ? "VIP " + state.Level : string.Empty;
		NGUITools.SetActive(activeIndicator, state != null && state.IsActive);
	}
}
