/*
 * Playmaker action that sets the owner camera's orthographic size. With a positive time it tweens
 * there and finishes when the tween completes; otherwise it sets the size and finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Holoville.HOTween;
using Holoville.HOTween.Core;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Camera)]
	public class SetOrthograficCameraSize : FsmStateAction
	{
		public FsmOwnerDefault gameobj;
		public float cameraSize = 1f;
		public float animationTime = 0.3f;

		public override void OnEnter()
		{
			Camera cam = gameobj.GameObject.Value.GetComponent<Camera> ();
			// A zero or negative animationTime means an instant change.
			if(animationTime > 0f){
				HOTween.To(cam, animationTime,new TweenParms().Prop("orthographicSize", cameraSize).OnComplete(()=>Finish()));
			}else{
				cam.orthographicSize = cameraSize;
				Finish();
			}
		}
	}
}
