/*
 * Playmaker action that switches the scroll view's UICenterOnChild on or off, if it has one, then
 * finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class ActivateCenterOnChild : FsmStateAction
	{
		
		public FsmGameObject ScrollView;
		public FsmBool isOn;
		
		public override void OnEnter()
		{
			UICenterOnChild centerOnChild=ScrollView.Value.gameObject.GetComponent<UICenterOnChild>();
			
			if(centerOnChild!=null)
				centerOnChild.enabled=isOn.Value;
			
			Finish();
			
		}
		
		
	}
}
