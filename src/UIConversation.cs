/*
 * The conversation view. Show rebuilds the text from the conversation's messages, and SendReply
 * sends a reply and appends it locally under the player's name.
 */
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

public class UIConversation : MonoBehaviour
{
	public UILabel subject;
	public UILabel messages;
	public UIInput reply;
	public UIButton sendButton;
	public UIButton leaveButton;

	private Conversation m_Conversation;
	private List<string> m_Lines = new List<string>();

	private void Awake()
	{
		EventDelegate.Set(sendButton.onClick, SendReply);
		EventDelegate.Set(leaveButton.onClick, () => GameManager.Instance.LeaveConversation(m_Conversation.Id, true));
	}

	public void Show(Conversation conversation)
	{
		m_Conversation = conversation;
		m_Lines.Clear();
		if (conversation.Messages != null)
		{
			foreach (JSONNode node in conversation.Messages)
			{
				Message message = new Message(node);
				// Each line is the acronym, the name, a colon and the body; lines are joined with
				// newlines.
				m_Lines.Add(message.SenderAcronym + message.SenderName + ": " + message.Body);
			}
		}
		subject.text = conversation.Subject;
		messages.text = string.Join("\n", m_Lines.ToArray());
		reply.value = string.Empty;
		UIWindow.Show(GetComponent<UIPanel>());
	}

	private void SendReply()
	{
		// Nothing is sent when no conversation has been shown or the reply is empty.
		if (m_Conversation == null || string.IsNullOrEmpty(reply.value))
		{
			return;
		}
		GameManager.Instance.SendReply(m_Conversation.Id, reply.value);
		// The reply is appended straight away without server confirmation, and without the acronym
		// that received lines carry.
		m_Lines.Add(Game.Instance.User.Name + ": " + reply.value);
		messages.text = string.Join("\n", m_Lines.ToArray());
		reply.value = string.Empty;
	}
}
