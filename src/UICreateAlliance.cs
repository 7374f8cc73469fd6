/*
 * Validates an alliance name and three-character acronym as the player types, then submits them to
 * create an alliance. Each change handler trims the text, updates a characters-left counter and
 * schedules a check half a second later. That check either shows a local error or asks the server
 * whether the value is taken, and the reply sets a flag that Submit reads before its own full
 * validation. OnEnable blocks the form while entry 1 of m_BuildingsMaxLevel is below 5.
 */
using UnityEngine;
using SimpleJson;
using System;

public class UICreateAlliance : MonoBehaviour {
	
	public GameObject overlayBlocker;
	public UILabel allianceNameCharsLeft;
	public UILabel allianceName;
	public UILabel allianceNameFeedback;
	public UISprite allianceNameFeedbackSprite;
	
	public UILabel allianceAcronymCharsLeft;
	public UILabel allianceAcronym;
	public UILabel allianceAcronymFeedback;
	public UISprite allianceAcronymFeedbackSprite;
	
	private bool typedNameTaken;
	private bool typedAcronymTaken;

	void OnEnable () {
		allianceAcronymCharsLeft.enabled = false;
		allianceNameCharsLeft.enabled = false;
		// For example, a value of 4 shows the overlay blocker and a value of 5 hides it.
		if (Game.Instance.m_BuildingsMaxLevel[1] < 5) {
			NGUITools.SetActive(overlayBlocker.gameObject, true);
		} else {
			NGUITools.SetActive(overlayBlocker.gameObject, false);
		}
	}
	
	void CheckName() {
		// Rejects text that is not alphanumeric, is one or two characters long, or is over 20
		// characters. An empty name passes with no feedback and no server check. The messages
		// follow the same priority, so a two-character name with a symbol reports "not
		// alphanumeric".
		if(false == Utils.IsAlphaNumberic(allianceName.text) || (allianceName.text.Length < 3 && allianceName.text.Length > 0) || (20 - allianceName.text.Length) < 0) {
			allianceNameFeedbackSprite.enabled = true;
			allianceNameFeedbackSprite.spriteName = "mark_x";

			if(false == Utils.IsAlphaNumberic(allianceName.text)) {
				allianceNameFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.TextNotAlphaNumeric;
			}
			else if (allianceName.text.Length < 3) {
				allianceNameFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.TextTooShort;
			}
			else {
				allianceNameFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.TextTooLong;
			}
			allianceNameFeedback.enabled = true;
		}
		else {
			// name changed, so clear any previous validation state
			allianceNameFeedbackSprite.enabled = false;
			allianceNameFeedback.enabled = false;
			if(!string.IsNullOrEmpty(allianceName.text))
			GameManager.Instance.CheckAllianceName(allianceName.text, OnNameUpdateValidation);
		}
	}
	
	/// <summary>
	/// Handles the server's reply for the name. A free name only gets the check mark, because
	/// CheckName already hid the feedback text.
	/// </summary>
	private void OnNameUpdateValidation(bool isNameTaken) {
		allianceNameFeedbackSprite.enabled = true;
		
		if(isNameTaken) {
			allianceNameFeedbackSprite.spriteName = "mark_x";
			allianceNameFeedback.enabled = true;
			allianceNameFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.AllianceNameTaken;
		}
		else {
			allianceNameFeedbackSprite.spriteName = "mark_check";
		}
		
		// Only this callback sets the flag, so it keeps the last server answer until another check
		// of a non-empty, locally valid name returns.
		typedNameTaken = isNameTaken;
	}

	public void AllianceNameChanged() {		
		// Cancelling first restarts the half-second delay on every change, so CheckName runs only
		// once typing pauses.
		CancelInvoke("CheckName");
		Invoke("CheckName", 0.5f);
		allianceName.text = allianceName.text.Trim();
		
		allianceNameCharsLeft.enabled = true;
		// The count can go negative; for example, a 23-character name shows -3.
		allianceNameCharsLeft.text = (20 - allianceName.text.Length) + " " + I2.Loc.ScriptLocalization.CharsLeft;
	}
	
	
	void CheckAcronym() {
		// Only over-length is rejected here. A one- or two-character acronym passes this check and
		// is refused later by Submit, which requires exactly three characters.
		if(false == Utils.IsAlphaNumberic(allianceAcronym.text) || (3 - allianceAcronym.text.Length) < 0) {
			allianceAcronymFeedbackSprite.enabled = true;
			allianceAcronymFeedbackSprite.spriteName = "mark_x";
			
			if(false == Utils.IsAlphaNumberic(allianceAcronym.text)) {
				allianceAcronymFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.TextNotAlphaNumeric;
			}
			else {
				allianceAcronymFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.TextTooLong;
			}
			allianceAcronymFeedback.enabled = true;
		}
		else {
			allianceAcronymFeedbackSprite.enabled = false;
			allianceAcronymFeedback.enabled = false;
			if(!string.IsNullOrEmpty(allianceAcronym.text))
			GameManager.Instance.CheckAllianceAcronym(allianceAcronym.text, OnAcronymUpdateValidation);
		}
	}
	
	void OnAcronymUpdateValidation (bool isAcronymTaken) {
		allianceAcronymFeedbackSprite.enabled = true;
		
		if(isAcronymTaken) {
			allianceAcronymFeedbackSprite.spriteName = "mark_x";
			allianceAcronymFeedback.enabled = true;
			allianceAcronymFeedback.text = "[CC0000]" + I2.Loc.ScriptLocalization.AllianceAcronymTaken;
		}
		else {
			allianceAcronymFeedbackSprite.spriteName = "mark_check";
		}
		
		typedAcronymTaken = isAcronymTaken;
	}

	public void AllianceAcronymChanged() {
		
			CancelInvoke("CheckAcronym");
			Invoke("CheckAcronym", 0.5f);
			allianceAcronym.text = allianceAcronym.text.Trim();
		
			allianceAcronymCharsLeft.enabled = true;
			allianceAcronymCharsLeft.text = (3 - allianceAcronym.text.Length) + " " + I2.Loc.ScriptLocalization.CharsLeft;
	}
	
	public void Submit () {
		// The taken flags are checked first, then empty fields, then the full rules: acronym
		// exactly 3 characters, name 3 to 20 characters, both alphanumeric.
		if (typedAcronymTaken) {
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Alliance , string.Empty,  I2.Loc.ScriptLocalization.AllianceAcronymTaken, true);
		} else if (typedNameTaken) {
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Alliance , string.Empty,  I2.Loc.ScriptLocalization.AllianceNameTaken, true);
		} else if (allianceAcronym.text.Length == 0 || allianceName.text.Length == 0) {
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Alliance , string.Empty,  I2.Loc.ScriptLocalization.FieldIsEmpty, true);
		} else if(allianceAcronym.text.Length == 3 && allianceName.text.Length >= 3 && allianceName.text.Length <= 20 && Utils.IsAlphaNumberic(allianceAcronym.text) && Utils.IsAlphaNumberic(allianceName.text)) {
			GameManager.Instance.CreateAlliance(allianceName.text.Trim(), allianceAcronym.text.Trim(), GetResponse);
		} else {
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.AllianceCreationFailed, string.Empty, I2.Loc.ScriptLocalization.PleaseFillFieldsAcordingly, true);
		}
	}
	
	public void GetResponse(JSONNode json) {
		// A null reply is treated as success, and any returned JSON is reported as a failure.
		if (json == null) {
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Alliance, "<" + allianceAcronym.text +  ">" +allianceName.text ,  I2.Loc.ScriptLocalization.AllianceCreationSuccesful, true);
			UIWindow.ShowClean(null, true);
		} else {
			GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.Alliance, string.Empty , I2.Loc.ScriptLocalization.AllianceCreationFailed, true);
		}
	}
}
