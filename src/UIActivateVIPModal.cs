/*
 * Fills the VIP modal on each enable from Game.Instance.VipState: the status button, then one
 * bullet per level key in Game.VIPLevels. The activate button hands off to the special-items
 * screen.
 */
using UnityEngine;

// The activate-VIP modal (uiModals.activateVIPModal): the VIP status, a bullet a VIP level, and the VIP time items that activate it.
public class UIActivateVIPModal : MonoBehaviour
{
	public UIVIPStatusButton statusButton;
	public UIGrid levelsGrid;
	public GameObject levelBulletPrefab;
	public UIButton activateButton;

	private void Awake()
	{
		EventDelegate.Set(activateButton.onClick, Activate);
	}

	private void OnEnable()
	{
		VIPState state = Game.Instance.VipState;
		statusButton.Set(state.IsActive);
		Utils.ClearChildren(levelsGrid.transform);
		// Each level is rated against the player's: lower levels are Available, the equal level is
		// Active or Current by IsActive, and higher ones stay Locked. For example, at level 3 and
		// inactive, levels 1–2 are Available, 3 is Current and 4 upward are Locked.
		foreach (uint level in Game.VIPLevels.Keys)
		{
			UIVIPLevelBullet bullet = NGUITools.AddChild(levelsGrid.gameObject, levelBulletPrefab).GetComponent<UIVIPLevelBullet>();
			bullet.name = "level " + level;
			UIVIPLevelBullet.VipLevelState levelState = UIVIPLevelBullet.VipLevelState.Locked;
			if (level == state.Level)
			{
				levelState = state.IsActive ? UIVIPLevelBullet.VipLevelState.Active : UIVIPLevelBullet.VipLevelState.Current;
			}
			else if (level < state.Level)
			{
				levelState = UIVIPLevelBullet.VipLevelState.Available;
			}
			bullet.Set(levelState, (byte)level);
			// Only the player's own level gets focus.
			bullet.Focus(level == state.Level);
		}
		levelsGrid.Reposition();
	}

	public void Activate()
	{
		// Looks up the special store item whose name is the vipTime type; if none is found, the
		// click does nothing and the modal stays open.
		Item vipTime = Game.Instance.Items.GetStoreItems(ItemsHandler.ItemCategory.Special).Find(x => x is ItemVipItem && ((ItemVipItem)x).ItemName == ItemsHandler.ItemCategoryTypeNames.vipTime.ToString());
		if (vipTime != null)
		{
			UIModal.Instance.Hide(gameObject);
			GameManager.Instance.uiScripts.uiShowItems.ShowSpecialItems(0, vipTime);
		}
	}
}
