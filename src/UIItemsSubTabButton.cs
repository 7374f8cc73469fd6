/*
 * Tags a button with the item tab and the category subtab it belongs to.
 */
using UnityEngine;

public class UIItemsSubTabButton : MonoBehaviour {

	public enum ParentTab
	{
		Store,
		MyItems
	}

	public enum SubTabButton
	{
		Special,
		Resources,
		SpeedUps,
		War,
		Treasures
	}

	public ParentTab parentTab;
	public SubTabButton subTabButton;
}
