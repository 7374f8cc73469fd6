/*
 * Drives the small chat preview, a swipeable carousel of kingdom, alliance and language rooms.
 * Whichever room is centered becomes Game.Instance's active chatroom and channel, and that channel
 * is joined or its stored history is replayed into the room's text list. Incoming messages arrive
 * through GameManager.UpdateChatMessage for the component's whole lifetime. They are shown only
 * when they match the active channel and are always appended to a per-room history capped near 20
 * entries. Subscriptions to centering, dragging and history events are made after the fade-in and
 * removed on disable.
 */
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIChatPreview : MonoBehaviour {
	public UILabel chatroomName;
	public UIScrollView chatroomsScrollView;
	public UICenterOnChild viewHolder;
	public UITextList kingdomTextDisplay;
	public UITextList allianceTextDisplay;
	public UITextList languageTextDisplay;

	public GameObject kingdomChatHolder;
	public GameObject allianceChatHolder;
	public GameObject languageChatHolder;

	public GameObject kingdomLoader;
	public GameObject allianceLoader;
	public GameObject languageLoader;

	/// <summary>
	/// Counts messages stored since the last ShowChatPreview. The cap trims history only after the
	/// second such message.
	/// </summary>
	private int historyLimitNo = 0;

	/// <summary>
	/// Set by SetActiveChatroom together with its label. AddPreviewChatMessage writes through both,
	/// so a room must be set active before any message is added.
	/// </summary>
	public UITextList activeTextDisplay;
	private UILabel activeTextDisplayLabel;
	private UIRect uiRect;

	/// <summary>
	/// This subscription lasts until OnDestroy, so messages keep reaching the histories while the
	/// preview is disabled. The preview starts fully transparent.
	/// </summary>
	public void Awake () {
		GameManager.UpdateChatMessage += OnChatMessage;
		uiRect = GetComponent<UIRect> ();
		uiRect.alpha = 0.0f;
	}

	/// <summary>
	/// The preview fades in over 0.3 seconds; only when the tween finishes are the rooms laid out
	/// and the events hooked.
	/// </summary>
	void OnEnable () {
		TweenAlpha tweenAlpha = TweenAlpha.Begin (gameObject, 0.3f, 1.0f, 0.0f);
		EventDelegate.Set (tweenAlpha.onFinished, delegate () {
			StartCoroutine (ShowChatPreview ());
		});
	}

	/// <summary>
	/// Waits a frame before centering. The alliance room is shown only to alliance members, and
	/// centering picks the alliance room for them and the language room for everyone else.
	/// </summary>
	private IEnumerator ShowChatPreview () {
		yield return new WaitForEndOfFrame ();

		// Loading language text
		languageLoader.GetComponent<UILabel> ().text = ScriptLocalization.ChatLoadingLanguageChatMessage.Replace ("{LANGUAGE}", ScriptLocalization.Get (Game.Instance.ActiveLanguageChat));

		if (Game.Instance.User.IsInAlliance == false) {
			NGUITools.SetActive (allianceChatHolder, false);
		} else {
			NGUITools.SetActive (allianceChatHolder, true);
		}
		viewHolder.CenterOn (Game.Instance.User.IsInAlliance ? allianceChatHolder.transform : languageChatHolder.transform);

		viewHolder.onFinished += SetActiveChatroom;
		// When the chat's language toggle is off, centering is repeated one frame later.
		if (!GameManager.Instance.uiScripts.uiChat.languageChatToggle.value) {
			StartCoroutine (SwitchChatView ());

		}
		chatroomsScrollView.onDragFinished += ShowPreloader;

		// CHAT HISTORY LIMITER
		historyLimitNo = 0;
		// Resets the limiter count before history can arrive for this showing.
		GameManager.UpdateChatHistory += OnChatHistory;
	}

	private IEnumerator SwitchChatView () {
		yield return new WaitForEndOfFrame ();
		viewHolder.CenterOn (Game.Instance.User.IsInAlliance ? allianceChatHolder.transform : languageChatHolder.transform);
	}

	/// <summary>
	/// Undoes the subscriptions made in ShowChatPreview and hides the preview so the next enable
	/// fades in again.
	/// </summary>
	void OnDisable () {
		GameManager.UpdateChatHistory -= OnChatHistory;
		viewHolder.onFinished -= SetActiveChatroom;
		chatroomsScrollView.onDragFinished -= ShowPreloader;
		uiRect.alpha = 0.0f;
	}

	void OnDestroy () {
		GameManager.UpdateChatMessage -= OnChatMessage;
	}

	/// <summary>
	/// The room is picked by channel name: "kingdomChannel" exactly, any name containing
	/// "alliance", or otherwise language. An unjoined channel is joined; a joined one replays
	/// stored history. The chosen room's loader is hidden and its text fades in over 0.5 seconds.
	/// </summary>
	private void JoinChatroom (string channelName) {
		if (channelName == "kingdomChannel") {
			if (!Game.Instance.IsKingdomChatJoined) {
				GameManager.Instance.JoinChannel (channelName);
			} else {
				if (Game.Instance.ActiveChatroom != Game.Chatroom.Kingdom) {
					OnChatHistory (Game.Instance.KingdomChatHistory);
				}
			}

			NGUITools.SetActive (kingdomLoader, false);
			NGUITools.SetActive (allianceLoader, true);
			NGUITools.SetActive (languageLoader, true);

			TweenAlpha.Begin (kingdomTextDisplay.gameObject, 0.5f, 1.0f, 0.0f);
			allianceTextDisplay.gameObject.GetComponent<UIWidget> ().alpha = 0.0f;
		} else if (channelName.IndexOf ("alliance") != -1) {
			if (!Game.Instance.IsAllianceChatJoined) {
				GameManager.Instance.JoinChannel (channelName);
			} else {
				if (Game.Instance.ActiveChatroom != Game.Chatroom.Alliance) {
					OnChatHistory (Game.Instance.AllianceChatHistory);
				}
			}

			NGUITools.SetActive (kingdomLoader, true);
			NGUITools.SetActive (allianceLoader, false);
			NGUITools.SetActive (languageLoader, true);

			TweenAlpha.Begin (allianceTextDisplay.gameObject, 0.5f, 1.0f, 0.0f);
			kingdomTextDisplay.gameObject.GetComponent<UIWidget> ().alpha = 0.0f;
		} else {
			if (!Game.Instance.IsLanguageChatJoined) {
				GameManager.Instance.JoinChannel (channelName);
			} else {
				if (Game.Instance.ActiveChatroom != Game.Chatroom.Language) {
					OnChatHistory (Game.Instance.LanguageChatHistory);
				}
			}

			NGUITools.SetActive (kingdomLoader, true);
			NGUITools.SetActive (allianceLoader, true);
			NGUITools.SetActive (languageLoader, false);

			TweenAlpha.Begin (languageTextDisplay.gameObject, 0.5f, 1.0f, 0.0f);
			kingdomTextDisplay.gameObject.GetComponent<UIWidget> ().alpha = 0.0f;
			allianceTextDisplay.gameObject.GetComponent<UIWidget> ().alpha = 0.0f;
		}
	}

	/// <summary>
	/// Runs when a drag ends. It shows a loading title with its colour tween running until
	/// SetActiveChatroom names the room.
	/// </summary>
	public void ShowPreloader () {
		chatroomName.text = ScriptLocalization.Loading;
		chatroomName.cachedGameObject.GetComponent<TweenColor> ().enabled = true;
	}

	/// <summary>
	/// Any centered object other than the kingdom or alliance holder counts as the language room.
	/// The alliance channel name is "alliance_" followed by the user's alliance id. The title
	/// colour is reset to the tween's start colour before the tween stops.
	/// </summary>
	public void SetActiveChatroom () {
		if (viewHolder.centeredObject == kingdomChatHolder) {
			Game.Instance.ActiveChatroom = Game.Chatroom.Kingdom;
			Game.Instance.ActiveChannelName = "kingdomChannel";
			activeTextDisplay = kingdomTextDisplay;
			activeTextDisplayLabel = kingdomTextDisplay.GetComponent<UILabel> ();
			GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.value = true;
			GameManager.Instance.uiScripts.uiChat.allianceChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.languageChatToggle.value = false;
			chatroomName.text = ScriptLocalization.KingdomUppercase;
		} else if (viewHolder.centeredObject == allianceChatHolder) {
			Game.Instance.ActiveChatroom = Game.Chatroom.Alliance;
			Game.Instance.ActiveChannelName = "alliance_" + Game.Instance.User.AllianceId;
			activeTextDisplay = allianceTextDisplay;
			activeTextDisplayLabel = allianceTextDisplay.GetComponent<UILabel> ();
			GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.allianceChatToggle.value = true;
			GameManager.Instance.uiScripts.uiChat.languageChatToggle.value = false;
			chatroomName.text = ScriptLocalization.AllianceUppercase;
		} else {
			Game.Instance.ActiveChatroom = Game.Chatroom.Language;
			Game.Instance.ActiveChannelName = Game.Instance.SelectedLanguageChat;
			activeTextDisplay = languageTextDisplay;
			activeTextDisplayLabel = languageTextDisplay.GetComponent<UILabel> ();
			GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.allianceChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.languageChatToggle.value = true;
			chatroomName.text = ScriptLocalization.Get (Game.Instance.ActiveLanguageChat);
		}

		chatroomName.cachedGameObject.GetComponent<UIWidget> ().color = chatroomName.cachedGameObject.GetComponent<TweenColor> ().from;
		chatroomName.cachedGameObject.GetComponent<TweenColor> ().enabled = false;

		JoinChatroom (Game.Instance.ActiveChannelName);
	}

	/// <summary>
	/// A blocked sender's text is replaced by a notice. Right-to-left bodies pass through I2's RTL
	/// fix. Setting scrollValue to 1 keeps the newest line in view.
	/// </summary>
	private void AddPreviewChatMessage (ChatMessage chatMessage) {
		string messageText = string.Empty;

		if (GameManager.Instance.CheckIfUserIsBlocked (chatMessage.PlayerId)) {
			messageText = "[i][999999]" + ScriptLocalization.BlockedUserMessage + "[-][/i] ";
		} else if (I2.Loc.LocalizationManager.IsRight2Left) {
			messageText = "[B0B0B0][F6CB51]" + chatMessage.SenderAcronym + chatMessage.SenderName + ":[-] " + I2.Loc.LocalizationManager.ApplyRTLfix(chatMessage.Body,100) + "[-]";
		} else {
			messageText = "[B0B0B0][F6CB51]" + chatMessage.SenderAcronym + chatMessage.SenderName + ":[-] " + chatMessage.Body + "[-]";
		}

		activeTextDisplayLabel.bitmapFont = GameManager.Instance.uiFont.regularSerif;


		if (I2.Loc.LocalizationManager.IsRight2Left) {
			activeTextDisplayLabel.pivot = UIWidget.Pivot.Center;
			activeTextDisplayLabel.alignment = NGUIText.Alignment.Right;
		} else {
			activeTextDisplayLabel.pivot = UIWidget.Pivot.Center;
			activeTextDisplayLabel.alignment = NGUIText.Alignment.Left;
		}

		
		activeTextDisplay.Add (messageText);
		activeTextDisplay.scrollValue = 1.0f;
	}

	/// <summary>
	/// A message is displayed only if its channel equals the active channel. An alliance message
	/// arriving while the kingdom or language room is active increments the alliance tab's unread
	/// count.
	/// </summary>
	private void OnChatMessage (ChatMessage chatMessage) {
		List < ChatMessage > chatHistory = new List<ChatMessage>();
		if (chatMessage.Channel == "kingdomChannel") {
			chatHistory = Game.Instance.KingdomChatHistory;
		} else if (chatMessage.Channel.IndexOf ("alliance") != -1) {
			chatHistory = Game.Instance.AllianceChatHistory;
		} else {
			chatHistory = Game.Instance.LanguageChatHistory;
		}
		if (chatMessage.Channel == Game.Instance.ActiveChannelName) {
			AddPreviewChatMessage (chatMessage);
		}
		if (Game.Instance.ActiveChatroom == Game.Chatroom.Kingdom || Game.Instance.ActiveChatroom == Game.Chatroom.Language) {

			if (chatMessage.Channel.IndexOf ("alliance") != -1) {
				++GameManager.Instance.uiScripts.uiChat.unreadMessages;
				GameManager.Instance.uiScripts.uiChat.allianceTabLabel.text = ScriptLocalization.Alliance + " (" + GameManager.Instance.uiScripts.uiChat.unreadMessages + ")";
			}
		}

		// CHAT HISTORY LIMITER
		chatHistory.Add (chatMessage);
		historyLimitNo++;

		// The message is added first, then trimmed. With 19 stored, a second message since reset
		// makes 20, which meets the limit and drops the oldest, back to 19.
		if (historyLimitNo > 1 && chatHistory.Count >= 20) {
			chatHistory.RemoveAt (0);
		}
	}

	/// <summary>
	/// Any room other than Alliance centers the language holder, including Kingdom. The room is
	/// then applied straight away rather than waiting for centering to finish.
	/// </summary>
	public void SetChatPreview (Game.Chatroom activeChatRoom) {
		if (Game.Instance.User.IsInAlliance == false) {
			NGUITools.SetActive (allianceChatHolder, false);
		} else {
			NGUITools.SetActive (allianceChatHolder, true);
		}
		viewHolder.CenterOn (activeChatRoom == Game.Chatroom.Alliance ? allianceChatHolder.transform : languageChatHolder.transform);
		SetActiveChatroom ();
	}

	/// <summary>
	/// Only an empty history clears the display, and it then shows a localized default message. A
	/// non-empty history is appended to whatever is already shown.
	/// </summary>
	public void OnChatHistory (List<ChatMessage> chatHistory) {
		// If there is no chat message in the current channel, add a default chat message depending on the channel
		if (chatHistory.Count == 0) {
			activeTextDisplay.Clear ();
			ChatMessage defaultChatMessage = new ChatMessage (ScriptLocalization.ChatDefaultMessageOwner, ScriptLocalization.Get ("ChatDefaultMessage", I2.Loc.LocalizationManager.IsRight2Left), "0");
			AddPreviewChatMessage (defaultChatMessage);
		} else {
			for (int i = 0; i < chatHistory.Count; i++) {
				ChatMessage currentChatMessage = chatHistory [i];

				AddPreviewChatMessage (currentChatMessage);
			}
		}
	}

}
