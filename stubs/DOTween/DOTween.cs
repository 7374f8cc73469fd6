// Stand-in for DOTween's tweens (Tween, Tweener, DOPunchScale, SetDelay, SetLoops), run each frame (outside library that can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal float m_Delay;
		internal int m_Loops = 1;
		internal float m_Duration;
		private float m_Elapsed;

		internal abstract bool TargetGone { get; }

		internal abstract void Render(float p_t);

		internal bool Step(float p_deltaTime)
		{
			if (TargetGone)
			{
				return true;
			}
			m_Elapsed += p_deltaTime;
			float active = m_Elapsed - m_Delay;
			if (active < 0f)
			{
				return false;
			}
			int n = m_Loops < 0 ? int.MaxValue : Math.Max(m_Loops, 1);
			if (m_Duration <= 0f || (m_Loops >= 0 && active >= m_Duration * n))
			{
				Render(1f);
				return true;
			}
			int cycle = (int)(active / m_Duration);
			Render((active - cycle * m_Duration) / m_Duration);
			return false;
		}
	}

	public class Tweener : Tween
	{
		private Transform m_Target;
		private Vector3 m_Punch;
		private int m_Vibrato;
		private float m_Elasticity;
		private bool m_Started;
		private Vector3 m_Origin;

		internal Tweener(Transform p_target, Vector3 p_punch, float p_duration, int p_vibrato, float p_elasticity)
		{
			m_Target = p_target;
			m_Punch = p_punch;
			m_Duration = p_duration;
			m_Vibrato = Math.Max(p_vibrato, 1);
			m_Elasticity = Mathf.Clamp01(p_elasticity);
		}

		internal override bool TargetGone
		{
			get { return m_Target == null; }
		}

		internal override void Render(float p_t)
		{
			if (!m_Started)
			{
				m_Started = true;
				m_Origin = m_Target.localScale;
			}
			float wave = (float)Math.Sin(p_t * m_Vibrato * 2.0 * Math.PI);
			if (wave < 0f)
			{
				wave *= m_Elasticity;
			}
			m_Target.localScale = p_t >= 1f ? m_Origin : m_Origin + m_Punch * (wave * (1f - p_t));
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.m_Delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			// Here the loop count is read on every step, so setting it on a running tween changes
			// that tween; in DOTween, SetLoops has no effect once a tween has started.
			t.m_Loops = loops;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			Tweener tweener = new Tweener(target, punch, duration, vibrato, elasticity);
			DOTweenComponent.Register(tweener);
			return tweener;
		}
	}

	public class DOTweenComponent : MonoBehaviour
	{
		private static DOTweenComponent s_Runner;
		private static List<Tween> s_Tweens = new List<Tween>();

		internal static void Register(Tween p_tween)
		{
			if (s_Runner == null)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<DOTweenComponent>();
			}
			s_Tweens.Add(p_tween);
		}

		private void Update()
		{
			foreach (Tween tween in s_Tweens.ToArray())
			{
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
