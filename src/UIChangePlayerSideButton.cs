/*
 * On click, opens the side-selection window with its change-side state flag set first.
 */
using UnityEngine;

public class UIChangePlayerSideButton : MonoBehaviour {
    
    void OnClick()
    {
        GameManager.Instance.uiScripts.uiSelectPlayerSide.showChangeSideState = true;
                
        UIWindow.Show(GameManager.Instance.uiWindows.selectPlayerSide);
    }
}
