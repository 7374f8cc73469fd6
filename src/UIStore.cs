/*
 * Holds the store's product list and detail panels and sets the localized title on each enable.
 */
using UnityEngine;

public class UIStore : MonoBehaviour
{
	public UILabel title;
	public UIStoreProducts products;
	public UIStoreIAPProduct productDetails;
	public bool showOnlySubscriptions;

	private void OnEnable()
	{
		title.text = I2.Loc.ScriptLocalization.Store;
	}
}
