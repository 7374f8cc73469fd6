/*
 * Opens the full language chat. It clears the table, shows a tooltip naming the active language
 * and blocks the UI, then sets the language room and channel. It then centers the preview, and
 * either joins the channel the first time or replays stored history. OnDisable hides the tooltip
 * and clears the table again.
 */
using System;
using UnityEngine;
using I2.Loc;

public class UILanguageChat : MonoBehaviour {
	public UITable messagesTable;
	private UIChat chatScript;
	private UIChatPreview chatPreviewScript;
	private UIScrollView messagesScrollView;
	
	void Awake () {
		chatScript = GameManager.Instance.uiScripts.uiChat;
		chatPreviewScript = GameManager.Instance.uiScripts.uiChatPreview;
		messagesScrollView = GetComponent<UIScrollView>();
	}
	
	void OnEnable () {

		chatScript.ClearElements (chatScript.chatEntry.languageChatTable);

		chatScript.messagesGoNumber = 0;

		// The channel comes from SelectedLanguageChat, while the tooltip text uses
		// ActiveLanguageChat.
		string languageChat = Game.Instance.SelectedLanguageChat;
		chatScript.languageChatInfo.text = ScriptLocalization.ChatLanguageTabTooltip.Replace("{LANGUAGE}", ScriptLocalization.Get(Game.Instance.ActiveLanguageChat));

		// The tooltip's parent holder is enabled here and disabled again in OnDisable.
		chatScript.languageChatInfo.transform.parent.gameObject.SetActive(true);
		
		GameManager.Instance.BlockUI ();
		
		Game.Instance.ActiveChatroom = Game.Chatroom.Language;

		Game.Instance.ActiveChannelName = languageChat;
		
		GameManager.Instance.uiScripts.uiChat.languageChatToggle.optionCanBeNone = false;
		chatPreviewScript.viewHolder.CenterOn (chatPreviewScript.languageChatHolder.transform);
		
		if (!Game.Instance.IsLanguageChatJoined) {
			// Removing the handler before adding it keeps a single subscription if this runs more
			// than once.
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
			GameManager.UpdateChatHistory += chatScript.OnChatHistory;
			// signal the server for the chat history
			GameManager.Instance.JoinChannel (Game.Instance.ActiveChannelName);
			Game.Instance.IsLanguageChatJoined = true;
		} else {
			// fill the chat with the available history
			chatScript.OnChatHistory (Game.Instance.LanguageChatHistory);
		}
		chatScript.FixMessageAnchors(messagesTable, messagesScrollView);
	}

	void OnDisable () {
		chatScript.languageChatInfo.transform.parent.gameObject.SetActive(false);
		GameManager.Instance.uiScripts.uiChat.languageChatToggle.optionCanBeNone = true;
		if (!Game.Instance.IsLanguageChatJoined) {
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
		}
		chatScript.ClearElements (chatScript.chatEntry.languageChatTable);
	}
}
