using UnityEngine;

public class UIAllianceChat : MonoBehaviour 
{
	public UITable messagesTable;

	private UIChat chatScript;
	private UIChatPreview chatPreviewScript;
	private Timer timeToMarkMessagesAsRead;
	private UIScrollView messagesScrollView;



	void Awake()
	{
		chatScript = GameManager.Instance.uiScripts.uiChat;
		chatPreviewScript = GameManager.Instance.uiScripts.uiChatPreview;
		messagesScrollView = GetComponent<UIScrollView>();
	}

	void OnEnable()
	{
		chatScript.ClearElements(chatScript.chatEntry.allianceChatTable);
		chatScript.messagesGoNumber = 0;

		GameManager.Instance.BlockUI();

		Game.Instance.ActiveChatroom = Game.Chatroom.Alliance;
		Game.Instance.ActiveChannelName = "alliance_" + Game.Instance.User.AllianceId;
        GameManager.Instance.uiScripts.uiChat.allianceChatToggle.optionCanBeNone = false;

		timeToMarkMessagesAsRead = new Timer(1f, false, () => 
		{
			chatScript.unreadMessages = 0;
			chatScript.allianceTabLabel.text = I2.Loc.ScriptLocalization.Alliance;
		});
		StartCoroutine(timeToMarkMessagesAsRead.Start());

		chatPreviewScript.viewHolder.CenterOn(chatPreviewScript.allianceChatHolder.transform);

		if (!Game.Instance.IsAllianceChatJoined)
		{
			// The handler is removed before it is added, so repeated opens never subscribe it
			// twice.
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
			GameManager.UpdateChatHistory += chatScript.OnChatHistory;
			GameManager.Instance.JoinChannel(Game.Instance.ActiveChannelName);	
			Game.Instance.IsAllianceChatJoined = true;	
		}
		else
		{
			// The channel is already joined, so the cached history is shown at once instead of
			// waiting for the event.
			chatScript.OnChatHistory(Game.Instance.AllianceChatHistory);
		}


		chatScript.FixMessageAnchors(messagesTable, messagesScrollView);
	}
	
	void OnDisable()
	{
		GameManager.Instance.uiScripts.uiChat.allianceChatToggle.optionCanBeNone = true;

		// The handler is removed here only if the join flag is still false.
		if (!Game.Instance.IsAllianceChatJoined)
		{
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
		}

		chatScript.ClearElements(chatScript.chatEntry.allianceChatTable);
		// The timer is left alone during shutdown.
		if (!GameManager.isShuttingDown)
		{
			timeToMarkMessagesAsRead.Stop();
		}
	}
}
