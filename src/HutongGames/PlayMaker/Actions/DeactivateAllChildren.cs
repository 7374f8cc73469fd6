/*
 * Playmaker action that deactivates every direct child of the owner object, not deeper
 * descendants, then finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class DeactivateAllChildren : FsmStateAction
	{
		public FsmOwnerDefault gameobj;

		public override void OnEnter()
		{
			foreach(Transform child in gameobj.GameObject.Value.transform){
				child.gameObject.SetActive(false);
			}
			Finish();
		}
	}
}
