/*
 * Offers an upgrade of one hero equipment item. Show stores the item, shows its name, and enables
 * the upgrade button only when no equipment upgrade timer is running. The button sends the stored
 * item's id and hides the overlay.
 */
using UnityEngine;

public class UIUpgradeEquipmentOverlay : MonoBehaviour
{
	public UILabel itemName;
	public UIButton upgradeButton;
	public UIButton closeButton;

	private EquipmentItemState m_Item;

	private void Awake()
	{
		EventDelegate.Set(upgradeButton.onClick, () =>
		{
			GameManager.Instance.UpgradeEquipment(m_Item.EquipmentId);
			NGUITools.SetActive(gameObject, false);
		});
		EventDelegate.Set(closeButton.onClick, () => NGUITools.SetActive(gameObject, false));
	}

	public void Show(EquipmentItemState item)
	{
		m_Item = item;
		itemName.text = UIHeroItems.EquipmentName(item.EquipmentId);
		QueueTimer timer = Game.Instance.UpgradeEquipmentTimer;
		upgradeButton.isEnabled = timer == null || timer.TimeLeft <= 0;
		NGUITools.SetActive(gameObject, true);
	}
}
