/*
 * Fills the inbox from two GameManager events while enabled: conversations become clickable rows
 * that open the conversation view, and system messages become plain rows. Enabling the view clears
 * the list and shows the empty label until a row is added. Each handler appends rows without
 * clearing the list, then unblocks the UI.
 */
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

// "conversations" and "systemMessages" are objects keyed by id.
public class UIInbox : MonoBehaviour
{
	public UIGrid grid;
	public GameObject rowPrefab;
	public UILabel emptyLabel;

	private void OnEnable()
	{
		GameManager.UpdateMessages += OnUpdateMessages;
		GameManager.UpdateSystemMessages += OnUpdateSystemMessages;
		Utils.ClearChildren(grid.transform);
		NGUITools.SetActive(emptyLabel.gameObject, true);
	}

	private void OnDisable()
	{
		GameManager.UpdateMessages -= OnUpdateMessages;
		GameManager.UpdateSystemMessages -= OnUpdateSystemMessages;
	}

	private void OnUpdateMessages(JSONClass conversations)
	{
		foreach (KeyValuePair<string, JSONNode> entry in conversations.NodesWithKeys)
		{
			Conversation conversation = new Conversation(entry.Value);
			string last = string.Empty;
			// A conversation row previews its last message as "sender: body"; a conversation with
			// no messages gets an empty second line.
			if (conversation.Messages != null && conversation.Messages.Count > 0)
			{
				Message message = new Message(conversation.Messages[conversation.Messages.Count - 1]);
				last = message.SenderName + ": " + message.Body;
			}
			AddRow("conversation " + conversation.Id, conversation.Subject + "\n" + last, () => GameManager.Instance.uiScripts.uiConversation.Show(conversation));
		}
		grid.Reposition();
		GameManager.Instance.UnBlockUI();
	}

	private void OnUpdateSystemMessages(JSONClass systemMessages)
	{
		foreach (KeyValuePair<string, JSONNode> entry in systemMessages.NodesWithKeys)
		{
			SystemMessage message = new SystemMessage(entry.Value);
			AddRow("system " + message.Id, message.Subject + "\n" + message.Body, null);
		}
		grid.Reposition();
		GameManager.Instance.UnBlockUI();
	}

	private void AddRow(string name, string text, EventDelegate.Callback onClick)
	{
		GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
		row.name = name;
		row.GetComponent<UILabel>().text = text;
		if (onClick != null)
		{
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, onClick);
		}
		// Any added row hides the empty label; in this view it is shown again only when the view
		// is re-enabled.
		NGUITools.SetActive(emptyLabel.gameObject, false);
	}
}
