/*
 * A serializable group of the UI widgets in a building requirements header: the icon, the time
 * labels, and the build and instant-build buttons.
 */
using System;

[Serializable]
public class BuildingRequirementsHeader
{
	public UISprite buildingIcon;
	public UILabel originalTime;
	public UILabel realTime;
	public UIButton buildButton;
	public UILabel buildButtonLabel;
	public UIButton instantBuildButton;
	public UILabel instantBuildButtonLabel;
	public UILabel instantBuildCostButtonLabel;
}
