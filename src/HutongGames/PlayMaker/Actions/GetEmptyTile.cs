/*
 * Playmaker action that hooks a handler onto a tile button's click and finishes at once. The
 * handler keeps working after the state has moved on, and a later click sends the step's event and
 * hides the step object.
 */
using UnityEngine;
using System.Collections;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class GetEmptyTile : FsmStateAction
	{
		public FsmOwnerDefault gameObj;
		public FsmGameObject deactivateStateOnPress;
		public FsmEvent buttonPressed;
		UIButton tileButton;
		
		public override void OnEnter()
		{
			tileButton = gameObj.GameObject.Value.GetComponent<UIButton>();
			EventDelegate.Add(tileButton.onClick, ButtonPressed);
			Finish();
		}
		
		public void ButtonPressed(){
			GameManager.Instance.StartCoroutine(IButtonPressed());	
		}
		
		/// <summary>
		/// The event fires a frame after the click, and the handler is removed one frame after
		/// that.
		/// </summary>
		IEnumerator IButtonPressed(){
			yield return new WaitForEndOfFrame();
			Fsm.Event(buttonPressed);
			if(deactivateStateOnPress != null)
				NGUITools.SetActive(deactivateStateOnPress.Value, false);
			yield return new WaitForEndOfFrame();
			EventDelegate.Remove(tileButton.onClick, ButtonPressed);
		}
	}
}
