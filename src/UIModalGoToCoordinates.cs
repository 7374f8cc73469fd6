/*
 * Validates x, y and kingdom inputs, then centers the kingdom grid on them. The kingdom field
 * starts with the user's display kingdom. The values are stripped of symbols and parsed as ints,
 * and the kingdom must map to a real one. On success, the grid is centered, the windows are
 * cleaned and a coordinates notification is shown. CheckMaxCoordinate clamps values while the user
 * types.
 */
using UnityEngine;
using I2.Loc;

public class UIModalGoToCoordinates : MonoBehaviour
{
    public UIInput xInput;
    public UIInput yInput;
    public UIInput kingdomInput;
    public UILabel errorOutput;

    private UICoordinatesNotification coordinatesNotification;

    private void Start()
    {
        coordinatesNotification = GameManager.Instance.uiScripts.uiKingdomViewTopMenu.coordinatesNotification;
    }

    private void OnEnable()
    {
        xInput.value = string.Empty;
        yInput.value = string.Empty;
        kingdomInput.value = string.Empty;
        kingdomInput.value = Game.Instance.User.DisplayKingdomId.ToString();
        errorOutput.text = string.Empty;
    }

    public void GoToCoordinates()
    {
        string x = NGUIText.StripSymbols(xInput.value);
        string y = NGUIText.StripSymbols(yInput.value);
        string kingdom = NGUIText.StripSymbols(kingdomInput.value);
        
        if (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y) && !string.IsNullOrEmpty(kingdom))
        {
            int xCoord, yCoord, k;
            if (!int.TryParse(x, out xCoord) || !int.TryParse(y, out yCoord) || !int.TryParse(kingdom, out k))
            {
                errorOutput.text = ScriptLocalization.EnterValidCoordinates;
                return;
            }

            // A result of -1 means the display number maps to no kingdom. That case shows a
            // general modal rather than the error label.
            if (Game.Instance.Kingdoms.GetRealKingdomId(k) == -1)
            {
                GameManager.Instance.ShowGeneralModal("Go To Kingdom", string.Empty, "Kingdom does not exist!");
                return;
            }
            errorOutput.text = string.Empty;

            // Passes the display kingdom number k as entered, without converting it to the real
            // id.
            KingdomGridHandler.Instance.CenterGridPosition(xCoord, yCoord, k);
            UIWindow.ShowClean();
            coordinatesNotification.ShowCoordinatesNotification(k.ToString(), xCoord.ToString(), yCoord.ToString());
        }
        else
        {
            errorOutput.text = ScriptLocalization.EnterValidCoordinates;
        }
    }

    public void CheckMaxCoordinate(string value)
    {
        int valueAsInt;
        // Text that is not a number parses to 0 and is left alone. Example: "600" in xInput
        // becomes "511", while "600" in any other input stays, because those are capped at 1023.
        int.TryParse(value, out valueAsInt);
        int maxValue;
        
        if (UIInput.current.gameObject == xInput.gameObject)
        {
            maxValue = 511;
        }
        else
        {
            maxValue = 1023;
        }
        
        if (valueAsInt > maxValue)
        {
            UIInput.current.value = maxValue.ToString();
        }
    }

}
