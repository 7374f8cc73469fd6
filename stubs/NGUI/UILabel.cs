// Stand-in for NGUI's UILabel (outside library that can't be had here).
using UnityEngine;

/// <summary>
/// Setters only store values here; NGUI's also mark the label changed for rebuilding.
/// </summary>
public class UILabel : UIWidget
{
	[SerializeField] protected string m_Text = "";
	[SerializeField] protected NGUIText.Alignment m_Alignment = NGUIText.Alignment.Left;
	[SerializeField] protected int m_MaxLineCount = 0;
	[SerializeField] protected FontStyle m_FontStyle = FontStyle.Normal;
	[SerializeField] protected int m_FontSize = 16;
	protected UIFont m_Font;

	public string text
	{
		get { return m_Text; }
		set { m_Text = value ?? ""; }
	}

	public NGUIText.Alignment alignment
	{
		get { return m_Alignment; }
		set { m_Alignment = value; }
	}

	public int maxLineCount
	{
		get { return m_MaxLineCount; }
		set { m_MaxLineCount = value; }
	}

	public FontStyle fontStyle
	{
		get { return m_FontStyle; }
		set { m_FontStyle = value; }
	}

	public int fontSize
	{
		get { return m_FontSize; }
		set { m_FontSize = value; }
	}

	public UIFont bitmapFont
	{
		get { return m_Font; }
		set { m_Font = value; }
	}
}
