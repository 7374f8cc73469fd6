// Stand-in for HOTween's tween settings (TweenParms, SequenceParms, EaseType, LoopType) (outside library that can't be had here).
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only five curves exist, numbered 0 to 4, while HOTween's longer list puts most of these at
	/// other numbers.
	/// </summary>
	public enum EaseType
	{
		Linear,
		EaseInSine,
		EaseOutQuad,
		EaseInOutQuad,
		EaseOutBack
	}

	/// <summary>
	/// HOTween also has an Incremental loop type, which is absent here.
	/// </summary>
	public enum LoopType
	{
		Restart,
		Yoyo
	}

	public abstract class ABSTweenComponentParms
	{
		internal string m_Id;
		internal int m_Loops = 1;
		internal LoopType m_LoopType = LoopType.Restart;
		internal bool m_AutoKill = true;
		internal float m_Delay;
		internal TweenDelegate.TweenCallback m_OnComplete;

		internal void ApplyTo(ABSTweenComponent p_tween)
		{
			p_tween.m_Id = m_Id;
			p_tween.loops = m_Loops;
			p_tween.m_LoopType = m_LoopType;
			p_tween.m_AutoKill = m_AutoKill;
			p_tween.m_Delay = m_Delay;
			p_tween.m_OnComplete = m_OnComplete;
		}
	}

	public class TweenParms : ABSTweenComponentParms
	{
		internal class PropData
		{
			public string Name;
			public object EndValue;
			public bool IsRelative;
		}

		internal List<PropData> m_Props = new List<PropData>();
		internal EaseType m_Ease = EaseType.EaseOutQuad;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			return Prop(p_propName, p_endVal, false);
		}

		/// <summary>
		/// This overload is internal here, though HOTween makes it public.
		/// </summary>
		internal TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			m_Props.Add(new PropData { Name = p_propName, EndValue = p_endVal, IsRelative = p_isRelative });
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			m_Ease = p_easeType;
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			m_Delay = p_delay;
			return this;
		}

		public TweenParms Id(string p_id)
		{
			m_Id = p_id;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			m_OnComplete = p_function;
			return this;
		}
	}

	public class SequenceParms : ABSTweenComponentParms
	{
		public SequenceParms Loops(int p_loops, LoopType p_loopType)
		{
			m_Loops = p_loops;
			m_LoopType = p_loopType;
			return this;
		}

		public SequenceParms AutoKill(bool p_active)
		{
			m_AutoKill = p_active;
			return this;
		}
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
