using System;
using UnityEngine;

// The header of a list section: a tap opens or closes the section's content.
public class CollapsableGridHeader : MonoBehaviour
{
	public GameObject content;
	public bool IsCollapsed = true;
	public Func<int> OnCollapsedChanged;

	public void SetCollapsedState()
	{
		if (content != null)
			content.SetActive(!IsCollapsed);
		if (OnCollapsedChanged != null)
			OnCollapsedChanged();
	}

	void OnClick()
	{
		IsCollapsed = !IsCollapsed;
		SetCollapsedState();
	}
}
