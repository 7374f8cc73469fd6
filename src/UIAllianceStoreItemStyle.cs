/*
 * A serializable group of two background and two light widgets.
 */
using System;

[Serializable]
public class UIAllianceStoreItemStyle
{
	public UIWidget firstBackground;
	public UIWidget secondBackground;
	public UIWidget firstLight;
	public UIWidget secondLight;
}
