/*
 * Modal listing received equipment. Awake wires OK to hide it. ShowItems rebuilds the grid with
 * one "<count>x <type>" row per item, named by equipment id, then repositions and shows it.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentItemsReceivedModal : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;
	public UIButton okButton;

	private void Awake()
	{
		EventDelegate.Set(okButton.onClick, () => UIModal.Instance.Hide(gameObject));
	}

	public void ShowItems(KeyValuePair<EquipmentItemDefinition, int>[] items)
	{
		Utils.ClearChildren(grid.transform);
		foreach (KeyValuePair<EquipmentItemDefinition, int> item in items)
		{
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = item.Key.EquipmentId.ToString();
			row.GetComponent<UILabel>().text = item.Value + "x " + item.Key.ItemType;
		}
		grid.Reposition();
		UIModal.Instance.Show(gameObject, 0f, true);
	}
}
