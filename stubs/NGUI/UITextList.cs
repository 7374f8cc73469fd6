// Stand-in for NGUI's UITextList (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	private const int ParagraphHistory = 100;
	protected List<string> m_Paragraphs = new List<string>();
	protected float m_Scroll = 0f;

	public float scrollValue
	{
		get { return m_Scroll; }
		set { m_Scroll = Mathf.Clamp01(value); }
	}

	public void Clear()
	{
		m_Paragraphs.Clear();
		UpdateLabel();
	}

	public void Add(string text)
	{
		if (m_Paragraphs.Count >= ParagraphHistory) m_Paragraphs.RemoveAt(0);
		m_Paragraphs.Add(text);
		UpdateLabel();
	}

	/// <summary>
	/// Unlike NGUI, all kept paragraphs show, unwrapped, whatever scrollValue is.
	/// </summary>
	private void UpdateLabel()
	{
		GetComponent<UILabel>().text = string.Join("\n", m_Paragraphs);
	}
}
