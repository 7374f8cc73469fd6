/*
 * Playmaker action that hooks the owner's UIButton and finishes at once. A later click optionally
 * calls UIWindow.ShowClean, sends the step's event, hides the step object and removes its own
 * handler.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory(ActionCategory.ScriptControl)]
public class NGUIPressButtonShowClean : FsmStateAction
{
	public FsmOwnerDefault gameobj;
	UIButton but;
	public FsmGameObject deactivateStateOnPress;
	public bool showClean;
	public FsmEvent buttonPressed;
	public override void OnEnter()
	{
			
		but = gameobj.GameObject.Value.GetComponent<UIButton>();
		EventDelegate.Add(but.onClick, ButtonPressed);
		Finish ();
	}
	
	/// <summary>
	/// Unhooks last, so each hook handles exactly one click.
	/// </summary>
	public void ButtonPressed(){
		if (showClean) {
			UIWindow.ShowClean();
		}
		Fsm.Event(buttonPressed);
		if(deactivateStateOnPress != null && deactivateStateOnPress.Value != null)
			deactivateStateOnPress.Value.SetActive(false);
		EventDelegate.Remove(but.onClick, ButtonPressed);
	}
}
