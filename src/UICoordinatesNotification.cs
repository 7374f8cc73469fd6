/*
 * Writes the given S, X and Y values into the top menu's coordinates notifier and fades it in from
 * transparent over 0.3 seconds. It also hands a 2-second Timer a callback that fades the notifier
 * back out.
 */
using UnityEngine;

public class UICoordinatesNotification : MonoBehaviour
{
    public UILabel outputLabel;

    public void ShowCoordinatesNotification(string k, string x, string y)
    {
        UIWidget notifier = GameManager.Instance.uiScripts.uiKingdomViewTopMenu.coordinatesNotification.GetComponent<UIWidget>();

        outputLabel.text = "S: " + k + "   X: " + x + "   Y: " + y;
        NGUITools.SetActive(notifier.cachedGameObject, true);
        notifier.alpha = 0;

        TweenAlpha.Begin(notifier.cachedGameObject, 0.3f, 1, 0);
                                                
        Timer duration = new Timer(2f, false, () => {
            TweenAlpha.Begin(notifier.cachedGameObject, 0.3f, 0, 0);
        });

        StartCoroutine(duration.Start());
        duration.Stop();    
    }
}
