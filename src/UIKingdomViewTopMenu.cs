/*
 * Wires the top bar's buttons on Awake and starts with the coordinates toast and the go-to modal
 * hidden. IsMainUiVisible tracks whether the main UI is shown; each toggle flips it and applies
 * the new value to the main UI object.
 */
using UnityEngine;

// The kingdom map's top bar: full-screen toggle, the coordinates toast, the "go to coordinates" button with its modal, the bookmarks button.
public class UIKingdomViewTopMenu : MonoBehaviour
{
	public UICoordinatesNotification coordinatesNotification;
	public UIButton fullScreenButton;
	public UIButton goToCoordinatesButton;
	public UIModalGoToCoordinates goToCoordinatesModal;
	public UIButton bookmarksButton;
	public bool IsAnimatingFade;
	public bool IsMainUiVisible = true;

	private void Awake()
	{
		EventDelegate.Set(fullScreenButton.onClick, ToggleFullScreen);
		EventDelegate.Set(goToCoordinatesButton.onClick, OpenGoToCoordinates);
		EventDelegate.Set(bookmarksButton.onClick, () => UIWindow.Show(GameManager.Instance.uiWindows.uiBookmarksWindow));
		NGUITools.SetActive(coordinatesNotification.gameObject, false);
		NGUITools.SetActive(goToCoordinatesModal.gameObject, false);
	}

	public void ToggleFullScreen()
	{
		// IsAnimatingFade is set only around the instant toggle, so it is true just while that
		// call runs.
		IsAnimatingFade = true;
		InstantToggleFullScreen();
		IsAnimatingFade = false;
	}

	public void InstantToggleFullScreen()
	{
		IsMainUiVisible = !IsMainUiVisible;
		NGUITools.SetActive(GameManager.Instance.uiComponents.mainUi, IsMainUiVisible);
	}

	public void OpenGoToCoordinates()
	{
		UIModal.Instance.HideExistingAndShow(goToCoordinatesModal.gameObject, 0f, true);
	}
}
