/*
 * Playmaker action that scrolls the parent NGUI scroll view so the owner widget is centred, by
 * simulating a centre-on-click. Each entry adds another UICenterOnClick component.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class NGUICenterOnChild : FsmStateAction
	{
		public FsmOwnerDefault gameobj;
		
		UIWidget centerObject;
		
		public override void OnEnter()
		{
			
			centerObject = gameobj.GameObject.Value.GetComponent<UIWidget>();
			
			UICenterOnClick centerOnClick = centerObject.gameObject.AddComponent<UICenterOnClick>();
			UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(centerObject.gameObject);
			// Centring is turned on only for the simulated click, then off again, so the view does
			// not keep snapping afterwards.
			centerOnChild.enabled = true;
			centerOnClick.OnClick();
			centerOnChild.enabled = false;
			
			Finish ();
		}
		
	}
}
