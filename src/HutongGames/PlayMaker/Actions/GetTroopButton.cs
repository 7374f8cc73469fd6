/*
 * Playmaker action that waits for the troop list to fill, then hooks the first entry's button. It
 * finishes straight after hooking. The click handler outlives the state: it sends the step's event
 * a frame after the click, hides the step object, then unhooks itself.
 */
using UnityEngine;
using System.Collections;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class GetTroopButton : FsmStateAction
	{
		public GameObject troopListing;
		public FsmOwnerDefault gameobj;
		UIButton troopButton;
		public FsmGameObject deactivateStateOnPress;
		public FsmEvent buttonPressed;
		
		public override void OnEnter()
		{ 
			GameManager.Instance.StartCoroutine(IOnEnter());
			
		}
		
		IEnumerator IOnEnter(){
			// Waiting for at least one child makes sure GetChild(0) exists.
			yield return new WaitUntil(()=>troopListing.transform.childCount > 0);
			troopButton = troopListing.transform.GetChild(0).GetComponent<UIButton>();
			// With UIDragScrollView off, dragging on this button no longer scrolls the list.
			troopButton.GetComponent<UIDragScrollView>().enabled = false;
			EventDelegate.Add(troopButton.onClick, ButtonPressed);
			Finish();
		}
		
		
		public void ButtonPressed(){
			GameManager.Instance.StartCoroutine(IButtonPressed());	
		}
		
		IEnumerator IButtonPressed(){
			yield return new WaitForEndOfFrame();
			Fsm.Event(buttonPressed);
			if(deactivateStateOnPress != null)
				NGUITools.SetActive(deactivateStateOnPress.Value, false);
			yield return new WaitForEndOfFrame();
			EventDelegate.Remove(troopButton.onClick, ButtonPressed);
		}
	}
}
