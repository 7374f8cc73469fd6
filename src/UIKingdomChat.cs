/*
 * Opens the full kingdom chat. It clears its table, blocks the UI and makes kingdom the active
 * room and channel, then centers the preview on kingdom. The first time, it joins the channel and
 * waits for history; after that, it replays stored history.
 */
using UnityEngine;
using I2.Loc;

public class UIKingdomChat : MonoBehaviour {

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

		// Clears the kingdom table and resets the message counter before new history fills it.
		chatScript.ClearElements (chatScript.chatEntry.kingdomChatTable);

		chatScript.messagesGoNumber = 0;

		GameManager.Instance.BlockUI ();

		Game.Instance.ActiveChatroom = Game.Chatroom.Kingdom;

		Game.Instance.ActiveChannelName = "kingdomChannel";

		GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.optionCanBeNone = false;

		chatPreviewScript.viewHolder.CenterOn (chatPreviewScript.kingdomChatHolder.transform);

		if (!Game.Instance.IsKingdomChatJoined) {
			// Removing the handler before adding it keeps a single subscription if this runs more
			// than once.
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
			GameManager.UpdateChatHistory += chatScript.OnChatHistory;
			// signal the server for the chat history
			GameManager.Instance.JoinChannel (Game.Instance.ActiveChannelName);
			Game.Instance.IsKingdomChatJoined = true;
		} else {
			// fill the chat with the available history
			chatScript.OnChatHistory (Game.Instance.KingdomChatHistory);
		}
		chatScript.FixMessageAnchors(messagesTable, messagesScrollView);
	}

	void OnDisable () {
		GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.optionCanBeNone = true;
		if (!Game.Instance.IsKingdomChatJoined) {
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
		}
		chatScript.ClearElements (chatScript.chatEntry.kingdomChatTable);

		if (!GameManager.isShuttingDown && Game.Instance.ActiveChatroom == Game.Chatroom.Kingdom) {

		}
	}
}
