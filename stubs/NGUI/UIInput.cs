// Stand-in for NGUI's UIInput (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	[SerializeField] protected string m_Value = "";
	[SerializeField] protected string m_DefaultText = "";
	protected bool m_Selected = false;

	public string value
	{
		get { return m_Value; }
		set
		{
			if (value == null) value = "";
			if (value == m_Value) return;
			m_Value = value;
			UpdateLabel();
			UIInput last = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = last;
			}
		}
	}

	public string defaultText
	{
		get { return m_DefaultText; }
		set
		{
			m_DefaultText = value ?? "";
			UpdateLabel();
		}
	}

	public bool isSelected
	{
		get { return m_Selected; }
		// Setting isSelected only redraws the label here; NGUI's setter moves focus via
		// UICamera.selectedObject.
		set
		{
			m_Selected = value;
			UpdateLabel();
		}
	}

	private void UpdateLabel()
	{
		if (label == null) return;
		label.text = m_Value.Length == 0 && !m_Selected ? m_DefaultText : m_Value;
	}
}
