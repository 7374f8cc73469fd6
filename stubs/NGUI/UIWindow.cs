// Stand-in for the NGUI add-on kit's UIWindow window stack (outside library that can't be had here).
using System;
using UnityEngine;

public static class UIWindow
{
	public static BetterList<UIPanel> mHistory = new BetterList<UIPanel>();
	public static UIPanel current;
	public static event Action<UIPanel> OpenWindow;
	public static event Action<UIPanel> CloseWindow;
	private static BetterList<UIPanel> m_Windows = new BetterList<UIPanel>();

	public static void Add(UIPanel panel)
	{
		if (panel == null) return;
		for (int i = 0; i < m_Windows.size; ++i)
		{
			if (m_Windows[i] == panel) return;
		}
		m_Windows.Add(panel);
	}

	public static void Show(UIPanel window)
	{
		Show(window, true);
	}

	// Shows the window on top; the one below goes into the history, hidden when hideCurrent.
	public static void Show(UIPanel window, bool hideCurrent)
	{
		if (window == null) return;
		Add(window);
		if (current == window)
		{
			NGUITools.SetActive(window.gameObject, true);
			return;
		}
		mHistory.Remove(window);
		if (current != null)
		{
			mHistory.Add(current);
			if (hideCurrent) NGUITools.SetActive(current.gameObject, false);
		}
		current = window;
		NGUITools.SetActive(window.gameObject, true);
		if (OpenWindow != null) OpenWindow(window);
	}

	// Goes back to the first window of the history and shows the given one (if any) on it.
	public static void ShowClean()
	{
		ShowClean(null, true);
	}

	public static void ShowClean(UIPanel window)
	{
		ShowClean(window, true);
	}

	public static void ShowClean(UIPanel window, bool hideCurrent)
	{
		if (mHistory.size > 0)
		{
			UIPanel root = mHistory[0];
			if (current != null) Deactivate(current);
			for (int i = mHistory.size - 1; i > 0; --i) Deactivate(mHistory[i]);
			mHistory.Clear();
			current = root;
			NGUITools.SetActive(root.gameObject, true);
		}
		if (window != null) Show(window, hideCurrent);
	}

	public static void Hide(UIPanel window)
	{
		if (window == null) return;
		if (window == current)
		{
			GoBack();
			return;
		}
		mHistory.Remove(window);
		Deactivate(window);
	}

	private static void Deactivate(UIPanel window)
	{
		if (window == null) return;
		NGUITools.SetActive(window.gameObject, false);
		if (CloseWindow != null) CloseWindow(window);
	}

	// Hides the current window and shows the previous one again.
	public static void GoBack()
	{
		if (current == null) return;
		UIPanel closed = current;
		current = mHistory.size > 0 ? mHistory.Pop() : null;
		NGUITools.SetActive(closed.gameObject, false);
		if (current != null) NGUITools.SetActive(current.gameObject, true);
		if (CloseWindow != null) CloseWindow(closed);
	}

	public static void Close()
	{
		GoBack();
	}

	public static void CloseAll()
	{
		for (int i = 0; i < m_Windows.size; ++i)
		{
			if (m_Windows[i] != null && m_Windows[i] != current) NGUITools.SetActive(m_Windows[i].gameObject, false);
		}
		mHistory.Clear();
		if (current != null) GoBack();
	}
}
