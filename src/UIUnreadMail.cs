using UnityEngine;

// The HUD's mail button: its badge counts the unread conversations, reports and system messages; a tap opens the mail.
public class UIUnreadMail : MonoBehaviour
{
	public UILabel count;

	private void OnEnable()
	{
		GameManager.UpdateUnreadMessages += OnUpdateUnreadMessages;
		OnUpdateUnreadMessages(Game.Instance.UnreadConversations + Game.Instance.UnreadReports + Game.Instance.UnreadSystemMessages);
	}

	private void OnDisable()
	{
		GameManager.UpdateUnreadMessages -= OnUpdateUnreadMessages;
	}

	private void OnUpdateUnreadMessages(int unread)
	{
		count.text = unread.ToString();
		NGUITools.SetActive(count.gameObject, unread > 0);
	}

	private void OnClick()
	{
		GameManager.Instance.OpenMail();
	}
}
