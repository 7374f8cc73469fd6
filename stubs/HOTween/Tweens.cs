// Stand-in for HOTween's tween objects (ABSTweenComponent, Tweener, Sequence): values move by reflection over time (outside library that can't be had here).
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public interface IHOTweenComponent
	{
	}

	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		internal string m_Id;
		internal LoopType m_LoopType = LoopType.Restart;
		internal bool m_AutoKill = true;
		internal float m_Delay;
		internal TweenDelegate.TweenCallback m_OnComplete;
		internal bool m_InSequence;
		private float m_Elapsed;
		private bool m_ReachedEnd;
		private bool m_Complete;

		public int loops { get; set; }

		internal abstract float CycleDuration { get; }

		internal abstract void Render(float p_time);

		internal abstract void Rewind();

		internal virtual bool TargetGone
		{
			get { return false; }
		}

		internal float TotalDuration
		{
			get { return loops < 0 ? float.PositiveInfinity : m_Delay + CycleDuration * Math.Max(loops, 1); }
		}

		public void Play()
		{
			if (!m_InSequence && !m_Complete)
			{
				HOTween.Register(this);
			}
		}

		public void Kill()
		{
			HOTween.Unregister(this);
		}

		internal bool Step(float p_deltaTime)
		{
			if (TargetGone)
			{
				return true;
			}
			m_Elapsed += p_deltaTime;
			RenderAt(m_Elapsed);
			m_Complete = m_ReachedEnd;
			return m_Complete;
		}

		internal void RenderAt(float p_time)
		{
			float active = p_time - m_Delay;
			if (active < 0f)
			{
				return;
			}
			float d = CycleDuration;
			int n = loops < 0 ? int.MaxValue : Math.Max(loops, 1);
			bool finished = loops >= 0 && (d <= 0f || active >= d * n);
			float local = d;
			if (finished)
			{
				local = m_LoopType == LoopType.Yoyo && n % 2 == 0 ? 0f : d;
			}
			else if (d > 0f)
			{
				int cycle = (int)(active / d);
				local = active - cycle * d;
				if (m_LoopType == LoopType.Yoyo && cycle % 2 == 1)
				{
					local = d - local;
				}
			}
			Render(local);
			if (finished && !m_ReachedEnd)
			{
				m_ReachedEnd = true;
				if (m_OnComplete != null)
				{
					m_OnComplete();
				}
			}
			else if (!finished)
			{
				m_ReachedEnd = false;
			}
		}
	}

	public class Tweener : ABSTweenComponent
	{
		private class PropTween
		{
			public PropertyInfo Property;
			public FieldInfo Field;
			public Type ValueType;
			public object End;
			public bool IsRelative;
			public object From;
			public object To;
		}

		private object m_Target;
		private float m_Duration;
		private EaseType m_Ease;
		private List<PropTween> m_Props = new List<PropTween>();
		private bool m_Started;

		internal Tweener(object p_target, float p_duration, TweenParms p_parms)
		{
			m_Target = p_target;
			m_Duration = p_duration;
			m_Ease = p_parms.m_Ease;
			p_parms.ApplyTo(this);
			if (p_target == null)
			{
				Debug.LogWarning("HOTween: tween target is null");
				return;
			}
			Type type = p_target.GetType();
			foreach (TweenParms.PropData data in p_parms.m_Props)
			{
				PropTween prop = new PropTween { End = data.EndValue, IsRelative = data.IsRelative };
				prop.Property = type.GetProperty(data.Name, BindingFlags.Public | BindingFlags.Instance);
				if (prop.Property == null || !prop.Property.CanWrite || !prop.Property.CanRead)
				{
					prop.Property = null;
					prop.Field = type.GetField(data.Name, BindingFlags.Public | BindingFlags.Instance);
				}
				if (prop.Property == null && prop.Field == null)
				{
					Debug.LogWarning("HOTween: " + type.Name + " has no property or field named " + data.Name);
					continue;
				}
				prop.ValueType = prop.Property != null ? prop.Property.PropertyType : prop.Field.FieldType;
				m_Props.Add(prop);
			}
		}

		internal override float CycleDuration
		{
			get { return m_Duration; }
		}

		internal override bool TargetGone
		{
			get
			{
				UnityEngine.Object obj = m_Target as UnityEngine.Object;
				return m_Target == null || (obj is object && obj == null);
			}
		}

		internal override void Rewind()
		{
			if (m_Started)
			{
				Render(0f);
			}
		}

		internal override void Render(float p_time)
		{
			if (TargetGone)
			{
				return;
			}
			if (!m_Started)
			{
				m_Started = true;
				foreach (PropTween prop in m_Props)
				{
					prop.From = Get(prop);
					if (prop.IsRelative)
					{
						Type type = prop.ValueType == typeof(Quaternion) ? typeof(Vector3) : prop.ValueType;
						prop.To = Values.Add(prop.From, Values.Convert(prop.End, type, null));
					}
					else
					{
						prop.To = Values.Convert(prop.End, prop.ValueType, prop.From);
					}
				}
			}
			float t = m_Duration > 0f ? Mathf.Clamp01(p_time / m_Duration) : 1f;
			float e = Values.Ease(m_Ease, t);
			foreach (PropTween prop in m_Props)
			{
				Set(prop, t >= 1f ? prop.To : Values.Lerp(prop.From, prop.To, e));
			}
		}

		private object Get(PropTween p_prop)
		{
			return p_prop.Property != null ? p_prop.Property.GetValue(m_Target) : p_prop.Field.GetValue(m_Target);
		}

		private void Set(PropTween p_prop, object p_value)
		{
			if (p_value is Vector3 && p_prop.ValueType == typeof(Quaternion))
			{
				p_value = Quaternion.Euler((Vector3)p_value);
			}
			if (p_prop.Property != null)
			{
				p_prop.Property.SetValue(m_Target, p_value);
			}
			else
			{
				p_prop.Field.SetValue(m_Target, p_value);
			}
		}
	}

	/// <summary>
	/// Only Append and AppendInterval build a sequence here; HOTween's Insert, Prepend and callback
	/// entries are absent.
	/// </summary>
	public class Sequence : ABSTweenComponent
	{
		private class Item
		{
			public float Start;
			public float Duration;
			public ABSTweenComponent Tween;
		}

		private List<Item> m_Items = new List<Item>();
		private float m_Duration;

		public Sequence() : this(new SequenceParms())
		{
		}

		public Sequence(SequenceParms p_parms)
		{
			p_parms.ApplyTo(this);
		}

		internal override float CycleDuration
		{
			get { return m_Duration; }
		}

		public float Append(IHOTweenComponent p_twMember)
		{
			ABSTweenComponent tween = p_twMember as ABSTweenComponent;
			if (tween == null)
			{
				return m_Duration;
			}
			HOTween.Unregister(tween);
			tween.m_InSequence = true;
			return Add(tween, tween.TotalDuration);
		}

		public float AppendInterval(float p_duration)
		{
			return Add(null, p_duration);
		}

		private float Add(ABSTweenComponent p_tween, float p_duration)
		{
			m_Items.Add(new Item { Start = m_Duration, Duration = p_duration, Tween = p_tween });
			m_Duration += p_duration;
			return m_Duration;
		}

		internal override void Rewind()
		{
			Render(0f);
		}

		internal override void Render(float p_time)
		{
			for (int i = m_Items.Count - 1; i >= 0; i--)
			{
				if (m_Items[i].Tween != null && m_Items[i].Start > p_time)
				{
					m_Items[i].Tween.Rewind();
				}
			}
			foreach (Item item in m_Items)
			{
				if (item.Tween != null && item.Start <= p_time)
				{
					item.Tween.RenderAt(Math.Min(p_time - item.Start, item.Duration));
				}
			}
		}
	}

	internal static class Values
	{
		public static object Convert(object p_value, Type p_type, object p_from)
		{
			if (p_type == typeof(Quaternion) && p_value is Vector3)
			{
				Vector3 from = ((Quaternion)p_from).eulerAngles;
				Vector3 to = (Vector3)p_value;
				return new Vector3(from.x + Angle(to.x - from.x), from.y + Angle(to.y - from.y), from.z + Angle(to.z - from.z));
			}
			if (p_value is IConvertible && p_type.IsPrimitive)
			{
				return System.Convert.ChangeType(p_value, p_type);
			}
			if (p_type == typeof(Vector2) && p_value is Vector3)
			{
				return (Vector2)(Vector3)p_value;
			}
			if (p_type == typeof(Vector3) && p_value is Vector2)
			{
				return (Vector3)(Vector2)p_value;
			}
			return p_value;
		}

		private static float Angle(float p_delta)
		{
			p_delta %= 360f;
			if (p_delta > 180f)
			{
				p_delta -= 360f;
			}
			else if (p_delta < -180f)
			{
				p_delta += 360f;
			}
			return p_delta;
		}

		public static object Lerp(object p_from, object p_to, float p_t)
		{
			if (p_from is Quaternion && p_to is Vector3)
			{
				p_from = ((Quaternion)p_from).eulerAngles;
			}
			if (p_to is float)
			{
				return (float)p_from + ((float)p_to - (float)p_from) * p_t;
			}
			if (p_to is double)
			{
				return (double)p_from + ((double)p_to - (double)p_from) * p_t;
			}
			if (p_to is int)
			{
				return (int)Math.Round((int)p_from + ((int)p_to - (int)p_from) * (double)p_t);
			}
			if (p_to is Vector3)
			{
				Vector3 a = (Vector3)p_from;
				Vector3 b = (Vector3)p_to;
				return new Vector3(a.x + (b.x - a.x) * p_t, a.y + (b.y - a.y) * p_t, a.z + (b.z - a.z) * p_t);
			}
			if (p_to is Vector2)
			{
				Vector2 a = (Vector2)p_from;
				Vector2 b = (Vector2)p_to;
				return new Vector2(a.x + (b.x - a.x) * p_t, a.y + (b.y - a.y) * p_t);
			}
			if (p_to is Color)
			{
				Color a = (Color)p_from;
				Color b = (Color)p_to;
				return new Color(a.r + (b.r - a.r) * p_t, a.g + (b.g - a.g) * p_t, a.b + (b.b - a.b) * p_t, a.a + (b.a - a.a) * p_t);
			}
			// Types with no case above, such as Rect or string, jump to the end value when t
			// reaches 1, where HOTween moves them smoothly through its plugins.
			return p_t >= 1f ? p_to : p_from;
		}

		public static object Add(object p_a, object p_b)
		{
			if (p_a is Quaternion && p_b is Vector3)
			{
				return ((Quaternion)p_a).eulerAngles + (Vector3)p_b;
			}
			if (p_b is float)
			{
				return (float)p_a + (float)p_b;
			}
			if (p_b is int)
			{
				return (int)p_a + (int)p_b;
			}
			if (p_b is Vector3)
			{
				return (Vector3)p_a + (Vector3)p_b;
			}
			// A relative move on a type with no case here, such as Vector2, Color or double, uses
			// the end value as the absolute target, unlike HOTween, which adds it to the start.
			return p_b;
		}

		public static float Ease(EaseType p_ease, float p_t)
		{
			switch (p_ease)
			{
				case EaseType.EaseInSine:
					return 1f - (float)Math.Cos(p_t * Math.PI / 2);
				case EaseType.EaseOutQuad:
					return p_t * (2f - p_t);
				case EaseType.EaseInOutQuad:
					return p_t < 0.5f ? 2f * p_t * p_t : 1f - 2f * (1f - p_t) * (1f - p_t);
				case EaseType.EaseOutBack:
					float s = 1.70158f;
					float u = p_t - 1f;
					return 1f + (s + 1f) * u * u * u + s * u * u;
				default:
					return p_t;
			}
		}
	}
}
