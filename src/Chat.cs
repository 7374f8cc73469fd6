using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Scene references for the chat. Start reads the UITable and UIScrollView components from these
/// objects, and AddChatMessage adds prefab rows under the table objects.
/// </summary>
[Serializable]
public class ChatEntry
{
	public GameObject prefab;
	public GameObject kingdomChatTable;
	public GameObject allianceChatTable;
	public GameObject languageChatTable;
	public GameObject kingdomChatScrollView;
	public GameObject allianceChatScrollView;
	public GameObject languageChatScrollView;
}

public class UIChat : MonoBehaviour 
{
	public ChatEntry chatEntry;
	public UIInput messageInput;
	public GameObject anchorObject;
	public UILabel languageChatInfo;
	public UILabel languageTabLabel;
	public UITable kingdomChatUITable;
	public UITable allianceChatUITable;
	public UITable languageChatUITable;
	public UIScrollView kingdomChatScrollView;
	public UIScrollView allianceChatScrollView;
	public UIScrollView languageChatScrollView;
	public UIToggle kingdomChatToggle;
	public UIToggle allianceChatToggle;
	public UIToggle languageChatToggle;
	public UILabel allianceTabLabel;
	/// <summary>
	/// Set back to 0 by UIAllianceChat's one-second timer.
	/// </summary>
	public int unreadMessages = 0;
	/// <summary>
	/// Goes up by one for each row AddChatMessage adds. UIAllianceChat sets it back to 0 when its
	/// tab opens.
	/// </summary>
	public int messagesGoNumber = 0;

	/// <summary>
	/// The table chosen by the latest AddChatMessage call. It stays null until the first message
	/// arrives, which is why RepositionChatTable checks it before use.
	/// </summary>
	private UITable chatUITable;
	private Timer fixAnchors;
	private UITable repositionedTable;
	private UIScrollView repositionedScrollView;

	void OnEnable () 
	{
		// Right-to-left languages get an empty placeholder instead of the localized "SendReply"
		// text.
		messageInput.defaultText = I2.Loc.LocalizationManager.IsRight2Left? string.Empty : ScriptLocalization.Get("SendReply");
		languageTabLabel.text = ScriptLocalization.Get(Game.Instance.ActiveLanguageChat);

		// Removed again in OnDisable, so live messages only reach this component while it is
		// enabled.
		GameManager.UpdateChatMessage += OnChatMessage;

		UIButton groupChatButton = allianceChatToggle.gameObject.GetComponent<UIButton>();

		// Without an alliance, the alliance tab cannot act as a toggle and its active sprite is
		// hidden. Its button instead opens the join-alliance or alliance window on click. With an
		// alliance, the toggle works and the button is disabled.
		if(!Game.Instance.User.IsInAlliance)
		{
			allianceChatToggle.activeSprite.alpha = 0;
			allianceChatToggle.enabled = false;

			groupChatButton.enabled = true;

			EventDelegate joinClanOnClickDelegate = new EventDelegate(GameManager.Instance.LaunchJoinAllianceOrAllianceWindow);
				
			EventDelegate.Add(groupChatButton.onClick, joinClanOnClickDelegate);
		}
		else
		{
			allianceChatToggle.enabled = true;
			groupChatButton.enabled = false;
			NGUITools.SetActive(GameManager.Instance.uiScripts.uiChatPreview.allianceChatHolder , true);
		}	
	}
	

	void OnDisable()
	{
		GameManager.UpdateChatMessage -= OnChatMessage;
	}

	public void FixMessageAnchors(UITable table, UIScrollView scrollView)
	{
		// RepositionTable repeats every 0.1 s until the timer's callback cancels it after 0.3 s.
		// It reads the table and scroll view stored just below.
		InvokeRepeating("RepositionTable", 0f, 0.1f);
		repositionedTable = table;
		repositionedScrollView = scrollView;
		fixAnchors = new Timer(0.3f, false, () => 
		{
			CancelInvoke("RepositionTable");
		});
		StartCoroutine(fixAnchors.Start());
	}

	private void RepositionTable()
	{
		repositionedTable.Reposition();
		repositionedScrollView.ResetPosition();
		// A vertical drag amount of 1 moves the view to the far end of the list.
		repositionedScrollView.SetDragAmount(0,1,false);
	}

	void Start() 
	{
		// Replaces whatever was assigned to the public table and scroll view fields with the
		// components found on the chatEntry objects.
		allianceChatUITable = chatEntry.allianceChatTable.GetComponent<UITable>();
		kingdomChatUITable = chatEntry.kingdomChatTable.GetComponent<UITable>();
		languageChatUITable = chatEntry.languageChatTable.GetComponent<UITable>();		
		allianceChatScrollView = chatEntry.allianceChatScrollView.GetComponent<UIScrollView>();
		kingdomChatScrollView =  chatEntry.kingdomChatScrollView.GetComponent<UIScrollView>();
		languageChatScrollView = chatEntry.languageChatScrollView.GetComponent<UIScrollView>();
		messageInput.label.maxLineCount = 1;		
		// AddChatMessage names each row after its message id, and all three tables sort their rows
		// with the same function.
		kingdomChatUITable.onCustomSort = Utils.SortById;
		allianceChatUITable.onCustomSort = Utils.SortById;
		languageChatUITable.onCustomSort = Utils.SortById;
	}

	public void ClearElements(GameObject container)
	{
		// Nothing is destroyed while the game shuts down. The loop always removes child 0, so it
		// only ends if each destroyed child leaves the container right away.
		if (!GameManager.isShuttingDown)
		{
			while (container.transform.childCount > 0)
			{
				NGUITools.Destroy(container.transform.GetChild(0).gameObject);
			}
		}
	}

	public void SubmitChatMessage()
	{
		// NGUI markup symbols are removed from the input first. If nothing is left, nothing is
		// sent and the input stays as it is.
		string message = NGUIText.StripSymbols(messageInput.value);

		if (!string.IsNullOrEmpty(message))
		{
			//Metrics
			string[] tags = {"Chat", "Send Chat Message"};
			MetricsManagerHandler.Log_ActionCityView(tags);

			GameManager.Instance.SendChatMessage(Game.Instance.ActiveChannelName, message);
			// The field is cleared and selected again, ready for the next message.
			messageInput.value = string.Empty;
			messageInput.isSelected = true;
		}
	}

	void AddChatMessage(ChatMessage chatMessage, bool isHistoryStream)
	{
		messagesGoNumber++;
		GameObject container = null;
		UIScrollView uiScrollView = null;

		// History rows go to the table of the active chatroom. Live rows are routed by channel: an
		// exact "kingdomChannel" goes to kingdom, any channel containing "alliance" (such as
		// "alliance_42") goes to alliance, and everything else goes to language.
		if (isHistoryStream)
		{
			switch (Game.Instance.ActiveChatroom)
			{
				case Game.Chatroom.Kingdom:
					container = chatEntry.kingdomChatTable;
					uiScrollView = kingdomChatScrollView;
					chatUITable = kingdomChatUITable;
					break;
				case Game.Chatroom.Alliance:
					container = chatEntry.allianceChatTable;
					uiScrollView = allianceChatScrollView;
					chatUITable = allianceChatUITable;
					break;
				case Game.Chatroom.Language:
					container = chatEntry.languageChatTable;
					uiScrollView = languageChatScrollView;	
					chatUITable = languageChatUITable;				
					break;
			}
		}
		else
		{
			if (chatMessage.Channel == "kingdomChannel")
			{
				container = chatEntry.kingdomChatTable;
				uiScrollView = kingdomChatScrollView;	
				chatUITable = kingdomChatUITable;				
			}
			else if (chatMessage.Channel.IndexOf("alliance") != -1)
			{
				container = chatEntry.allianceChatTable;
				uiScrollView = allianceChatScrollView;		
				chatUITable = allianceChatUITable;		
			}
			else
			{
				container = chatEntry.languageChatTable;
				uiScrollView = languageChatScrollView;		
				chatUITable = languageChatUITable;			
			}
		}
			
		
		// The prefab is added as the last child of the container. "CreatePanel" is broadcast only
		// when the new row is active.
		GameObject chatGo = NGUITools.AddChild(container, chatEntry.prefab);
		if (NGUITools.GetActive(chatGo)) 
			chatGo.BroadcastMessage("CreatePanel");
		
		UIChatMessage chat = chatGo.GetComponent<UIChatMessage>();
		
		UIWidget chatWidget = chatGo.GetComponent<UIWidget>();
		// Both sides are anchored to anchorObject, 20 units inside its edges, so the row's width
		// follows that object on every update.
		chatWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
		chatWidget.leftAnchor.target = anchorObject.transform;
		chatWidget.leftAnchor.absolute = 20;
		chatWidget.rightAnchor.target = anchorObject.transform;
		chatWidget.rightAnchor.absolute = -20;
		chatWidget.ResetAndUpdateAnchors();
		
		// The row is named after the message id, for example Id 1234 becomes "1234".
		chatGo.name = string.Empty + chatMessage.Id;
		chat.SetChatMessage(chatMessage);
		
		// Live rows are capped: when a 31st child is added, child 0 (the earliest added) is
		// destroyed, leaving 30. History loads are not capped.
		if (!isHistoryStream && container.transform.childCount > 30)
		{
			NGUITools.Destroy(container.transform.GetChild(0).gameObject);
		}
		
		chatUITable.Reposition();
		uiScrollView.ResetPosition();
		uiScrollView.SetDragAmount(0,1,false);
	}

	void OnChatMessage(ChatMessage chatMessage)
	{
		// Messages for any channel other than the active one are dropped.
		if (chatMessage.Channel == Game.Instance.ActiveChannelName)
		{			
			AddChatMessage(chatMessage, false);
		}
	}

	public void OnChatHistory(List<ChatMessage> chatHistory)
	{
		// History rows are added in list order. The UI is unblocked even when the list is empty,
		// which ends the BlockUI started when the alliance tab opens.
		if (chatHistory.Count > 0)
		{
			for (int i = 0; i < chatHistory.Count; i++)
			{
				ChatMessage chatMessage = chatHistory[i];
				AddChatMessage(chatMessage, true);
			}
		}
        GameManager.Instance.UnBlockUI();
        
        // Coroutines cannot start on an inactive object, so the delayed reposition is skipped when
        // the chat is hidden.
        if (gameObject.activeSelf)
        {
            StartCoroutine(RepositionChatTable());
        }		    	
	}

    IEnumerator RepositionChatTable()
    {
        // need to wait to layout be complete
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        UIScrollView chatScrollView = null;
        // The scroll view comes from the active chatroom, while the table is whichever one the
        // latest AddChatMessage used.
        switch (Game.Instance.ActiveChatroom)
        {
            case Game.Chatroom.Kingdom:
                chatScrollView = kingdomChatScrollView;
                break;
            case Game.Chatroom.Alliance:
                chatScrollView = allianceChatScrollView;
                break;
            case Game.Chatroom.Language:
                chatScrollView = languageChatScrollView;
                break;
        }
        if (chatUITable != null)
        {
            chatUITable.Reposition();
        }
        chatScrollView.ResetPosition();
        chatScrollView.SetDragAmount(0, 1, false);
    }
}
