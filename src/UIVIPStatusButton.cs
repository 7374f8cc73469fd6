/*
 * Shows a VIP status. Set shows either the active or the inactive label and picks the localized
 * button text key for that state. It writes timeLeft into the active label, which is empty by
 * default.
 */
using UnityEngine;

public class UIVIPStatusButton : MonoBehaviour
{
	public string buttonLabelActiveKey;
	public string buttonLabelInactiveKey;
	public UILabel buttonLabel = null;
	public UILabel activeStatusLabel = null;
	public UILabel inactiveStatusLabel = null;

	public void Set(bool activeState, string timeLeft = "")
	{
		NGUITools.SetActive(activeStatusLabel.gameObject, activeState);
		NGUITools.SetActive(inactiveStatusLabel.gameObject, !activeState);
		buttonLabel.text = I2.Loc.ScriptLocalization.Get(activeState ? buttonLabelActiveKey : buttonLabelInactiveKey);
		activeStatusLabel.text = timeLeft;
	}
}
