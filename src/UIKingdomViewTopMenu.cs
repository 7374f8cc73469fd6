using UnityEngine;

public class UIKingdomViewTopMenu : MonoBehaviour
{
	public UICoordinatesNotification coordinatesNotification;
	public UIButton fullScreenButton;
	public bool IsAnimatingFade;
	public bool IsMainUiVisible = true;

	private void Awake()
	{
		EventDelegate.Set(fullScreenButton.onClick, ToggleFullScreen);
	}

	public void ToggleFullScreen()
	{
		IsAnimatingFade = true;
		InstantToggleFullScreen();
		IsAnimatingFade = false;
	}

	public void InstantToggleFullScreen()
	{
		IsMainUiVisible = !IsMainUiVisible;
		NGUITools.SetActive(GameManager.Instance.uiComponents.mainUi, IsMainUiVisible);
	}
}
