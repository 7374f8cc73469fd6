/*
 * Shows a single menu button that offers whichever login, Facebook or Google Play, is still
 * missing, with the matching icon and click action. When neither is connected, the game's
 * connectivity priority chooses. When both are, the button is hidden. Two flags remember which
 * variant is showing so repeated calls skip rebuilding it.
 */
using UnityEngine;

public class UIConnectivityMenuButton : MonoBehaviour
{
    public GameObject facebookIcon;
    public GameObject googlePlayIcon;
    public UIButton connectivityButton;

    private bool showingFacebook;
    private bool showingGooglePlay;

    public void HandleConnectivity()
    {
        // Neither service is connected here, so the configured priority picks which one to offer
        // first.
        if (!AccountManager.IsFbAuthentificated && !AccountManager.IsGPAuthentificated)
        {
            if (Game.Instance.ConnectivityBehaviour == Game.ConnectivityPriority.Facebook)
                SetFacebookActive();
            else
                SetGooglePlayActive();
        } else if (!AccountManager.IsGPAuthentificated)
            SetGooglePlayActive();
        else if (!AccountManager.IsFbAuthentificated)
            SetFacebookActive();
        else
        {
            Debug.LogError("The user is connected to both services, disabling the button");
            DisableButton();
        }
    }

    /// <summary>
    /// Clearing both flags makes the next Set call rebuild the button after it was hidden.
    /// </summary>
    public void DisableButton()
    {
        NGUITools.SetActive(connectivityButton.gameObject, false);
        showingFacebook = false;
        showingGooglePlay = false;
    }

    public void SetGooglePlayActive()
    {
        // Returning early avoids rebuilding the icons and click handler on every
        // HandleConnectivity call while Google Play is already showing.
        if (showingGooglePlay) return;

        showingGooglePlay = true;
        showingFacebook = false;

        NGUITools.SetActive(connectivityButton.gameObject, true);
        NGUITools.SetActive(googlePlayIcon, true);
        NGUITools.SetActive(facebookIcon, false);

        // The existing click handlers are cleared first so only the action for the current service
        // remains.
        connectivityButton.onClick.Clear();
        EventDelegate.Set(connectivityButton.onClick, () =>
        {
            // The click opens the connectivity window in the More menu, then shows the Google Play
            // intro view on top of it.
            GameManager.Instance.uiScripts.uiMoreMenu.OpenWindow(GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity);
            GameManager.Instance.uiModals.GooglePlayModal.ShowModal(GameManager.Instance.uiModals.GooglePlayModal.views.introView);
        });
    }

    public void SetFacebookActive()
    {
        // Mirrors SetGooglePlayActive: it does nothing while Facebook is already showing.
        if (showingFacebook) return;

        showingGooglePlay = false;
        showingFacebook = true;

        NGUITools.SetActive(connectivityButton.gameObject, true);
        NGUITools.SetActive(facebookIcon, true);
        NGUITools.SetActive(googlePlayIcon, false);

        connectivityButton.onClick.Clear();
        EventDelegate.Set(connectivityButton.onClick, () =>
        {
            GameManager.Instance.uiScripts.uiMoreMenu.OpenWindow(GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity);
            // The click opens the same connectivity window, then shows the Facebook modal through
            // HideExistingAndShow.
            UIModal.Instance.HideExistingAndShow(GameManager.Instance.uiModals.facebookModal.gameObject, 0f, true);
        });
    }
}
