// Stand-in for NGUI's UIWidget (outside library that can't be had here).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		Top,
		Center,
	}

	[SerializeField] protected Color m_Color = Color.white;
	[SerializeField] protected Pivot m_Pivot = Pivot.Center;
	[SerializeField] protected int m_Width = 100;
	[SerializeField] protected int m_Height = 100;
	[SerializeField] protected int m_Depth = 0;

	/// <summary>
	/// These setters only store the value, whereas NGUI's also mark the widget as changed so that
	/// it is redrawn.
	/// </summary>
	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public override float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = value; }
	}

	public int width
	{
		get { return m_Width; }
		set { m_Width = value < 2 ? 2 : value; }
	}

	public int height
	{
		get { return m_Height; }
		set { m_Height = value < 2 ? 2 : value; }
	}

	public Pivot pivot
	{
		get { return m_Pivot; }
		set { m_Pivot = value; }
	}

	public int depth
	{
		get { return m_Depth; }
		set { m_Depth = value; }
	}
}
