/*
 * When enabled, marks GameManager.userHasBeenKicked. TryAgain hides the modal and rechecks the
 * master-server connection, passing InitGame as the second callback.
 */
using UnityEngine;

public class UIKickedFromServer : MonoBehaviour
{
    private int secondsLeft;

    public void OnEnable()
    {
        secondsLeft = 10;
        GameManager.userHasBeenKicked = true;
    }

    public void TryAgain()
    {
        GameManager.Instance.uiModals.uiKickedFromServer.SetActive(false);
        RequestManager.Instance.CheckConnectionToMasterServer(null, () => GameManager.Instance.InitGame());
    }

    private void UpdateTimer()
    {
        --secondsLeft;
        if (secondsLeft <= 0)
            CancelInvoke("UpdateTimer");
    }
}
