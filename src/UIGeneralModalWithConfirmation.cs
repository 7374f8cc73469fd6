/*
 * A yes/no modal that wires caller callbacks to its OK and Cancel buttons, sets its texts, and can
 * restyle its buttons for speed-up or gold prompts. Disabling it clears callbacks and texts unless
 * the caller asked for them to be kept.
 */
using UnityEngine;

using I2.Loc;


public class UIGeneralModalWithConfirmation : MonoBehaviour 
{
	public UIButton		okButton;
	public UIButton 	cancelButton;
	public UILabel 		headerLabel;
	public UILabel 		statementLabel;
	public UILabel  	okButtonLabel;
	public UILabel  	cancelButtonLabel;
	public UISprite		okButtonIcon;
	
	/// <summary>
	/// Keeps the values through one disable; OnDisable always resets it afterwards.
	/// </summary>
	bool				showFromSelf;

	/// <summary>
	/// Sets the values you pass to the modal.
	/// </summary>
	public void SetValues(EventDelegate.Callback okAction, EventDelegate.Callback cancelAction, string headerText, string statementText, string okButtonLabel, string cancelButtonLabel, bool showFromSelf = false)
	{
		// CustomizeButtons must run second, because the other overload resets the button labels to
		// OK and Cancel.
		SetValues(okAction, cancelAction, headerText, statementText, showFromSelf);
		CustomizeButtons(okButtonLabel, cancelButtonLabel);
	}

	/// <summary>
	/// Sets the values you pass to the modal, and returns a script reference for chaining.
	/// </summary>
	/// <returns>This modal, for chaining.</returns>
	public UIGeneralModalWithConfirmation SetValues(EventDelegate.Callback okAction, EventDelegate.Callback cancelAction, string headerText, string statementText, bool showFromSelf = false)
	{
		// Clearing first means a reused modal never fires the previous caller's actions.
		okButton.onClick.Clear();
		cancelButton.onClick.Clear();
		this.showFromSelf = showFromSelf;
		if(okAction != null)
		{
			EventDelegate.Add(okButton.onClick, okAction);
		}
		if(cancelAction != null)
		{
			EventDelegate.Add(cancelButton.onClick, cancelAction);
		}
		headerLabel.text = headerText;
		statementLabel.text = statementText;
		okButtonLabel.text = ScriptLocalization.Ok;
		cancelButtonLabel.text = ScriptLocalization.Cancel;
		okButtonIcon.gameObject.SetActive(false);
		
		return this;
	}
	
	public void CloseModal()
	{
		UIModal.Instance.Hide(gameObject, 0f);
	}
	
	void OnDisable()
	{
		// Wipes callbacks and texts so the next opening starts empty, unless showFromSelf was set
		// for this showing.
		if(!showFromSelf)
		{
			SetValues(null, null, string.Empty, string.Empty);
		}
		showFromSelf = false;
	}
	
	/// <summary>
	/// Call after SetValues, which hides the icon and resets the labels.
	/// </summary>
	public void CustomizeForSpeedUp()
	{
		okButtonIcon.gameObject.SetActive(true);
		okButtonIcon.spriteName = "speedup_s";
		okButtonLabel.text = ScriptLocalization.SpeedUp;
		cancelButtonLabel.text = ScriptLocalization.Wait;
	}

	public void CustomizeForAskToBuyGold()
	{
		okButtonIcon.gameObject.SetActive(true);
		okButtonIcon.spriteName = "gold_s";
		okButtonLabel.text = ScriptLocalization.GetItem;
		cancelButtonLabel.text = ScriptLocalization.Cancel;
	}
	
	public void CustomizeButtons(string okLabel, string cancelLabel)
	{
		okButtonLabel.text = okLabel;
		cancelButtonLabel.text = cancelLabel;
	}
}
