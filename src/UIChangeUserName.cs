/*
 * Drives a username-change panel. On enable it fills the input with the current name, shows how
 * many characters are left and subscribes to the name-update event, whose result shows a check or
 * cross sprite. SubmitName sends the trimmed text to the game manager, and any edit hides the mark
 * again.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;

public class UIChangeUserName : MonoBehaviour {

	public UILabel		inputFieldLabel;
	public UISprite		showNameIsAcceptedSprite;
	public UILabel		charsLeftLabel;

	void OnEnable(){
		showNameIsAcceptedSprite.enabled = false;
		inputFieldLabel.text = Game.Instance.User.Name;
		UpdateCharsLeftLabel ();

        // The handler is removed in OnDisable, so name results reach this panel only while it is
        // shown.
        GameManager.UpdateUserName += UpdateShowNameIsCorrect;
	}


	void OnDisable(){
		showNameIsAcceptedSprite.enabled = false;

        GameManager.UpdateUserName -= UpdateShowNameIsCorrect;
	}
	
	public void UpdateShowNameIsCorrect(bool isCorrect){
		if (isCorrect)
			ShowNameAccepted ();
		else
			ShowNameRejected ();
	}

	private void UpdateCharsLeftLabel(){
		int maxChars = 12;
		// Counts against 12 characters. Nothing clamps the result, so a 14-character text shows
		// -2.
		maxChars = 12 - inputFieldLabel.text.Length;
		charsLeftLabel.text = ScriptLocalization.CharsLeft +": " + maxChars;
	}
	
	public void SubmitName(){
		GameManager.Instance.SetUserName (inputFieldLabel.text.Trim() );
	}

	public void OnValueChanged(){
		showNameIsAcceptedSprite.enabled = false;
		UpdateCharsLeftLabel ();
	}
	
	public void ShowNameAccepted(){
		showNameIsAcceptedSprite.spriteName = "mark_check";
		showNameIsAcceptedSprite.enabled = true;
	}
	
	public void ShowNameRejected(){
		showNameIsAcceptedSprite.spriteName = "mark_x";
		showNameIsAcceptedSprite.enabled = true;
	}
	
	/// <summary>
	/// In the editor, Reset finds the three widgets by the names of their child objects.
	/// </summary>
	void Reset(){
		inputFieldLabel = Utils.GetTransform ("Type Label", transform).gameObject.GetComponent<UILabel>();
		charsLeftLabel = Utils.GetTransform ("4. Chars Left Label", transform).gameObject.GetComponent<UILabel>();
		showNameIsAcceptedSprite = Utils.GetTransform ("Show Name Accepted Sprite", transform).gameObject.GetComponent<UISprite>();
	}
}
