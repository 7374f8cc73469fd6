// Stand-in for PlayMaker's FSM variable, event and attribute types (outside library that can't be had here).
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory
	{
		Camera,
		Color,
		ScriptControl
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category)
		{
			Category = category;
		}

		public ActionCategory Category { get; private set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
			Text = text;
		}

		public string Text { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute
	{
	}

	public abstract class NamedVariable
	{
		public string Name { get; set; }
	}

	public class FsmBool : NamedVariable
	{
		public bool Value { get; set; }

		public static implicit operator FsmBool(bool value)
		{
			return new FsmBool { Value = value };
		}
	}

	public class FsmString : NamedVariable
	{
		public string Value { get; set; }
	}

	public class FsmGameObject : NamedVariable
	{
		public GameObject Value { get; set; }
	}

	/// <summary>
	/// This stub holds only a GameObject, whereas PlayMaker's FsmOwnerDefault also has an
	/// OwnerOption that by default means the FSM's own GameObject.
	/// </summary>
	public class FsmOwnerDefault
	{
		public FsmOwnerDefault()
		{
			GameObject = new FsmGameObject();
		}

		public FsmGameObject GameObject { get; set; }
	}

	public class FsmEvent
	{
		public FsmEvent(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
