/*
 * Previews and saves an avatar choice. SelectAvatar records the pick, builds the preview sprite
 * from side and avatar number, and enables Confirm only for a pick that differs from the current
 * avatar. Confirm sends m_Selected and copies the preview sprite to the HUD avatar on success.
 */
using UnityEngine;

public class UISelectUserAvatar : MonoBehaviour
{
	public UISprite selectedAvatar;
	public UIButton confirmButton;

	private int m_Selected;

	private void Awake()
	{
		EventDelegate.Set(confirmButton.onClick, Confirm);
	}

	private void OnEnable()
	{
		if (Game.Instance.User == null)
		{
			return;
		}
		SelectAvatar((int)Game.Instance.User.Avatar);
	}

	public void SelectAvatar(int avatarType)
	{
		m_Selected = avatarType;
		selectedAvatar.spriteName = (int)Game.Instance.User.PlayerSide + "_avatar_" + avatarType;
		confirmButton.isEnabled = avatarType != (int)Game.Instance.User.Avatar;
	}

	private void Confirm()
	{
		GameManager.Instance.ChangeUserAvatar(m_Selected, (bool success) =>
		{
			if (success)
			{
				GameManager.Instance.uiComponents.userAvatar.spriteName = selectedAvatar.spriteName;
				UIWindow.GoBack();
			}
		});
	}
}
