// Stand-in for HOTween's HOTween class: creates tweens and runs them each frame (outside library that can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public class HOTween : MonoBehaviour
	{
		private static HOTween s_Runner;
		private static List<ABSTweenComponent> s_Tweens = new List<ABSTweenComponent>();

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tweener = new Tweener(p_target, p_duration, p_parms ?? new TweenParms());
			tweener.Play();
			return tweener;
		}

		public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal, bool p_isRelative, EaseType p_easeType, float p_delay)
		{
			return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal, p_isRelative).Ease(p_easeType).Delay(p_delay));
		}

		public static int Kill(string p_id)
		{
			return s_Tweens.RemoveAll(x => x.m_Id == p_id);
		}

		internal static void Register(ABSTweenComponent p_tween)
		{
			if (s_Runner == null)
			{
				GameObject go = new GameObject("HOTween");
				DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<HOTween>();
			}
			if (!s_Tweens.Contains(p_tween))
			{
				s_Tweens.Add(p_tween);
			}
		}

		internal static void Unregister(ABSTweenComponent p_tween)
		{
			s_Tweens.Remove(p_tween);
		}

		/// <summary>
		/// Moves tweens by Time.deltaTime alone, with none of HOTween's other update types, time
		/// scaling or pausing.
		/// </summary>
		private void Update()
		{
			foreach (ABSTweenComponent tween in s_Tweens.ToArray())
			{
				if (!s_Tweens.Contains(tween))
				{
					continue;
				}
				try
				{
					if (tween.Step(Time.deltaTime))
					{
						s_Tweens.Remove(tween);
					}
				}
				catch (Exception e)
				{
					s_Tweens.Remove(tween);
					Debug.LogException(e);
				}
			}
		}
	}
}
