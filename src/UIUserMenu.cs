/*
 * Pops up actions for another player. ShowUserMenu stores the id, name and acronym that the
 * message and block buttons use later, and builds the avatar sprite from side and avatar id.
 */
using UnityEngine;

public class UIUserMenu : MonoBehaviour
{
	public UISprite avatar;
	public UILabel userName;
	public UIButton messageButton;
	public UIButton blockButton;

	private int m_UserId;
	private string m_UserName;
	private string m_AllianceAcronym;

	private void Awake()
	{
		EventDelegate.Set(messageButton.onClick, () => GameManager.Instance.ComposeMessage(new DestinationUser(m_UserId, m_UserName), false));
		EventDelegate.Set(blockButton.onClick, () => GameManager.Instance.BlockUser(m_AllianceAcronym, m_UserName, m_UserId));
	}

	public void ShowUserMenu(int avatarId, string allianceAcronym, string name, int userId, PlayerSide side)
	{
		m_UserId = userId;
		m_UserName = name;
		// The acronym is displayed as given but passed to BlockUser without angle brackets, so
		// "<ABC>" becomes "ABC".
		m_AllianceAcronym = allianceAcronym.Trim('<', '>');
		avatar.spriteName = (int)side + "_avatar_" + avatarId;
		userName.text = allianceAcronym + name;
		UIWindow.Show(GetComponent<UIPanel>(), false);
	}
}
